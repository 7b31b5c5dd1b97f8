// Stand-in for the Wwise sound engine's API: it makes no sound, and keeps the last value set for each game parameter
// (RTPC), by name and by id, where the host can read it.
using System.Collections.Generic;

public static class AkSoundEngine
{
    public static readonly Dictionary<string, float> ValuesByName = new();
    public static readonly Dictionary<uint, float> ValuesById = new();

    public static void SetRTPCValue(string name, float value) => ValuesByName[name] = value;

    public static void SetRTPCValue(uint id, float value) => ValuesById[id] = value;
}
