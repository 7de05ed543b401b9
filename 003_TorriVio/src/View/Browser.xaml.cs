using TorriVio.Utility;
using System;
using Windows.Foundation;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace TorriVio.View
{
    /// <summary>
    /// A page that shows a web address inside the app, with refresh and close buttons.
    /// </summary>
    sealed partial class Browser : Page
    {
        #region StatusBar Support

        /// <summary>
        /// The current instance of the StatusBar type, which allows the Browser to
        /// show the StatusBar (hidden on all dialogs), and, more importantly, allow
        /// to show the loading indicator for the web requests that the web dialog will perform.
        /// </summary>
        Windows.UI.ViewManagement.StatusBar currentStatusBar;

        /// <summary>
        /// Caches the battery opacity of the StatusBar in relation to the other elements
        /// of the screen. This is initialized as part of the dialog creation process, and
        /// will be used to set the status bar in the same way, so that we do not cause
        /// visual artifacts in the calling app.
        /// </summary>
        double originalStatusBarOpacity;

        /// <summary>
        /// Allows the caching of the original text of the centered status bar text that
        /// will be presented along with the progress indicator. We will cache it here,
        /// so that we can revert the status bar to a the right state before closing the
        /// dialog, thus, do not causing any noticeable visual artifacts.
        /// </summary>
        string originalStatusBarProgressText;

        /// <summary>
        /// Stores the original value of the progress indicator used to load information
        /// requested by the web control.
        /// </summary>
        double? originalStatusBarProgressValue;

        #endregion

        /// <summary>
        /// Initializes a new instance of the Browser class.
        /// </summary>
        public Browser()
        {
            this.InitializeComponent();

            // Caching is off, so each visit builds a new page and the constructor re-reads the
            // current status bar state.
            this.NavigationCacheMode = NavigationCacheMode.Disabled;

            // Sets up the right state for the status bar, which will be
            // used as the loading indicator, which would show that the web control is
            // currently downloading content.
            currentStatusBar = Windows.UI.ViewManagement.StatusBar.GetForCurrentView();

            // Cached before anything is changed, so OnNavigatingFrom can put the calling app's
            // status bar back as it was.
            originalStatusBarOpacity = currentStatusBar.BackgroundOpacity;
           originalStatusBarProgressText = currentStatusBar.ProgressIndicator.Text;
           originalStatusBarProgressValue = currentStatusBar.ProgressIndicator.ProgressValue;

            currentStatusBar.BackgroundOpacity = 1.0;
            currentStatusBar.ProgressIndicator.Text = "Loading...";
            // A null ProgressValue makes the indicator indeterminate, since page loads report no
            // progress amount.
            currentStatusBar.ProgressIndicator.ProgressValue = null;
        }

        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            // We'll trigger a "Go back" in the WebView, and set Handled to true
            // to prevent the default behavior of closing the dialog.
           if (WebViewControl.CanGoBack)
           {
               WebViewControl.GoBack();
           }
           else
           {
               // With no WebView history left, the back button closes the page the same way the
               // accept button does.
               AcceptAppBarButton_Click(null, null);
           }

            // Always handled, so the system never acts on the back press while this page is shown.
            e.Handled = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Subscribed here and removed in OnNavigatingFrom, so only the visible page reacts to
            // the hardware back button.
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;

            // The navigation parameter carries the address to open.
            Uri uri = e.Parameter as Uri;

            // Handlers are attached before Navigate so the first load also shows the indicator.
            WebViewControl.NavigationStarting += WebViewControl_NavigationStarting;
            WebViewControl.NavigationCompleted += WebViewControl_NavigationCompleted;

            WebViewControl.Navigate(uri);
        }

        private async void WebViewControl_NavigationCompleted(WebView sender, WebViewNavigationCompletedEventArgs args)
        {
                await this.currentStatusBar.ProgressIndicator.HideAsync();
        }

        /// <summary>
        /// Runs for every navigation inside the WebView, including followed links, not only the
        /// first address.
        /// </summary>
        private async void WebViewControl_NavigationStarting(WebView sender, WebViewNavigationStartingEventArgs args)
        {
                await this.currentStatusBar.ProgressIndicator.ShowAsync();
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
            // Unsubscribe first so a back press during the exit does not reach this page.
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;

            currentStatusBar.BackgroundOpacity = originalStatusBarOpacity;
            currentStatusBar.ProgressIndicator.Text = originalStatusBarProgressText;
            currentStatusBar.ProgressIndicator.ProgressValue = originalStatusBarProgressValue;
        }

        private void RefreshAppBarButton_Click(object sender, RoutedEventArgs e)
        {
            WebViewControl.Refresh();
        }

        private async void AcceptAppBarButton_Click(object sender, RoutedEventArgs e)
        {
           Frame parentFrame = Window.Current.Content as Frame;

           if (parentFrame.CanGoBack)
           {
                // Hidden before leaving so the indicator does not stay on the calling page.
                await this.currentStatusBar.ProgressIndicator.HideAsync();

                if (WebViewControl != null)
               {
                    // Stops any load in progress before the page is left.
                    WebViewControl.Stop();
               }

               parentFrame.GoBack();
           }
        }
    }
}
