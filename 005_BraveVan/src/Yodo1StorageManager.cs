/*
 * Wraps the app's Windows.Storage settings containers and folders in a singleton created on first
 * use, with static helpers for typed key-value reads and writes and for loading and saving text
 * files. Init must run first: it picks the current container and folder, local or roaming, from
 * its argument. Until it has run, getters return their defaults and setters and file calls do
 * nothing. The plain methods use that current pair, while the methods with Back in their name
 * always use the local settings and local folder. Dictionaries are kept as JSON strings under one
 * local key, and a successful file save also writes the path as a settings key holding "true".
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Storage;
using System.IO;

namespace BraveVan
{
    public class Yodo1StorageManager
    {
        //公共字段
        private static Yodo1StorageManager _instance;
        /// <summary>
        /// Built on the first read; the private setter has an empty body, so any assignment through
        /// it is discarded.
        /// </summary>
        public static Yodo1StorageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Yodo1StorageManager();
                }
                return _instance;
            }
            private set { }
        }
        //API结构
        private ApplicationDataContainer localSettings;
        private ApplicationDataContainer roamingSettings;
        /// <summary>
        /// After Init this refers to either localSettings or roamingSettings, and every key method
        /// without Back in its name goes through it.
        /// </summary>
        private ApplicationDataContainer currentSettings;

        private StorageFolder localFolder;
        private StorageFolder roamingFolder;
        /// <summary>
        /// Chosen together with currentSettings in Init, so plain file calls and plain key calls
        /// always target the same side, local or roaming.
        /// </summary>
        private StorageFolder currentFolder;

        public delegate void IntIntReturnNullDeleagate(int state, int version);
        private Int32 settingsVersion = 0;
        /// <summary>
        /// Every public accessor checks this flag. Init sets it only as its last step, so if Init
        /// throws earlier the flag stays false.
        /// </summary>
        private Boolean _hasInit = false;
        public IntIntReturnNullDeleagate OnUploadStorageComplete;

        public void Init(bool justLocal)
        {
            localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
            localFolder = Windows.Storage.ApplicationData.Current.LocalFolder;
            roamingSettings = Windows.Storage.ApplicationData.Current.RoamingSettings;
            roamingFolder = Windows.Storage.ApplicationData.Current.RoamingFolder;
            // With justLocal true, the current pair and the local pair are the same objects, so
            // Back and plain keys share one namespace.
            currentSettings = justLocal ? localSettings : roamingSettings;
            currentFolder = justLocal ? localFolder : roamingFolder;

            // When the version key is absent it is seeded with 0. Add is reached only after
            // ContainsKey returned false, so it never meets an existing key.
            if (currentSettings.Values.ContainsKey("Yodo1StorageVersion"))
            {
                // Unboxing to int needs the stored value to be a boxed Int32; any other stored
                // type throws InvalidCastException.
                settingsVersion = (int)currentSettings.Values["Yodo1StorageVersion"];
            }else
            {
                settingsVersion = 0;
                currentSettings.Values.Add("Yodo1StorageVersion", settingsVersion);
            }
            _hasInit = true;
        }

        public static void DeleteAll()
        {
            if (Instance._hasInit)
            {
                // Clears only the current container; when that is the roaming one, keys written by
                // the Back setters remain.
                Instance.currentSettings.Values.Clear();
            }
        }

        public static void DeleteKey(string key)
        {
            if (Instance._hasInit)
            {
                Instance.currentSettings.Values.Remove(key);
            }
        }

        public static float GetFloat(string key, float defaultValue)
        {
            // The value is unboxed to float, so a key last written by SetInt throws here instead
            // of converting, because unboxing needs the exact type.
            return (!Instance._hasInit || !Instance.currentSettings.Values.ContainsKey(key)) ? defaultValue : (float)Instance.currentSettings.Values[key];
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return (!Instance._hasInit || !Instance.currentSettings.Values.ContainsKey(key)) ? defaultValue : (Int32)Instance.currentSettings.Values[key];
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetBackInt(string key)
        {
            // Reads localSettings even when Init chose roaming; a missing key or a call before
            // Init gives 0.
            return (!Instance._hasInit || !Instance.localSettings.Values.ContainsKey(key)) ? 0 : (int)Instance.localSettings.Values[key];
        }

        public static byte[] GetBytes(string key)
        {
            // A missing key gives null, so callers must check the result before using it.
            return (!Instance._hasInit || !Instance.currentSettings.Values.ContainsKey(key)) ? null : (byte[])Instance.currentSettings.Values[key];
        }

        public static string GetString(string key, string defaultValue)
        {
            return (!Instance._hasInit || !Instance.currentSettings.Values.ContainsKey(key)) ? defaultValue : (string)Instance.currentSettings.Values[key];
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetBackString(string key)
        {
            // A missing key gives string.Empty rather than null, matching the default used by
            // GetString.
            return (!Instance._hasInit || !Instance.localSettings.Values.ContainsKey(key)) ? string.Empty : (string)Instance.localSettings.Values[key];
        }

        public static Dictionary<string, object> GetBackDictionary(string key)
        {
            // The key check skips deserializing when nothing is stored; otherwise the raw string
            // goes to Yodo1JSON.Deserialize and the result is cast straight to Dictionary<string,
            // object>.
            return (!Instance._hasInit || !Instance.localSettings.Values.ContainsKey(key)) ? null : (Dictionary<string, object>)Yodo1JSON.Deserialize(GetBackString(key));
        }

        //返回值标识是否覆盖内容
        public static Boolean AddToBackDictionary(String keyOfDic, String keyOfValue, object value,Boolean ifOverwrite=true)
        {
            // Works as a read-modify-write of the whole stored dictionary: load it from JSON,
            // change one entry in memory, then serialize it back under keyOfDic. Example: with
            // {"a":1} stored, a call with key "a", value 2 and ifOverwrite false returns false and
            // leaves storage unchanged; with ifOverwrite true it stores {"a":2} and returns true.
            if (Instance._hasInit)
            {
                Dictionary<String, object> dic = GetBackDictionary(keyOfDic);
                // A missing or null dictionary becomes an empty one, so the first add creates the
                // stored entry.
                dic = dic ?? new Dictionary<string, object>();
                if (dic.ContainsKey(keyOfValue) && !ifOverwrite)
                {
                    return false;
                }
                else
                {
                    dic[keyOfValue] = value;
                    SetBackDictionary(keyOfDic, dic);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool HasKey(string key)
        {
            return Instance._hasInit && Instance.currentSettings.Values.ContainsKey(key);
        }
        public static bool BackHasKey(string key)
        {
            return Instance._hasInit && Instance.localSettings.Values.ContainsKey(key);
        }

        public static void Save()
        {
        }

        public static void SetFloat(string key, float value)
        {
            if (Instance._hasInit)
            {
                // Indexer assignment adds or replaces, so the stored type becomes float even if
                // the key held another type before.
                Instance.currentSettings.Values[key] = value;
            }
        }

        public static void SetInt(string key, int value)
        {
            if (Instance._hasInit)
            {
                Instance.currentSettings.Values[key] = value;
            }
        }

        public static void SetBytes(string key, byte[] value)
        {
            if (Instance._hasInit)
            {
                Instance.currentSettings.Values[key] = value;
            }
        }

        public static void SetBackInt(string key, int value)
        {
            if (Instance._hasInit)
            {
                Instance.localSettings.Values[key] = value;
            }
        }

        public static void SetString(string key, string value)
        {
            if (Instance._hasInit)
            {
                Instance.currentSettings.Values[key] = value;
            }
        }

        public static void SetBackString(string key, string value)
        {
            if (Instance._hasInit)
            {
                Instance.localSettings.Values[key] = value;
            }
        }

        public static void SetBackDictionary(string key, Dictionary<string, object> value)
        {
            if (Instance._hasInit)
            {
                string str = Yodo1JSON.Serialize(value);
                // Stored as an ordinary local string, so GetBackString on the same key returns the
                // raw JSON text.
                Yodo1StorageManager.SetBackString(key, str);
            }
        }

        public static void ClearBackDictionary(string key)
        {
            if (Instance._hasInit)
            {
                // Stores the JSON of an empty dictionary instead of removing the key, so
                // BackHasKey stays true afterwards.
                Dictionary<String, object> dic = new Dictionary<string, object>();
                string str = Yodo1JSON.Serialize(dic);
                Yodo1StorageManager.SetBackString(key, str);
            }
        }

        public static Stream GetReadStream(string path)
        {
            if (Instance._hasInit)
            {
                try
                {
                    // Both .Result calls block the calling thread until the file is found and
                    // opened. A missing file raises an exception, which the catch below turns into
                    // null.
                    StorageFile sf = Instance.currentFolder.GetFileAsync(path).AsTask().Result;
                    return sf.OpenStreamForReadAsync().Result;
                }
                catch (Exception e)
                {
                    // The path, the error message and the method name go to
                    // Yodo1WSAManager.LogWithConsole before null is returned.
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "GetReadStream");
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public async static Task<Stream> GetWriteStream(string path)
        {
            if (Instance._hasInit)
            {
                try
                {
                    // ReplaceExisting empties any file already at the path, so the returned stream
                    // starts on a blank file; the caller receives the stream and is responsible
                    // for disposing it.
                    StorageFile sf = await Instance.currentFolder.CreateFileAsync(path, CreationCollisionOption.ReplaceExisting);
                    return await sf.OpenStreamForWriteAsync();
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "GetWriteStream");
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public async static Task<string> LoadFile(string path)
        {
            // An empty path gives "" before the Init check. That is the same value returned for a
            // missing file or before Init, so callers cannot tell these cases apart.
            if (path == "")
            {
                return ("");
            }//空文件直接返回
            string ret = "";
            if (Instance._hasInit)
            {
                try
                {
                    StorageFile sf = await Instance.currentFolder.GetFileAsync(path);
                    // Reads the whole file as text in one call; any failure, including a missing
                    // file, leaves ret as "".
                    ret = await FileIO.ReadTextAsync(sf);
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "LoadFile");
                }
            }
            return ret;
        }

        public async static Task<string> LoadBackFile(string path)
        {
            if (path == "")
            {
                return ("");
            }//空文件直接返回
            string ret = "";
            if (Instance._hasInit)
            {
                try
                {
                    // Same as LoadFile, but always reads from the local folder whatever Init
                    // chose.
                    StorageFile sf = await Instance.localFolder.GetFileAsync(path);
                    ret = await FileIO.ReadTextAsync(sf);
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "LoadBackFile");
                }
            }
            return ret;
        }

        //布尔会检查存储情况
        public async static void SaveFile(string path, string content)
        {
            // Declared async void, so callers cannot await it. A LoadFile started right after this
            // call may run before the write has finished.
            if (path != ""  && Instance._hasInit)
                {
                try
                {
                    // OpenIfExists followed by WriteTextAsync replaces the file's whole text with
                    // content.
                    StorageFile sf = await Instance.currentFolder.CreateFileAsync(path, CreationCollisionOption.OpenIfExists);
                    await FileIO.WriteTextAsync(sf, content);
                }catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "SaveFile");
                    // On failure the marker for this path is removed, so the settings key named by
                    // the path holds "true" only after a write that succeeded.
                    Instance.currentSettings.Values.Remove(path);
                    return;
                }
                // The path doubles as a settings key, so HasKey(path) is true once a save of that
                // path has succeeded and no later save has failed.
                Instance.currentSettings.Values[path] = "true";
            }
        }

        public async static void SaveBackFile(string path, string content)
        {
            if (path != "" && Instance._hasInit)
            {
                try
                {
                    // Same flow as SaveFile, but it uses the local folder and keeps its "true"
                    // marker in localSettings.
                    StorageFile sf = await Instance.localFolder.CreateFileAsync(path, CreationCollisionOption.OpenIfExists);
                    await FileIO.WriteTextAsync(sf, content);
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "SaveBackFile");
                    Instance.localSettings.Values.Remove(path);
                    return;
                }
                Instance.localSettings.Values[path] = "true";
            }
        }

        //万万不可引用
        public static void ClearAll()
        {
        }

        //返回是否存在
        public async static Task<Boolean> FileExist(string path)
        {
            // Existence is tested by trying GetFileAsync: a missing file throws, and that is
            // logged and reported as false.
            if (Instance._hasInit)
            {
                try
                {
                    StorageFile sf = await Instance.currentFolder.GetFileAsync(path);
                    if (sf != null)
                    {
                        return (true);
                    }
                    return false;
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "FileExist");
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Same check as FileExist, always against the local folder.
        /// </summary>
        public async static Task<Boolean> BackFileExist(string path)
        {
            if (Instance._hasInit)
            {
                try
                {
                    StorageFile sf = await Instance.localFolder.GetFileAsync(path);
                    if (sf != null)
                    {
                        return (true);
                    }
                    return false;
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(path, e.Message, "BackFileExist");
                    return false;
                }
            }
            return false;
        }




    }
}
