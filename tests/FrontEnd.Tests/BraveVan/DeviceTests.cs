/*
 * Compares each device query with what the machine itself reports: region and script from the
 * current culture, version from the entry assembly, the device id, connection state from the
 * network interfaces, and the URI opened by a rating request. WithCulture changes both culture
 * settings for the length of one body.
 */
using System;
using System.Globalization;
using System.Linq;
using BraveVan;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class DeviceTests
    {
        /// <summary>
        /// Cached culture data is cleared after each switch so the new region is read fresh.
        /// Restoring in finally keeps a failed assertion from leaving the culture changed for later
        /// tests.
        /// </summary>
        static void WithCulture(string name, Action body)
        {
            CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(name);
            CultureInfo.CurrentCulture.ClearCachedData();
            try { body(); }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                CultureInfo.CurrentUICulture = uiCulture;
                CultureInfo.CurrentCulture.ClearCachedData();
            }
        }

        /// <summary>
        /// zh-CN counts as home and simplified. zh-TW counts as overseas and traditional.
        /// </summary>
        [Theory]
        [InlineData("zh-CN", false, false)]
        [InlineData("zh-TW", true, true)]
        public void RegionAndLanguageComeFromTheMachine(string culture, bool overSea, bool traditional)
        {
            WithCulture(culture, () =>
            {
                Assert.Equal(overSea, Yodo1WSAManager.IfOverSeaRunTime());
                Assert.Equal(traditional, Yodo1WSAManager.IfChineseTraditionalRunTime());
            });
        }

        [Fact]
        public void PackageVersionAndDeviceIdDescribeThisInstall()
        {
            Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

            Assert.Equal(version.ToString(), Yodo1WSAManager.GetPackageVersion());
            string id = Yodo1WSAManager.GetDeviceID();
            // The id decodes from Base64 to exactly 32 bytes. A second call returns the same
            // string.
            Assert.Equal(32, Convert.FromBase64String(id).Length);
            Assert.Equal(id, Yodo1WSAManager.GetDeviceID());
        }

        [Fact]
        public void ConnectingStateFollowsTheMachinesInterfaces()
        {
            // The expected state is worked out independently: true if any interface is up and has
            // at least one gateway.
            bool gateway = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Any(n => n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && n.GetIPProperties().GatewayAddresses.Count > 0);

            Assert.Equal(gateway, Yodo1WSAManager.GetConnectingState());
        }

        [Fact]
        public void RateOpensTheStoreReviewPageForThisApp()
        {
            AppStart.Run();

            Yodo1WSAManager.StartRate();

            // StartRate is the last launch, so the newest launched URI must be the store review
            // page.
            Assert.Equal(new Uri("ms-windows-store:reviewapp?appid=00000000-0000-0000-0000-000000000000"), Windows.System.Launcher.LaunchedUris.Last());
        }
    }
}
