using System;
using System.IO;
using System.Linq;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Xunit;

namespace FrontEnd.Tests.TorriVio
{
    public class VideoTests
    {
        [Fact]
        public void LoadDownloadsTheVideoIntoLmAssetsOnce()
        {
            using (var host = new AdHost())
            {
                byte[] video = { 1, 2, 3, 4 };
                host.Files[host.Name] = video;

                host.Load();
                Wait.Until(() => host.Sent.Length == 2);
                Assert.Equal(new[] { AdHost.Set("state", "BUFFERING"), AdHost.Set("state", "READY") }, host.Sent);
                Assert.Equal(video, File.ReadAllBytes(Path.Combine(ApplicationData.Current.LocalFolder.Path, "lm_assets", host.Name)));
                Assert.Equal(host.Name, host.Ad.VideoFile.Name);

                host.Load();
                Wait.Until(() => host.Sent.Length == 3);
                Assert.Equal(AdHost.Set("state", "READY"), host.Sent[2]);
                Assert.Equal(1, host.Requests);
            }
        }

        [Theory]
        [InlineData("missing")]
        [InlineData("empty")]
        public void MissingOrEmptyVideoIsBrokenAndFetchedAgainNextTime(string served)
        {
            using (var host = new AdHost())
            {
                if (served == "empty")
                    host.Files[host.Name] = new byte[0];

                host.Load();
                Wait.Until(() => host.Sent.Length == 2);
                Assert.Equal(AdHost.Set("state", "BROKEN"), host.Sent[1]);

                host.Files[host.Name] = new byte[] { 1 };
                host.Load();
                Wait.Until(() => host.Sent.Length == 4);
                Assert.Equal(new[] { AdHost.Set("state", "BUFFERING"), AdHost.Set("state", "READY") }, host.Sent.Skip(2));
            }
        }

        [Fact]
        public void PlayPauseMuteStretchAndEnd()
        {
            using (var host = new AdHost())
            {
                int reachedEnd = 0;
                host.Video.VideoReachedEnd += (s, e) => reachedEnd++;
                host.Files[host.Name] = new byte[] { 1 };
                host.Player.NaturalDuration = new Duration(TimeSpan.FromSeconds(1.5));
                host.Load();
                Wait.Until(() => host.Player.CanSeek);

                host.Open("ms-appx-web://video/play");
                Assert.Equal(0, host.Ad.WebView.Opacity);
                Assert.Equal(MediaElementState.Playing, host.Player.CurrentState);
                Assert.Contains(AdHost.Set("state", "PLAYING"), host.Sent);
                Wait.Until(() => host.Sent.Count(s => s.Contains("currentTime")) >= 2);

                host.Open("ms-appx-web://video/pause");
                Assert.Equal(1, host.Ad.WebView.Opacity);
                Assert.Equal(MediaElementState.Paused, host.Player.CurrentState);
                Assert.Contains(AdHost.Set("state", "PAUSED"), host.Sent);

                host.Open("ms-appx-web://video/mute");
                host.Open("ms-appx-web://video/enableStretching");
                Assert.True(host.Player.IsMuted);
                Assert.Equal(Stretch.Fill, host.Player.Stretch);
                host.Open("ms-appx-web://video/disableStretching");
                Assert.Equal(Stretch.Uniform, host.Player.Stretch);

                host.Open("ms-appx-web://video/play?currentTime=1000");
                Assert.True(host.Player.Position >= TimeSpan.FromSeconds(1));
                Wait.Until(() => reachedEnd == 1);
                Assert.Contains(AdHost.Set("state", "COMPLETE"), host.Sent);
                Assert.Equal(1, host.Ad.WebView.Opacity);
            }
        }

        [Fact]
        public void MediaOpenedWhilePlayIsPendingSendsRoundedDurationUntilTheAdIsLeft()
        {
            using (var host = new AdHost())
            {
                host.Files[host.Name] = new byte[] { 1 };
                host.Player.NaturalDuration = new Duration(TimeSpan.FromSeconds(12.5));

                host.Open("ms-appx-web://video/play");
                host.Load();
                Wait.Until(() => host.Sent.Contains(AdHost.Set("duration", "13000")));
                Assert.Equal(MediaElementState.Playing, host.Player.CurrentState);

                host.Leave();
                Assert.Equal(MediaElementState.Closed, host.Player.CurrentState);
            }
        }
    }
}
