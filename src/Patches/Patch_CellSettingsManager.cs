/*
 * Copies each game focus change into the controller's static flag after CellSettingsManager
 * handles it, so background muting follows focus.
 */
using HarmonyLib;

namespace WwiseVolumeController.Patches
{
    [HarmonyPatch(typeof(CellSettingsManager))]
    internal class Patch_CellSettingsManager
    {
        [HarmonyPatch(nameof(CellSettingsManager.OnApplicationFocus))]
        [HarmonyPostfix]
        private static void Post_OnApplicationFocus(bool focus)
        {
            WwiseVolumeSettingsController.IsGameFocused = focus;
        }
    }
}
