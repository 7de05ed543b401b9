/*
 * Ad orientations, where Undefined is zero, so an unset value defaults to it.
 */
namespace TorriVio.Network
{
    enum AdOrientation
    {
        Undefined,
        Portrait,
        Landscape,
    }
}
