// A plain stand-in for the game engine's random map API, not the engine: it records what the
// script asks and computes the few numbers the script reads back. It places, shapes and renders
// nothing. The host starts a map with StartMap, runs the script's Main and reads the record.
using System;
using System.Collections.Generic;
using System.Globalization;
using static System.FormattableString;

public abstract class RandomMap
{
    // The player count of the map the host started.
    public int cNumberNonGaiaPlayers = s_NumPlayers;

    public abstract void Main();

    static int s_NumPlayers;
    static Random s_Random;
    static (float X, float Z)[] s_PlayerLocations;

    // What the host hands in for the map it started.
    public static Dictionary<string, string> Variables;
    public static List<(string Area, string ProtoUnit)> ExternalObjects;
    public static HashSet<string> FailingAreas;

    // What the script asked, in order: text lines, built areas and placements.
    public static List<object> Record;
    public static List<Area> Areas;
    public static List<TriggerEffect> TriggerEffects;
    public static int Width, Height;
    public static float Progress;

    // Starts a map afresh. One seed gives one map.
    public static void StartMap(int players, int seed)
    {
        s_NumPlayers = players;
        s_Random = new Random(seed);
        s_PlayerLocations = new (float, float)[players + 1];
        Variables = new Dictionary<string, string>();
        ExternalObjects = new List<(string, string)>();
        FailingAreas = new HashSet<string>();
        Record = new List<object>();
        Areas = new List<Area>();
        TriggerEffects = new List<TriggerEffect>();
        Width = Height = 0;
        Progress = 0.0f;
    }

    public static void SetStatusText(string text, float progress) { Progress = progress; }
    public static string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? value : defaultValue;
    }
    public static void Info(string text) { Record.Add(text); }
    public static void SetMapSize(int width, int height)
    {
        Width = width;
        Height = height;
        Record.Add("map size " + width + " x " + height);
    }
    public static void InitializeAsWater(string waterType, float height, float variation) { Record.Add("water " + waterType); }
    public static void SetMapType(string mapType) { Record.Add("map type " + mapType); }
    public static void SetPlacementTeam(int team) { Record.Add("placement team " + team); }

    public static void BuildAllAreas()
    {
        foreach (Area area in Areas.ToArray())
            if (!area.Built)
                area.Build();
    }
    public static Area GetArea(string name) { return Areas.Find(a => a.Name == name); }

    // Players 1..N stand evenly along the line, ends included; one player stands at its middle.
    public static void PlacePlayersLine(float x1, float z1, float x2, float z2, float distanceVariation, float spacingVariation)
    {
        for (int i = 1; i <= s_NumPlayers; i++)
        {
            float t = s_NumPlayers == 1 ? 0.5f : (i - 1) / (float)(s_NumPlayers - 1);
            s_PlayerLocations[i] = (x1 + (x2 - x1) * t, z1 + (z2 - z1) * t);
            Record.Add(Invariant($"player {i} at ({s_PlayerLocations[i].X:0.###}, {s_PlayerLocations[i].Z:0.###})"));
        }
    }
    public static (float X, float Z) GetPlayerLocation(int player) { return s_PlayerLocations[player]; }

    public static float AreaTilesToFraction(int tiles) { return tiles / (float)(Width * Height); }
    public static float XFractionToMeters(float fraction) { return fraction * Width; }

    // Both ends included.
    public static int RandInt(int min, int max) { return s_Random.Next(min, max + 1); }
    public static float RandFloat(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

    // Trigger effects: each Set… call adds a parameter to the last effect added.
    public static void AddTriggerEffect(string name) { TriggerEffects.Add(new TriggerEffect(name)); }
    public static void SetTriggerEffectParam(string name, string value, bool flag)
    {
        TriggerEffects[TriggerEffects.Count - 1].Params.Add((name, value, flag));
    }
    public static void SetTriggerEffectParamInt(string name, int value, bool flag) { SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), flag); }
    public static void SetTriggerEffectParamFloat(string name, float value, bool flag) { SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), flag); }
    public static void SetTriggerEffectParamArmy(string name, int player, int army, bool flag) { SetTriggerEffectParam(name, player + "," + army, flag); }
    public static void SetTriggerEffectParamUnit(string name, int unit, bool flag) { SetTriggerEffectParamInt(name, unit, flag); }
}

public class TriggerEffect
{
    public string Name;
    public List<(string Name, string Value, bool Flag)> Params = new List<(string, string, bool)>();

    public TriggerEffect(string name) { Name = name; }

    public override string ToString()
    {
        return "effect " + Name + ": " + string.Join(", ", Params.ConvertAll(p => p.Name + "=" + p.Value + (p.Flag ? " (true)" : "")));
    }
}

// Only the fields that a caller names.
public enum ModifyProtoUnitFields
{
    Hitpoints,
    Speed,
    LineOfSight,
}
