using System.Linq;
using Xunit;

// The engine's stand-in keeps static state: one map at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    /// <summary>
    /// A definition placed by several PlaceAtLoc calls gives one Placement for each call, all with
    /// the same name.
    /// </summary>
    static Placement[] Placed(string name) { return RandomMap.Record.OfType<Placement>().Where(p => p.Name == name).ToArray(); }
    /// <summary>
    /// Sums the count argument over those calls: the nuggets go down in one call with count
    /// questMapSize * players, so Medium on two players gives 2 * 2 = 4.
    /// </summary>
    static int Count(string name) { return Placed(name).Sum(p => p.Count); }
    /// <summary>
    /// Single throws if the area never built (it failed or was never built) or built twice, so a
    /// bare Built call works as an assertion.
    /// </summary>
    static Area Built(string name) { return RandomMap.Record.OfType<Area>().Single(a => a.Name == name); }

    [Fact]
    public void MainGeneratesTheDefaultMapForTwoPlayers()
    {
        RandomMap.StartMap(2, 7);
        new RMScript().Main();

        Assert.Equal(200, RandomMap.Width);
        Assert.Contains("Map size=200m x 200m", RandomMap.Record);
        Built("center island");
        Built("Area A island");
        Built("Area B Island");
        // With two players PlacePlayersLine uses t = 0 and t = 1, so these two positions are the
        // two ends of the line Main passes; CreatePlayerAreas copies them into the player areas.
        Assert.Equal((0.4f, 0.5f, "player"), (Built("player1").X, Built("player1").Z, Built("player1").Classes.Single().Name));
        Assert.Equal((0.6f, 0.5f, "player"), (Built("player2").X, Built("player2").Z, Built("player2").Classes.Single().Name));
        Assert.Equal(8, Count("GoldMine"));
        Assert.Equal(8, Count("StoneMine"));
        Assert.Equal(6, Count("dangerous"));
        Assert.Equal(4, Count("Nugget"));
        Assert.Equal(1.0f, RandomMap.Progress);
    }

    /// <summary>
    /// "large" must give the Large values (multiplier 3), while the unrecognised "Huge" must leave
    /// the Medium defaults, the same as running with no option.
    /// </summary>
    [Theory]
    [InlineData("large", 240, 3)]
    [InlineData("Huge", 200, 2)]
    public void MapSizeOptionSetsSideAndCounts(string mapSize, int side, int multiplier)
    {
        RandomMap.StartMap(2, 7);
        RandomMap.Variables["mapSize"] = mapSize;
        new RMScript().Main();

        Assert.Equal(side, RandomMap.Width);
        Assert.Equal(2 * multiplier, Count("predator"));
        Assert.Equal(3 * multiplier, Count("dangerous"));
        Assert.Equal(3 * multiplier, Count("BerryBush"));
        Assert.Equal(10 * multiplier, Count("fish"));
        Assert.Equal(2 * multiplier, Count("Nugget"));
    }

    [Fact]
    public void QuestObjectsLandInTheirOwnAreasBeforeHills()
    {
        RandomMap.StartMap(2, 7);
        RandomMap.ExternalObjects.Add(("Quest_Area_A", "Relic"));
        RandomMap.ExternalObjects.Add(("Quest_Area_C", "Shrine"));
        new RMScript().Main();

        Placement relic = Placed("Relic").Single(), shrine = Placed("Shrine").Single();
        // PlaceExternalObjects places each object at its quest area's X and Z, so that area must
        // have been built first.
        Assert.Equal((Built("Quest_Area_A").X, Built("Quest_Area_A").Z), (relic.X, relic.Z));
        Assert.Equal((Built("Quest_Area_C").X, Built("Quest_Area_C").Z), (shrine.X, shrine.Z));
        Assert.Equal("questTargets", relic.Classes.Single().Name);
        Assert.Equal("questTargets", shrine.Classes.Single().Name);
        // AddQuestTargetConstraint files constraints by quest area name. Only constraints
        // registered under Quest_Area_A reach the relic, and none reach the shrine.
        Assert.Equal("avoid water", relic.Constraints.Single().Name);
        Assert.Empty(shrine.Constraints);
        // IndexOf compares by reference here, because neither Area nor Placement overrides Equals.
        int firstHill = RandomMap.Record.IndexOf(Built("hill0"));
        Assert.True(RandomMap.Record.IndexOf(relic) < firstHill && RandomMap.Record.IndexOf(shrine) < firstHill);
    }

    [Fact]
    public void FiveFailuresInARowStopTheLoopAndASuccessResetsTheCount()
    {
        RandomMap.StartMap(2, 7);   // seed 7 gives six small islands
        foreach (int i in new[] { 0, 1, 2, 3, 4 })
            RandomMap.FailingAreas.Add("small islands" + i);
        foreach (int i in new[] { 0, 1, 2, 3, 5, 6, 7, 8 })
            RandomMap.FailingAreas.Add("forest" + i);
        new RMScript().Main();

        // Areas lists every area constructed, built or not. Five means the sixth small island was
        // never made, because the loop stopped after the fifth failure in a row.
        Assert.Equal(5, RandomMap.Areas.Count(a => a.Name.StartsWith("small islands")));
        // forest0 to forest3 fail four times, then forest4 succeeds and resets the count. The next
        // four failures also stop short of five, so forest9 still builds.
        Built("forest4");
        Built("forest9");
    }

    [Fact]
    public void TriggerEffectHelpersRecordTheirEffects()
    {
        // No Main here. StartMap is still needed, because it creates the TriggerEffects list that
        // the helpers add to.
        RandomMap.StartMap(2, 7);
        RMScript script = new RMScript();
        script.TriggerEffect_SetPlayerDefeated(2);
        script.TriggerEffect_ArmyFlash(1, 3, 2.5f);
        script.TriggerEffect_ModifyProtounit(1, "Deer", ModifyProtoUnitFields.Speed, 4.5f);
        script.TriggerEffect_ArmyDeploy(1, 3, "Wolf", "10,0,20", 2, "false");
        script.TriggerEffect_PlayerDestroyAllUnits(1);
        script.TriggerEffect_PlayerDestroyAllBuildings(1);

        TriggerEffect[] effects = RandomMap.TriggerEffects.ToArray();
        Assert.Equal(new[] { "Set Player Defeated", "Army Flash", "Modify ProtoUnit", "Army Deploy", "Player Destroy All Units", "Player Destroy All Buildings" },
            effects.Select(e => e.Name));
        Assert.Equal(new[] { ("Player", "2", false) }, effects[0].Params);
        Assert.Equal(new[] { ("SrcArmy", "1,3", false), ("Duration", "2.5", false) }, effects[1].Params);
        // Field is the enum's number: Speed is the second member of ModifyProtoUnitFields, so it
        // is 1.
        Assert.Equal(new[] { ("PlayerID", "1", false), ("ProtoUnit", "Deer", false), ("Field", "1", false), ("Delta", "4.5", false), ("Relativity", "Absolute", false) }, effects[2].Params);
        Assert.Equal(new[] { ("SrcArmy", "1,3", false), ("ProtoName", "Wolf", false), ("Location", "10,0,20", false), ("Count", "2", false), ("Heading", "0", false), ("Clear", "false", false) }, effects[3].Params);
        Assert.Equal(new[] { ("Player", "1", false) }, effects[4].Params);
    }
}
