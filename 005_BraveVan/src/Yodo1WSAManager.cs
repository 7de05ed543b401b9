/*
 * A single lazily created manager object ties a UWP app's main page and client object to the
 * storage, sharing, purchase and ad managers, then restores saved record version numbers from
 * local and roaming settings. Init stores the page and starts those managers; LaunchUIThread and
 * StartRate dispatch through that page, so they need Init to have run. InitWithUIThread creates
 * the key handler, starts Umeng analytics when an app key is configured, and hooks the system
 * share request. Until that handler exists, the key lookup wrappers log an error and return
 * fallback values. The remaining static helpers check region and language, send Umeng events, and
 * report network state, package version and a Base64 device ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml.Controls;
using Windows.Storage;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.DataTransfer;

using UmengSDK;
using Windows.Storage.Streams;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Windows.Networking.Connectivity;
using AppSizeHelper;
using Windows.Services.Store;
using Windows.UI.Xaml;
using Windows.System.Profile;

namespace BraveVan
{
    public class Yodo1WSAManager
    {
        static Yodo1WSAManager _instance = null;
        /// <summary>
        /// The first read creates the object; the setter is empty, so assigning Instance changes
        /// nothing and this getter is the only place the instance is made.
        /// </summary>
        public static Yodo1WSAManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Yodo1WSAManager();
                }
                return _instance;
            }

            private set { }
        }
        /// <summary>
        /// Stays null until InitWithUIThread runs; GetLocalSwitch, GetLocalKey and GetLocalProvider
        /// check it and fall back when it is missing.
        /// </summary>
        private Yodo1KeyManager keyHandler = null;
        public ClientSupporter clientSupporter = null;
        #region 状态
        /// <summary>
        /// Becomes true only when Init gets past the manager setup without an exception.
        /// </summary>
        bool _hasInit = false;
        #endregion


        public delegate void MessageCallbackDelegate(int state, string message);
        public delegate void PurchaseCallbackDelegate(string id);
        public event MessageCallbackDelegate onUploadRecord;
        public event PurchaseCallbackDelegate onPurchaseCompleted;


        #region 输出型函数
        /// <summary>
        /// The caller attributes fill in the calling method, the file name without its extension,
        /// and the line, giving output like "Init() ：msg-&gt;Yodo1WSAManager#N,detail". Callers
        /// that pass a third string replace the method name with that text.
        /// </summary>
        public static void LogWithConsole(string paramA, string paramB = "", [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
            Debug.WriteLine($"{memberName}() ：{paramA}->{System.IO.Path.GetFileNameWithoutExtension(sourceFilePath)}#{sourceLineNumber},{paramB}");
        }
        #endregion


        /// <summary>
        /// A blank key returns an empty string without querying Umeng. Otherwise it returns Umeng's
        /// stored value for the key; InitWithUIThread refreshes these values with
        /// UpdateOnlineParamAsync.
        /// </summary>
        public static string GetOnlineParam(string key)
        {
            if (String.IsNullOrWhiteSpace(key))
            {
                LogWithConsole("Cannot get Online Param whit empty key", "");
                return "";
            }
            else
            {
                string retValue = UmengAnalytics.GetOnlineParam(key);
                LogWithConsole("Online Param of " + key, retValue);
                return retValue;
            }
        }
        /// <summary>
        /// Loaded from the "ErrorCode" resources in Init; while it is null, GetErrorFromCode
        /// returns the code unchanged.
        /// </summary>
        ResourceLoader _errorCodeHandler = null;
        #region 初始化
        public Windows.UI.Xaml.Controls.Page _mainPage = null;
        /// <summary>
        /// Null arguments log and return with nothing stored. The page is stored before the
        /// managers start, so the ad manager receives it. An exception in any manager's Init skips
        /// the managers after it, skips the version reads and leaves _hasInit false.
        /// </summary>
        public static void Init(Page mainPage, ClientSupporter clientSupporter)
        {
            if (mainPage == null || clientSupporter == null)
            {
                LogWithConsole("In-Param cannot be null", "");
                return;
            }
            try
            {
                Instance._mainPage = mainPage;
                Instance.clientSupporter = clientSupporter;
                Instance._errorCodeHandler = ResourceLoader.GetForCurrentView("ErrorCode");
                Yodo1StorageManager.Instance.Init(false);
                Yodo1SNSManager.Instance.Init();
                Yodo1PurchaseManager.Instance.Init();
                Yodo1AdManager.Instance.Init(Instance._mainPage);

            }
            catch (Exception err)
            {
                LogWithConsole("WSAManager.Init", err.Message);
                return;
            }

            // 读取保存的记录信息
            var localSetting = ApplicationData.Current.LocalSettings;
            if (localSetting != null)
            {
                // TryGetValue overwrites the -1, so a missing key leaves the version field at its
                // own default of -1. The stored value must be a boxed int for the cast, and this
                // cast sits outside the try block.
                object ret = -1;
                if (localSetting.Values.TryGetValue("LocalRecordVersion", out ret))
                {
                    // _instance is non-null here because Instance was read inside the try block
                    // above.
                    _instance._localRecordDataVersion = (int)ret;
                }
            }
            // Same read as above, but from roaming settings under "RemoteRecordVersion" into the
            // remote version field.
            var roamingSetting = ApplicationData.Current.RoamingSettings;
            if (roamingSetting != null)
            {
                object ret = -1;
                if (roamingSetting.Values.TryGetValue("RemoteRecordVersion", out ret))
                {
                    _instance._remoteRecordDataVersion = (int)ret;
                }
            }


            _instance._hasInit = true;

        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and exceptions are logged here. The
        /// key handler is created first because the Umeng app key is read from it. If starting
        /// Umeng throws, the share handler below is never attached. It needs a current view for
        /// DataTransferManager.GetForCurrentView.
        /// </summary>
        public async static void InitWithUIThread()
        {
            try
            {

                // 获取KEY管理句柄
                Instance.keyHandler = new Yodo1KeyManager();
                Instance.keyHandler.Init("LocalSwitch", "LocalKey");
                // 友盟数据统计
                if (!string.IsNullOrWhiteSpace(Instance.keyHandler.GetLocalKey("UmengAnalytics_AppKey")))
                {
                    await UmengAnalytics.StartTrackAsync(Instance.keyHandler.GetLocalKey("UmengAnalytics_AppKey"), CaptchaTools.GetUmengChannelWin10());
                    await UmengAnalytics.UpdateOnlineParamAsync();
                }

                // 分享初始化
                Windows.ApplicationModel.DataTransfer.DataTransferManager dataTransferManager = Windows.ApplicationModel.DataTransfer.DataTransferManager.GetForCurrentView();
                // Each call adds another subscription, so calling InitWithUIThread twice makes the
                // share handler run twice per request.
                dataTransferManager.DataRequested += Yodo1SNSManager.Instance.prePareConteneForMSShare;
            }
            catch (Exception err)
            {
                LogWithConsole("WSAManager.InitWithUIThread", err.Message);
                return;
            }
        }

        /// <summary>
        /// Returns false only when the home region is "cn" in any case. For example, "CN" gives
        /// false and "US" gives true; any exception also gives true.
        /// </summary>
        public static bool IfOverSeaRunTime()
        {
            try
            {
                string region = "null";
                region = Windows.System.UserProfile.GlobalizationPreferences.HomeGeographicRegion;

                if ("cn".Equals(region.ToLowerInvariant()))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Only the first preferred language is checked, lowercased. For example, "zh-Hant-TW"
        /// becomes "zh-hant-tw" and gives true, while "zh-Hans-CN" gives false. An empty list or an
        /// exception also gives false.
        /// </summary>
        public static bool IfChineseTraditionalRunTime()
        {
            try
            {
                var langs = Windows.System.UserProfile.GlobalizationPreferences.Languages;
                if (langs != null && langs.Count > 0)
                {
                    string language = langs[0].ToLowerInvariant();
                    switch (language)
                    {
                        case "zh-hant":
                        case "zh-hk":
                        case "zh-tw":
                        case "zh-mo":
                        case "zh-hant-hk":
                        case "zh-hant-mo":
                        case "zh-hant-tw":
                            return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ADS需要

        /// <summary>
        /// Before InitWithUIThread, returns defaultSwitch and logs the localized "Key_HasNotInit"
        /// text. The third argument replaces the method name in the log.
        /// </summary>
        public static bool GetLocalSwitch(string index, bool defaultSwitch = false)
        {
            if (Instance.keyHandler != null)
            {
                return Instance.keyHandler.GetLocalSwitch(index, defaultSwitch);
            }
            else
            {
                LogWithConsole("GetLocalSwitch", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"), "GetLocalSwitch");
                return defaultSwitch;
            }
        }
        /// <summary>
        /// Before InitWithUIThread, returns an empty string and logs the localized "Key_HasNotInit"
        /// text.
        /// </summary>
        public static string GetLocalKey(string index)
        {
            if (Instance.keyHandler != null)
            {
                return Instance.keyHandler.GetLocalKey(index);
            }
            else
            {
                LogWithConsole("GetLocalKey", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"), "GetLocalKey");
                return "";
            }
        }
        /// <summary>
        /// Returns null, not an empty array, before InitWithUIThread, so callers must check for
        /// null.
        /// </summary>
        public static string[] GetLocalProvider(string index)
        {
            if (Instance.keyHandler != null)
            {
                return Instance.keyHandler.GetLocalProvider(index);
            }
            else
            {
                LogWithConsole("GetLocalProvider", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"), "GetLocalProvider");
                return null;
            }
        }

        #endregion

        #region 渠道内App操作
        /// <summary>
        /// Posts runFunction to the main page's dispatcher and returns before it runs; this
        /// requires Init to have set _mainPage.
        /// </summary>
        public static async void LaunchUIThread(Action runFunction, CoreDispatcherPriority priority = CoreDispatcherPriority.Normal)
        {
            await Instance._mainPage.Dispatcher.RunAsync(priority, () =>
            {
                runFunction();
            });
        }
        /// <summary>
        /// If reading the store AppId throws, appkey stays empty and the review URI is still
        /// launched with an empty appid. The launch is dispatched through the main page.
        /// </summary>
        public async static void StartRate()
        {
            string appkey = "";
            try { appkey = Windows.ApplicationModel.Store.CurrentApp.AppId.ToString(); }
            catch (Exception) { appkey = ""; }

            await Instance._mainPage.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
            {
                await Windows.System.Launcher.LaunchUriAsync(new Uri($"ms-windows-store:reviewapp?appid={appkey}"));
            });
        }
        #endregion

        #region 错误函数
        /// <summary>
        /// Returns the localized string for the code, or the code itself when the loader is not
        /// ready, the code is blank, or the resource is blank. For example, "Key_HasNotInit" before
        /// Init comes back as "Key_HasNotInit".
        /// </summary>
        public static string GetErrorFromCode(string errorCode)
        {
            if (Instance._errorCodeHandler != null && !String.IsNullOrWhiteSpace(errorCode))
            {
                string retValue = Instance._errorCodeHandler.GetString(errorCode);
                if (!string.IsNullOrWhiteSpace(retValue))
                {
                    return retValue;
                }
                else
                {
                    return errorCode;
                }
            }
            else
            {
                return errorCode;
            }
        }
        #endregion

        #region 数据统计
        /// <summary>
        /// Rejects blank IDs and the names "id", "ts" and "du" by returning false and logging. A
        /// null or empty param uses Umeng's overload without parameters. True means the event was
        /// handed to Umeng, not that it was delivered.
        /// </summary>
        public static bool TrackEvent(String eventID, Dictionary<String, String> param = null)
        {
            if (String.IsNullOrWhiteSpace(eventID)
                || eventID == "id"
                || eventID == "ts"
                || eventID == "du")
            {
                LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamIsNULL"), "");
                return false;
            }

            if (param != null && param.Count > 0)
            {
                //友盟 上报
                UmengAnalytics.TrackEvent(eventID, param);
            }
            else
            {
                //友盟 上报
                UmengAnalytics.TrackEvent(eventID);
            }

            return true;
        }
        /// <summary>
        /// Uses the same event ID checks as the dictionary overload, but sends a single content
        /// string.
        /// </summary>
        public static bool TrackEvent(String eventID, String content)
        {
            if (String.IsNullOrWhiteSpace(eventID)
                || eventID == "id"
                || eventID == "ts"
                || eventID == "du")
            {
                LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamIsNULL"), "");
                return false;
            }

            //友盟 上报
            UmengAnalytics.TrackEvent(eventID, content);

            return true;
        }
        #endregion

        #region
        /// <summary>
        /// 把某个buffer转化后的64位
        /// </summary>
        private String Buffer2Base64(IBuffer buffer)
        {
            //Using声明会在超出作用域时默认调用IDisposable.Dispose()方法的作用
            using (var reader = DataReader.FromBuffer(buffer))
            {
                // On a read failure this returns the exception text instead of Base64, so the
                // result string has no marker telling the two cases apart.
                try
                {
                    // The array is sized to buffer.Length so that ReadBytes consumes the whole
                    // buffer.
                    var bytes = new byte[buffer.Length];
                    reader.ReadBytes(bytes);
                    return Convert.ToBase64String(bytes);
                }
                catch (Exception e)
                {
                    // Just for catching errors.
                    return e.ToString();
                }
            }
        }
        #endregion

        #region 判断网络
        /// <summary>
        /// True only at the InternetAccess level; no profile, or local-only or limited
        /// connectivity, gives false.
        /// </summary>
        public static Boolean GetConnectingState()
        {
            ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
            return (connectionProfile != null && connectionProfile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess);
        }
        #endregion

        /// <summary>
        /// 获取当前包的版本号
        /// </summary>
        public static String GetPackageVersion()
        {
            System.Text.StringBuilder versionString = new System.Text.StringBuilder();
            try
            {
                Windows.ApplicationModel.Package package = Windows.ApplicationModel.Package.Current;
                versionString.Append(package.Id.Version.Major);
                versionString.Append('.');
                versionString.Append(package.Id.Version.Minor);
                versionString.Append('.');
                versionString.Append(package.Id.Version.Build);
                versionString.Append('.');
                versionString.Append(package.Id.Version.Revision);

                return versionString.ToString();
            }
            catch (Exception err)
            {
                LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_Unknow") + err.Message, "", "GetPackageVersion");
                return "";
            }
        }

        #region 设备唯一性
        /// <summary>
        /// Takes the package-specific hardware token with no nonce and returns its Id bytes as
        /// Base64 through Buffer2Base64.
        /// </summary>
        public static string GetDeviceID()
        {
            HardwareToken hardwareToken = HardwareIdentification.GetPackageSpecificToken(null);
            return Instance.Buffer2Base64(hardwareToken.Id);
        }
        #endregion

        #region App数据收集
        #region App默认设置
        /// <summary>
        /// "内部类"，用于本次运行的数值
        /// </summary>
        int _localRecordDataVersion = -1;
        /// <summary>
        /// "内部类"，用于本次运行的数值
        /// </summary>
        int _remoteRecordDataVersion = -1;
        #endregion

        #endregion
    }
}
