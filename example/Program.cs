// The host's part: sets what the engine would set, runs RMScript's Main on the engine's
// stand-in and prints what it recorded, a line a thing, in the order it happened.
using System;
using System.Globalization;

if (args.Length < 3)
{
    Console.WriteLine("usage: players mapSize seed [Quest_Area_X=ProtoUnit ...]");
    return 1;
}

RandomMap.StartMap(int.Parse(args[0]), int.Parse(args[2]));
RandomMap.Variables["mapSize"] = args[1];
for (int i = 3; i < args.Length; i++)
{
    string[] questObject = args[i].Split('=');
    RandomMap.ExternalObjects.Add((questObject[0], questObject[1]));
}

new RMScript().Main();

foreach (object thing in RandomMap.Record)
    Console.WriteLine(thing);
foreach (TriggerEffect effect in RandomMap.TriggerEffects)
    Console.WriteLine(effect);
Console.WriteLine("status " + RandomMap.Progress.ToString(CultureInfo.InvariantCulture));
return 0;
