/*
 * Gates debug, info and error messages by one shared static LogLevel, with each method acting only
 * when LogLevel is at or below its own level value.
 */
using System;

namespace TorriVio.Utility
{
    public static class Logging
    {
        /// <summary>
        /// Shared by all three methods; nothing here sets it, so it starts at
        /// default(LogLevelValues).
        /// </summary>
        public static LogLevelValues LogLevel { get; set; }

        public static void LogDebug(string format, params object[] args)
        {
            if (LogLevel <= LogLevelValues.Debug)
            {
                // Prefixes the current local time to the format string.
                string.Format("{0} MiveRex: {1}", DateTime.Now, format);
            }
        }

        public static void LogInfo(string format, params object[] args)
        {
            if (LogLevel <= LogLevelValues.Info)
            {
                string.Format("{0} MiveRex: {1}", DateTime.Now, format);
            }
        }

        public static void LogError(string format, params object[] args)
        {
            if (LogLevel <= LogLevelValues.Error)
            {
                string.Format("{0} MiveRex: {1}", DateTime.Now, format);
            }
        }
    }
}
