// Stand-in for the game's own classes: the main game's start and the settings manager that holds the audio sliders.
// The game's own work in these methods is not part of this plug-in, so their bodies are empty.
using UnityEngine;

public class StartMainGame : MonoBehaviour
{
    public void Start() { }
}

public class CellSettingsManager : MonoBehaviour
{
    public static CellSettingsData SettingsData = new();

    public void OnApplicationFocus(bool focus) { }
}

public class CellSettingsData
{
    public CellAudioSettings Audio = new();
}

public class CellAudioSettings
{
    /// <summary>
    /// Sliders from 0 to 1.
    /// </summary>
    public CellSetting<float> SFXVolume = new(), MusicVolume = new(), MasterVolume = new(), DialogVolume = new();
    public CellSetting<bool> MuteInBackground = new();
}

public class CellSetting<T>
{
    public T Value;
}
