/*
 * Manages sharing to social networks for the app through a lazily created singleton. Init reads
 * local configuration flags and provider lists to build the list of usable share channels.
 * StartShareByChannel checks a request against that list and routes it to the Umeng client
 * supporter or to the Windows share pane. The Windows path works in two steps: StartShareByMS
 * stores the title, text, link and image path on the singleton and opens the share UI, and
 * prePareConteneForMSShare later reads those stored values to fill the share request.
 */
using System;
using System.Collections.Generic;

using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.System;
using Windows.UI;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Shapes;
namespace BraveVan
{
    public class Yodo1SNSManager
    {
        /// <summary>
        /// Created on first read of Instance, so any call through Instance works without separate
        /// setup, but channels stay empty until Init runs.
        /// </summary>
        private static Yodo1SNSManager _instance;
        public static Yodo1SNSManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Yodo1SNSManager();
                }
                return Yodo1SNSManager._instance;
            }
            private set { Yodo1SNSManager._instance = value; }
        }

        /// <summary>
        /// Holds the channels found by Init, in configuration order; it is rebuilt on each Init
        /// call, and checkShareParam and GetAvailableSNSChannel read it.
        /// </summary>
        private List<SNSChannel> snsProvider;
        public List<SNSChannel> SNSProvider
        {
            get { return snsProvider; }
            private set { }
        }


        /// <summary>
        /// Umeng app key read during initShareByUmeng and passed to ShareByUmeng for each Umeng
        /// sub-channel share.
        /// </summary>
        private string umengKey;
        /// <summary>
        /// Set only when a concrete channel (MS or a recognised Umeng sub-channel) is added, so the
        /// SNS_C_Umeng entry alone does not make the manager ready.
        /// </summary>
        private bool hasInit;

        public bool Init()
        {

            // Reset first so a repeated Init cannot keep a stale ready state when the
            // configuration has changed.
            hasInit = false;
            if (Yodo1WSAManager.GetLocalSwitch("Basic_SNS_Share_S", false))
            {
                snsProvider = new List<SNSChannel>();
                string[] providerList = Yodo1WSAManager.GetLocalProvider("SNS_Share_Provider");
                if (providerList != null)
                {
                    // The result is true whenever the provider list exists, even if every entry is
                    // unsupported; readiness is reported separately by hasInit.
                    int length = providerList.GetLength(0);
                    for (int i = 0; i < length; i++)
                    {
                        string channel = providerList[i];
                        switch (channel)
                        {
                            case "MS":
                                {
                                    snsProvider.Add(SNSChannel.SNS_C_SocialNetWork);
                                    hasInit = true;
                                    break;
                                }
                            // The Umeng helper adds its own channels to snsProvider and sets
                            // hasInit itself, so this case needs no break block of its own.
                            case "Umeng":
                                initShareByUmeng();
                                break;
                            default:
                                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"), "", "Init");
                                break;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        private void initShareByUmeng()
        {
            // Both the key and the sub-channel list are required; if either is missing, nothing is
            // added, not even SNS_C_Umeng.
            umengKey = Yodo1WSAManager.GetLocalKey("UmengSocial_AppKey");
            string[] ChannelList = Yodo1WSAManager.GetLocalProvider("SNS_Umeng_Enable");
            if (ChannelList != null && !string.IsNullOrWhiteSpace(umengKey))
            {
                snsProvider.Add(SNSChannel.SNS_C_Umeng);

                int length = ChannelList.GetLength(0);
                for (int i = 0; i < length; i++)
                {
                    // Names are upper-cased before matching, so "qq_zone" and "QQ_Zone" both map
                    // to SNS_C_QZone.
                    string channel = ChannelList[i].ToUpperInvariant();
                    switch (channel)
                    {
                        case "SINA_WEIBO":
                            {
                                snsProvider.Add(SNSChannel.SNS_C_SinaWeiboWeb);
                                hasInit = true;
                                break;
                            }
                        case "RENREN":
                            {
                                snsProvider.Add(SNSChannel.SNS_C_RenRen);
                                hasInit = true;
                                break;
                            }
                        case "QQ_WEIBO":
                            {
                                snsProvider.Add(SNSChannel.SNS_C_QQWeibo);
                                hasInit = true;
                                break;
                            }
                        case "QQ_ZONE":
                            {
                                snsProvider.Add(SNSChannel.SNS_C_QZone);
                                hasInit = true;
                                break;
                            }
                        case "DOUBAN":
                            {
                                snsProvider.Add(SNSChannel.SNS_C_DouBan);
                                hasInit = true;
                                break;
                            }
                        default:
                            Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"), "", "initShareByUmeng");
                            break;
                    }
                }
            }
        }

        //微软分享处理方法
        public async void prePareConteneForMSShare(DataTransferManager sender, DataRequestedEventArgs e)
        {
            // Signature matches a DataTransferManager.DataRequested handler; it fills the request
            // from the values StartShareByMS stored on the singleton.
            DataRequest request = e.Request;
            request.Data.Properties.Title = string.IsNullOrWhiteSpace(Yodo1SNSManager.Instance._shareTitle_MS) ? Yodo1WSAManager.GetLocalKey("DefaultShare_Title") : Yodo1SNSManager.Instance._shareTitle_MS;
            request.Data.Properties.Description = request.Data.Properties.Title;

            // The deferral keeps the share request open while the image file is awaited; without
            // it the request would be read before the image and text were set.
            var deferral = request.GetDeferral();

            try
            {
                //添加分享图片
                if (!string.IsNullOrWhiteSpace(this._sharePicPath_MS))
                {
                    // _sharePicPath_MS is a file name inside the local app folder, such as
                    // "SharePic.png" written by the byte-array StartShareByMS.
                    var exampleFile = await ApplicationData.Current.LocalFolder.GetFileAsync((this._sharePicPath_MS));
                    var imageItems = new List<IStorageItem>();
                    imageItems.Add(exampleFile);
                    request.Data.SetStorageItems(imageItems);
                }
            }
            catch (Exception e2)
            {
                // A missing or unreadable image only loses the picture; the share still goes ahead
                // with text.
                Yodo1WSAManager.LogWithConsole(e2.Message, "", "prePareConteneForMSShare");
            }
            finally
            {
                //设置文本内容
                string finalContent = Yodo1SNSManager.Instance._shareContent_MS + System.Environment.NewLine + Yodo1SNSManager.Instance._shareLink_MS;
                // With empty content and link, finalContent is just a newline, which counts as
                // whitespace, so the default content is used instead.
                request.Data.SetText(string.IsNullOrWhiteSpace(finalContent) ? Yodo1WSAManager.GetLocalKey("DefaultShare_Content") : finalContent);

                // Runs in finally so the deferral is completed on both the success and the failure
                // path.
                deferral.Complete();
            }
        }

        /// <summary>
        /// These four fields pass data from StartShareByMS to the DataRequested handler; a second
        /// share call made before the handler runs replaces the first call's values.
        /// </summary>
        string _shareTitle_MS = "";
        string _shareContent_MS = "";
        string _sharePicPath_MS = "";
        string _shareLink_MS = "";

        private bool checkShareParam(SNSChannel channel, string content)
        {
            // A share is rejected if Init did not mark the manager ready, the text is blank, or
            // the channel was not added to the list by Init.
            if (hasInit == false || string.IsNullOrWhiteSpace(content) || this.snsProvider.IndexOf(channel) == -1)
            {
                Yodo1WSAManager.LogWithConsole("Basic_FuncParamHasError", "", "checkShareParam");

                return false;
            }
            return true;
        }

        private void shareWithUmengClient(string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack)
        {

        }

        private void shareWithUmengClient(string shareText, string shareTitle, string shareLink, string shareImgPath, Action<bool> callBack)
        {

        }


        /// <summary>
        /// Returns true once a share has been handed off, not when it finishes; for Umeng
        /// sub-channels and the Windows path, the outcome is reported through callBack.
        /// </summary>
        public static bool StartShareByChannel(SNSChannel channel, string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack)
        {
            if (Instance.checkShareParam(channel, shareText))
            {
                switch (channel)
                {
                    case SNSChannel.SNS_C_SinaWeiboWeb:
                    case SNSChannel.SNS_C_QZone:
                    case SNSChannel.SNS_C_QQWeibo:
                    case SNSChannel.SNS_C_RenRen:
                    case SNSChannel.SNS_C_DouBan:
                        {
                            // Uses the singleton's stored Umeng key, so initShareByUmeng must have
                            // found one for these channels to be in the list.
                            Yodo1WSAManager.Instance.clientSupporter.ShareByUmeng(Yodo1SNSManager.Instance.umengKey, channel, shareText, shareTitle, shareLink, shareImg, callBack);
                            return true;
                        }
                    case SNSChannel.SNS_C_Umeng:
                        return Yodo1SNSManager.StartShareByChoose(shareText, shareTitle, shareLink, shareImg, callBack);
                    case SNSChannel.SNS_C_SocialNetWork:
                        return Yodo1SNSManager.StartShareByMS(shareText, shareTitle, shareLink, shareImg, callBack);
                    default:
                        Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"), "", "StartShareByChannel");
                        return false;
                }
            }
            // Logged when checkShareParam fails, so a blank text or an uninitialised manager is
            // reported with the same code as an unknown channel.
            Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"), "", "StartShareByChannel");
            return false;
        }

        public static bool StartShareByChoose(string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack)
        {
            return true;
        }

        public static bool StartShareByMS(string shareText, string shareTitle, string shareLink, byte[] shareImg, Action<bool> callBack)
        {
            if (!string.IsNullOrWhiteSpace(shareText) && !string.IsNullOrWhiteSpace(shareTitle))
            {
                // Returns true before this UI-thread work runs, so the file write and the share UI
                // both happen after the caller already has its result.
                Yodo1WSAManager.LaunchUIThread(async () =>
                {
                    string picName = "";
                    if (shareImg != null && shareImg.Length > 0)
                    {
                        // The same file name is reused and replaced on every share, so only the
                        // latest image is kept in the local folder.
                        picName = "SharePic.png";

                        StorageFile storageFile = await ApplicationData.Current.LocalFolder.CreateFileAsync(picName, CreationCollisionOption.ReplaceExisting);

                        await FileIO.WriteBytesAsync(storageFile, shareImg);
                    }

                    // picName is a string, so this calls the path overload; with no image it
                    // passes "", and the handler then skips the picture.
                    Yodo1SNSManager.StartShareByMS(shareText, shareTitle, shareLink, picName, callBack);
                }, CoreDispatcherPriority.Normal);
                return true;
            }
            Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamHasError"), "", "StartShareByMS");
            return false;
        }

        public static bool StartShareByMS(string shareText, string shareTitle, string shareLink, string shareImgPath, Action<bool> callBack)
        {
            if (!string.IsNullOrWhiteSpace(shareText) && !string.IsNullOrWhiteSpace(shareTitle))
            {
                // Stored on the singleton because the share UI asks for content later, through the
                // DataRequested event rather than through this call.
                Yodo1SNSManager.Instance._shareTitle_MS = shareTitle;
                Yodo1SNSManager.Instance._shareContent_MS = shareText;
                Yodo1SNSManager.Instance._shareLink_MS = shareLink;
                Yodo1SNSManager.Instance._sharePicPath_MS = shareImgPath;

                Yodo1WSAManager.LaunchUIThread(() =>
                {
                    //调用开始的
                    DataTransferManager.ShowShareUI();

                }, CoreDispatcherPriority.Normal);

                if (callBack != null)
                {
                    // Reports true as soon as the share UI has been requested; it does not wait
                    // for the user to pick a target or finish sharing.
                    callBack(true);
                }
                return true;
            }
            Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamHasError"), "", "StartShareByMS");
            return false;
        }

        public static List<SNSChannel> GetAvailableSNSChannel()
        {
            if (Yodo1SNSManager.Instance.hasInit)
            {
                // Returns the manager's own list, not a copy, so changes made by the caller affect
                // later checks in checkShareParam.
                return Yodo1SNSManager.Instance.SNSProvider;
            }
            Yodo1WSAManager.LogWithConsole("GetLocalSwitch", Yodo1WSAManager.GetErrorFromCode("SNS_HasNotInit"), "GetAvailableSNSChannel");
            return null;
        }

    }
}
