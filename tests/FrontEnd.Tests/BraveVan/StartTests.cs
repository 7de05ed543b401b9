/*
 * A single AppStart.Run leaves every module answering from the shipped resources: share channels,
 * product name and price, and switches.
 */
using BraveVan;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsEveryModuleFromTheShippedResources()
        {
            AppStart.Run();

            Assert.Contains(SNSChannel.SNS_C_SocialNetWork, Yodo1SNSManager.GetAvailableSNSChannel());
            Assert.Equal("Remove Ads", Yodo1PurchaseManager.GetLocalProductName_MS("remove_ads"));
            Assert.Equal("$1.99", Yodo1PurchaseManager.GetLocalProductPrice_MS("remove_ads"));
            Assert.True(Yodo1WSAManager.GetLocalSwitch("Basic_Purchase_S"));
        }
    }
}
