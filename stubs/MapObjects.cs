// A plain stand-in for the game engine's random map API, not the engine: areas, object
// definitions, classes and constraints keep what the script sets, so that the record can show
// it. Nothing is shaped, placed or rendered, and no constraint is enforced.
using System.Collections.Generic;
using static System.FormattableString;

public class Class
{
    public static readonly Class All = new Class("all");

    public string Name;

    public Class(string name) { Name = name; }

    public override string ToString() { return Name; }
}

public class Constraint
{
    public string Name, Target;
    public float Distance, Buffer;

    public Constraint(string name, string target, float distance)
    {
        Name = name;
        Target = target;
        Distance = distance;
    }

    public void SetBufferDistance(float buffer) { Buffer = buffer; }

    public override string ToString() { return Invariant($"{Name} ({Target}, {Distance} + {Buffer})"); }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class target, float distance) : base(name, target.Name, distance) { }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name, type, distance) { }
}

// Matching keeps the distance from the terrain named; otherwise from every other terrain.
public class TerrainDistanceConstraint : Constraint
{
    public TerrainDistanceConstraint(string name, string terrain, bool matching, float distance)
        : base(name, matching ? terrain : "not " + terrain, distance) { }
}

// A maximum distance from the terrain, not a minimum.
public class TerrainMaxDistanceConstraint : TerrainDistanceConstraint
{
    public TerrainMaxDistanceConstraint(string name, string terrain, bool matching, float distance)
        : base(name, terrain, matching, distance) { }
}

public enum ElevationType
{
    ELEVATION_NONE,
    ELEVATION_HILLS,
}

public class Area
{
    public string Name;
    public float MinSize, MaxSize, X, Z;
    public bool HasLocation, Quest, Built;
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();

    // Every area made is listed, built or not.
    public Area(string name)
    {
        Name = name;
        RandomMap.Areas.Add(this);
    }

    public void SetSize(float minSize, float maxSize) { MinSize = minSize; MaxSize = maxSize; }
    public void SetLocation(float x, float z) { X = x; Z = z; HasLocation = true; }
    public void SetQuest(bool quest) { Quest = quest; }
    public void AddToClass(Class areaClass) { Classes.Add(areaClass); }
    public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }

    // Height, shape, texture and forest: nothing is shaped, so these are not kept.
    public void SetBaseHeight(float height) { }
    public void SetHeightBlend(int blend) { }
    public void SetMix(string mix) { }
    public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { }
    public void SetElevationType(ElevationType type) { }
    public void SetElevationNoiseParams(float frequency, int octaves, float persistence, float amplitude, float offset) { }
    public void SetElevationNoiseBias(float bias) { }
    public void SetElevationEdgeFalloffDist(float distance) { }
    public void SetElevationRelative(bool relative) { }
    public void SetCoherence(float coherence) { }
    public void SetSmoothDistance(int distance) { }
    public void SetMinBlobs(int blobs) { }
    public void SetMaxBlobs(int blobs) { }
    public void SetMinBlobDistance(float distance) { }
    public void SetMaxBlobDistance(float distance) { }
    public void SetForestType(string forestType) { }
    public void SetForestDensity(float density) { }
    public void SetForestClumpiness(float clumpiness) { }
    public void SetForestUnderbrush(float underbrush) { }
    public void SetObeyWorldCircleConstraint(bool obey) { }
    public void SetWarnFailure(bool warn) { }

    // Fails only where the host named the area in FailingAreas. An area with no location gets a
    // random one.
    public bool Build()
    {
        if (RandomMap.FailingAreas.Contains(Name))
            return false;
        if (!HasLocation)
            SetLocation(RandomMap.RandFloat(0.0f, 1.0f), RandomMap.RandFloat(0.0f, 1.0f));
        Built = true;
        RandomMap.Record.Add(this);
        return true;
    }

    public override string ToString()
    {
        return Invariant($"area {Name} at ({X:0.###}, {Z:0.###}) size {MinSize:0.####}..{MaxSize:0.####} classes [{string.Join(", ", Classes)}]") + (Quest ? " quest" : "");
    }
}

public class ObjectDef
{
    public string Name;
    public float MinDistance, MaxDistance;
    public bool CreateHerd;
    public List<(string Type, int Count, float Distance)> Items = new List<(string, int, float)>();
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();

    public ObjectDef(string name) { Name = name; }

    public void AddItem(string type, int count, float distance) { Items.Add((type, count, distance)); }
    public void SetMinDistance(float distance) { MinDistance = distance; }
    public void SetMaxDistance(float distance) { MaxDistance = distance; }
    public void AddToClass(Class objectClass) { Classes.Add(objectClass); }
    public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }
    public void SetCreateHerd(bool createHerd) { CreateHerd = createHerd; }

    public void PlaceAtLoc(int player, float x, float z, int count) { RandomMap.Record.Add(new Placement(this, player, x, z, count)); }
}

// One PlaceAtLoc call, with the definition as it stood then.
public class Placement
{
    public string Name;
    public int Player, Count;
    public float X, Z;
    public bool CreateHerd;
    public (string Type, int Count, float Distance)[] Items;
    public Class[] Classes;
    public Constraint[] Constraints;

    public Placement(ObjectDef def, int player, float x, float z, int count)
    {
        Name = def.Name;
        Items = def.Items.ToArray();
        Classes = def.Classes.ToArray();
        Constraints = def.Constraints.ToArray();
        CreateHerd = def.CreateHerd;
        Player = player;
        X = x;
        Z = z;
        Count = count;
    }

    public override string ToString()
    {
        string items = string.Join(", ", System.Array.ConvertAll(Items, i => i.Type + " x " + i.Count));
        return Invariant($"place {Name}: {items}, player {Player} at ({X:0.###}, {Z:0.###}) count {Count}") + (CreateHerd ? " herd" : "");
    }
}
