/*
 * Drives the MS purchase path against CurrentAppSimulator. Buy sets the simulator's next answer,
 * starts a purchase and blocks up to five seconds for the callback. Undelivered fetches
 * undelivered consumables the same way. StorageTests reuses both helpers to check that a bought
 * consumable survives a restart.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BraveVan;
using Windows.ApplicationModel.Store;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class PurchaseTests
    {
        /// <summary>
        /// With the default answer of NotPurchased, the purchase reports Cancel. TrySetResult means
        /// an extra callback cannot throw.
        /// </summary>
        internal static PurchaseResult Buy(string productID, ProductPurchaseStatus storeAnswer = ProductPurchaseStatus.NotPurchased)
        {
            CurrentAppSimulator.NextPurchaseStatus = storeAnswer;
            var result = new TaskCompletionSource<PurchaseResult>();
            Yodo1PurchaseManager.StartLocalPurchase_MS(productID, (id, r) => result.TrySetResult(r));
            Assert.True(result.Task.Wait(5000));
            return result.Task.Result;
        }

        /// <summary>
        /// Each item appears only on the first fetch after purchase; a second fetch returns an
        /// empty list.
        /// </summary>
        internal static List<string> Undelivered()
        {
            var result = new TaskCompletionSource<List<string>>();
            Yodo1PurchaseManager.GetUndeliveredPurchase_MS(true, list => result.TrySetResult(list));
            Assert.True(result.Task.Wait(5000));
            return result.Task.Result;
        }

        [Fact]
        public void ProductMapListsNamesPricesAndStates()
        {
            AppStart.Run();

            Dictionary<string, PurductInfoData> products = Yodo1PurchaseManager.GetLocalProduct_MS();
            // Keys are compared in order, so the map keeps the listed order. Unknown ids give an
            // empty name and price and NotPurchased.
            Assert.Equal(new[] { "remove_ads", "coins_100" }, products.Keys);
            Assert.Equal("100 Coins", Yodo1PurchaseManager.GetLocalProductName_MS("coins_100"));
            Assert.Equal("$1.99", Yodo1PurchaseManager.GetLocalProductPrice_MS("remove_ads"));
            Assert.Equal("$0.99", Yodo1PurchaseManager.GetLocalProductPrice_MS("coins_100"));
            Assert.Equal(PurchaseState.NotPurchased, Yodo1PurchaseManager.GetLocalProductState_MS("remove_ads"));
            Assert.Equal(PurchaseState.Consumables, Yodo1PurchaseManager.GetLocalProductState_MS("coins_100"));
            Assert.Equal("", Yodo1PurchaseManager.GetLocalProductName_MS("nothing"));
            Assert.Equal("", Yodo1PurchaseManager.GetLocalProductPrice_MS("nothing"));
            Assert.Equal(PurchaseState.NotPurchased, Yodo1PurchaseManager.GetLocalProductState_MS("nothing"));
        }

        [Fact]
        public void DurableIsCancelledThenBoughtThenAlreadyOwned()
        {
            AppStart.Run();

            // A NotPurchased answer gives Cancel. The first Succeeded answer gives Success. Once
            // the durable is owned, Succeeded gives SuccessHasPurchased.
            Assert.Equal(PurchaseResult.Cancel, Buy("remove_ads"));
            Assert.Equal(PurchaseResult.Success, Buy("remove_ads", ProductPurchaseStatus.Succeeded));
            Assert.Equal(PurchaseResult.SuccessHasPurchased, Buy("remove_ads", ProductPurchaseStatus.Succeeded));
            // Purchases do not reset the simulator's answer, so the test sets it back to
            // NotPurchased for the tests that follow.
            Assert.Equal(ProductPurchaseStatus.Succeeded, CurrentAppSimulator.NextPurchaseStatus);
            CurrentAppSimulator.NextPurchaseStatus = ProductPurchaseStatus.NotPurchased;
        }

        [Fact]
        public void BoughtConsumableIsUndeliveredOnce()
        {
            AppStart.Run();

            // A successful consumable reports SuccessButNeedWork and is listed as undelivered
            // once. Afterwards the simulator holds no unfulfilled consumables, so fetching it also
            // fulfilled it.
            Assert.Equal(PurchaseResult.SuccessButNeedWork, Buy("coins_100", ProductPurchaseStatus.Succeeded));

            Assert.Equal(new[] { "coins_100" }, Undelivered());
            Assert.Empty(Undelivered());
            Assert.Empty(CurrentAppSimulator.GetUnfulfilledConsumablesAsync().Result);
        }

        [Fact]
        public void BlankProductOrPurchaseBeforeInitIsAnError()
        {
            AppStart.Run();

            // A blank product id is an error. Before initialisation, purchases fail and the
            // product map is null.
            Assert.Equal(PurchaseResult.Error, Buy(" "));
            AppStart.BeforeInit<Yodo1PurchaseManager>(() =>
            {
                Assert.Equal(PurchaseResult.Error, Buy("remove_ads"));
                Assert.Null(Yodo1PurchaseManager.GetLocalProduct_MS());
            });
        }
    }
}
