/*
 * Collects fixed command strings so callers share one spelling instead of repeating literals; as
 * const values, they are copied into each caller at compile time.
 */
using TorriVio.Utility;

namespace TorriVio.Clients
{
    static class JSCommands
    {
        public const string Success = "success";
        public const string Fail = "fail";
        public const string Close = "close";
        public const string Play = "play";
        public const string Pause = "pause";
        public const string Mute = "mute";
        public const string Load = "load";
        public const string Vibrate = "vibrate";
        /// <summary>
        /// These values use the longer spellings enableStretching and disableStretching, not the
        /// member names.
        /// </summary>
        public const string EnableStretch = "enableStretching";
        public const string DisableStretch = "disableStretching";
    }
}
