/*
 * Lazily creates one shared manager. Its Init reads the ad switch and the provider list from
 * Yodo1WSAManager's local settings. It then asks the app's ClientSupporter from
 * Yodo1WSAManager.Instance to start each listed channel for video ads, and logs any channel name
 * it does not know.
 */
using Windows.UI.Xaml.Controls;

namespace BraveVan
{
    /// <summary>
    /// Starts the ad channels listed in the local settings through the app's ClientSupporter.
    /// </summary>
    public class Yodo1AdManager
    {
        private static Yodo1AdManager _instance;
        public static Yodo1AdManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Yodo1AdManager();
                }
                return _instance;
            }
            private set { }
        }

        public bool Init(Page adHolder)
        {
            // When GetLocalSwitch gives false for Basic_AD_S, or GetLocalProvider gives null for
            // AD_Provider, no channel is started and Init returns false.
            if (Yodo1WSAManager.GetLocalSwitch("Basic_AD_S", false))
            {
                string[] adProviderList = Yodo1WSAManager.GetLocalProvider("AD_Provider");
                if (adProviderList != null)
                {
                    for (int i = 0, length = adProviderList.GetLength(0); i < length; i++)
                    {
                        // Names match case-sensitively. A list such as "MS","LoopMe","MS" starts
                        // MS twice.
                        switch (adProviderList[i])
                        {
                            case "MS":
                                Yodo1WSAManager.Instance.clientSupporter.InitMSAD(AdvertisType.Video, Yodo1WSAManager.GetLocalKey("AD_MS_AppID"), Yodo1WSAManager.GetLocalKey("AD_MS_AdUnitID"));
                                break;
                            case "LoopMe":
                                // Only LoopMe gets the page passed to Init as its ad holder. MS
                                // gets its app and ad unit IDs from local keys instead.
                                Yodo1WSAManager.Instance.clientSupporter.InitLoopMeAD(AdvertisType.Video, Yodo1WSAManager.GetLocalKey("AD_LoopMe_AppKey"), adHolder);
                                break;
                            default:
                                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"), "", "Init");
                                break;
                        }
                    }
                    // Returns true once the list has been walked, even when some names were
                    // unsupported or when InitMSAD or InitLoopMeAD returned false, since their
                    // results are not checked.
                    return true;
                }
            }
            Yodo1WSAManager.LogWithConsole("AD Can't Init");
            return false;
        }
    }
}
