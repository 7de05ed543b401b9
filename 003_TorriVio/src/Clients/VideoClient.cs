/*
 * Wraps a XAML MediaElement so a video can be fetched, cached in a local folder and played, with
 * every state change reported through datasource.JsClient. LoadVideoAsync derives a cache file
 * name from the URI, tries the cached copy, and falls back to a BackgroundDownloader download,
 * storing a usable file on datasource.VideoFile and reporting Ready or Broken. SetupPlayerWithFile
 * opens a given file as the element's source, and Play and Pause drive the element while a 250 ms
 * DispatcherTimer pushes the position in milliseconds. The MediaOpened and MediaEnded handlers
 * report duration and completion. Stop cancels any running download and swaps in a fresh token
 * source.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Windows.ApplicationModel.Core;
using Windows.Networking.BackgroundTransfer;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

using TorriVio.DataSource;
using TorriVio.Utility;
using ErrorEventArgs = TorriVio.Utility.ErrorEventArgs;

namespace TorriVio.Clients
{
    internal class VideoClient : IDisposable
    {
        public event EventHandler<ErrorEventArgs> VideoLoadingFailed;
        public event EventHandler VideoReachedEnd;
        IDataSource datasource;

        public MediaElement MediaPlayer = null;

        CancellationTokenSource cts;
        string videoPath;
        DispatcherTimer timer;
        /// <summary>
        /// Set by Play and cleared by Pause, MediaEnded and MediaOpened; MediaOpened only reports
        /// duration and starts playback while this is set, so a Play issued before the source has
        /// opened still takes effect.
        /// </summary>
        bool isNeedPlay;
        /// <summary>
        /// Opened by SetupPlayerWithFile and released by Stop and Dispose.
        /// </summary>
        IRandomAccessStream stream;

        public VideoClient(IDataSource datasource)
        {
            MediaPlayer = new MediaElement();
            // With AutoPlay off, playback starts only through Play or through MediaOpened when
            // isNeedPlay is set.
            MediaPlayer.AutoPlay = false;
            MediaPlayer.RealTimePlayback = true;

            MediaPlayer.MediaEnded += MediaPlayer_MediaEnded;
            MediaPlayer.MediaOpened += MediaPlayer_MediaOpened;

            cts = new CancellationTokenSource();
            this.datasource = datasource;
        }

        public async Task Stop()
        {
            cts.Cancel();
            cts.Dispose();
            // A fresh source is needed because the old one is already cancelled, and a later
            // download using it would abort at once.
            cts = new CancellationTokenSource();
            if (this.stream != null)
                this.stream.Dispose();

            // The MediaElement is touched on the main view's dispatcher, and the call is awaited
            // so the timer is stopped only after playback has stopped.
            await CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => MediaPlayer.Stop());
            StopTimer();
        }

        protected virtual void OnVideoLoadingFailed(string errorMsg)
        {
            if (VideoLoadingFailed != null)
                VideoLoadingFailed(this, new ErrorEventArgs() { ErrorMessage = errorMsg });
        }

        protected virtual void OnVideoReachedEnd()
        {
            if (VideoReachedEnd != null)
                VideoReachedEnd(this, EventArgs.Empty);
        }

        /// <summary>
        /// A non-empty cached file becomes datasource.VideoFile and gives Ready; an empty one gives
        /// Broken, as does any exception such as a missing file.
        /// </summary>
        async Task<string> LoadVideoFileLocal()
        {
            string state;
            try
            {
                StorageFolder folder = await AssetsDirectory();
                StorageFile file = await folder.GetFileAsync(this.videoPath);

                if (await IsFileValid(file))
                {
                    this.datasource.VideoFile = file;
                    state = VideoState.Ready;
                }
                else
                {
                    // This deletes the whole asset folder, not only the empty file, so every
                    // cached video is dropped.
                    await folder.DeleteAsync();
                    state = VideoState.Broken;
                }
            }
            catch
            {
                state = VideoState.Broken;
            }     
            return state;
        }

        async Task<string> LoadVideoFileFromServer(Uri uri)
        {
            string state;
            try
            {
                // Buffering is reported before the download starts; LoadVideoAsync reports the
                // final state afterwards.
                await datasource.JsClient.SetState(VideoState.Buffering);

                StorageFolder folder = await AssetsDirectory();
                // Deleting and recreating the folder leaves this video as the only cached file.
                await folder.DeleteAsync();
                folder = await AssetsDirectory();
                StorageFile file = await folder.CreateFileAsync(this.videoPath, CreationCollisionOption.ReplaceExisting);

                BackgroundDownloader downloader = new BackgroundDownloader();
                DownloadOperation download = downloader.CreateDownload(uri, file);
                // The token comes from cts, so Stop cancels the download; the cancellation
                // exception lands in the general catch below, giving Broken and a
                // VideoLoadingFailed event.
                await download.StartAsync().AsTask(cts.Token);

                var response = download.GetResponseInformation();
                // Only status 200 counts as success; any other code, such as 404, gives Broken.
                if (response.StatusCode == 200)
                {
                    file = download.ResultFile as StorageFile;
                    if (await IsFileValid(file))
                    {
                        this.datasource.VideoFile = file;
                        state = VideoState.Ready;
                    }
                    else
                        state = VideoState.Broken;
                }
                else
                    state = VideoState.Broken;
            }
            catch(HttpRequestException ex)
            {
                OnVideoLoadingFailed(ex.ToString());
                state = VideoState.Broken;
            }
            catch (Exception ex)
            {
                OnVideoLoadingFailed(ex.ToString());
                state = VideoState.Broken;
                Logging.LogDebug(ex.Message);
            }
            return state;
        }

        /// <summary>
        /// A file counts as valid only when it is non-null and its size is greater than zero.
        /// </summary>
        async Task<bool> IsFileValid(IStorageFile file)
        {
            if (file != null)
            {
                var props = await file.GetBasicPropertiesAsync();
                if (props.Size > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The uri argument is unused; the check uses videoPath. Creating the file with
        /// FailIfExists succeeds when nothing is cached, giving false, and throws when it exists,
        /// giving true; any other exception also gives true, and LoadVideoAsync then falls back to
        /// downloading if the local load is Broken.
        /// </summary>
        async Task<bool> HasCahcedUri(Uri uri)
        {
            try
            {
                if(string.IsNullOrEmpty(this.videoPath))
                    return false;
                
                StorageFolder assetFolder = await AssetsDirectory();
                StorageFile file = await assetFolder.CreateFileAsync(this.videoPath, CreationCollisionOption.FailIfExists);
                return false;
            }
            catch (Exception ex)
            {
                Logging.LogDebug(ex.Message);
                return true;
            }
        }

        async Task<StorageFolder> AssetsDirectory()
        {
            // The "lm_assets" folder under the app's LocalFolder is created on first use and
            // reopened afterwards.
            return await Windows.Storage.ApplicationData.Current.LocalFolder.CreateFolderAsync("lm_assets", CreationCollisionOption.OpenIfExists);
        }
        
        public async Task SetupPlayerWithFile(StorageFile file)
        {
            // The stream is kept in this.stream so Stop and Dispose can release it.
            this.stream = await file.OpenAsync(FileAccessMode.Read);

            if (file != null)
                MediaPlayer.SetSource(this.stream, file.ContentType);
        }

        public async Task LoadVideoAsync(Uri uri)
        {
            // Only the last path segment is used, so an AbsolutePath of "/media/intro.mp4" gives
            // "intro.mp4", and the query string plays no part in the cache name.
            this.videoPath = Path.GetFileName(uri.AbsolutePath);
            string state = VideoState.Ready;

            if (await HasCahcedUri(uri))
            {
                state = await LoadVideoFileLocal();

                if(state == VideoState.Broken)
                    state = await LoadVideoFileFromServer(uri);
            }
            else
                state = await LoadVideoFileFromServer(uri);

            // One final state, Ready or Broken, is reported after the cache and download paths.
            await datasource.JsClient.SetState(state);
        }

        public async Task Play(int time)
        {
            // time is in milliseconds, so 1500 seeks to 1.5 s; a negative value keeps the current
            // position.
            if (MediaPlayer.CanSeek && time >= 0)
                MediaPlayer.Position = new TimeSpan(0, 0, 0, 0, time);

            await datasource.JsClient.SetState(VideoState.Playing);

            SetupTimer();

            MediaPlayer.Play();
            // If the source has not opened yet, MediaOpened sees this flag and starts playback
            // then.
            isNeedPlay = true;
        }

        public void SetMute(bool mute)
        {
            MediaPlayer.IsMuted = mute;
        }

        /// <summary>
        /// Pause stops the timer of an earlier Play, if there was one.
        /// </summary>
        public async Task Pause(int time)
        {
            if (MediaPlayer.CanSeek && time >= 0)
                MediaPlayer.Position = new TimeSpan(0, 0, 0, 0, time);
            StopTimer();
            await datasource.JsClient.SetState(VideoState.Paused);
            MediaPlayer.Pause();
            // Clearing the flag keeps a later MediaOpened from resuming a paused video.
            isNeedPlay = false;
        }

        public void SetStretch (bool isStretch)
        {
            MediaPlayer.Stretch = isStretch ? Stretch.Fill : Stretch.Uniform;
        }

        async void MediaPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            StopTimer();
            await datasource.JsClient.SetState(VideoState.Completed);
            // The web view is set fully opaque when the video ends.
            datasource.WebView.Opacity = 1;
            isNeedPlay = false;
            OnVideoReachedEnd();
        }

        async void MediaPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            if(isNeedPlay)
            {
                var duration = MediaPlayer.NaturalDuration;
                var timeSpan = duration.TimeSpan;
                // Duration is rounded to whole seconds before conversion, so 12.5 s is sent as
                // 13000 and 12.4 s as 12000.
                double durationInSeconds = (int)Math.Round(timeSpan.TotalSeconds, MidpointRounding.AwayFromZero);
                await datasource.JsClient.SetDuration(durationInSeconds * 1000);
                MediaPlayer.Play();
                isNeedPlay = false;
            }
        }

        void SetupTimer()
        {
            // Stopping first unhooks the previous timer, so repeated Play calls leave only one
            // timer ticking.
            StopTimer();
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(250);
            StartTimer();
        }

        async void _timer_Tick(object sender, object e)
        {
          // Position is sent in milliseconds, so 3.25 s is sent as 3250.
          await datasource.JsClient.SetCurrentTime(MediaPlayer.Position.TotalSeconds * 1000);
        }

        void StartTimer()
        {
            timer.Tick += _timer_Tick;
            timer.Start();
        }

        void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                // Unhooking here keeps StartTimer's subscription from adding a second handler to
                // the same timer.
                timer.Tick -= _timer_Tick;
            }      
        }

        public void Dispose()
        {
            StopTimer();
            if (this.stream != null)
                this.stream.Dispose();

            if (cts != null)
            {
                cts.Dispose();
                cts = null;
            }

            // The dispatcher call is not awaited, so Dispose returns before the handlers are
            // removed and the element is stopped.
            CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(
                CoreDispatcherPriority.Normal, () =>
                    {
                        MediaPlayer.MediaEnded -= MediaPlayer_MediaEnded;
                        MediaPlayer.MediaOpened -= MediaPlayer_MediaOpened;
                        MediaPlayer.Stop();
                        MediaPlayer.Source = null;
                    });
        }
    }
}
