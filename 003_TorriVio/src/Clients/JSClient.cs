using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TorriVio.DataSource;
using System.Net;
using TorriVio.Extenders;
using Windows.UI.Xaml;
using System.IO;
using ErrorEventArgs = TorriVio.Utility.ErrorEventArgs;
using TorriVio.Utility;

namespace TorriVio.Clients
{
    /// <summary>
    /// Provides methods for intercepting JS commands sent from the web view as URIs
    /// </summary>
    /// <remarks>
    /// URI scheme: ms-appx-web
    /// </remarks>
    class JSClient
    {
        #region Constant

        private const string MIVEREX_URI_SCHEME = "ms-appx-web";
        #endregion

        #region Properties

        private IDataSource datasource;
        
        #endregion

        #region Events

        /// <summary>
        /// OnJSClientRecievedSuccess Event
        /// </summary>
        public event System.EventHandler JSClientRecievedSuccess;

        /// <summary>
        /// OnJSClientRecievedFail Event
        /// </summary>
        public event System.EventHandler<ErrorEventArgs> JSClientRecievedFail;

        /// <summary>
        /// OnJSClientRecievedClose Event
        /// </summary>
        public event System.EventHandler JSClientRecievedClose;

        /// <summary>
        /// OnJSClientRecievedVibrate Event
        /// </summary>
        public event EventHandler JSClientRecievedVibrate;

        /// <summary>
        /// Event to raise when successful recieved success
        /// </summary>
        protected virtual void OnJSClientRecievedSuccess()
        {
            // The delegate is copied to a local so a handler removed on another thread between the
            // check and the call cannot cause a null invoke.
            var handler = JSClientRecievedSuccess;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event to raise when fail recieved fail
        /// </summary>
        protected virtual void OnJSClientRecievedFail()
        {
            var handler = JSClientRecievedFail;
            // Every fail command carries the same fixed message; nothing from the script's
            // parameters is passed on.
            if (handler != null) handler(this, new TorriVio.Utility.ErrorEventArgs { ErrorMessage = "js sent fail command" });
        }

        /// <summary>
        /// OnJSClientRecievedClose Event
        /// </summary>
        protected virtual void OnJSClientRecievedClose()
        {
            var handler = JSClientRecievedClose;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// OnJSClientRecievedVibrate Event
        /// </summary>
        protected virtual void OnJSClientRecievedVibrate()
        {
            var handler = JSClientRecievedVibrate;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates JSClient
        /// </summary>
        public JSClient(IDataSource datasource)
        {
            this.datasource = datasource;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method parse JS command
        /// </summary>
        private async Task ProcessCommand(string command, string ns, Dictionary<string, string> parametrs)
        {
            // Namespace and command names match exactly and are case-sensitive. Unknown values are
            // logged and ignored, not treated as errors.
            if (ns.Equals(JSNamespaces.Webview))
            {
                ProcessWebViewCommand(command, parametrs);
            }
            else if (ns.Equals(JSNamespaces.Video))
            {
                await ProcessVideoViewCommand(command, parametrs);
            }
            else
            {
                TorriVio.Utility.Logging.LogDebug("Namespace: {0} is not supported", ns);
            }
            return;
        }
        
        /// <summary>
        /// This method parse JS command for main namespace and call necesery events
        /// </summary>
        private void ProcessWebViewCommand(string command, Dictionary<string, string> parametrs)
        {
            if (command.Equals(JSCommands.Success))
            {
                OnJSClientRecievedSuccess();
            }
            else if (command.Equals(JSCommands.Fail))
            {
                OnJSClientRecievedFail();
            }
            else if (command.Equals(JSCommands.Close))
            {
                OnJSClientRecievedClose();
            }
            else if (command.Equals(JSCommands.Vibrate))
            {
                OnJSClientRecievedVibrate();
            }
            else
            {
                Logging.LogDebug("JS command: {0} for namespace: {1} is not supported", command, JSNamespaces.Webview);
            }
        }

        /// <summary>
        /// This method parse JS command for video namespace and call necesery events
        /// </summary>
        private async Task ProcessVideoViewCommand(string command, Dictionary<string, string> parametrs)
        {
            if (command.Equals(JSCommands.Load))
            {
                await LoadVideo(parametrs);
            }
            else if (command.Equals(JSCommands.Play))
            {
                await PlayVideo(parametrs);
                // The web view is hidden only after Play completes, so the native video shows
                // through while it plays.
                datasource.WebView.Opacity = 0;
            }
            else if (command.Equals(JSCommands.Pause))
            {
                // The web view is made visible again before the pause is awaited, so the ad's
                // overlay comes back at once.
                datasource.WebView.Opacity = 1;
                await PauseVideo(parametrs);
            }
            else if (command.Equals(JSCommands.Mute))
            {
                datasource.VideoClient.SetMute(true);
            }
            else if (command.Equals(JSCommands.EnableStretch))
            {
                datasource.VideoClient.SetStretch(true);
            }
            else if (command.Equals(JSCommands.DisableStretch))
            {
                datasource.VideoClient.SetStretch(false);
            }
            else
            {
                Logging.LogDebug("JS command: {0} for namespace: {1} is not supported", command, JSNamespaces.Video);
            }
        }

        private async Task PauseVideo(Dictionary<string, string> parametrs)
        {
            // With no query parameters the position defaults to 0. If any parameter is present,
            // "currentTime" must be among them and hold a number, or the indexer or
            // Convert.ToDouble throws; a fractional time is cut to whole milliseconds.
            var currentTime = parametrs.Count == 0 ? 0 : (int)Convert.ToDouble(parametrs["currentTime"], CultureInfo.InvariantCulture);
            await datasource.VideoClient.Pause(currentTime);
            return;
        }

        private async Task PlayVideo(Dictionary<string, string> parametrs)
        {
            // Same rule as PauseVideo: an empty query means start from 0, otherwise "currentTime"
            // is required and must parse as a number.
            var currentTime = parametrs.Count == 0 ? 0 : (int)Convert.ToDouble(parametrs["currentTime"], CultureInfo.InvariantCulture);
            await datasource.VideoClient.Play(currentTime);
            return;
        }

        private async Task LoadVideo(Dictionary<string, string> parametrs)
        {
            // "src" is required; a missing key throws KeyNotFoundException, and a decoded value
            // that is not an absolute URI makes the Uri constructor throw.
            var videoUri = new Uri(WebUtility.UrlDecode(parametrs["src"]));
            await datasource.VideoClient.LoadVideoAsync(videoUri);
            return;
        }

        public async Task ExecuteEvent(string eventName, string ns, object param, bool isParamTypeBool = false)
        {
            var eventString = MakeEventString(eventName, ns, param, isParamTypeBool);
            try
            {
                // The event string is run through the page's eval, so it must be a valid script
                // statement. Script failures are only logged, so a caller never learns that an
                // update was lost.
                await datasource.WebView.InvokeScriptAsync("eval", new[] { eventString });
            }
            catch (Exception e)
            {
                TorriVio.Utility.Logging.LogDebug(e.Message);
            }
            return;
        }

        /// <summary>
        /// This method return Event String
        /// </summary>
        private string MakeEventString(string eventName, string ns, object param, bool isParamTypeBool)
        {
            if (isParamTypeBool)
            {
                // Convert.ToBoolean throws when param is a string other than "true" or "false".
                param = Convert.ToBoolean(param) ? "true" : "false";
            }
            else
            {
                // Non-bool values are sent as quoted strings, so numbers such as time and duration
                // reach the script as text. A value holding a double quote would end the string
                // early, because nothing is escaped.
                param = String.Format("\"{0}\"", param);
            }

            // Doubled braces emit literal braces, so eventName "duration" with param "\"12.5\"" in
            // namespace "video" gives L.bridge.set("video",{duration:"12.5"}).
            var eventString = String.Format("L.bridge.set(\"{0}\",{{{1}:{2}}})", ns, eventName, param);
            return eventString;
        }

        /// <summary>
        /// Determines whether the client can process the specified URI
        /// </summary>
        public bool CanInterceptUri(Uri uri)
        {
            // A null URI is reported as not interceptable instead of throwing.
            if (uri == null)
                return false;

            // The scheme is lowered before the compare, so "MS-APPX-WEB" is also intercepted. The
            // host and command are still compared case-sensitively in ProcessCommand.
            return uri.Scheme.ToLower().Equals(MIVEREX_URI_SCHEME);
        }

        /// <summary>
        /// Processes the specified uri
        /// </summary>
        public async Task ProcessUri(Uri uri)
        {

            string ns = uri.Host;
            string command = Path.GetFileName(uri.AbsolutePath);
            Dictionary<string, string> parametrs = new Dictionary<string, string>();
            // Parsing is skipped for an empty query, so the parameter dictionary is empty rather
            // than null, and the "Count == 0" defaults depend on this.
            if (!String.IsNullOrEmpty(uri.Query))
            {
                parametrs = uri.ToDictionary();
            }


            Logging.LogDebug("Processing JS command: {0}, namespace: {1}, params: {2}", command, ns, parametrs);
            await ProcessCommand(command, ns, parametrs);
        }

        public async Task SetCurrentTime(double currenttime)
        {
            await ExecuteEvent(JSEvent.CurrentTime, JSNamespaces.Video, currenttime);
            return;
        }

        public async Task SetDuration(double duration)
        {
            await ExecuteEvent(JSEvent.Duration, JSNamespaces.Video, duration);
            return;
        }

        public async Task SetState(string state)
        {
            await ExecuteEvent(JSEvent.State, JSNamespaces.Video, state);
            return;
        }

        #endregion
    }
}
