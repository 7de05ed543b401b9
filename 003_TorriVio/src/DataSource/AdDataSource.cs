using System;
using System.Threading.Tasks;
using Windows.Phone.Devices.Notification;
using Windows.Storage;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using TorriVio.Clients;
using TorriVio.Network;
using TorriVio.Utility;
using TorriVio.View;

namespace TorriVio.DataSource
{
    /// <summary>
    /// The ad an app shows: the web view with the ad's page, and the clients that serve the page's
    /// commands and its video.
    /// </summary>
    /// <remarks>
    /// The app places MediaPlayer and, above it, WebView on its page, calls OnNavigatedTo with its
    /// frame when the page is shown and OnNavigatedFrom when it is left.
    /// </remarks>
    public class AdDataSource : IDataSource
    {
        #region Properties

        private readonly JSClient jsClient;
        private readonly VideoClient videoClient;
        private StorageFile videoFile;
        private Frame frame;
        private bool isPageLoaded;
        private bool isReleased;

        public WebView WebView { get; private set; }

        /// <summary>
        /// The video player, placed beneath WebView: the web view turns transparent while it plays.
        /// </summary>
        public MediaElement MediaPlayer { get { return videoClient.MediaPlayer; } }

        public AdConfiguration Configuration { get; private set; }

        JSClient IDataSource.JsClient { get { return jsClient; } }

        VideoClient IDataSource.VideoClient { get { return videoClient; } }

        /// <summary>
        /// The ad's downloaded video; setting it loads the file into the player.
        /// </summary>
        public StorageFile VideoFile
        {
            get { return videoFile; }
            set
            {
                videoFile = value;
                SetupPlayer(value);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The ad's page reported success
        /// </summary>
        public event EventHandler AdSucceeded;

        /// <summary>
        /// The ad's page reported failure
        /// </summary>
        public event EventHandler<ErrorEventArgs> AdFailed;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the ad described by the configuration
        /// </summary>
        public AdDataSource(AdConfiguration configuration)
        {
            Configuration = configuration;
            WebView = new WebView();
            videoClient = new VideoClient(this);
            jsClient = new JSClient(this);

            WebView.NavigationStarting += WebView_NavigationStarting;
            WebView.NavigationCompleted += WebView_NavigationCompleted;
            jsClient.JSClientRecievedSuccess += JsClient_JSClientRecievedSuccess;
            jsClient.JSClientRecievedFail += JsClient_JSClientRecievedFail;
            jsClient.JSClientRecievedClose += JsClient_JSClientRecievedClose;
            jsClient.JSClientRecievedVibrate += JsClient_JSClientRecievedVibrate;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the frame and opens the ad's page; coming back (from the Browser) shows it as it was
        /// </summary>
        public void OnNavigatedTo(Frame frame)
        {
            this.frame = frame;
            if (!isPageLoaded)
                WebView.Navigate(Configuration.AdUri);
        }

        /// <summary>
        /// Stops the video; going back from the ad's page leaves it for good and releases the video
        /// </summary>
        public async Task OnNavigatedFrom(NavigationEventArgs e)
        {
            if (isReleased)
                return;
            await videoClient.Stop();
            if (e.NavigationMode == NavigationMode.Back)
            {
                isReleased = true;
                videoClient.Dispose();
            }
        }

        /// <summary>
        /// Commands are cancelled and handed to the JS client; once the ad's page has loaded, any
        /// other address it opens is shown in the Browser page.
        /// </summary>
        private async void WebView_NavigationStarting(WebView sender, WebViewNavigationStartingEventArgs args)
        {
            if (jsClient.CanInterceptUri(args.Uri))
            {
                args.Cancel = true;
                try
                {
                    await jsClient.ProcessUri(args.Uri);
                }
                catch (Exception e)
                {
                    Logging.LogError(e.Message);
                }
            }
            else if (isPageLoaded)
            {
                args.Cancel = true;
                frame.Navigate(typeof(Browser), args.Uri);
            }
        }

        private void WebView_NavigationCompleted(WebView sender, WebViewNavigationCompletedEventArgs args)
        {
            isPageLoaded = true;
        }

        private async void SetupPlayer(StorageFile file)
        {
            try
            {
                await videoClient.SetupPlayerWithFile(file);
            }
            catch (Exception e)
            {
                Logging.LogError(e.Message);
            }
        }

        private void JsClient_JSClientRecievedSuccess(object sender, EventArgs e)
        {
            var handler = AdSucceeded;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void JsClient_JSClientRecievedFail(object sender, ErrorEventArgs e)
        {
            var handler = AdFailed;
            if (handler != null) handler(this, e);
        }

        private void JsClient_JSClientRecievedClose(object sender, EventArgs e)
        {
            if (frame.CanGoBack)
                frame.GoBack();
        }

        private void JsClient_JSClientRecievedVibrate(object sender, EventArgs e)
        {
            VibrationDevice.GetDefault().Vibrate(TimeSpan.FromMilliseconds(500));
        }

        #endregion
    }
}
