/*
 * Checks which share channels are offered and the two routes a share can take. One is the system
 * share pane through DataTransferManager; the other is the Umeng channel through UmengClient.
 * StartShareByChannel returns at once and reports the outcome through a callback later, so the
 * tests wait for that callback.
 */
using System;
using System.IO;
using BraveVan;
using UmengSocialSDK;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class SharingTests
    {
        [Fact]
        public void ChannelsComeFromTheSwitchProvidersAndUmengList()
        {
            AppStart.Run();

            // The order is exact: the system channel, then Umeng, then the five channels from the
            // Umeng list.
            Assert.Equal(new[] { SNSChannel.SNS_C_SocialNetWork, SNSChannel.SNS_C_Umeng, SNSChannel.SNS_C_SinaWeiboWeb, SNSChannel.SNS_C_RenRen, SNSChannel.SNS_C_QQWeibo, SNSChannel.SNS_C_QZone, SNSChannel.SNS_C_DouBan },
                Yodo1SNSManager.GetAvailableSNSChannel());
        }

        [Fact]
        public void SystemShareSendsTitleTextLinkAndPicture()
        {
            AppStart.Run();
            bool? result = null;

            // A true return only means the share was accepted. The bool outcome arrives later
            // through the callback.
            Assert.True(Yodo1SNSManager.StartShareByChannel(SNSChannel.SNS_C_SocialNetWork, "My score", "Brave Van", "http://example.com/van", new byte[] { 137, 80 }, ok => result = ok));

            DataTransferManager pane = DataTransferManager.GetForCurrentView();
            // The pane fills asynchronously, so the test waits for both the title and the storage
            // items.
            Wait.Until(() => pane.SharedData?.Properties.Title == "Brave Van" && pane.SharedData.StorageItems != null);
            Assert.Equal("Brave Van", pane.SharedData.Properties.Description);
            // Text and link are joined by a newline. The title also fills the description.
            Assert.Equal("My score" + Environment.NewLine + "http://example.com/van", pane.SharedData.Text);
            IStorageItem picture = Assert.Single(pane.SharedData.StorageItems);
            // The picture bytes are written to SharePic.png in the local folder and shared as the
            // single storage item.
            Assert.Equal(Path.Combine(ApplicationData.Current.LocalFolder.Path, "SharePic.png"), picture.Path);
            Assert.Equal(new byte[] { 137, 80 }, File.ReadAllBytes(picture.Path));
            Assert.True(result);
        }

        [Theory]
        [InlineData(ShareStatus.Success, true)]
        [InlineData(ShareStatus.Cancel, false)]
        public void UmengChannelSharesThroughTheSupporterAndReportsTheOutcome(ShareStatus outcome, bool expected)
        {
            AppStart.Run();
            // The simulated outcome is restored in finally so that later tests share successfully.
            // Success maps to true and Cancel to false.
            UmengClient.Outcome = outcome;
            bool? result = null;
            try
            {
                Assert.True(Yodo1SNSManager.StartShareByChannel(SNSChannel.SNS_C_QZone, "My score", "Brave Van", "http://example.com/van", null, ok => result = ok));
                Wait.Until(() => result.HasValue);
            }
            finally
            {
                UmengClient.Outcome = ShareStatus.Success;
            }

            Assert.Equal(expected, result);
            UmengText shared = UmengClient.Shared[UmengClient.Shared.Count - 1];
            // Through this route, text and link are joined by a space rather than a newline.
            Assert.Equal("My score http://example.com/van", shared.Text);
            Assert.Equal("Brave Van", shared.Title);
        }

        [Fact]
        public void BlankTextOrAnUnlistedChannelIsRefused()
        {
            AppStart.Run();

            // Whitespace text is refused, and so is Mail, which is not among the available
            // channels. Both calls return false.
            Assert.False(Yodo1SNSManager.StartShareByChannel(SNSChannel.SNS_C_SocialNetWork, " ", "Brave Van", "", null, null));
            Assert.False(Yodo1SNSManager.StartShareByChannel(SNSChannel.SNS_C_Mail, "My score", "Brave Van", "", null, null));
        }
    }
}
