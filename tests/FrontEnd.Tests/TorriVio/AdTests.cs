using System;
using Windows.Phone.Devices.Notification;
using Xunit;

namespace FrontEnd.Tests.TorriVio
{
    public class AdTests
    {
        [Fact]
        public void PageCommandsReachTheApp()
        {
            using (var host = new AdHost())
            {
                // The vibration count is taken first so that only the increase from this test
                // counts.
                int succeeded = 0, vibrations = VibrationDevice.GetDefault().Vibrations.Count;
                string failure = null;
                host.Ad.AdSucceeded += (s, e) => succeeded++;
                host.Ad.AdFailed += (s, e) => failure = e.ErrorMessage;

                host.Open("ms-appx-web://webview/success");
                host.Open("ms-appx-web://webview/fail");
                host.Open("ms-appx-web://webview/vibrate");
                Assert.Equal(1, succeeded);
                Assert.Equal("js sent fail command", failure);
                Assert.Equal(vibrations + 1, VibrationDevice.GetDefault().Vibrations.Count);
                Assert.Same(host.AdPage, host.Frame.Content);

                host.Open("ms-appx-web://webview/close");
                Assert.Same(host.AppPage, host.Frame.Content);
            }
        }

        [Theory]
        [InlineData("MS-APPX-WEB://webview/success", 1)]
        [InlineData("ms-appx-web://webview/Success", 0)]
        [InlineData("ms-appx-web://page/success", 0)]
        public void SchemeMatchesInAnyCaseNamespaceAndCommandExactly(string command, int expected)
        {
            using (var host = new AdHost())
            {
                int succeeded = 0;
                host.Ad.AdSucceeded += (s, e) => succeeded++;

                host.Open(command);
                Assert.Equal(expected, succeeded);
                // Whether the command matched or not, the web view stays on ad.html, the ad page
                // stays shown, and no scripts are sent.
                Assert.Equal(new Uri(host.Address + "ad.html"), host.Ad.WebView.Source);
                Assert.Same(host.AdPage, host.Frame.Content);
                Assert.Empty(host.Sent);
            }
        }
    }
}
