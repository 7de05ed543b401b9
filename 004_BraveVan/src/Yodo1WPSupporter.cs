/*
 * Connects a shared client-support base class to Windows ad, sharing and analytics libraries.
 * Microsoft video ads run in a cycle. InitMSAD creates one InterstitialAd, wires its events and
 * requests the first ad. ifCanShowMSAD then reports whether it is Ready, and ShowMSAD stores the
 * caller's callback before showing it. The Completed or Cancelled handler reports true or false
 * through that stored callback and requests the next ad. The LoopMe query and init return false
 * for every input, the Umeng share builds a channel client on each call, and the JiuYou methods
 * pass straight through to JYAnalytics.
 */
using System;
using System.Collections.Generic;

using Microsoft.Advertising.WinRT.UI;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;


using UmengSocialSDK;
using JYAnalyticsUniversal;

namespace BraveVan
{
    /// <summary>
    /// Holds one Microsoft video ad at a time; calling InitMSAD again replaces it with a fresh
    /// instance and fresh event handlers.
    /// </summary>
    public class Yodo1WPSupporter : ClientSupporter
    {
        //Umeng
        UmengClient shareClient;

        //MS Video AD
        string myInterAD_MS_AppID = "";
        /// <summary>
        /// The two ID fields let the event handlers request the next ad with the IDs from the most
        /// recent successful InitMSAD.
        /// </summary>
        string myInterAD_MS_AdUnitID = "";
        InterstitialAd myInterAD_MS;
        /// <summary>
        /// Set by ShowMSAD and read by the Completed and Cancelled handlers; it is not reset after
        /// firing, so it stays set until the next Show replaces it or Hide clears it.
        /// </summary>
        Action<Boolean> myInterAD_MS_CallBack;

        //LoopMe AD
        string myInterAD_LoopMe_AppKey = "";
        Action<Boolean> myInterAD_LoopMe_CallBack;
        Page myInterAD_LoopMe_Holder;
#region MicrosoftAD
        //显示微软插页广告
        public override bool ifCanShowMSAD(AdvertisType adType)
        {
            // Banner and Interstitial always answer false, so ShowMSAD only ever acts on Video.
            switch (adType)
            {
                case AdvertisType.Banner:
                    return false;
                case AdvertisType.Interstitial:
                    return false;
                case AdvertisType.Video:

                    // Only the Video type uses the video ad, and only once it reports Ready; before
                    // InitMSAD it is null, so this returns false.
                    return myInterAD_MS != null
                        && myInterAD_MS.State == InterstitialAdState.Ready;
                default:
                    return false;
            }

         
        }

        //显示微软插页广告
        public override void ShowMSAD(AdvertisType adType, System.Action<bool> callback)
        {
            // When the ad is not ready nothing is stored or shown, and this call never invokes the
            // callback; callers learn the outcome only by checking ifCanShowMSAD first.
            if (ifCanShowMSAD(adType))
            {
                switch (adType)
                {
                    case AdvertisType.Banner:
                        break;
                    case AdvertisType.Interstitial:
                        break;
                    case AdvertisType.Video:
                        // Stored before Show so the Completed or Cancelled event that follows the
                        // showing finds it.
                        myInterAD_MS_CallBack = callback;
                        Yodo1WSAManager.LaunchUIThread(()=>
                        {
                            myInterAD_MS.Show();
                        });
                        break;
                    default:
                        break;
                }
                
              
            }
        }
        //隐藏微软插页广告
        public override void HideMSAD(AdvertisType adType)
        {
            switch (adType)
            {
                case AdvertisType.Banner:
                    break;
                case AdvertisType.Interstitial:
                    break;
                case AdvertisType.Video:

                    // Only the callback is dropped; the ad is not closed, so a later Completed or
                    // Cancelled event still requests the next ad but reports to nobody.
                    myInterAD_MS_CallBack = null;
                    break;
                default:
                    break;
            }
        }

        //初始化微软插页广告
        public override bool InitMSAD(AdvertisType adType, string appID, string adUnitID)
        {
            // Both IDs must be non-blank; for example an appID of only spaces fails here and logs
            // the Basic_FuncParamIsNULL error.
            if (!string.IsNullOrWhiteSpace(appID)
            && !string.IsNullOrWhiteSpace(adUnitID))
            {
                // Only Video is set up; any other type is logged and refused.
                if (adType == AdvertisType.Video)
                {
                    myInterAD_MS = new InterstitialAd();
                    myInterAD_MS.AdReady += (object sender, object e) =>
                    {
                        Yodo1WSAManager.LogWithConsole("MS VideoAD is Ready");
                    };
                    myInterAD_MS.ErrorOccurred += (object sender, AdErrorEventArgs e) =>
                    {
                        Yodo1WSAManager.LogWithConsole("MS VideoAD is NotReady", " Error Code:" + e.ErrorCode.ToString() + e.ErrorMessage);
                        // On error the handler logs and requests again with the stored IDs; it
                        // makes no callback, so a caller waiting on a shown ad hears nothing from
                        // this path.
                        myInterAD_MS.RequestAd(AdType.Video, myInterAD_MS_AppID, myInterAD_MS_AdUnitID);
                    };
                    myInterAD_MS.Cancelled += (object sender, object e) =>
                    {
                        Yodo1WSAManager.LogWithConsole("MS VideoAD is Cancel");
                        if (myInterAD_MS_CallBack != null)
                        {
                            myInterAD_MS_CallBack(false);
                        }
                        // Requesting again after each ending lets the ad come back to Ready for
                        // the next ifCanShowMSAD check.
                        myInterAD_MS.RequestAd(AdType.Video, myInterAD_MS_AppID, myInterAD_MS_AdUnitID);
                    };
                    myInterAD_MS.Completed += (object sender, object e) =>
                    {
                        Yodo1WSAManager.LogWithConsole("MS VideoAD is Completed");
                        if (myInterAD_MS_CallBack != null)
                        {
                            myInterAD_MS_CallBack(true);
                        }
                        myInterAD_MS.RequestAd(AdType.Video, myInterAD_MS_AppID, myInterAD_MS_AdUnitID);
                    };

                    myInterAD_MS.RequestAd(AdType.Video, appID, adUnitID);
                    // The IDs are saved only when this branch runs, so a call that fails
                    // validation leaves the earlier IDs in place for the existing handlers.
                    myInterAD_MS_AppID = appID;
                    myInterAD_MS_AdUnitID = adUnitID;
                    return true;
                }
                else
                {
                    Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("AD_TypeIsNotSupport"));
                    return false;
                }
            }
            else
            {
                //参数为null 返回
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamIsNULL"));
                return false;
            }
        }
        #endregion
#region LoopMeAD
        //显示LoopMe插页广告
        public override bool ifCanShowLoopMeAD(AdvertisType adType)
        {
            // Every ad type answers false, so ShowLoopMeAD never reaches its switch.
            switch (adType)
            {
                case AdvertisType.Banner:

                    return false;
                   
                case AdvertisType.Interstitial:
                    return false;
                case AdvertisType.Video:

                    return false;
                default:
                    return false;
            }
        }

        //显示LoopMe插页广告
        public override void ShowLoopMeAD(AdvertisType adType, System.Action<bool> callback)
        {
            if (ifCanShowLoopMeAD(adType))
            {
                switch (adType)
                {
                    case AdvertisType.Banner:
                        break;
                        
                    case AdvertisType.Interstitial:
                        break;
                    case AdvertisType.Video:

                        break;
                    default:
                        break;
                }
            }
           

        }
        //隐藏LoopMe插页广告
        public override void HideLoopMeAD(AdvertisType adType)
        {
            switch (adType)
            {
                case AdvertisType.Banner:
                    break;
                case AdvertisType.Interstitial:
                    break;
                case AdvertisType.Video:

                    // Clears the LoopMe callback field; nothing in this class sets it.
                    myInterAD_LoopMe_CallBack = null;
                    break;
                default:
                    break;
            }
        }

        //初始化LoopMe插页广告
        public override bool InitLoopMeAD(AdvertisType adType, string appKey, Windows.UI.Xaml.Controls.Page adControl)
        {

            // A non-blank key with a non-null page returns false without logging; any other input
            // logs the null-parameter error and also returns false.
            if (!string.IsNullOrWhiteSpace(appKey)
               && adControl != null)
            {
                return false;
            }
            else
            {
                //参数为null 返回
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamIsNULL"), "", "InitLoopMeAD");
                return false;
            }
        }
        #endregion

        //weibo
        //友盟分享
        public async override void ShareByUmeng(string umengKey, SNSChannel channel, string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack)
        {
            // A new client replaces the shareClient field on each call; a channel that
            // getUmengClient does not map yields null and takes the failure branch below.
            shareClient = getUmengClient(umengKey, channel);
            if (shareClient != null)
            {
                ShareResult result = null;
                // Null or zero-length image bytes share text only; otherwise the picture is shared
                // with the same text and title.
                if (shareImg == null || shareImg.Length == 0)
                {
                    // The message is the text, a space and the link, e.g. "Play now" with "page"
                    // gives "Play now page"; the title is set apart from the message.
                    result = await shareClient.ShareTextAsync(new UmengText(shareText + " " + shareLink) { Title = shareTitle }, true);
                }
                else
                {

                    result = await shareClient.SharePictureAsync(new UmengPicture(shareImg, shareText + " " + shareLink) { Title = shareTitle }, true);
                }
                // Any status other than Success is logged by its name and reported to the callback
                // as false.
                if (result.Status == ShareStatus.Success)
                {
                    Yodo1WSAManager.LogWithConsole("ShareByUmeng Success!", shareText);
                    if (callBack != null)
                    {
                        callBack(true);
                    }
                }
                else
                {
                    Yodo1WSAManager.LogWithConsole("ShareByUmeng Failed!", result.Status.ToString());
                    if (callBack != null)
                    {
                        callBack(false);
                    }
                }
            }
            else
            {
                // An unsupported channel logs and reports the share as failed.
                Yodo1WSAManager.LogWithConsole("Cannot Get UmengClient");
                if (callBack != null)
                {
                    callBack(false);
                }
            }
        }

        private UmengClient getUmengClient(string umengKey, SNSChannel channel)
        {
            // Five channels map to clients, each built from the same Umeng key; any other channel
            // returns null.
            switch (channel)
            {
                case SNSChannel.SNS_C_SinaWeiboWeb:
                    return new SinaWeiboClient(umengKey);
                case SNSChannel.SNS_C_RenRen:
                    return new RenrenClient(umengKey);
                case SNSChannel.SNS_C_QQWeibo:
                    return new TencentWeiboClient(umengKey);
                case SNSChannel.SNS_C_QZone:
                    return new QzoneClient(umengKey);
                case SNSChannel.SNS_C_DouBan:
                    return new DoubanClient(umengKey);
                default:
                    return null;
            }
        }

        //JiuYouThongLing
        public async override void InitJiuYouAnalytcs(string appkey)
        {
            
            Yodo1WSAManager.LogWithConsole("CCC","","InitJiuYouAnalytcs");
            // The method is async void, so callers cannot await the start of tracking or observe
            // its failure.
            await JYAnalytics.StartTrackAsync(appkey);
          

        }

        public override void JiuYouTrackEvent(string eventID, string label)
        {
            JYAnalytics.TrackEvent(eventID, label);
        }

        /// <summary>
        /// The param dictionary defaults to null and is handed to JYAnalytics unchanged, as the
        /// label overload above does with its string.
        /// </summary>
        public override void JiuYouTrackEvent(string eventID, Dictionary<string, string> param = null)
        {
            JYAnalytics.TrackEvent(eventID, param);
        }
    }
}
