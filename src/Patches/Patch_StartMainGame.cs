/*
 * Hands control to the plugin entry once StartMainGame.Start has run, and that entry creates the
 * controller object.
 */
using HarmonyLib;

namespace WwiseVolumeController.Patches
{
    [HarmonyPatch(typeof(StartMainGame))]
    class Patch_StartMainGame
    {
        [HarmonyPatch(nameof(StartMainGame.Start))]
        [HarmonyPostfix]
        private static void Post_StartGame()
        {
            WwiseVolumeControllerEntry.OnGameStarted();
        }
    }
}
