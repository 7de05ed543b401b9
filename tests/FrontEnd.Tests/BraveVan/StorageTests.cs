/*
 * Checks the two containers of the storage manager. Plain calls use roaming settings and the
 * roaming folder after a normal start. Back calls use the local container, and Init(true) also
 * sends plain calls there. Tests cover round trips, survival across a simulated restart, deletes,
 * JSON dictionaries, files with "true" markers, streams, and defaults before initialisation.
 * Roaming and Local read the settings maps directly to show where values landed.
 */
using System.Collections.Generic;
using System.IO;
using BraveVan;
using Windows.ApplicationModel.Store;
using Windows.Storage;
using Xunit;

namespace FrontEnd.Tests.BraveVan
{
    public class StorageTests
    {
        /// <summary>
        /// Each access reads ApplicationData.Current again rather than keeping a reference.
        /// </summary>
        static ApplicationDataContainerSettings Roaming { get { return ApplicationData.Current.RoamingSettings.Values; } }
        static ApplicationDataContainerSettings Local { get { return ApplicationData.Current.LocalSettings.Values; } }

        [Fact]
        public void ValuesRoundTripInTheRoamingContainer()
        {
            AppStart.Run();

            Yodo1StorageManager.SetInt("level", 7);
            Yodo1StorageManager.SetFloat("volume", 0.5f);
            Yodo1StorageManager.SetString("name", "van");
            Yodo1StorageManager.SetBytes("blob", new byte[] { 1, 2, 3 });

            Assert.Equal(7, Yodo1StorageManager.GetInt("level"));
            Assert.Equal(0.5f, Yodo1StorageManager.GetFloat("volume"));
            Assert.Equal("van", Yodo1StorageManager.GetString("name"));
            Assert.Equal(new byte[] { 1, 2, 3 }, Yodo1StorageManager.GetBytes("blob"));
            // The bytes land only in the roaming map, not the local one.
            Assert.True(Roaming.ContainsKey("blob"));
            Assert.False(Local.ContainsKey("blob"));
            // A missing key returns the default passed in, here 3.
            Assert.Equal(3, Yodo1StorageManager.GetInt("missing", 3));
        }

        [Fact]
        public void SettingsAndAnUndeliveredConsumableOutliveTheRun()
        {
            AppStart.Run();
            Yodo1StorageManager.SetInt("nextLevel", 8);
            Yodo1StorageManager.SetFloat("nextVolume", 0.1f);
            // A tab in the string and the bytes 0 and 255 are used to show the values come back
            // unchanged.
            Yodo1StorageManager.SetString("nextName", "van\tvan");
            Yodo1StorageManager.SetBytes("nextBlob", new byte[] { 0, 255 });
            Yodo1StorageManager.SetBackDictionary("nextDict", new Dictionary<string, object> { { "a", "1" } });
            Assert.Equal(PurchaseResult.SuccessButNeedWork, PurchaseTests.Buy("coins_100", ProductPurchaseStatus.Succeeded));

            // The next start: new settings read from the app data root, and a storage manager started on them.
            AppStart.BeforeInit<ApplicationData>(() => AppStart.BeforeInit<Yodo1StorageManager>(() =>
            {
                // The manager has to be started again inside the block before any read. Without
                // that, reads would give defaults, as the last test in this class shows.
                Yodo1StorageManager.Instance.Init(false);
                Assert.Equal(8, Yodo1StorageManager.GetInt("nextLevel"));
                Assert.Equal(0.1f, Yodo1StorageManager.GetFloat("nextVolume"));
                Assert.Equal("van\tvan", Yodo1StorageManager.GetString("nextName"));
                Assert.Equal(new byte[] { 0, 255 }, Yodo1StorageManager.GetBytes("nextBlob"));
                Assert.Equal("1", Yodo1StorageManager.GetBackDictionary("nextDict")["a"]);
                // After the restart, a key that was never stored still gives the passed default.
                Assert.Equal(5, Yodo1StorageManager.GetInt("neverStored", 5));
                // The consumable bought before the restart is still listed as undelivered
                // afterwards.
                Assert.Equal(new[] { "coins_100" }, PurchaseTests.Undelivered());
            }), "_current");
            // This run goes on with its own settings: it delivers the consumable too.
            Assert.Equal(new[] { "coins_100" }, PurchaseTests.Undelivered());
        }

        [Fact]
        public void DeleteKeyAndDeleteAllClearOnlyTheCurrentContainer()
        {
            AppStart.Run();
            Yodo1StorageManager.SetString("gone", "x");
            Yodo1StorageManager.SetString("kept", "y");
            Yodo1StorageManager.SetBackString("back", "z");

            // DeleteKey removes only the named key. DeleteAll then empties the plain container but
            // leaves the back value readable.
            Yodo1StorageManager.DeleteKey("gone");
            Assert.False(Yodo1StorageManager.HasKey("gone"));
            Assert.True(Yodo1StorageManager.HasKey("kept"));

            Yodo1StorageManager.DeleteAll();
            Assert.False(Yodo1StorageManager.HasKey("kept"));
            Assert.Equal("z", Yodo1StorageManager.GetBackString("back"));
            Assert.True(Yodo1StorageManager.BackHasKey("back"));
        }

        [Fact]
        public void InitForLocalOnlyUsesTheLocalContainer()
        {
            AppStart.BeforeInit<Yodo1StorageManager>(() =>
            {
                // Init(true) sends plain calls to the local container, where the int is stored as
                // 1, and nothing goes to roaming.
                Yodo1StorageManager.Instance.Init(true);
                Yodo1StorageManager.SetInt("localOnly", 1);
                Assert.Equal(1, Local["localOnly"]);
                Assert.False(Roaming.ContainsKey("localOnly"));
            });
        }

        [Fact]
        public void BackDictionaryRoundTripsThroughJson()
        {
            AppStart.Run();
            Yodo1StorageManager.SetBackDictionary("dict", new Dictionary<string, object> { { "a", "1" } });

            // Adding a new key returns true. An existing key without overwrite returns false and
            // keeps "1". With overwrite set, the value becomes "3".
            Assert.True(Yodo1StorageManager.AddToBackDictionary("dict", "b", "2"));
            Assert.False(Yodo1StorageManager.AddToBackDictionary("dict", "a", "changed", false));
            Assert.True(Yodo1StorageManager.AddToBackDictionary("dict", "b", "3", true));
            Dictionary<string, object> read = Yodo1StorageManager.GetBackDictionary("dict");
            // After the JSON round trip, values come back as strings.
            Assert.Equal("1", Assert.IsType<string>(read["a"]));
            Assert.Equal("3", read["b"]);

            Yodo1StorageManager.ClearBackDictionary("dict");
            // Clearing leaves an empty dictionary. A key that was never set gives null.
            Assert.Empty(Yodo1StorageManager.GetBackDictionary("dict"));
            Assert.Null(Yodo1StorageManager.GetBackDictionary("noDict"));
        }

        [Fact]
        public async System.Threading.Tasks.Task FilesAreSavedLoadedAndMarked()
        {
            AppStart.Run();

            // SaveFile finishes asynchronously. When it succeeds, it sets the file name to "true"
            // in the settings, so the test waits for that marker.
            Yodo1StorageManager.SaveFile("save.txt", "current");
            Wait.Until(() => (string)Roaming["save.txt"] == "true");
            Assert.Equal("current", await Yodo1StorageManager.LoadFile("save.txt"));
            Assert.Equal("current", File.ReadAllText(Path.Combine(ApplicationData.Current.RoamingFolder.Path, "save.txt")));
            Assert.True(await Yodo1StorageManager.FileExist("save.txt"));

            Yodo1StorageManager.SaveBackFile("back.txt", "local");
            Wait.Until(() => (string)Local["back.txt"] == "true");
            Assert.Equal("local", await Yodo1StorageManager.LoadBackFile("back.txt"));
            Assert.True(await Yodo1StorageManager.BackFileExist("back.txt"));
            // A back file is not visible to FileExist, which only looks in the current folder.
            Assert.False(await Yodo1StorageManager.FileExist("back.txt"));
            // An empty name or a missing file loads as an empty string.
            Assert.Equal("", await Yodo1StorageManager.LoadFile(""));
            Assert.Equal("", await Yodo1StorageManager.LoadFile("none.txt"));
        }

        [Fact]
        public void FailedSaveDropsTheMarker()
        {
            AppStart.Run();
            // The marker is set first. Saving into a missing subfolder fails, and the marker is
            // then removed.
            Roaming["nodir/x.txt"] = "true";

            Yodo1StorageManager.SaveFile("nodir/x.txt", "lost");

            Wait.Until(() => !Roaming.ContainsKey("nodir/x.txt"));
        }

        [Fact]
        public async System.Threading.Tasks.Task StreamsWriteAndReadTheCurrentFolder()
        {
            AppStart.Run();

            // Opening the write stream is awaited, but opening the read stream is synchronous. The
            // third ReadByte returns -1 at the end of the two bytes.
            using (Stream write = await Yodo1StorageManager.GetWriteStream("stream.bin"))
                write.Write(new byte[] { 9, 8 }, 0, 2);
            using (Stream read = Yodo1StorageManager.GetReadStream("stream.bin"))
                Assert.Equal(new[] { 9, 8, -1 }, new[] { read.ReadByte(), read.ReadByte(), read.ReadByte() });
            // A missing file gives a null stream rather than an exception.
            Assert.Null(Yodo1StorageManager.GetReadStream("nostream.bin"));
        }

        [Fact]
        public async System.Threading.Tasks.Task BeforeInitEverythingIsANoOpOrDefault()
        {
            AppStart.Run();
            Yodo1StorageManager.SetInt("before", 5);
            System.Threading.Tasks.Task<bool> exists = null;
            AppStart.BeforeInit<Yodo1StorageManager>(() =>
            {
                // Inside the block the set is ignored and DeleteAll does nothing. Afterwards the
                // value 5 stored before the block is still there.
                Yodo1StorageManager.SetInt("before", 6);
                Yodo1StorageManager.DeleteAll();
                Assert.Equal(0, Yodo1StorageManager.GetInt("before"));
                Assert.False(Yodo1StorageManager.HasKey("before"));
                Assert.Null(Yodo1StorageManager.GetBytes("blob"));
                Assert.Null(Yodo1StorageManager.GetBackDictionary("dict"));
                Assert.False(Yodo1StorageManager.AddToBackDictionary("dict", "a", "b"));
                Assert.Null(Yodo1StorageManager.GetReadStream("stream.bin"));
                // The FileExist task is started inside the block but awaited after it, and still
                // gives false.
                exists = Yodo1StorageManager.FileExist("save.txt");
            });
            Assert.False(await exists);
            Assert.Equal(5, Yodo1StorageManager.GetInt("before"));
        }
    }
}
