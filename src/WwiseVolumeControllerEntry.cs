/*
 * Serves as the plugin entry: Load applies all Harmony patches in this assembly and registers the
 * controller type with the IL2CPP runtime, which must happen before AddComponent can use it. The
 * first StartMainGame.Start then creates one persistent object carrying the controller, and later
 * calls return early.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Unity.IL2CPP;
using GTFO.API;
using HarmonyLib;
using System;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using BepInEx.Logging;
using Il2CppInterop.Runtime.Injection;
using GTFO.API.JSON;
using WwiseVolumeController.Utils;

namespace WwiseVolumeController
{
    [BepInPlugin(GUID, Name, Version)]
    [BepInDependency("dev.gtfomodding.gtfo-api", BepInDependency.DependencyFlags.HardDependency)]
    public class WwiseVolumeControllerEntry : BasePlugin
    {
        public const string GUID = "WIS";
        public const string Name = "east.wwise.com";
        public const string Version = "0.0.1";
        private static bool m_inited;

        public override void Load()
        {
            new Harmony(GUID).PatchAll();
            ClassInjector.RegisterTypeInIl2Cpp<WwiseVolumeSettingsController>();
        }
        static GameObject m_wwiseControllerGameObject;
        public static void OnGameStarted()
        {
            if (m_inited)
            {
                return;
            }

            // The flag is set before the object is created, so any repeat call sees it and
            // returns.
            m_inited = true;

            m_wwiseControllerGameObject = new GameObject("WwiseController");
            m_wwiseControllerGameObject.AddComponent<WwiseVolumeSettingsController>();

            // Keeps the controller alive across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(m_wwiseControllerGameObject);
        }
    }
}
