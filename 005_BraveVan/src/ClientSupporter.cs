using System;
using System.Collections.Generic;
using Windows.UI.Xaml.Controls;

namespace BraveVan
{
    /// <summary>
    /// What the app side supplies to the SDK: the ad, Umeng sharing and JiuYou analytics calls that
    /// need the app's own vendor libraries.
    /// </summary>
    public abstract class ClientSupporter
    {
        public abstract bool ifCanShowMSAD(AdvertisType adType);
        public abstract void ShowMSAD(AdvertisType adType, Action<bool> callback);
        public abstract void HideMSAD(AdvertisType adType);
        public abstract bool InitMSAD(AdvertisType adType, string appID, string adUnitID);

        public abstract bool ifCanShowLoopMeAD(AdvertisType adType);
        public abstract void ShowLoopMeAD(AdvertisType adType, Action<bool> callback);
        public abstract void HideLoopMeAD(AdvertisType adType);
        public abstract bool InitLoopMeAD(AdvertisType adType, string appKey, Page adControl);

        public abstract void ShareByUmeng(string umengKey, SNSChannel channel, string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack);

        public abstract void InitJiuYouAnalytcs(string appkey);
        public abstract void JiuYouTrackEvent(string eventID, string label);
        public abstract void JiuYouTrackEvent(string eventID, Dictionary<string, string> param = null);
    }
}
