/*
 * Opens a terms link from the ad host and expects the frame to switch to a Browser page whose
 * WebView shows the link, while the ad's own WebView stays on ad.html. While the browser is shown,
 * the status bar is opaque and reads "Loading...". The values set beforehand come back once back
 * presses leave the browser.
 */
using System;
using System.Collections.Generic;
using TorriVio.View;
using Windows.Phone.UI.Input;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace FrontEnd.Tests.TorriVio
{
    public class BrowserTests
    {
        [Fact]
        public void AdLinkOpensTheBrowserWhichLoadsRefreshesGoesBackAndLeaves()
        {
            using (var host = new AdHost())
            {
                // These starting values (0.5, "app", 0.25) differ from the browser's own, so the
                // checks at the end can tell restored values from left-over ones.
                var bar = StatusBar.GetForCurrentView();
                bar.BackgroundOpacity = 0.5;
                bar.ProgressIndicator.Text = "app";
                bar.ProgressIndicator.ProgressValue = 0.25;
                var terms = new Uri("http://localhost/terms");

                host.Open(terms.ToString());
                var browser = Assert.IsType<Browser>(host.Frame.Content);
                // The cast expects the WebView to be the first child of the Grid that is the
                // page's content.
                var web = (WebView)((Grid)browser.Content).Children[0];
                Assert.Equal(terms, web.Source);
                Assert.Equal(new Uri(host.Address + "ad.html"), host.Ad.WebView.Source);
                Assert.Equal(1.0, bar.BackgroundOpacity);
                Assert.Equal("Loading...", bar.ProgressIndicator.Text);

                var shown = new List<bool>();
                // Records the indicator's visibility at each navigation start. The refresh below
                // should then show one start with the indicator on, and the indicator off
                // afterwards.
                web.NavigationStarting += (s, e) => shown.Add(bar.ProgressIndicator.IsVisible);
                ((CommandBar)browser.BottomAppBar).PrimaryCommands[0].PerformClick();
                Assert.Equal(new[] { true }, shown);
                Assert.False(bar.ProgressIndicator.IsVisible);

                web.Navigate(new Uri("http://localhost/more"));
                // The first back press goes back inside the WebView's history, so the browser
                // stays on the frame.
                Assert.True(HardwareButtons.PressBack());
                Assert.Equal(terms, web.Source);
                Assert.Same(browser, host.Frame.Content);
                Assert.True(HardwareButtons.PressBack());
                Assert.Same(host.AdPage, host.Frame.Content);
                Assert.Equal(0.5, bar.BackgroundOpacity);
                Assert.Equal("app", bar.ProgressIndicator.Text);
                Assert.Equal(0.25, bar.ProgressIndicator.ProgressValue);
                // Back on the ad page with nothing to go back to, the press is reported as not
                // handled.
                Assert.False(HardwareButtons.PressBack());

                host.Open(terms.ToString());
                ((CommandBar)((Page)host.Frame.Content).BottomAppBar).PrimaryCommands[1].PerformClick();
                Assert.Same(host.AdPage, host.Frame.Content);
            }
        }
    }
}
