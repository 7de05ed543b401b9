/*
 * Checks switch, key and provider lookups in two setups: the shipped resources loaded by
 * AppStart.Run, and a new Yodo1KeyManager set up from the TestSwitch resources. It also checks how
 * error codes turn into text. Calls made inside an AppStart.BeforeInit block act as if the manager
 * has not started. There, lookups write to the log and return their default values.
 */
using BraveVan;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class ConfigTests
    {
        [Fact]
        public void SwitchesKeysAndProvidersComeFromTheShippedFiles()
        {
            AppStart.Run();

            Assert.True(Yodo1WSAManager.GetLocalSwitch("Basic_SNS_Share_S"));
            Assert.Equal("WindowsStoreProxy.xml", Yodo1WSAManager.GetLocalKey("Purchase_MS_Local_KeyFile"));
            Assert.Equal(new[] { "MS", "Umeng" }, Yodo1WSAManager.GetLocalProvider("SNS_Share_Provider"));
        }

        /// <summary>
        /// The rows show that the stored value for "Upper" gives true over a false default. "Off"
        /// and a blank index both return the true default.
        /// </summary>
        [Theory]
        [InlineData("Upper", false, true)]
        [InlineData("Off", true, true)]
        [InlineData(" ", true, true)]
        public void SwitchIsOnOnlyForOnTrueOrOpenInAnyCase(string index, bool defaultSwitch, bool expected)
        {
            var keys = new Yodo1KeyManager();
            // The same resource name is passed for both switches and keys. Init returns true when
            // both are found.
            Assert.True(keys.Init("TestSwitch", "TestSwitch"));

            Assert.Equal(expected, keys.GetLocalSwitch(index, defaultSwitch));
        }

        [Fact]
        public void ProviderListDropsEmptyEntriesAndBlankGivesNull()
        {
            var keys = new Yodo1KeyManager();
            keys.Init("TestSwitch", "TestSwitch");

            // Empty items between separators are dropped. A list of separators alone, a blank
            // value and a missing key each give null, not an empty array.
            Assert.Equal(new[] { "A", "B" }, keys.GetLocalProvider("Gaps"));
            Assert.Null(keys.GetLocalProvider("OnlySeparators"));
            Assert.Null(keys.GetLocalProvider("Blank"));
            Assert.Null(keys.GetLocalProvider("Missing"));
            // A missing key gives an empty string from GetLocalKey, not null.
            Assert.Equal("", keys.GetLocalKey("Missing"));
        }

        [Fact]
        public void MissingResourceFileLeavesTheKeysUnloaded()
        {
            var keys = new Yodo1KeyManager();

            // When the resources are missing, Init returns false. Every later lookup then falls
            // back: the switch gives the default passed in, the provider gives null, and the key
            // gives an empty string.
            Assert.False(keys.Init("NoSuchSwitches", "NoSuchKeys"));
            Assert.True(keys.GetLocalSwitch("Upper", true));
            Assert.Null(keys.GetLocalProvider("Gaps"));
            Assert.Equal("", keys.GetLocalKey("Upper"));
        }

        [Fact]
        public void BeforeTheStartLookupsLogAndGiveTheirDefaults()
        {
            AppStart.BeforeInit<Yodo1WSAManager>(() =>
            {
                using (var log = new LogCapture())
                {
                    // The same switch gives true with a true default and false with none, so the
                    // overload without a default uses false.
                    Assert.True(Yodo1WSAManager.GetLocalSwitch("Basic_SNS_Share_S", true));
                    Assert.False(Yodo1WSAManager.GetLocalSwitch("Basic_SNS_Share_S"));
                    Assert.Equal("", Yodo1WSAManager.GetLocalKey("Purchase_MS_Local_KeyFile"));
                    Assert.Null(Yodo1WSAManager.GetLocalProvider("SNS_Share_Provider"));
                    // The log line names both the method and the manager, and the not-initialised
                    // marker also appears.
                    Assert.Contains("GetLocalProvider() ：GetLocalProvider->Yodo1WSAManager", log.Text.ToString());
                    Assert.Contains("Key_HasNotInit", log.Text.ToString());
                }
            });
        }

        [Theory]
        [InlineData("Basic_Unknow", "Unknown error.")]
        [InlineData("NoSuchCode", "NoSuchCode")]
        [InlineData(" ", " ")]
        public void ErrorTextComesFromErrorCodeOrIsTheCodeItself(string code, string expected)
        {
            // A known code maps to its text. An unknown or blank code comes back unchanged.
            AppStart.Run();

            Assert.Equal(expected, Yodo1WSAManager.GetErrorFromCode(code));
        }

        [Fact]
        public void ErrorTextBeforeInitIsTheCode()
        {
            // Before initialisation, even a known code comes back as the code itself.
            AppStart.BeforeInit<Yodo1WSAManager>(() => Assert.Equal("Basic_Unknow", Yodo1WSAManager.GetErrorFromCode("Basic_Unknow")));
        }
    }
}
