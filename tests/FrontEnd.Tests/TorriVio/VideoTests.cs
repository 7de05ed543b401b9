using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TorriVio.View;
using Windows.Phone.UI.Input;
using Windows.Storage;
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
                // Serves four bytes under the ad's file name.
                host.Files[host.Name] = video;

                host.Load();
                // Load works in the background, so the test waits for both state messages before
                // checking them.
                Wait.Until(() => host.Sent.Length == 2);
                Assert.Equal(new[] { AdHost.Set("state", "BUFFERING"), AdHost.Set("state", "READY") }, host.Sent);
                // The file is stored under the local folder in lm_assets, named like the served
                // file, with the same bytes.
                Assert.Equal(video, File.ReadAllBytes(Path.Combine(ApplicationData.Current.LocalFolder.Path, "lm_assets", host.Name)));
                Assert.Equal(host.Name, host.Ad.VideoFile.Name);

                // A second Load sends only READY, with no BUFFERING, and the host still counts one
                // request, so the stored file is reused.
                host.Load();
                Wait.Until(() => host.Sent.Length == 3);
                Assert.Equal(AdHost.Set("state", "READY"), host.Sent[2]);
                Assert.Equal(1, host.Requests);
            }
        }

        /// <summary>
        /// "missing" serves nothing under the name and "empty" serves a zero-length file; both
        /// should end in BROKEN as the second message.
        /// </summary>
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

                // Now one byte is served. The next Load fetches again, giving BUFFERING and READY
                // as messages three and four, so a broken result is not kept.
                host.Files[host.Name] = new byte[] { 1 };
                host.Load();
                Wait.Until(() => host.Sent.Length == 4);
                Assert.Equal(new[] { AdHost.Set("state", "BUFFERING"), AdHost.Set("state", "READY") }, host.Sent.Skip(2));
            }
        }

        [Fact]
        public void PlayPauseMuteStretchAndEndOnTheAppsPlayer()
        {
            using (var host = new AdHost())
            {
                var player = host.Ad.MediaPlayer;
                host.LoadOpened();

                host.Open("ms-appx-web://video/play");
                // Playing hides the ad's WebView (opacity 0); pausing and completing show it again
                // at opacity 1.
                Assert.Equal(0, host.Ad.WebView.Opacity);
                Assert.Equal(MediaElementState.Playing, player.CurrentState);
                Assert.Contains(AdHost.Set("state", "PLAYING"), host.Sent);
                // At least two currentTime messages show that the position is reported repeatedly
                // while playing.
                Wait.Until(() => host.Sent.Count(s => s.Contains("currentTime")) >= 2);

                host.Open("ms-appx-web://video/pause");
                Assert.Equal(1, host.Ad.WebView.Opacity);
                Assert.Equal(MediaElementState.Paused, player.CurrentState);
                Assert.Contains(AdHost.Set("state", "PAUSED"), host.Sent);

                host.Open("ms-appx-web://video/mute");
                host.Open("ms-appx-web://video/enableStretching");
                Assert.True(player.IsMuted);
                Assert.Equal(Stretch.Fill, player.Stretch);
                host.Open("ms-appx-web://video/disableStretching");
                Assert.Equal(Stretch.Uniform, player.Stretch);

                // currentTime is in milliseconds: 1000 puts the player at one second or later, and
                // playback then runs on to COMPLETE.
                host.Open("ms-appx-web://video/play?currentTime=1000");
                Assert.True(player.Position >= TimeSpan.FromSeconds(1));
                Wait.Until(() => host.Sent.Contains(AdHost.Set("state", "COMPLETE")));
                Assert.Equal(1, host.Ad.WebView.Opacity);
            }
        }

        [Fact]
        public void PauseBeforePlayFractionalTimesAndASecondPlayAreCarriedOut()
        {
            using (var host = new AdHost())
            {
                var player = host.Ad.MediaPlayer;
                host.LoadOpened();

                host.Open("ms-appx-web://video/pause");
                // A pause that comes before any play still answers PAUSED as the latest message.
                Assert.Equal(AdHost.Set("state", "PAUSED"), host.Sent.Last());

                // Fractional milliseconds are accepted: 500.5 gives a position of at least 500 ms.
                host.Open("ms-appx-web://video/play?currentTime=500.5");
                Assert.Equal(MediaElementState.Playing, player.CurrentState);
                Assert.True(player.Position >= TimeSpan.FromMilliseconds(500));
                host.Open("ms-appx-web://video/play");
                // A second play while already playing, then a pause at 700.25 ms, leaves the
                // player paused between 700 and 800 ms.
                host.Open("ms-appx-web://video/pause?currentTime=700.25");
                Assert.Equal(MediaElementState.Paused, player.CurrentState);
                Assert.InRange(player.Position, TimeSpan.FromMilliseconds(700), TimeSpan.FromMilliseconds(800));

                // No timer is left sending the position.
                Thread.Sleep(100);
                // The first sleep lets any message already under way arrive before counting, so
                // only a timer still running could add messages during the next 600 ms.
                var sent = host.Sent.Length;
                Thread.Sleep(600);
                Assert.Equal(sent, host.Sent.Length);
            }
        }

        [Fact]
        public void VideoOpenedWhilePlayIsPendingPlaysForTheRoundedLengthItsHeaderNames()
        {
            using (var host = new AdHost())
            {
                // The served file is made by AdHost.Mp4 for 2.5 seconds. Play is asked for before
                // Load, so it waits until the video opens.
                host.Files[host.Name] = AdHost.Mp4(2.5);
                var clock = Stopwatch.StartNew();
                host.Open("ms-appx-web://video/play");
                host.Load();
                // 2.5 s is reported as a duration of 3000, rounded up to whole seconds in
                // milliseconds.
                Wait.Until(() => host.Sent.Contains(AdHost.Set("duration", "3000")));
                Wait.Until(() => host.Sent.Contains(AdHost.Set("state", "COMPLETE")));

                // The whole 2.5 seconds passes before COMPLETE, so the file plays for its own
                // length, not the rounded one.
                Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(2.5));
                // Takes the fourth quote-separated piece of each currentTime message as its time
                // value.
                var times = host.Sent.Where(s => s.Contains("currentTime")).Select(s => double.Parse(s.Split('"')[3])).ToArray();
                Assert.True(times.Length >= 5);
                Assert.Equal(times.OrderBy(t => t), times);
                // At least five reports in non-decreasing order, the last between 2000 and 2500
                // ms, so reporting stops at the file's real end.
                Assert.InRange(times.Last(), 2000, 2500);
            }
        }

        [Fact]
        public void LeavingForTheBrowserStopsTheVideoWhichPlaysAgainAfter()
        {
            using (var host = new AdHost())
            {
                var player = host.Ad.MediaPlayer;
                host.LoadOpened();
                host.Open("ms-appx-web://video/play");

                // Opening an http link moves the frame to the Browser page and stops the player.
                host.Open("http://localhost/terms");
                Assert.IsType<Browser>(host.Frame.Content);
                Assert.Equal(MediaElementState.Stopped, player.CurrentState);
                Assert.True(HardwareButtons.PressBack());
                Assert.Same(host.AdPage, host.Frame.Content);

                host.Load();
                // Back on the ad, a new Load gives a second READY.
                Wait.Until(() => host.Sent.Count(s => s == AdHost.Set("state", "READY")) == 2);
                // The stopped player has opened the video again.
                Wait.Until(() => player.CurrentState != MediaElementState.Stopped);
                // Play works again once the stopped player has reopened the video.
                host.Open("ms-appx-web://video/play");
                Assert.Equal(MediaElementState.Playing, player.CurrentState);
            }
        }

        [Fact]
        public void GoingBackFromTheAdReleasesTheVideoAndLeavingAgainRaisesNothing()
        {
            using (var host = new AdHost())
            {
                host.LoadOpened();

                // Leaving closes the ad's player.
                host.Leave();
                Assert.Equal(MediaElementState.Closed, host.Ad.MediaPlayer.CurrentState);

                // A second AdPage for the same ad is shown and left again. The test expects its
                // Left to finish without an exception, although the player was already closed by
                // the first leave.
                host.Frame.Navigate(typeof(AdPage), host.Ad);
                var again = (AdPage)host.Frame.Content;
                host.Frame.GoBack();
                again.Left.Wait();
            }
        }
    }
}
