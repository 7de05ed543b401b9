// Stand-in for the JiuYou analytics SDK (JYAnalyticsUniversal): there is no analytics server here,
// so it keeps the app key it was started with and the events tracked.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JYAnalyticsUniversal
{
    public static class JYAnalytics
    {
        public static string AppKey { get; private set; }

        /// <summary>Each tracked event: its id and its label or parameters.</summary>
        public static List<KeyValuePair<string, object>> TrackedEvents { get; } = new List<KeyValuePair<string, object>>();

        public static Task StartTrackAsync(string appKey)
        {
            AppKey = appKey;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string eventId, string label)
        {
            TrackedEvents.Add(new KeyValuePair<string, object>(eventId, label));
        }

        public static void TrackEvent(string eventId, Dictionary<string, string> attributes)
        {
            TrackedEvents.Add(new KeyValuePair<string, object>(eventId, attributes));
        }
    }
}
