/*
 * Contract exposing the JS and video clients, the web view, the ad configuration and a settable
 * video file, and inheriting the two navigation callbacks of INavigation.
 */
using Windows.UI.Xaml.Controls;
using TorriVio.Clients;
using TorriVio.Interfaces;
using TorriVio.Network;

namespace TorriVio.DataSource
{
    interface IDataSource : INavigation
    {
        JSClient JsClient { get; }

        WebView WebView { get; }

        VideoClient VideoClient { get; }

        AdConfiguration Configuration { get; }

        Windows.Storage.StorageFile VideoFile { get; set; }
    }
}
