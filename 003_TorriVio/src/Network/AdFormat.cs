/*
 * Ad formats, with Undefined first so it is the zero default.
 */
namespace TorriVio.Network
{
    enum AdFormat
    {
        Undefined,
        Interstitial,
        Banner
    }
}
