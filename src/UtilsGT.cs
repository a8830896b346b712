using System.Collections.Generic;

// The rest of RMScript: its settings and the helpers that Main calls.
public partial class RMScript
{
    // Map size settings. Main's "mapSize" option picks the Small or Large values.
    protected string m_MapSize;
    protected int m_PlayerTiles, m_PlayerTilesS, m_PlayerTilesL;
    protected int m_MapSizeMultiplier, m_MapSizeMultiplierS, m_MapSizeMultiplierL;
    protected string m_DefaultTerrain;
    protected string m_MapType;
    protected int m_FailCount;

    // Set by GetTerrain.
    protected string waterType, baseMix, forestType, huntableType, predatorType, dangerousType, fishType, stragglerTreeType;
    protected int suggestedPredatorNum, suggestedDangerousTypeNum;

    // Set by UtilsGT_Init.
    protected int questMapSize;

    // Constraints for the quest targets, by quest area name.
    Dictionary<string, List<Constraint>> m_QuestTargetConstraints = new Dictionary<string, List<Constraint>>();

    // Defaults that Main's options then change.
    public void UtilsGT_PreInit()
    {
        m_MapSize = "Medium";
        m_PlayerTiles = 10000;      // a 200m map
        m_PlayerTilesS = 6400;
        m_PlayerTilesL = 14400;
        m_MapSizeMultiplier = 2;
        m_MapSizeMultiplierS = 1;
        m_MapSizeMultiplierL = 3;
        m_DefaultTerrain = "Temperate";
        m_MapType = "Islands";
    }

    // Only the default terrain is ever named, so there is one set of values.
    public void GetTerrain(string terrainName)
    {
        waterType = "Water_Ocean";
        baseMix = "Grass_Mix";
        forestType = "Forest_Oak";
        huntableType = "Deer";
        predatorType = "Wolf";
        dangerousType = "Boar";
        fishType = "Resource_Fish";
        stragglerTreeType = "Tree_Oak";
        suggestedPredatorNum = 3;
        suggestedDangerousTypeNum = 2;
    }

    // One area a player, at the spot that PlacePlayersLine gave that player.
    public void CreatePlayerAreas(Class playerClass, int tiles, bool warnFailure)
    {
        for (int i = 1; i <= cNumberNonGaiaPlayers; i++)
        {
            Area playerArea = new Area("player" + i);
            float size = RandomMap.AreaTilesToFraction(tiles);
            playerArea.SetSize(size, size);
            (float x, float z) = RandomMap.GetPlayerLocation(i);
            playerArea.SetLocation(x, z);
            playerArea.SetWarnFailure(warnFailure);
            playerArea.AddToClass(playerClass);
            playerArea.Build();
        }
    }

    public void AddQuestTargetConstraint(string questAreaName, Constraint constraint)
    {
        if (!m_QuestTargetConstraints.ContainsKey(questAreaName))
            m_QuestTargetConstraints[questAreaName] = new List<Constraint>();
        m_QuestTargetConstraints[questAreaName].Add(constraint);
    }

    // Places each object that the quest hands in, in its own quest area. A size above 0 also
    // makes an area of that size around it.
    public void PlaceExternalObjects(Class targetClass, float size)
    {
        foreach ((string areaName, string protoUnit) in RandomMap.ExternalObjects)
        {
            Area questArea = RandomMap.GetArea(areaName);
            ObjectDef target = new ObjectDef(protoUnit);
            target.AddItem(protoUnit, 1, 0.0f);
            target.AddToClass(targetClass);
            if (m_QuestTargetConstraints.TryGetValue(areaName, out List<Constraint> constraints))
                foreach (Constraint constraint in constraints)
                    target.AddConstraint(constraint);
            target.PlaceAtLoc(0, questArea.X, questArea.Z, 1);

            if (size > 0.0f)
            {
                Area targetArea = new Area(protoUnit + " area");
                targetArea.SetSize(size, size);
                targetArea.SetLocation(questArea.X, questArea.Z);
                targetArea.AddToClass(targetClass);
                targetArea.Build();
            }
        }
    }

    // The quest scales with the map size in force.
    public void UtilsGT_Init()
    {
        questMapSize = m_MapSizeMultiplier;
    }

    // questMapSize nuggets a player, kept from players, quest targets, cliffs, the map's edge and
    // each other, and off water unless allowWater.
    public void GenerateNuggets(int questMapSize, Class playerClass, Class questTargetClass, Class cliffClass, bool allowWater)
    {
        ObjectDef nugget = new ObjectDef("Nugget");
        nugget.AddItem("Nugget", 1, 0.0f);
        nugget.SetMinDistance(0);
        nugget.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 30.0f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargetClass, 10.0f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliffClass, 10.0f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget avoid edge", Class.All, 2.0f));
        nugget.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", "Nugget", 30.0f));
        if (!allowWater)
            nugget.AddConstraint(new TerrainDistanceConstraint("nugget avoid water", "Land", false, 3.0f));
        nugget.PlaceAtLoc(0, .5f, .5f, questMapSize * cNumberNonGaiaPlayers);
    }
}
