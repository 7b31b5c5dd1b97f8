/*
 * Checks, through the stub host, how the volume plug-in behaves: each test builds a game object
 * with the game's components, points the config folder at its own temporary directory and resets
 * the stub engine's recorded values. Launch makes a controller and starts it, writing a settings
 * file first when given one. The tests send Start, Update and OnApplicationFocus by hand and then
 * read which game parameters the engine received, by name or by id.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using BepInEx;
using UnityEngine;
using WwiseVolumeController;
using Xunit;

// One class: Harmony's patches, IsGameFocused and the entry's one-time start are process-wide.
public class PluginTests
{
    /// <summary>
    /// Runs once before the first test, so all tests share one loaded plug-in.
    /// </summary>
    static PluginTests() => new WwiseVolumeControllerEntry().Load();

    private readonly GameObject game = new("Game");
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty folder and no
    /// settings file.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private string SettingsPath => Path.Combine(folder, "WwiseGameParameters", "WwiseGameParameters.json");

    public PluginTests()
    {
        game.AddComponent<StartMainGame>();
        game.AddComponent<CellSettingsManager>();
        Paths.ConfigPath = folder;
        // These dictionaries are static and would otherwise carry values over from earlier tests.
        AkSoundEngine.ValuesByName.Clear();
        AkSoundEngine.ValuesById.Clear();
        var audio = CellSettingsManager.SettingsData.Audio;
        // The slider settings are static too; 0.75, 0.5, 1 and 0.25 are expected as 75, 50, 100
        // and 25.
        audio.SFXVolume.Value = 0.75f;
        audio.MusicVolume.Value = 0.5f;
        audio.MasterVolume.Value = 1f;
        audio.DialogVolume.Value = 0.25f;
    }

    /// <summary>
    /// A fresh controller, made as the plug-in makes it, started on the settings file (written first when given).
    /// </summary>
    private GameObject Launch(string json = null)
    {
        if (json != null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            File.WriteAllText(SettingsPath, json);
        }
        // Named apart from "WwiseController", so GameStartMakesOneController does not count these.
        var controller = new GameObject("Controller");
        controller.AddComponent<WwiseVolumeSettingsController>();
        controller.SendMessage("Start");
        return controller;
    }

    /// <summary>
    /// Follows the sample file: SFX and master by name, music and dialog by id.
    /// </summary>
    private static float[] SampleValues() => new[]
    {
        AkSoundEngine.ValuesByName["sfx_volume"], AkSoundEngine.ValuesById[633463456],
        AkSoundEngine.ValuesByName["master_volume"], AkSoundEngine.ValuesById[432642346],
    };

    [Fact]
    public void GameStartMakesOneController()
    {
        game.SendMessage("Start");
        // A second Start must not add a second controller.
        game.SendMessage("Start");

        var controllers = GameObject.FindObjectsOfType<GameObject>().Where(o => o.name == "WwiseController").ToArray();
        Assert.Single(controllers);
        controllers[0].SendMessage("Start");
        Assert.True(File.Exists(SettingsPath));
    }

    [Fact]
    public void FirstLaunchWritesSampleAndSetsNothing()
    {
        var controller = Launch();
        controller.SendMessage("Update");

        var sample = JsonDocument.Parse(File.ReadAllText(SettingsPath)).RootElement;
        Assert.Equal("sfx_volume", sample.GetProperty("Volume_SFX").GetString());
        Assert.Equal(633463456u, sample.GetProperty("Volume_Music").GetUInt32());
        Assert.Equal("master_volume", sample.GetProperty("Volume_Master").GetString());
        Assert.Equal(432642346u, sample.GetProperty("Volume_PlayerDialog").GetUInt32());
        Assert.Empty(AkSoundEngine.ValuesByName);
        Assert.Empty(AkSoundEngine.ValuesById);
    }

    [Fact]
    public void LaterLaunchSetsSlidersTimes100ByNameElseId()
    {
        Launch();
        // The first launch writes the sample file; the second reads it and sends each slider times
        // 100.
        Launch().SendMessage("Update");

        Assert.Equal(new Dictionary<string, float> { ["sfx_volume"] = 75, ["master_volume"] = 100 }, AkSoundEngine.ValuesByName);
        Assert.Equal(new Dictionary<uint, float> { [633463456] = 50, [432642346] = 25 }, AkSoundEngine.ValuesById);
    }

    [Fact]
    public void LostFocusMutesOnlyWithMuteInBackground()
    {
        Launch();
        var controller = Launch();
        var mute = CellSettingsManager.SettingsData.Audio.MuteInBackground;
        float[] sliders = { 75, 50, 100, 25 };

        mute.Value = true;
        game.SendMessage("OnApplicationFocus", false);
        controller.SendMessage("Update");
        // Out of focus with mute on, all four are 0.
        Assert.Equal(new float[4], SampleValues());

        mute.Value = false;
        // Still out of focus, but turning mute off restores the slider values.
        controller.SendMessage("Update");
        Assert.Equal(sliders, SampleValues());

        mute.Value = true;
        // Also sets focus back to true, which later tests rely on because it is process-wide.
        game.SendMessage("OnApplicationFocus", true);
        controller.SendMessage("Update");
        Assert.Equal(sliders, SampleValues());
    }

    [Fact]
    public void ConverterWritesBackNamesAndIdsAsItReadThem()
    {
        var options = new JsonSerializerOptions { Converters = { new GameParameterConnectorConverter() } };
        // Names stay strings and ids stay numbers, in the order written.
        const string json = "{\"Volume_Music\":\"music\",\"Volume_Master\":7,\"Volume_SFX\":\"sfx\",\"Volume_PlayerDialog\":8}";

        Assert.Equal(json, JsonSerializer.Serialize(JsonSerializer.Deserialize<GameParameterSettings>(json, options), options));
    }

    [Fact]
    public void NullEmptyNameAndIdZeroSendNothing()
    {
        // Only the dialog name is sent, with DialogVolume 0.25 as 25.
        Launch("{\"Volume_Music\":null,\"Volume_Master\":\"\",\"Volume_SFX\":0,\"Volume_PlayerDialog\":\"dialog\"}").SendMessage("Update");

        Assert.Equal(new Dictionary<string, float> { ["dialog"] = 25 }, AkSoundEngine.ValuesByName);
        Assert.Empty(AkSoundEngine.ValuesById);
    }

    [Fact]
    public void NegativeIdFailsAtLoading()
    {
        // -1 does not fit a uint, so loading fails before any Update.
        var error = Assert.Throws<JsonException>(() => Launch("{\"Volume_Music\":-1}"));
        Assert.IsType<System.FormatException>(error.InnerException);
    }
}
