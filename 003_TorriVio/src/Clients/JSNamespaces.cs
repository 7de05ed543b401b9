/*
 * Two constant namespace strings, one for the web view and one for video.
 */
using TorriVio.Utility;

namespace TorriVio.Clients
{
    static class JSNamespaces
    {
        public const string Webview = "webview";
        public const string Video = "video";
    }
}
