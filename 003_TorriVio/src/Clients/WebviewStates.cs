/*
 * Upper-case constant strings for the web view's visible, hidden and closed states.
 */
namespace TorriVio.Clients
{
    static class WebviewStates
    {
        public const string Visible = "VISIBLE";
        public const string Hidden = "HIDDEN";
        public const string Closed = "CLOSED";
    }
}
