/*
 * Names the ad networks an ad can come from, numbered from zero.
 */
namespace BraveVan
{
    public enum AdvertisChannel
    {
        MS = 0,           //微软
        LoopMe,         // LoopMe视频广告
    }
}
