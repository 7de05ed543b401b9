// Stand-in for the Umeng analytics SDK (UmengSDK): there is no analytics server here, so it keeps
// what it was asked: the session it started, the events tracked and the online parameters it holds.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UmengSDK
{
    public static class UmengAnalytics
    {
        /// <summary>The app key of the started session; null until StartTrackAsync.</summary>
        public static string AppKey { get; private set; }

        /// <summary>Each tracked event: its id and its label or parameters (null when none).</summary>
        public static List<KeyValuePair<string, object>> TrackedEvents { get; } = new List<KeyValuePair<string, object>>();

        /// <summary>The online parameters last fetched; nothing is fetched without a server.</summary>
        public static Dictionary<string, string> OnlineParams { get; } = new Dictionary<string, string>();

        public static Task StartTrackAsync(string appKey, string channel)
        {
            AppKey = appKey;
            return Task.CompletedTask;
        }

        public static Task UpdateOnlineParamAsync()
        {
            return Task.CompletedTask;
        }

        public static string GetOnlineParam(string key)
        {
            string value;
            return OnlineParams.TryGetValue(key, out value) ? value : "";
        }

        public static void TrackEvent(string eventId)
        {
            TrackedEvents.Add(new KeyValuePair<string, object>(eventId, null));
        }

        public static void TrackEvent(string eventId, string label)
        {
            TrackedEvents.Add(new KeyValuePair<string, object>(eventId, label));
        }

        public static void TrackEvent(string eventId, IDictionary<string, string> attributes)
        {
            TrackedEvents.Add(new KeyValuePair<string, object>(eventId, attributes));
        }
    }
}
