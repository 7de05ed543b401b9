/*
 * Checks how events and online parameters pass through Yodo1WSAManager and Yodo1WPSupporter to
 * Umeng and JiuYou, read back from the TrackedEvents lists those classes keep, newest last. After
 * AppStart.Run, Umeng holds the local app key. A nonempty map is passed on as the same object, an
 * empty one as null, and a label as the event's value.
 */
using System.Collections.Generic;
using BraveVan;
using JYAnalyticsUniversal;
using UmengSDK;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class AnalyticsTests
    {
        /// <summary>
        /// Latest entry of each list; indexing at Count - 1 throws if nothing was tracked yet.
        /// </summary>
        static KeyValuePair<string, object> LastUmeng { get { return UmengAnalytics.TrackedEvents[UmengAnalytics.TrackedEvents.Count - 1]; } }
        static KeyValuePair<string, object> LastJiuYou { get { return JYAnalytics.TrackedEvents[JYAnalytics.TrackedEvents.Count - 1]; } }

        [Fact]
        public void EventsReachUmengStartedWithTheLocalKey()
        {
            AppStart.Run();
            var param = new Dictionary<string, string> { { "stage", "3" } };

            Assert.Equal("umeng-analytics-app-key", UmengAnalytics.AppKey);
            Assert.True(Yodo1WSAManager.TrackEvent("level_up", param));
            Assert.Same(param, LastUmeng.Value);
            Assert.True(Yodo1WSAManager.TrackEvent("level_up", new Dictionary<string, string>()));
            // An empty map is sent with a null value rather than the empty dictionary.
            Assert.Null(LastUmeng.Value);
            Assert.True(Yodo1WSAManager.TrackEvent("boss", "dragon"));
            Assert.Equal(new KeyValuePair<string, object>("boss", "dragon"), LastUmeng);
        }

        [Theory]
        [InlineData(" ")]
        [InlineData("id")]
        [InlineData("ts")]
        [InlineData("du")]
        public void ReservedOrBlankIdsAreRefused(string eventID)
        {
            // Comparing the count before and after shows each refused id sends nothing, whether or
            // not a test ran AppStart.Run earlier.
            int sent = UmengAnalytics.TrackedEvents.Count;

            Assert.False(Yodo1WSAManager.TrackEvent(eventID));
            Assert.False(Yodo1WSAManager.TrackEvent(eventID, "label"));
            Assert.Equal(sent, UmengAnalytics.TrackedEvents.Count);
        }

        [Fact]
        public void OnlineParamsComeFromUmeng()
        {
            // Writes into the Umeng parameters GetOnlineParam reads; an unknown or blank name
            // gives the empty string, not null.
            UmengAnalytics.OnlineParams["ad_rate"] = "5";

            Assert.Equal("5", Yodo1WSAManager.GetOnlineParam("ad_rate"));
            Assert.Equal("", Yodo1WSAManager.GetOnlineParam("unknown"));
            Assert.Equal("", Yodo1WSAManager.GetOnlineParam(" "));
        }

        [Fact]
        public void JiuYouStartsAndTracksThroughTheSupporter()
        {
            var supporter = new Yodo1WPSupporter();
            var param = new Dictionary<string, string> { { "k", "v" } };

            // This supporter starts JiuYou itself with the given key, apart from AppStart.
            supporter.InitJiuYouAnalytcs("jy-key");
            supporter.JiuYouTrackEvent("open", "menu");
            Assert.Equal(new KeyValuePair<string, object>("open", "menu"), LastJiuYou);
            supporter.JiuYouTrackEvent("buy", param);

            Assert.Equal("jy-key", JYAnalytics.AppKey);
            Assert.Same(param, LastJiuYou.Value);
        }
    }
}
