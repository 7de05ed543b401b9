/*
 * Constant event-name strings for state, visibility, duration, current time, shake and native-call
 * completion.
 */
using TorriVio.Utility;

namespace TorriVio.Clients
{
    static class JSEvent
    {
        public const string State = "state";
        public const string IsVisible = "isVisible";
        public const string Duration = "duration";
        public const string CurrentTime = "currentTime";
        public const string Shake = "shake";
        /// <summary>
        /// This value carries an "is" prefix that the member name lacks.
        /// </summary>
        public const string NativeCallFinished = "isNativeCallFinished";
    }
}
