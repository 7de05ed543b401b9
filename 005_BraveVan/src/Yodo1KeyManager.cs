/*
 * Reads on/off flags, '&'-separated provider lists and key strings from two app resource maps,
 * whose loaders Init sets. Switch and provider lookups share the switch loader, and key lookups
 * use the key loader. Each getter logs and falls back to the default flag, null or an empty string
 * when its loader is unset or the name is blank, so Init must run first.
 */
using System;
using Windows.ApplicationModel.Resources;

namespace BraveVan
{
    public class Yodo1KeyManager
    {
        private ResourceLoader switchLoader = null;
        private ResourceLoader keyLoader = null;

        /// <summary>
        /// Any exception from either lookup is logged and gives false. A switch loader obtained
        /// before the key lookup fails stays set.
        /// </summary>
        public bool Init(string switchSource = "LocalSwitch", string keySource = "LocalKey")
        {
            try
            {
                this.switchLoader = ResourceLoader.GetForCurrentView(switchSource);
                this.keyLoader = ResourceLoader.GetForCurrentView(keySource);
            }
            catch (Exception)
            {
                Yodo1WSAManager.LogWithConsole("InitLocalParam", Yodo1WSAManager.GetErrorFromCode("Key_FileError"));
                return false;
            }

            return true;
        }

        public bool GetLocalSwitch(string indexString, bool defaultSwitch = false)
        {
            if (switchLoader != null && !string.IsNullOrWhiteSpace(indexString))
            {
                // Both sides are upper-cased, so "On", "TRUE" or "open" all give true. Any other
                // value, including an empty one, gives defaultSwitch rather than false.
                string sw = switchLoader.GetString(indexString).ToUpperInvariant();
                if ("on".ToUpperInvariant() == sw || "true".ToUpperInvariant() == sw || "open".ToUpperInvariant() == sw)
                {
                    return true;
                }

                return defaultSwitch;
            }

            Yodo1WSAManager.LogWithConsole("GetLocalSwitch", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"));
            return defaultSwitch;
        }

        public string[] GetLocalProvider(string indexString)
        {
            if (switchLoader != null && !string.IsNullOrWhiteSpace(indexString))
            {
                string localProvider = switchLoader.GetString(indexString);
                if (string.IsNullOrWhiteSpace(localProvider))
                {
                    Yodo1WSAManager.LogWithConsole("GetLocalProvider", Yodo1WSAManager.GetErrorFromCode("Key_ProviderIsEmpty"));
                    return null;
                }

                // For example, "a&&b&" becomes ["a","b"] because empty pieces are dropped. Pieces
                // holding only spaces are kept.
                string[] providerList = localProvider.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                // This is reached for values such as "&&", since blank values already returned.
                if (providerList.Length <= 0)
                {
                    return null;
                }

                return providerList;
            }

            Yodo1WSAManager.LogWithConsole("GetLocalProvider", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"));
            return null;
        }

        public string GetLocalKey(string indexString)
        {
            if (keyLoader != null && !string.IsNullOrWhiteSpace(indexString))
            {
                // Only key lookups guard GetString. A failed lookup logs and returns an empty
                // string, the same as the uninitialised case.
                try
                {
                    return keyLoader.GetString(indexString);
                }
                catch (Exception)
                {
                    Yodo1WSAManager.LogWithConsole("GetLocalKey", Yodo1WSAManager.GetErrorFromCode("Key_KeyIsNULL"));
                    return "";
                }
            }

            Yodo1WSAManager.LogWithConsole("GetLocalKey", Yodo1WSAManager.GetErrorFromCode("Key_HasNotInit"));
            return "";
        }
    }
}
