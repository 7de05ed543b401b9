/*
 * Checks the ad path through the supporter that AppStart.Run installs. The video ad is ready after
 * start, a shown ad reports its outcome to the caller's callback and a new video ad is then
 * requested. Hiding an ad drops its callback, and a new supporter refuses a blank id, a banner and
 * the LoopMe calls tried.
 */
using BraveVan;
using Microsoft.Advertising.WinRT.UI;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class AdTests
    {
        static ClientSupporter Supporter { get { return Yodo1WSAManager.Instance.clientSupporter; } }

        [Fact]
        public void StartPreparesTheVideoAd()
        {
            AppStart.Run();

            Assert.True(Supporter.ifCanShowMSAD(AdvertisType.Video));
            Assert.False(Supporter.ifCanShowMSAD(AdvertisType.Banner));
            Assert.False(Supporter.ifCanShowMSAD(AdvertisType.Interstitial));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ShownAdCallsBackItsOutcomeAndTheNextAdIsRequested(bool completed)
        {
            AppStart.Run();
            bool? result = null;

            Supporter.ShowMSAD(AdvertisType.Video, ok => result = ok);
            // While an ad is on screen the video ad counts as not ready, until Finish below ends
            // it with the given outcome.
            Assert.False(Supporter.ifCanShowMSAD(AdvertisType.Video));
            InterstitialAd.LastShown.Finish(completed);

            Assert.Equal(completed, result);
            Assert.True(Supporter.ifCanShowMSAD(AdvertisType.Video));
            // After the outcome arrives, video is ready again and the latest ad object was
            // requested as a video.
            Assert.Equal(AdType.Video, InterstitialAd.LastShown.RequestedType);
        }

        [Fact]
        public void HiddenAdDropsItsCallback()
        {
            AppStart.Run();
            bool? result = null;

            Supporter.ShowMSAD(AdvertisType.Video, ok => result = ok);
            // Hiding before the ad ends detaches the callback, so the later Finish reaches no
            // handler.
            Supporter.HideMSAD(AdvertisType.Video);
            InterstitialAd.LastShown.Finish(true);

            Assert.Null(result);
        }

        [Fact]
        public void MissingIdsOrOtherTypesAreRefused()
        {
            // A new supporter, never started by AppStart, so no ad is ready on it.
            var supporter = new Yodo1WPSupporter();

            Assert.False(supporter.InitMSAD(AdvertisType.Video, " ", "unit"));
            Assert.False(supporter.InitMSAD(AdvertisType.Banner, "app", "unit"));
            Assert.False(supporter.ifCanShowMSAD(AdvertisType.Video));
        }

        [Fact]
        public void LoopMeKeepsRefusing()
        {
            var supporter = new Yodo1WPSupporter();
            bool? result = null;

            // A key with a page and an empty key with no page are both refused, and Show never
            // calls back.
            Assert.False(supporter.InitLoopMeAD(AdvertisType.Video, "key", new Page()));
            Assert.False(supporter.InitLoopMeAD(AdvertisType.Video, "", null));
            supporter.ShowLoopMeAD(AdvertisType.Video, ok => result = ok);
            Assert.False(supporter.ifCanShowLoopMeAD(AdvertisType.Video));
            Assert.Null(result);
        }
    }
}
