/*
 * Runs in-app purchases through the Windows Store API for the "MS" channel and keeps track of
 * consumables that have been paid for but not yet handed to the player. Init reads the local
 * switch and provider list and starts initMSLocalPurchase without awaiting it. That step loads
 * license and listing data from either the live store or the simulator and only then sets hasInit
 * and registers Purchase_MS. StartLocalPurchase_MS and the product lookups depend on that step
 * having finished. Paid consumables are recorded in the "UndeliverdPurchaseList_SDK" storage
 * dictionary, keyed by transaction ID, before they are reported as fulfilled, and
 * GetUndeliveredPurchase_MS later reads them back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.ApplicationModel.Store;
using Windows.UI.Core;

namespace BraveVan
{
    public class Yodo1PurchaseManager
    {
        /// <summary>
        /// Created on first access through Instance and reused for every later static call.
        /// </summary>
        private static Yodo1PurchaseManager _instance;

        public static Yodo1PurchaseManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Yodo1PurchaseManager();
                }
                return _instance;
            }
            // The setter is empty, so assigning Instance has no effect and the getter always
            // returns _instance.
            private set { }
        }

        /// <summary>
        /// Channels whose store data loaded successfully; Purchase_MS is added only at the end of
        /// initMSLocalPurchase, after the listing has been fetched.
        /// </summary>
        private List<PurchaseChannel> purchaseLocalProvider;
        private List<PurchaseChannel> purchaseOLProvider;

        public List<PurchaseChannel> PurchaseLocalProvider
        {
            get { return purchaseLocalProvider; }
            private set { }
        }

        public List<PurchaseChannel> PurchaseOLProvider
        {
            get { return purchaseOLProvider; }
            private set { }
        }

        /// <summary>
        /// Both are filled by initMSLocalPurchase from whichever store object was chosen
        /// (CurrentApp or CurrentAppSimulator).
        /// </summary>
        private LicenseInformation ms_purchaseInfo;
        private ListingInformation ms_productInfo;
        /// <summary>
        /// Product map built on the first successful GetLocalProduct_MS call and returned unchanged
        /// afterwards, so later license changes are not reflected in it.
        /// </summary>
        private Dictionary<string, PurductInfoData> ms_productInfoFix;

        /// <summary>
        /// Cleared by Init and set to true only when initMSLocalPurchase finishes, so it stays
        /// false for a short time after Init returns.
        /// </summary>
        private bool hasInit;
        /// <summary>
        /// Selects the simulator or the live store for every purchase and fulfillment call; it
        /// starts true, so any call made before init completes uses the simulator.
        /// </summary>
        private bool isMSDebug = true;

        public Yodo1PurchaseManager()
        {
        }

        /// <summary>
        /// Returns true once the provider list exists, even if no entry is "MS" or the asynchronous
        /// MS init later fails. It returns false only when the switch is off or the list is null.
        /// </summary>
        public bool Init()
        {
            hasInit = false;
            if (Yodo1WSAManager.GetLocalSwitch("Basic_Purchase_S", false))
            {
                purchaseLocalProvider = new List<PurchaseChannel>();
                string[] PurchaseLocalProviderList = Yodo1WSAManager.GetLocalProvider("Purchase_Provider");
                if (PurchaseLocalProviderList != null)
                {
                    // For a one-dimensional array, GetLength(0) equals Length.
                    for (int i = 0, length = PurchaseLocalProviderList.GetLength(0); i < length; i++)
                    {
                        string o = PurchaseLocalProviderList[i];
                        if (o == "MS")
                        {
                            // Not awaited, so loading continues after Init has already returned.
                            initMSLocalPurchase();
                        }
                        else
                        {
                            Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("ChannelIsNotSupport"));
                        }
                    }
                    return true;
                }
            }
            Yodo1WSAManager.LogWithConsole("Purchase Can't Init");
            return false;
        }

        /// <summary>
        /// An async void method, so callers cannot await it or see its exceptions; every failure is
        /// caught and logged here, and hasInit then stays false.
        /// </summary>
        private async void initMSLocalPurchase()
        {
            string keyFileName = Yodo1WSAManager.GetLocalKey("Purchase_MS_Local_KeyFile");
            // An empty or blank key file name selects the live store. A file name selects the
            // simulator, which is fed from that file.
            if (string.IsNullOrWhiteSpace(keyFileName))
            {
                try
                {
                    ms_purchaseInfo = CurrentApp.LicenseInformation;
                    ms_productInfo = await CurrentApp.LoadListingInformationAsync();
                    hasInit = true;
                    isMSDebug = false;
                    PurchaseLocalProvider.Add(PurchaseChannel.Purchase_MS);
                }
                catch (Exception e)
                {
                    Yodo1WSAManager.LogWithConsole(e.Message);
                }
                return;
            }
            try
            {

                // The key file is read from the Config folder of the installed package.
                var installed = await Windows.ApplicationModel.Package.Current.InstalledLocation.GetFolderAsync("Config");

                var file = await installed.GetFileAsync(keyFileName);

                // Reloading replaces the simulator's state with the file's data. It must happen
                // before LicenseInformation is read, or the old simulator data would be captured.
                await CurrentAppSimulator.ReloadSimulatorAsync(file);

                ms_purchaseInfo = CurrentAppSimulator.LicenseInformation;
                ms_productInfo = await CurrentAppSimulator.LoadListingInformationAsync();
                hasInit = true;
                isMSDebug = true;
                PurchaseLocalProvider.Add(PurchaseChannel.Purchase_MS);
            }
            catch (Exception e)
            {
                Yodo1WSAManager.LogWithConsole("initMSLocalPurchase", e.Message);
            }
        }

        /// <summary>
        /// Returns true when a purchase was launched or the product is already owned. The outcome
        /// reaches callBack later, after the store UI closes, as a PurchaseResult.
        /// </summary>
        public static bool StartLocalPurchase_MS(string productID, Action<string, PurchaseResult> callBack)
        {
            if (Instance.hasInit)
            {
                // Rejects a blank ID, a missing MS channel or missing listing data, and reports
                // Error through the callback.
                if (string.IsNullOrWhiteSpace(productID) || Instance.PurchaseLocalProvider.IndexOf(PurchaseChannel.Purchase_MS) < 0 || Instance.ms_productInfo == null)
                {
                    Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamHasError"));
                    Yodo1WSAManager.LogWithConsole(Instance.hasInit.ToString());
                    safeCallback(callBack, productID, PurchaseResult.Error);
                    return false;
                }
                // 如果没有购买过，就购买
                ProductType thisProductType = Instance.ms_productInfo.ProductListings[productID].ProductType;
                // An active durable license means the product is already owned, so the callback
                // gets SuccessHasPurchased without opening the store UI. Consumables always go on
                // to a new purchase.
                if (thisProductType == ProductType.Durable && Instance.ms_purchaseInfo.ProductLicenses[productID].IsActive)
                {
                    Yodo1WSAManager.LogWithConsole("Purchase By Local MS HasPurchased", productID);
                    safeCallback(callBack, productID, PurchaseResult.SuccessHasPurchased);
                }
                else
                {
                    // The purchase runs inside LaunchUIThread because the store purchase dialog
                    // needs the UI thread.
                    try
                    {
                        // 开始购买
                        Yodo1WSAManager.LaunchUIThread(async () =>
                        {
                            try
                            {
                                PurchaseResults pres = null;
                                // Uses the same store object that init loaded, so simulator
                                // purchases match simulator listings.
                                if (Instance.isMSDebug)
                                {
                                    pres = await CurrentAppSimulator.RequestProductPurchaseAsync(productID);
                                }
                                else
                                {
                                    pres = await CurrentApp.RequestProductPurchaseAsync(productID);
                                }
                                switch (pres.Status)
                                {
                                    case ProductPurchaseStatus.Succeeded:
                                        // A consumable success first records and fulfills every
                                        // pending consumable. SuccessButNeedWork then tells the
                                        // caller to fetch the undelivered list and deliver the
                                        // items.
                                        if (thisProductType == ProductType.Consumable)
                                        {
                                            await handleUndeliveredPurchase_MS();
                                            Yodo1WSAManager.LogWithConsole("Purchase By Local MS Success", pres.TransactionId.ToString());
                                            safeCallback(callBack, productID, PurchaseResult.SuccessButNeedWork);
                                        }
                                        else
                                        {

                                            Yodo1WSAManager.LogWithConsole("Purchase By Local MS Success", pres.TransactionId.ToString());
                                            safeCallback(callBack, productID, PurchaseResult.Success);
                                        }
                                        break;
                                    // The store reports the item as already owned, which the
                                    // callback maps to the same result as the durable check above.
                                    case ProductPurchaseStatus.AlreadyPurchased:

                                        Yodo1WSAManager.LogWithConsole("Purchase By Local MS AlreadyPurchased", pres.TransactionId.ToString());
                                        safeCallback(callBack, productID, PurchaseResult.SuccessHasPurchased);
                                        break;
                                    case ProductPurchaseStatus.NotFulfilled:
                                        Yodo1WSAManager.LogWithConsole("Purchase By Local MS NotFulfilled", pres.TransactionId.ToString());
                                        // Reports fulfillment for all pending consumables without
                                        // recording them in storage. The callback still returns
                                        // SuccessButNeedWork.
                                        ForceReportConsumableFulfillment_MS();
                                        safeCallback(callBack, productID, PurchaseResult.SuccessButNeedWork);
                                        break;
                                    // The player closed or declined the purchase, so the callback
                                    // gets Cancel.
                                    case ProductPurchaseStatus.NotPurchased:

                                        Yodo1WSAManager.LogWithConsole("Purchase By Local MS NotPurchased", pres.TransactionId.ToString());
                                        safeCallback(callBack, productID, PurchaseResult.Cancel);
                                        break;
                                }
                            }
                            catch (Exception ec)
                            {
                                Yodo1WSAManager.LogWithConsole(ec.Message);
                                safeCallback(callBack, productID, PurchaseResult.Error);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        Yodo1WSAManager.LogWithConsole(e.Message);
                        safeCallback(callBack, productID, PurchaseResult.Error);
                    }
                }
                return true;
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_FuncParamHasError"));
                Yodo1WSAManager.LogWithConsole(Instance.hasInit.ToString());
                safeCallback(callBack, productID, PurchaseResult.Error);
                return false;
            }
        }

        /// <summary>
        /// Lets every caller pass a null callback.
        /// </summary>
        private static void safeCallback(Action<string, PurchaseResult> callBack, string arg1, PurchaseResult arg2)
        {
            if (callBack != null)
                callBack(arg1, arg2);
        }

        /// <summary>
        /// Returns the cached map if one exists. If init is not done, it logs and returns null
        /// without caching. If init is done but the MS channel or its data is missing, it caches an
        /// empty map, and later calls return that same empty map.
        /// </summary>
        public static Dictionary<string, PurductInfoData> GetLocalProduct_MS()
        {
            if (Instance.ms_productInfoFix != null)
            {
                return Instance.ms_productInfoFix;
            }
            if (Instance.hasInit)
            {
                Instance.ms_productInfoFix = new Dictionary<string, PurductInfoData>();
                if (Instance.purchaseLocalProvider.IndexOf(PurchaseChannel.Purchase_MS) >= 0 && Instance.ms_productInfo != null && Instance.ms_purchaseInfo != null)
                {
                    foreach (string key in Instance.ms_productInfo.ProductListings.Keys)
                    {
                        // Consumables are always marked Consumables. Other products are
                        // HasPurchased when their license is active and NotPurchased otherwise.
                        PurductInfoData _data = new PurductInfoData(Instance.ms_productInfo.ProductListings[key].Name, Instance.ms_productInfo.ProductListings[key].FormattedPrice, Instance.ms_productInfo.ProductListings[key].ProductType == ProductType.Consumable ? PurchaseState.Consumables : Instance.ms_purchaseInfo.ProductLicenses[key].IsActive ? PurchaseState.HasPurchased : PurchaseState.NotPurchased);
                        Instance.ms_productInfoFix.Add(key, _data);
                    }
                }
                return Instance.ms_productInfoFix;
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_HasNotInit"));
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string when the map is empty or null or has no such key.
        /// </summary>
        public static string GetLocalProductName_MS(string index)
        {
            Dictionary<string, PurductInfoData> FormatProductMap = GetLocalProduct_MS();
            if (FormatProductMap != null && FormatProductMap.Count > 0)
            {
                if (FormatProductMap.ContainsKey(index))
                {
                    return FormatProductMap[index].Name;
                }
                else
                {
                    Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                    return "";
                }
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                return "";
            }
        }

        public static string GetLocalProductPrice_MS(string index)
        {
            Dictionary<string, PurductInfoData> FormatProductMap = GetLocalProduct_MS();
            if (FormatProductMap != null && FormatProductMap.Count > 0)
            {
                if (FormatProductMap.ContainsKey(index))
                {
                    string price = FormatProductMap[index].Price;
                    // Cuts the price to two characters after the last '.'. For example, "$1.999"
                    // gives temp=2 and 2+3=5 ≤ 6, so it returns "$1.99". "$1.9" gives 5 > 4, so it
                    // is returned unchanged. A price with no '.' is also returned as is.
                    int temp = price.LastIndexOf('.');
                    if (temp < 0 || temp + 2 + 1 > price.Length)
                    {
                        return price;
                    }
                    return price.Substring(0, temp + 2 + 1);
                }
                else
                {
                    Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                    return "";
                }
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                return "";
            }
        }

        /// <summary>
        /// An unknown product, or a map that is not ready, gives NotPurchased, which looks the same
        /// as an unowned product.
        /// </summary>
        public static PurchaseState GetLocalProductState_MS(string index)
        {
            Dictionary<string, PurductInfoData> FormatProductMap = GetLocalProduct_MS();
            if (FormatProductMap != null && FormatProductMap.Count > 0)
            {
                if (FormatProductMap.ContainsKey(index))
                {
                    return FormatProductMap[index].State;
                }
                else
                {
                    Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                    return PurchaseState.NotPurchased;
                }
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Purchase_NotFoundProduct"), index);
                return PurchaseState.NotPurchased;
            }
        }

        /// <summary>
        /// First syncs the store's pending consumables into storage, then collects the product ID
        /// of every record not yet marked delivered. The list holds one entry per transaction, so a
        /// product bought twice appears twice. It runs on the UI thread and calls back from there.
        /// </summary>
        public static void GetUndeliveredPurchase_MS(bool autoClear, Action<List<string>> callback)
        {
            Yodo1WSAManager.LaunchUIThread(async () =>
            {
                await handleUndeliveredPurchase_MS();
                List<string> undeliveredPurchase = new List<string>();
                var undeliveredPurchasePreferences = getUndeliveredPurchaseData_MS();
                if (undeliveredPurchasePreferences != null && undeliveredPurchasePreferences.Count > 0)
                {
                    foreach (var data in undeliveredPurchasePreferences.Values)
                    {
                        if (!data.hasDelivered)
                        {
                            undeliveredPurchase.Add(data.ProductID);
                        }
                    }
                    // With autoClear, every record is marked delivered before the callback runs,
                    // so the list passed to the callback is the only remaining copy of these IDs.
                    if (autoClear)
                    {
                        ClearUndeliveredPurchase_MS();
                    }
                }
                if (callback != null)
                    callback(undeliveredPurchase);
            });
        }

        /// <summary>
        /// Rewrites every stored record with hasDelivered set to true instead of removing it, so
        /// the keys stay in storage. It writes nothing when no records exist.
        /// </summary>
        public static void ClearUndeliveredPurchase_MS()
        {
            Dictionary<string, ConsumableDeliverData> undeliveredPurchasePreferences = getUndeliveredPurchaseData_MS();
            Dictionary<string, object> dicObj = new Dictionary<string, object>();
            if (undeliveredPurchasePreferences != null && undeliveredPurchasePreferences.Count > 0)
            {
                foreach (var transactionIDStr in undeliveredPurchasePreferences.Keys)
                {
                    // The record is rebuilt with its transaction and product IDs and the delivered
                    // flag set.
                    dicObj[transactionIDStr] = ConsumableDeliverData.Serialize(new ConsumableDeliverData(undeliveredPurchasePreferences[transactionIDStr].TransactionID, undeliveredPurchasePreferences[transactionIDStr].ProductID, true));
                }
                Yodo1StorageManager.SetBackDictionary("UndeliverdPurchaseList_SDK", dicObj);
            }
        }

        /// <summary>
        /// Never returns null; when nothing is stored, it returns an empty map.
        /// </summary>
        private static Dictionary<string, ConsumableDeliverData> getUndeliveredPurchaseData_MS()
        {
            Dictionary<string, ConsumableDeliverData> undeliveredPurchaseMap = new Dictionary<string, ConsumableDeliverData>();
            Dictionary<string, object> undeliveredPurchasePreferences = Yodo1StorageManager.GetBackDictionary("UndeliverdPurchaseList_SDK");
            if (undeliveredPurchasePreferences != null && undeliveredPurchasePreferences.Count > 0)
            {
                foreach (string transactionIDStr in undeliveredPurchasePreferences.Keys)
                {
                    // Each stored value is expected to be a serialized string; the cast throws for
                    // any other type.
                    undeliveredPurchaseMap[transactionIDStr] = ConsumableDeliverData.DeSerialize((string)undeliveredPurchasePreferences[transactionIDStr]);
                }
            }
            return undeliveredPurchaseMap;
        }

        /// <summary>
        /// For each consumable the store still holds as unfulfilled, it stores an undelivered
        /// record keyed by transaction ID and then reports fulfillment. Because of that order, a
        /// failure in the report leaves the record in storage. Reported items are no longer
        /// returned by the store.
        /// </summary>
        private static async Task handleUndeliveredPurchase_MS()
        {
            IReadOnlyList<UnfulfilledConsumable> data = null;
            if (Instance.isMSDebug)
            {
                data = await CurrentAppSimulator.GetUnfulfilledConsumablesAsync();
            }
            else
            {
                data = await CurrentApp.GetUnfulfilledConsumablesAsync();
            }
            // A null result is logged as a network error, and nothing is recorded.
            if (data != null)
            {
                foreach (var r in data)
                {
                    string transactionIDStr = r.TransactionId.ToString();
                    Yodo1StorageManager.AddToBackDictionary("UndeliverdPurchaseList_SDK", transactionIDStr, ConsumableDeliverData.Serialize(new ConsumableDeliverData(transactionIDStr, r.ProductId, false)), false);
                    if (Instance.isMSDebug)
                    {
                        await CurrentAppSimulator.ReportConsumableFulfillmentAsync(r.ProductId, r.TransactionId);
                    }
                    else
                    {
                        await CurrentApp.ReportConsumableFulfillmentAsync(r.ProductId, r.TransactionId);
                    }
                }
            }
            else
            {
                Yodo1WSAManager.LogWithConsole(Yodo1WSAManager.GetErrorFromCode("Basic_NetWork_Error"));
            }
        }

        /// <summary>
        /// Reports every pending consumable as fulfilled on the UI thread without writing
        /// undelivered records, so those transactions do not appear in GetUndeliveredPurchase_MS.
        /// </summary>
        public static void ForceReportConsumableFulfillment_MS()
        {
            Yodo1WSAManager.LaunchUIThread(async () =>
             {
                 IReadOnlyList<UnfulfilledConsumable> data = null;
                 if (Instance.isMSDebug)
                 {
                     data = await CurrentAppSimulator.GetUnfulfilledConsumablesAsync();
                 }
                 else
                 {
                     data = await CurrentApp.GetUnfulfilledConsumablesAsync();
                 }
                 if (data != null)
                 {
                     foreach (var r in data)
                     {
                         if (Instance.isMSDebug)
                         {
                             await CurrentAppSimulator.ReportConsumableFulfillmentAsync(r.ProductId, r.TransactionId);
                         }
                         else
                         {
                             await CurrentApp.ReportConsumableFulfillmentAsync(r.ProductId, r.TransactionId);
                         }
                     }
                 }
             });
        }
    }
}
