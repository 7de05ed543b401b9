/*
 * Kinds of ad placement (banner, interstitial, video), numbered from zero.
 */
namespace BraveVan
{
    public enum AdvertisType
    {
        Banner = 0,          //横幅广告
        Interstitial,                   // 插屏广告
        Video,                        // 视频广告
    }
}
