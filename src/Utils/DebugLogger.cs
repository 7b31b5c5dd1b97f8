/*
 * Wraps one BepInEx log source behind static methods, one per level. The static constructor
 * registers the source with the global log sources before any method runs.
 */
using BepInEx.Logging;

namespace WwiseVolumeController.Utils
{
    public static class DebugLogger
    {
        private static readonly ManualLogSource logger;
        private static readonly bool LogEnabled;

        static DebugLogger()
        {
            logger = new("Wwise-Paramter-Controller");
            LogEnabled = true;
            global::BepInEx.Logging.Logger.Sources.Add(logger);
        }

        /// <summary>
        /// Verbose writes at info level and is not gated by LogEnabled, unlike the other methods.
        /// </summary>
        public static void Verbose(object msg)
        {
            logger.LogInfo(msg);
        }

        public static void Debug(object msg)
        {
            if (!LogEnabled) return;
            logger.LogDebug(msg);
        }

        public static void Message(object msg)
        {
            if (!LogEnabled) return;
            logger.LogMessage(msg);
        }

        public static void Error(object msg)
        {
            if (!LogEnabled) return;
            logger.LogError(msg);
        }
        public static void Warn(object msg)
        {
            if (!LogEnabled) return;
            logger.LogWarning(msg);
        }
    }
}
