/*
 * Maps the game's audio sliders onto Wwise RTPC values each frame, using parameters named in a
 * JSON file under the BepInEx config folder. Start runs once: it creates the folder, and if the
 * file is missing it writes sample settings and stops; otherwise it reads the file and marks
 * settings as present. Update does nothing until then, and it sends zero to every parameter while
 * the game is unfocused with mute-in-background on.
 */
using BepInEx;
using GTFO.API.JSON;
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;
using WwiseVolumeController.Utils;

namespace WwiseVolumeController
{
    public class WwiseVolumeSettingsController : MonoBehaviour
    {
        /// <summary>
        /// The focus patch writes this flag; it starts true so volumes apply before any focus event
        /// arrives.
        /// </summary>
        public static bool IsGameFocused = true;

        private JsonSerializerOptions m_serializeOptions;

        private bool m_hasSettings = false;
        private GameParameterSettings m_settings;

        /// <summary>
        /// This pointer constructor lets the IL2CPP runtime wrap native instances of this injected
        /// type.
        /// </summary>
        public WwiseVolumeSettingsController(IntPtr pointer) : base(pointer) { }

        public WwiseVolumeSettingsController() { }

        void Start()
        {
            DebugLogger.Message("WwiseVolumeSettingsController.Start");
            var directory = Path.Combine(Paths.ConfigPath, "WwiseGameParameters");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            var settingsPath = Path.Combine(directory, "WwiseGameParameters.json");

            m_serializeOptions = new JsonSerializerOptions();
            m_serializeOptions.WriteIndented = true;
            m_serializeOptions.Converters.Add(new GameParameterConnectorConverter());

            // On first run the sample is written but m_hasSettings stays false, so no parameters
            // are driven until a later launch reads the file.
            if (!File.Exists(settingsPath))
            {
                m_settings = new GameParameterSettings();

                m_settings.Volume_SFX = "sfx_volume";
                m_settings.Volume_Music = 633463456;
                m_settings.Volume_Master = "master_volume";
                m_settings.Volume_PlayerDialog = 432642346;

                var text = GTFO.API.JSON.JsonSerializer.Serialize(m_settings, m_serializeOptions);
                File.WriteAllText(settingsPath, text);
                DebugLogger.Warn($"WwiseGameParameters doesn't exist! Creating a sample one for you to edit :D -> {settingsPath}");
                return;
            }

            DebugLogger.Message("Loading Custom WwiseGameParameters from path -> " + settingsPath);

            // Reads with the same options used to write the sample, including the connector
            // converter.
            m_settings = GTFO.API.JSON.JsonSerializer.Deserialize<GameParameterSettings>(File.ReadAllText(settingsPath), m_serializeOptions);
            m_hasSettings = true;
        }

        void Update()
        {
            UpdateCustomVolumes();
        }
        private void UpdateCustomVolumes()
        {
            if (!m_hasSettings) return;
            if (!IsGameFocused && CellSettingsManager.SettingsData.Audio.MuteInBackground.Value)
            {
                m_settings.Volume_SFX.SetParameter(0f);
                m_settings.Volume_Music.SetParameter(0f);
                m_settings.Volume_Master.SetParameter(0f);
                m_settings.Volume_PlayerDialog.SetParameter(0f);
                return;
            }

            // Sliders are scaled by 100, e.g. 0.75 becomes 75 for the RTPC.
            m_settings.Volume_SFX.SetParameter(CellSettingsManager.SettingsData.Audio.SFXVolume.Value * 100f);
            m_settings.Volume_Music.SetParameter(CellSettingsManager.SettingsData.Audio.MusicVolume.Value * 100f);
            m_settings.Volume_Master.SetParameter(CellSettingsManager.SettingsData.Audio.MasterVolume.Value * 100f);
            m_settings.Volume_PlayerDialog.SetParameter(CellSettingsManager.SettingsData.Audio.DialogVolume.Value * 100f);
        }
    }
}
