// Stand-in for Windows.ApplicationModel.Store. CurrentApp has no store here and fails as the real
// calls fail offline. CurrentAppSimulator reads the store-proxy XML file it is given; it answers
// every purchase "not purchased" unless a test sets NextPurchaseStatus for the next request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.Storage;

namespace Windows.ApplicationModel.Store
{
    public enum ProductType
    {
        Durable = 1,
        Consumable = 2,
    }

    public enum ProductPurchaseStatus
    {
        Succeeded = 0,
        AlreadyPurchased = 1,
        NotFulfilled = 2,
        NotPurchased = 3,
    }

    public enum FulfillmentResult
    {
        Succeeded = 0,
        NothingToFulfill = 1,
    }

    public sealed class ProductListing
    {
        /// <summary>
        /// Only three of the real listing's properties exist here; Description, ProductId and the
        /// others are missing.
        /// </summary>
        public string Name { get; internal set; }
        public string FormattedPrice { get; internal set; }
        public ProductType ProductType { get; internal set; }
    }

    public sealed class ListingInformation
    {
        public IReadOnlyDictionary<string, ProductListing> ProductListings { get; internal set; }
    }

    public sealed class ProductLicense
    {
        public bool IsActive { get; internal set; }
    }

    public sealed class LicenseInformation
    {
        public IReadOnlyDictionary<string, ProductLicense> ProductLicenses { get; internal set; } = new Dictionary<string, ProductLicense>();
    }

    public sealed class PurchaseResults
    {
        public ProductPurchaseStatus Status { get; internal set; }
        public Guid TransactionId { get; internal set; }
    }

    public sealed class UnfulfilledConsumable
    {
        public string ProductId { get; internal set; }
        public Guid TransactionId { get; internal set; }
    }

    public static class CurrentApp
    {
        /// <summary>An app that was not installed from the store has the empty id.</summary>
        public static Guid AppId
        {
            get { return Guid.Empty; }
        }

        /// <summary>
        /// Its ProductLicenses is always empty here, while the real object lists the licenses of
        /// the app's in-app products.
        /// </summary>
        public static LicenseInformation LicenseInformation { get; } = new LicenseInformation();

        private static Exception Offline()
        {
            return new COMException("The store cannot be reached.", unchecked((int)0x803F6107));
        }

        public static Task<ListingInformation> LoadListingInformationAsync()
        {
            return Task.FromException<ListingInformation>(Offline());
        }

        public static Task<PurchaseResults> RequestProductPurchaseAsync(string productId)
        {
            return Task.FromException<PurchaseResults>(Offline());
        }

        public static Task<IReadOnlyList<UnfulfilledConsumable>> GetUnfulfilledConsumablesAsync()
        {
            return Task.FromException<IReadOnlyList<UnfulfilledConsumable>>(Offline());
        }

        public static Task<FulfillmentResult> ReportConsumableFulfillmentAsync(string productId, Guid transactionId)
        {
            return Task.FromException<FulfillmentResult>(Offline());
        }
    }

    public static class CurrentAppSimulator
    {
        private static ListingInformation listing = new ListingInformation { ProductListings = new Dictionary<string, ProductListing>() };
        private static readonly List<UnfulfilledConsumable> unfulfilled = new List<UnfulfilledConsumable>();

        public static LicenseInformation LicenseInformation { get; private set; } = new LicenseInformation();

        /// <summary>The status the next purchase request answers; it goes back to NotPurchased after each request.</summary>
        public static ProductPurchaseStatus NextPurchaseStatus { get; set; } = ProductPurchaseStatus.NotPurchased;

        public static Task ReloadSimulatorAsync(StorageFile simulatorSettingsFile)
        {
            return Task.Run(() =>
            {
                XElement root = XDocument.Load(simulatorSettingsFile.Path).Root;
                var products = new Dictionary<string, ProductListing>();
                var licenses = new Dictionary<string, ProductLicense>();
                // Only product listings and their IsActive licenses are read; the app's own
                // listing, trial and expiry data, which the real simulator also loads, are
                // ignored.
                foreach (XElement product in root.Element("ListingInformation").Elements("Product"))
                {
                    string id = (string)product.Attribute("ProductId");
                    XElement market = product.Element("MarketData");
                    products[id] = new ProductListing
                    {
                        Name = (string)market.Element("Name"),
                        FormattedPrice = (string)market.Element("CurrencySymbol") + (string)market.Element("Price"),
                        ProductType = (ProductType)Enum.Parse(typeof(ProductType), (string)product.Attribute("ProductType") ?? "Durable"),
                    };
                    XElement license = root.Element("LicenseInformation")?.Elements("Product").FirstOrDefault(p => (string)p.Attribute("ProductId") == id);
                    licenses[id] = new ProductLicense { IsActive = license != null && (bool)license.Element("IsActive") };
                }
                lock (unfulfilled)
                {
                    listing = new ListingInformation { ProductListings = products };
                    LicenseInformation = new LicenseInformation { ProductLicenses = licenses };
                    unfulfilled.Clear();
                }
            });
        }

        public static Task<ListingInformation> LoadListingInformationAsync()
        {
            return Task.Run(() => listing);
        }

        public static Task<PurchaseResults> RequestProductPurchaseAsync(string productId)
        {
            return Task.Run(() =>
            {
                ProductListing product = listing.ProductListings[productId];
                // No dialog is shown; the real simulator asks the user which purchase result to
                // return.
                var result = new PurchaseResults { Status = NextPurchaseStatus };
                NextPurchaseStatus = ProductPurchaseStatus.NotPurchased;
                if (result.Status == ProductPurchaseStatus.Succeeded)
                {
                    result.TransactionId = Guid.NewGuid();
                    if (product.ProductType == ProductType.Consumable)
                    {
                        lock (unfulfilled)
                            unfulfilled.Add(new UnfulfilledConsumable { ProductId = productId, TransactionId = result.TransactionId });
                    }
                    else
                    {
                        LicenseInformation.ProductLicenses[productId].IsActive = true;
                    }
                }
                return result;
            });
        }

        /// <summary>The consumables bought and not yet reported fulfilled.</summary>
        public static Task<IReadOnlyList<UnfulfilledConsumable>> GetUnfulfilledConsumablesAsync()
        {
            return Task.Run(() =>
            {
                lock (unfulfilled)
                    return (IReadOnlyList<UnfulfilledConsumable>)unfulfilled.ToList();
            });
        }

        public static Task<FulfillmentResult> ReportConsumableFulfillmentAsync(string productId, Guid transactionId)
        {
            return Task.Run(() =>
            {
                lock (unfulfilled)
                    return unfulfilled.RemoveAll(c => c.ProductId == productId && c.TransactionId == transactionId) > 0 ? FulfillmentResult.Succeeded : FulfillmentResult.NothingToFulfill;
            });
        }
    }
}
