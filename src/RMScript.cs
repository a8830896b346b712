public partial class RMScript : RandomMap
{
	// Main entry point for RMS.
	public override void Main()
	{
        // Called first in Main, before the map size is read or anything is built; its counterpart
        // UtilsGT_Init runs only after the quest areas and quest targets are placed.
        UtilsGT_PreInit();

        // Text
        RandomMap.SetStatusText("", 0.01f);
        // The current m_MapSize is passed as the second argument and the result is stored back
        // into the same field. The comparisons below ignore case, so "small" and "SMALL" both
        // match. Any value other than Small or Large keeps m_PlayerTiles and m_MapSizeMultiplier
        // as they already were.
        m_MapSize = RandomMap.VariableGet("mapSize", m_MapSize);
        if (string.Compare(m_MapSize, "Small", true) == 0)
        {
            // m_PlayerTiles sets the map side below, and m_MapSizeMultiplier scales the predator,
            // danger, berry and fish counts later in Main.
            m_PlayerTiles = m_PlayerTilesS;
            m_MapSizeMultiplier = m_MapSizeMultiplierS;
        }
        else if (string.Compare(m_MapSize, "Large", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesL;
            m_MapSizeMultiplier = m_MapSizeMultiplierL;
        }
        // The square side is twice the square root of m_PlayerTiles, truncated to int. For
        // example, 10000 tiles gives sqrt 100, so the map is 200 x 200. The player count plays no
        // part in the size.
        int size = (int)(2 * System.Math.Sqrt(m_PlayerTiles));
        RandomMap.Info("Map size=" + size + "m x " + size + "m");

        // initialize map area
        RandomMap.SetMapSize(size, size);

        // Set up default water and texture
        GetTerrain(m_DefaultTerrain);
        // The whole map starts as water of waterType. Every island area later gets base height 4.0
        // on top of it. GetTerrain(m_DefaultTerrain) is called just before this line.
        RandomMap.InitializeAsWater(waterType, 5.0f, 2.0f);

        // m_MapType is applied right after the water base and before any area is defined.
        RandomMap.SetMapType(m_MapType);

        // Each SetStatusText call passes an empty message and a fraction that rises from 0.01 here
        // to 1.0 at the end of Main, marking progress through generation.
        RandomMap.SetStatusText("", 0.1f);
        // These classes are what the ClassDistanceConstraints below measure against. An area or
        // object only counts for a class after AddToClass, or after being created with the class,
        // as with players in CreatePlayerAreas.
        Class players = new Class("player");
        Class cliffClass = new Class("classCliff");
        Class forestClass = new Class("forest");
        Class questTargetClass = new Class("questTargets");
        Class islandClass = new Class("Island");
        Class hillClass = new Class("hill");

        // Constraints
        Constraint edgeConstraint = new ClassDistanceConstraint("avoid all", Class.All, 2.0f);
        // The three player constraints share the players class and differ only in distance: 10, 60
        // and 30. Berries use the 10 one and predators the 30 one.
        Constraint playerConstraint = new ClassDistanceConstraint("keep away from the player", players, 10.0f);
        Constraint playerConstraintLong = new ClassDistanceConstraint("keep away from the player long", players, 60.0f);
        Constraint playerConstraintMedium = new ClassDistanceConstraint("keep away from the player medium", players, 30.0f);
        // Forests use a 6.0 gap from water instead of 3.0 so their edges sit further from the
        // shore than hills, mines or animals.
        Constraint avoidWaterShort = new TerrainDistanceConstraint("avoid water", "Land", false, 3.0f);
        Constraint avoidWaterShortFromForest = new TerrainDistanceConstraint("avoid water forest", "Land", false, 6.0f);
        Constraint avoidLandConstraintShort = new TerrainDistanceConstraint("avoid land", "Land", true, 2.0f);
        // Takes the same "Land", true arguments as avoidLandConstraintShort, but as a
        // TerrainMaxDistanceConstraint with 6.0. The shore fish use this one, while the other fish
        // group uses the 2.0 distance constraint.
        Constraint avoidLandFish = new TerrainMaxDistanceConstraint("avoid land fish", "Land", true, 6.0f);
        Constraint cliffConstraint = new ClassDistanceConstraint("avoid cliffs", cliffClass, 10.0f);
        Constraint cliffCliffConstraint = new ClassDistanceConstraint("cliff vs cliff", cliffClass, 50.0f);
        Constraint forestObjectConstraint = new TypeDistanceConstraint("forest", "resource", 4.0f);
        Constraint forestForestConstraint = new ClassDistanceConstraint("forest vs forest", forestClass, 25.0f);
        // Besides the 25.0 class distance, forest versus forest gets a 30.0 buffer distance.
        forestForestConstraint.SetBufferDistance(30.0f);
        Constraint goldConstraint = new TypeDistanceConstraint("gold vs gold", "MineGold", 40.0f);
        Constraint stoneConstraint = new TypeDistanceConstraint("stone vs stone", "MineStone", 40.0f);
        // Deer herds keep 60 apart by huntableType, so the number of herds that fit is bounded by
        // map size as well as by numberClumps.
        Constraint deerConstraint = new TypeDistanceConstraint("deer vs deer", huntableType, 60.0f);
        Constraint deerConstraintShort = new TypeDistanceConstraint("short deer constraint", huntableType, 15.0f);
        Constraint predatorConstraint = new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);
        Constraint predatorForestConstraint = new ClassDistanceConstraint("predator vs forest", forestClass, 5.0f);
        Constraint berryConstraint = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40.0f);
        Constraint fishConstraint = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 40.0f);
        Constraint deerGoldConstraint = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
        deerGoldConstraint.SetBufferDistance(10.0f);
        Constraint deerStoneConstraint = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
        deerStoneConstraint.SetBufferDistance(10.0f);
        Constraint deerTreeConstraint = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
        deerTreeConstraint.SetBufferDistance(10.0f);
        // Each dangerous herd keeps 40 from any other dangerousType object, which limits how many
        // of the 3 * m_MapSizeMultiplier placements can succeed.
        Constraint dangerousConstraint = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 40.0f);
        Constraint dangerousForestConstraint = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10.0f);
        // questTargetClass is filled by PlaceExternalObjects, so every object or area carrying
        // this constraint stays 5 from quest targets.
        Constraint questConstraint = new ClassDistanceConstraint("quest target constraint", questTargetClass, 5.0f);
        Constraint forestSmallConstraint = new ClassDistanceConstraint("small avoid forest", forestClass, 3.0f);
        // islandConstraint (30) is used by quest areas C, D and E. The larger
        // islandSmallConstraint (40) is used by the three main islands and the small islands.
        Constraint islandConstraint = new ClassDistanceConstraint("avoid placed islands", islandClass, 30.0f);
        Constraint islandSmallConstraint = new ClassDistanceConstraint("avoid placed islands small", islandClass, 40.0f);
        // Hills carry this constraint and join hillClass, so each hill keeps 25 from the hills
        // already built.
        Constraint hillConstraint = new ClassDistanceConstraint("hill v hill", hillClass, 25.0f);
        
        //Text
        RandomMap.SetStatusText("", 0.30f);
        // FRONT KOTH
        Area KothIsland = new Area("center island");
        // Size is given as the same map fraction for minimum and maximum, and the area is centred
        // at (0.5, 0.5).
        KothIsland.SetSize(0.058f, 0.058f);
        KothIsland.SetBaseHeight(4.0f);
        KothIsland.SetHeightBlend(3);
        KothIsland.SetMix(baseMix);
        KothIsland.SetLocation(0.5f, 0.5f);
        // This segment runs from x 0.4 to 0.6 along z 0.5, exactly the line PlacePlayersLine uses
        // below, so the central island stretches along where the players go.
        KothIsland.AddInfluenceSegment(0.4f, 0.5f, 0.6f, 0.5f);
        KothIsland.SetElevationType(ElevationType.ELEVATION_HILLS);
        // All three main islands share these noise parameters. They differ in coherence and smooth
        // distance: 15 here, 25 for A and 30 for B.
        KothIsland.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        KothIsland.SetElevationNoiseBias(1.0f);
        KothIsland.SetCoherence(0.4f);
        KothIsland.SetSmoothDistance(15);
        KothIsland.AddToClass(islandClass);
        KothIsland.SetHeightBlend(3);
        // Because this island also joins islandClass, the 40-distance constraint concerns other
        // members of that class.
        KothIsland.AddConstraint(islandSmallConstraint);

        // Area A island
        Area AreaAIsland = new Area("Area A island");
        AreaAIsland.SetSize(0.047f, 0.047f);
        AreaAIsland.SetBaseHeight(4.0f);
        AreaAIsland.SetHeightBlend(3);
        AreaAIsland.SetMix(baseMix);
        // Only the x position is random. The fixed z of 0.92 puts island A near the far edge.
        // AreaAx and AreaAz are reused below so Quest_Area_A lands on this island.
        float AreaAx = RandomMap.RandFloat(0.25f, 0.70f);
        float AreaAz = 0.92f;
        AreaAIsland.SetLocation(AreaAx, AreaAz);
        AreaAIsland.SetElevationType(ElevationType.ELEVATION_HILLS);
        AreaAIsland.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        AreaAIsland.SetElevationNoiseBias(1.0f);
        AreaAIsland.SetCoherence(0.4f);
        AreaAIsland.SetSmoothDistance(25);
        AreaAIsland.SetHeightBlend(3);
        AreaAIsland.AddToClass(islandClass);
        AreaAIsland.AddConstraint(islandSmallConstraint);
        // With z at 0.92, island A is exempted from the world-circle constraint that the central
        // island still obeys.
        AreaAIsland.SetObeyWorldCircleConstraint(false);

        // Area B island
        Area AreaBIsland = new Area("Area B Island");
        AreaBIsland.SetSize(0.047f, 0.047f);
        AreaBIsland.SetBaseHeight(4.0f);
        AreaBIsland.SetHeightBlend(3);
        AreaBIsland.SetMix(baseMix);
        // Island B takes x from 0.33 to 0.75 at a fixed z of 0.09 near the opposite edge. AreaBx
        // and AreaBz are reused for Quest_Area_B.
        float AreaBx = RandomMap.RandFloat(0.33f, 0.75f);
        float AreaBz = 0.09f;
        AreaBIsland.SetLocation(AreaBx, AreaBz);
        AreaBIsland.SetElevationType(ElevationType.ELEVATION_HILLS);
        AreaBIsland.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        AreaBIsland.SetElevationNoiseBias(1.0f);
        AreaBIsland.SetCoherence(0.5f);
        AreaBIsland.SetSmoothDistance(30);
        AreaBIsland.SetHeightBlend(3);
        AreaBIsland.AddToClass(islandClass);
        AreaBIsland.AddConstraint(islandSmallConstraint);
        // Set for the same reason as island A, since z 0.09 lies near the edge.
        AreaBIsland.SetObeyWorldCircleConstraint(false);
        
        // The central island and islands A and B are never built one by one; this call builds them
        // together. It must come before players are placed on the central island.
        RandomMap.BuildAllAreas();

        // Team 0 is set just before players are placed on the line.
        RandomMap.SetPlacementTeam(0);

        // Place Player
        RandomMap.PlacePlayersLine(0.4f, 0.5f, 0.6f, 0.5f, 0.0f, 0.0f);
        // The players class passed here is the one that playerConstraint, playerConstraintMedium
        // and playerConstraintLong measure from.
        CreatePlayerAreas(players, 100, false);

        //Text
        RandomMap.SetStatusText("", 0.40f);

        ///////////////////////////////////////////
        // Add quest areas here since they are far from (0.5, 0.5)
        // This needs to happen BEFORE islands are placed
        Area questAreaA = new Area("Quest_Area_A");
        // The quest area is sized by tile count through AreaTilesToFraction, so it covers 150
        // tiles whatever the map size. Coherence 1.0 is the highest value used in Main.
        questAreaA.SetQuest(true);
        questAreaA.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(150));
        // Same point as island A, so this quest area sits on that island.
        questAreaA.SetLocation(AreaAx, AreaAz);            
        questAreaA.SetCoherence(1.0f);            
        // Quest areas are built one at a time with Build instead of through BuildAllAreas.
        questAreaA.Build();

        Area questAreaB = new Area("Quest_Area_B");
        questAreaB.SetQuest(true);
        questAreaB.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(150));
        // Same point as island B.
        questAreaB.SetLocation(AreaBx, AreaBz);            
        questAreaB.SetCoherence(1.0f);            
        questAreaB.Build();

        // Secondary quest areas
        Area questAreaC = new Area("Quest_Area_C");
        questAreaC.SetQuest(true);
        // C, D and E get no SetLocation, so their positions come from islandConstraint. Joining
        // islandClass also makes each one keep 30 from the others and from the islands already
        // built.
        questAreaC.SetSize(RandomMap.AreaTilesToFraction(200), RandomMap.AreaTilesToFraction(200));
        questAreaC.SetCoherence(1.0f);            
        // Because C to E join islandClass, the small islands built later keep 40 from them through
        // islandSmallConstraint.
        questAreaC.AddToClass(islandClass);
        questAreaC.AddConstraint(islandConstraint);
        questAreaC.SetCoherence(1.0f);            
        questAreaC.Build();

        Area questAreaD = new Area("Quest_Area_D");
        questAreaD.SetQuest(true);
        questAreaD.SetSize(RandomMap.AreaTilesToFraction(200), RandomMap.AreaTilesToFraction(200));
        questAreaD.SetCoherence(1.0f);            
        questAreaD.AddToClass(islandClass);
        questAreaD.AddConstraint(islandConstraint);
        questAreaD.SetCoherence(1.0f);            
        questAreaD.Build();

        Area questAreaE = new Area("Quest_Area_E");
        questAreaE.SetQuest(true);
        questAreaE.SetSize(RandomMap.AreaTilesToFraction(200), RandomMap.AreaTilesToFraction(200));
        questAreaE.SetCoherence(1.0f);            
        questAreaE.AddToClass(islandClass);
        questAreaE.AddConstraint(islandConstraint);
        questAreaE.SetCoherence(1.0f);            
        questAreaE.Build();

        // Only targets in areas A and B get the water-avoidance constraint. C, D and E get none
        // here.
        AddQuestTargetConstraint("Quest_Area_A", avoidWaterShort);
        AddQuestTargetConstraint("Quest_Area_B", avoidWaterShort);

        // The targets placed here fill questTargetClass, which questConstraint uses for hills,
        // forests, mines, animals, berries, fish without the shore constraint, and straggler
        // trees.
        PlaceExternalObjects(questTargetClass, 0.0f);   // 0.0f for size means just place the unit without making a subcircle area.        

        ///////////////////////////////////////////

        UtilsGT_Init();

        //Place small islands around KOTH as a buffer
        RandomMap.SetStatusText("", 0.50f);
        // numberSmallIslands is both the number of attempts and the most islands that can be made.
        // A failed Build is not retried; it uses up one attempt.
        int numberSmallIslands = RandomMap.RandInt(3, 6);
        // m_FailCount is shared with the forest loop and reset before each loop.
        m_FailCount = 0;
        for (int i = 0; i < numberSmallIslands; i++)
        {
            Area smallIslands = new Area("small islands" + i);
            smallIslands.SetWarnFailure(false);
            // Minimum 400 and maximum 500 tiles. With no location set, placement comes only from
            // the edge and island constraints.
            smallIslands.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(500));
            smallIslands.SetBaseHeight(4.0f);
            smallIslands.SetHeightBlend(3);
            smallIslands.SetMix(baseMix);
            smallIslands.SetCoherence(0.3f);
            smallIslands.SetSmoothDistance(10);
            smallIslands.SetHeightBlend(3);
            smallIslands.AddToClass(islandClass);            
            smallIslands.AddConstraint(edgeConstraint);
            // The 40 gap applies to every islandClass member, including the main islands, quest
            // areas C–E and earlier small islands. This can make later attempts fail as space runs
            // out.
            smallIslands.AddConstraint(islandSmallConstraint);
            
            // Five failures in a row end the loop, and any success resets the count. For example,
            // with 6 attempts where the first five fail, the fifth failure breaks out and the
            // sixth is never tried.
            if(smallIslands.Build() == false)
            {
                // Count the failures.
                m_FailCount++;
                if(m_FailCount < 5)
                    continue;
                else
                    break;
            }
            else
            {
                // Zero the counter if this attempt succeeded.
                m_FailCount = 0;
            }

        }

        // Hills
        //Text
        RandomMap.SetStatusText("", 0.60f);
        // Twelve hills are attempted. Build's result is ignored here and there is no failure
        // counter, so a hill that does not fit is simply skipped.
        for(int i1=0; i1<12; i1++)
        {
            Area hills = new Area("hill" + i1);

            // Hill size in tiles also sets the height ceiling below.
            int hillSize = RandomMap.RandInt(100, 400);
            float hillFraction = RandomMap.AreaTilesToFraction(hillSize);
            hills.SetSize(hillFraction, hillFraction);

            hills.SetCoherence(RandomMap.RandFloat(0.7f, 0.9f));
            hills.SetSmoothDistance(RandomMap.RandInt(5, 10));
            hills.SetMinBlobs(2);
            hills.SetMaxBlobs(4);
            hills.SetMinBlobDistance(5.0f);
            hills.SetMaxBlobDistance(15.0f);
            // Maps hillSize 100–400 onto 0–1. For example, 250 gives (250 - 100) / 300 = 0.5.
            float zeroThru1 = (hillSize-100)/300.0f;   // scale 0...1
            // Continuing the example, 0.5 gives a ceiling of 2 + 0.5 * 2 = 3.0. A 100-tile hill
            // gets a ceiling of 2.0, so its height is fixed at 2.0, and a 400-tile hill can reach
            // 4.0.
            float maxHillHeight = 2.0f + zeroThru1 * 2; // scale 2...4
            float h = RandomMap.RandFloat(2.0f, maxHillHeight);
            hills.SetBaseHeight(h);
            hills.SetElevationType(ElevationType.ELEVATION_NONE);
            hills.SetElevationEdgeFalloffDist(6.0f);
            // The height is set as relative, and hills use ELEVATION_NONE, unlike the hill-type
            // elevation noise on the islands.
            hills.SetElevationRelative(true);
            hills.SetHeightBlend(2);
            hills.SetWarnFailure(false);

            hills.AddConstraint(hillConstraint);
            // Hills keep 3 from water, 5 from quest targets and 25 from each other.
            hills.AddConstraint(avoidWaterShort);
            hills.AddConstraint(questConstraint);
            hills.AddToClass(hillClass);
            hills.Build();
        }

        //Text
        RandomMap.SetStatusText("", 0.65f);
        // FOREST
        int numTries = 10;
        m_FailCount = 0;
        for (int i = 0; i < numTries; i++)
        {
            Area forest = new Area("forest" + i);
            forest.SetWarnFailure(false);
            // Each forest is 100 to 250 tiles, in 2 to 4 blobs spaced 5 to 15 apart.
            forest.SetSize(RandomMap.AreaTilesToFraction(100), RandomMap.AreaTilesToFraction(250));
            forest.SetForestType(forestType);
            forest.SetForestDensity(0.6f);
            forest.SetForestClumpiness(0.4f);
            forest.SetForestUnderbrush(1.0f);
            forest.SetMinBlobs(2);
            forest.SetMaxBlobs(4);
            forest.SetMinBlobDistance(5.0f);
            forest.SetMaxBlobDistance(15.0f);
            forest.SetCoherence(0.15f);
            forest.SetSmoothDistance(4);
            forest.AddToClass(forestClass);
            forest.AddConstraint(edgeConstraint);
            forest.AddConstraint(avoidWaterShortFromForest);
            forest.AddConstraint(forestForestConstraint);
            // Forests keep 4 from "resource" type objects already on the map. They are built
            // before the mines, animals, berries and fish, which are placed afterwards.
            forest.AddConstraint(forestObjectConstraint);
            forest.AddConstraint(questConstraint);

            if( forest.Build() == false)
            {
                // Count the failures.
                m_FailCount++;
                if(m_FailCount < 5)
                    continue;
                else
                    break;
            }
            else
            {
                // Zero the counter if this attempt succeeded.
                m_FailCount = 0;
            }
        }

        //Text
        RandomMap.SetStatusText("", 0.70f);
        // Gold, stone and deer counts scale with this player count. Predators, dangers, berries
        // and fish scale with m_MapSizeMultiplier instead.
        int numberPlayers = cNumberNonGaiaPlayers;

        // GOLD
        int numGold = (4 * numberPlayers);
        // Each placement is one mine of MineGold. With 2 players, numGold is 8 placements around
        // the centre.
        ObjectDef goldMine = new ObjectDef("GoldMine");
        goldMine.AddItem("MineGold", 1, 0.0f);
        goldMine.SetMinDistance(0);
        // Every object group here searches from (0.5, 0.5) out to half the map width in meters.
        // Since the map is square, that reaches the middle of each edge.
        goldMine.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        goldMine.AddConstraint(edgeConstraint);
        goldMine.AddConstraint(avoidWaterShort);
        goldMine.AddConstraint(questConstraint);
        // Placements keep 40 apart by the MineGold type, so not all numGold mines may find room.
        goldMine.AddConstraint(goldConstraint);
        goldMine.PlaceAtLoc(0, .5f, .5f, numGold);

        // STONE
        int numStone = (4 * numberPlayers);
        ObjectDef stoneMine = new ObjectDef("StoneMine");
        stoneMine.AddItem("MineStone", 1, 0.0f);
        stoneMine.SetMinDistance(0);
        stoneMine.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        stoneMine.AddConstraint(edgeConstraint);
        stoneMine.AddConstraint(avoidWaterShort);
        stoneMine.AddConstraint(questConstraint);
        stoneMine.AddConstraint(stoneConstraint);
        // Stone follows the gold pattern: 4 per player, each kept 40 from other MineStone.
        stoneMine.PlaceAtLoc(0, .5f, .5f, numStone);

        //Text
        RandomMap.SetStatusText("", 0.80f);

        // DEER
        int numberClumps = (5 * numberPlayers);
        // The herd size is drawn once, before the loop, so every deer clump on the map has the
        // same 4-to-6 count.
        int herdSize = RandomMap.RandInt(4, 6);
        ObjectDef deerClump = new ObjectDef(huntableType);
        deerClump.AddItem(huntableType, herdSize, 4.0f);
        deerClump.SetMinDistance(0);
        deerClump.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        deerClump.AddConstraint(deerConstraint);
        deerClump.AddConstraint(deerTreeConstraint);
        deerClump.AddConstraint(avoidWaterShort);
        deerClump.AddConstraint(questConstraint);
        // Each pass places one herd. With 4 players, numberClumps is 20 calls, each limited by the
        // 60 deer spacing.
        for (int i = 0; i < numberClumps; i++)
        {            
            deerClump.SetCreateHerd(true);
            deerClump.PlaceAtLoc(0, .5f, .5f, 1);
        }

        //Text
        RandomMap.SetStatusText("", 0.83f);

        // PREDATORS
        int predatorNumber = -1;
        ObjectDef predator = new ObjectDef("predator");
        // Drawn once, so every predator group has the same size, from 1 to suggestedPredatorNum.
        // The initial -1 is always overwritten here.
        predatorNumber = RandomMap.RandInt(1, suggestedPredatorNum);   // so we can do different predators
        predator.AddItem(predatorType, predatorNumber, 4.0f);
        predator.SetMinDistance(0);
        predator.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        predator.AddConstraint(edgeConstraint);
        predator.AddConstraint(avoidWaterShort);
        predator.AddConstraint(predatorConstraint);
        predator.AddConstraint(predatorForestConstraint);
        predator.AddConstraint(playerConstraintMedium);
        predator.AddConstraint(questConstraint);
        // 2 * m_MapSizeMultiplier groups are requested, each kept 30 from players, 80 from other
        // predators and 5 from forest.
        predator.PlaceAtLoc(0, .5f, .5f, 2 * m_MapSizeMultiplier);

        //Text
        RandomMap.SetStatusText("", 0.86f);

        // DANGERS
        ObjectDef dangerousHerd = new ObjectDef("dangerous");
        // Each herd holds suggestedDangerousTypeNum units spread within 4.0.
        dangerousHerd.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
        dangerousHerd.SetMinDistance(0);
        dangerousHerd.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        dangerousHerd.AddConstraint(edgeConstraint);
        dangerousHerd.AddConstraint(avoidWaterShort);
        dangerousHerd.AddConstraint(dangerousConstraint);
        dangerousHerd.AddConstraint(questConstraint);

        // This places 3 * m_MapSizeMultiplier herds. For example, a multiplier of 2 gives 6.
        for (int i = 0; i < 3 * m_MapSizeMultiplier; i++)
        {
            dangerousHerd.PlaceAtLoc(0, .5f, .5f, 1);
        }

        //Text
        RandomMap.SetStatusText("", 0.89f);

        // BERRIES
        int berryNumber = -1;
        ObjectDef berries = new ObjectDef("BerryBush");
        // For example, a multiplier of 2 gives 6 groups of 4 bushes, 24 bushes in all, each group
        // kept 40 from other berries and 10 from players.
        berryNumber = 3 * m_MapSizeMultiplier;
        berries.AddItem("BerryBush", 4, 3.0f);
        berries.SetMinDistance(0);
        berries.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        berries.AddConstraint(edgeConstraint);
        berries.AddConstraint(avoidWaterShort);
        berries.AddConstraint(berryConstraint);
        berries.AddConstraint(playerConstraint);
        berries.AddConstraint(questConstraint);
        berries.AddConstraint(forestSmallConstraint);
        berries.PlaceAtLoc(0, .5f, .5f, berryNumber);

        // FISH
        //Text
        RandomMap.SetStatusText("", 0.92f);
        // The shore fish use the max-distance constraint and no quest constraint. The second group
        // below uses the 2.0 land constraint and the quest constraint.
        ObjectDef shoreFish = new ObjectDef("shoreFish");
        shoreFish.AddItem("Resource_Fish", 1, 0.0f);
        shoreFish.SetMinDistance(0);
        shoreFish.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        shoreFish.AddConstraint(fishConstraint);
        shoreFish.AddConstraint(avoidLandFish);
        shoreFish.PlaceAtLoc(0, .5f, .5f, 10 * m_MapSizeMultiplier);

        ObjectDef fish = new ObjectDef("fish");
        fish.AddItem(fishType, 1, 0.0f);
        fish.SetMinDistance(0);
        fish.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        // fishConstraint measures against "Resource_Fish", the type the shore fish use, so these
        // fish keep 40 from those as well.
        fish.AddConstraint(fishConstraint);
        fish.AddConstraint(avoidLandConstraintShort);
        fish.AddConstraint(questConstraint);
        fish.PlaceAtLoc(0, .5f, .5f, 10 * m_MapSizeMultiplier);

        ObjectDef straggler = new ObjectDef("StragglerTree");
        straggler.AddItem(stragglerTreeType, 2, 4.0f);
        // Unlike the other groups, which start at 0, the minimum distance here is 0.2. Each of the
        // 25 placements puts 2 trees within 4.0.
        straggler.SetMinDistance(0.2f);
        straggler.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        straggler.AddConstraint(edgeConstraint);
        straggler.AddConstraint(avoidWaterShort);
        straggler.AddConstraint(questConstraint);
        straggler.PlaceAtLoc(0, .5f, .5f, 25);

        //Text
        RandomMap.SetStatusText("", 0.98f);
			
		// Call into Sync Nuggets;
		GenerateNuggets(questMapSize, players, questTargetClass, cliffClass, false);

		// The final progress value, reached after nuggets are generated.
		RandomMap.SetStatusText("", 1.0f);
    }

	#region "TriggerEffects"
	// Effects to generate TriggerScript.
	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
	{
		// Overload with no relativity argument; it passes "Absolute".
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}
	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
	{
        // AddTriggerEffect takes only the effect name, and the Set calls carry no handle. Each
        // wrapper therefore adds the effect first and sets its parameters right after it.
        RandomMap.AddTriggerEffect("Modify ProtoUnit");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
			// The enum is passed as its integer value.
			RandomMap.SetTriggerEffectParamInt("Field", (int)field, false);
			RandomMap.SetTriggerEffectParamFloat("Delta", delta, false);
			RandomMap.SetTriggerEffectParam("Relativity", strRelativity, false); // Relative or Absolute
	}

	public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
	{
        // Sets the player under the key "PlayerID", as most wrappers here do.
        RandomMap.AddTriggerEffect("Unforbid and Enable Unit");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}

	public void TriggerEffect_SetPlayerDefeated(int playerID)
	{
        // Uses the key "Player" for the player id, as do the two destroy wrappers below.
        RandomMap.AddTriggerEffect("Set Player Defeated");
			RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
	}

    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        // Parameters match TriggerEffect_SetPlayerDefeated apart from the effect name.
        RandomMap.AddTriggerEffect("Player Destroy All Units");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        RandomMap.AddTriggerEffect("Player Destroy All Buildings");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

	public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
	{
        // The position goes in as a string.
        RandomMap.AddTriggerEffect("Flare Minimap");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
			RandomMap.SetTriggerEffectParam("Position", strPos, false);
			RandomMap.SetTriggerEffectParam("Flash", strFlashBool, false); // "true" to flash the flare, "false" otherwise.
	}

	public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
	{
        // The colour is three separate float parameters, ColorR, ColorG and ColorB.
        RandomMap.AddTriggerEffect("Flash UI");
			RandomMap.SetTriggerEffectParam("Name", strName, false);
			RandomMap.SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
			RandomMap.SetTriggerEffectParamFloat("ColorR", colorR, false);
			RandomMap.SetTriggerEffectParamFloat("ColorG", colorG, false);
			RandomMap.SetTriggerEffectParamFloat("ColorB", colorB, false);
	}

	public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
	{
        // Start and stop times are ints under "Start" and "Stop". The event id uses the key
        // "Event", whereas ArmyMove and FireEvent use "EventID".
        RandomMap.AddTriggerEffect("Counter:Add Timer");
			RandomMap.SetTriggerEffectParam("Name", strName, false);
			RandomMap.SetTriggerEffectParamInt("Start", startTime, false);
			RandomMap.SetTriggerEffectParamInt("Stop", endTime, false);
			RandomMap.SetTriggerEffectParam("Msg", strMsg, false);
			RandomMap.SetTriggerEffectParamInt("Event", eventID, false);
	}

	public void TriggerEffect_SetLighting(string setName, float fadeTime)
	{
        // Only the set name and fade time are passed.
        RandomMap.AddTriggerEffect("Set Lighting");
			RandomMap.SetTriggerEffectParam("SetName", setName, false);
			RandomMap.SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
	}

	public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
	{
        // The army is given by owner player id plus army id through SetTriggerEffectParamArmy, and
        // the unit under "ProtoUnit".
        RandomMap.AddTriggerEffect("Army Build Building");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
			RandomMap.SetTriggerEffectParam("DstPoint", strPos, false);
	}

	public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
	{
        // Uses the same army pair as the other army wrappers, plus a float duration.
        RandomMap.AddTriggerEffect("Army Flash");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
	}

	public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
	{
        // The target player id goes under "PlayerID".
        RandomMap.AddTriggerEffect("Army Convert");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
	}

	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
	{
        // Destination and attack-move flag are both strings.
        RandomMap.AddTriggerEffect("Army Move");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
			RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
	}

	/// <summary>
	/// Overload that adds an "EventID" parameter after the same three parameters.
	/// </summary>
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
	{
        RandomMap.AddTriggerEffect("Army Move");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
			RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
			RandomMap.SetTriggerEffectParamInt("EventID", eventID, false);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
	{
		// Overload that passes heading 0.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
	{
        // Army Deploy names the unit under "ProtoName", not "ProtoUnit", and takes the clear flag
        // as a string.
        RandomMap.AddTriggerEffect("Army Deploy");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
			RandomMap.SetTriggerEffectParam("Location", strPos, false);
			RandomMap.SetTriggerEffectParamInt("Count", count, false);
			RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
			RandomMap.SetTriggerEffectParam("Clear", strBoolClear, false);
	}

	public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
	{
        // The stance is passed through as a string.
        RandomMap.AddTriggerEffect("Army Set Stance");
			RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
			RandomMap.SetTriggerEffectParam("Stance", stanceStr, false);
	}

	public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        // Status is a string set between the two player ids, under "Player1" and "Player2".
        RandomMap.AddTriggerEffect("Diplomacy");
			RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
			RandomMap.SetTriggerEffectParam("Status", strStatus, false);
			RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
	{
        // Same parameters as TriggerEffect_Diplomacy under a different effect name.
        RandomMap.AddTriggerEffect("Diplomacy One Way");
			RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
			RandomMap.SetTriggerEffectParam("Status", strStatus, false);
			RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
	{
        // The resource is named by string, and the amount is an int.
        RandomMap.AddTriggerEffect("Grant Resources");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("ResName", strResource, false);
			RandomMap.SetTriggerEffectParamInt("Amount", amount, false);
	}

	public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
	{
        // The revealer name set here is what TriggerEffect_RevealerSetActiveState refers to later.
        RandomMap.AddTriggerEffect("Revealer : Create");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
			RandomMap.SetTriggerEffectParam("RevealerLoc", strPos, false);
			RandomMap.SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
			RandomMap.SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
	}

	public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
	{
        // The active state is passed as a string.
        RandomMap.AddTriggerEffect("Revealer : Set Active State");
			RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
			RandomMap.SetTriggerEffectParam("ActiveState", strBool, false);
	}

	public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
	{
        // Calls the function named strFuncName with one int parameter.
        RandomMap.AddTriggerEffect("AI Func");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("FnName", strFuncName, false);
			RandomMap.SetTriggerEffectParamInt("Parameter", parameter, false);
	}

	public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
	{
        // Like TriggerEffect_UnitCreate, but adds a count and a heading.
        RandomMap.AddTriggerEffect("Unit Create Multi");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
			RandomMap.SetTriggerEffectParam("Location", strPos, false);
			RandomMap.SetTriggerEffectParamInt("Count", count, false);
			RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
	}

	public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
	{
        // Unit Create has no count or heading.
        RandomMap.AddTriggerEffect("Unit Create");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
			RandomMap.SetTriggerEffectParam("Location", strPos, false);
	}

	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
	{
        // Tech id and status are both ints.
        RandomMap.AddTriggerEffect("Set Tech Status");
			RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
			RandomMap.SetTriggerEffectParamInt("TechID", techID, false);
			RandomMap.SetTriggerEffectParamInt("Status", statusToSet, false);
	}

	public void TriggerEffect_FireEvent(int triggerID)
	{
        // The argument is named triggerID but is stored under "EventID".
        RandomMap.AddTriggerEffect("Fire Event");
			RandomMap.SetTriggerEffectParamInt("EventID", triggerID, false);
	}

	public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
	{
        // Both flags are strings.
        RandomMap.AddTriggerEffect("Render Fog/Black Map");
			RandomMap.SetTriggerEffectParam("Fog", boolShowFog, false);
			RandomMap.SetTriggerEffectParam("Black", boolShowBlackMap, false);
	}

	public void TriggerEffect_PlaySoundSet(string strSetName)
	{
        // Only the sound set name is passed.
        RandomMap.AddTriggerEffect("Play SoundSet");
			RandomMap.SetTriggerEffectParam("SetName", strSetName, false);
	}

	public void TriggerEffect_AttachEffect(int unitID, string filename)
	{
		RandomMap.AddTriggerEffect("Attach Effect");
			// The unit id goes in through SetTriggerEffectParamUnit, not the plain int setter.
			RandomMap.SetTriggerEffectParamUnit("SrcObject", unitID, false);
			RandomMap.SetTriggerEffectParam("Filename", filename, false);
	}

	#endregion
}
