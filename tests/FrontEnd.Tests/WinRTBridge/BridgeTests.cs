/*
 * Calls each bridge service the way the engine player does: through Player.Start, which takes the
 * Bridge singleton, installs a handler that collects Reports and ReportedHandles, and clears both
 * lists. Objects cross the bridge as long handles from the static GCHandledObjectStore, with -1
 * standing for null. The store and the TypeRegistry are static and shared by all tests in the
 * process. For that reason the store test empties the store first, and type ids given out in one
 * test stay valid in the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BridgeInterface;
using UnityEngine.Serialization;
using WinRTBridge;
using Xunit;
using static WinRTBridge.GCHandledObjectStore;
using static WinRTBridge.TypeRegistry;

namespace FrontEnd.Tests.WinRTBridge
{
    /// <summary>Each job as the player calls it: through Bridge.GetInstance() and its services.</summary>
    public unsafe class BridgeTests
    {
        /// <summary>
        /// Fresh and Fresher exist only to be registered one after the other. Unregistered is never
        /// registered, and CustomPlayable is an engine playable subclass used for pointer
        /// marshalling.
        /// </summary>
        class Fresh { }
        class Fresher { }
        class Unregistered { }
        class CustomPlayable : UnityEngine.Experimental.Director.AnimationPlayable { }

        [Fact]
        public void StoreKeepsObjectsUntilOnlyItHoldsThem()
        {
            var store = Player.Start().GCHandledObjects;
            // Frees handles left by earlier tests so that the counts below start from an empty
            // store. With false, nothing is reported, as the end of the test shows.
            store.FreeAllBlocks(false);
            long yes = ObjectToGCHandle(true), answer = ObjectToGCHandle(42), kept = ObjectToGCHandleRetain("kept");
            // A null object gets handle -1. Converting -1 gives false as a bool and 0 as an int.
            Assert.Equal(-1, ObjectToGCHandle(null));
            Assert.True(store.ConvertObjectToBool(yes));
            Assert.False(store.ConvertObjectToBool(-1));
            Assert.Equal(42, store.ConvertObjectToInt(answer));
            Assert.Equal(0, store.ConvertObjectToInt(-1));

            // Freeing a handle removes its object at once.
            FreeGCHandledObject(yes);
            Assert.Null(GCHandleToObject(yes));
            // A handle that is not freed survives the first FreeHandles and is gone after the
            // second.
            store.FreeHandles();
            Assert.Equal(42, GCHandleToObject(answer));
            store.FreeHandles();
            Assert.Null(GCHandleToObject(answer));
            // The player's reference keeps "kept" until it drops it through the pinned counts.
            var counts = (int*)store.GetPointerToReferences(0);
            // Block 0's pinned counts are indexed by handle. The retaining call left a count of 2
            // for "kept", so the object is still there before it is freed.
            Assert.Equal(2, counts[kept]);
            Assert.Equal("kept", GCHandleToObject(kept));
            // Dropping the player's count first is what lets the following free release the
            // object.
            counts[kept]--;
            FreeGCHandledObject(kept);
            Assert.Null(GCHandleToObject(kept));

            var objects = Enumerable.Range(0, 2049).Select(i => new object()).ToArray();
            long last = objects.Select(o => ObjectToGCHandle(o)).ToArray()[2048];
            // With the store empty, the 2049 objects take handles 0 to 2048. The last one, 2048 =
            // 1 << 11, is the first in a second block, so each block holds 2048 objects.
            Assert.Equal((2, 2049, 1L << 11), (store.BlockCount, store.AllocatedObjectCount, last));
            store.ValidateBlocks();
            // The validated id puts the object's runtime hash code in the high 32 bits and the
            // handle in the low 32.
            long hashed = ((long)RuntimeHelpers.GetHashCode(objects[2048]) << 32) | last;
            // Block 1's counts pointer is passed as an int, as the 32-bit player passes it.
            int references = (int)store.GetPointerToReferences(1);
            // With the right block id (1) nothing is reported. With block id 0 the check fails and
            // reports it.
            store.ValidateObject(hashed, 1, 0, 1, references);
            Assert.Empty(Player.Reports);
            store.ValidateObject(hashed, 0, 0, 1, references);
            store.FreeAllBlocks(true);
            Assert.Contains("ValidateObject: blockId", Player.Reports[0]);
            // The first report's exception holds a handle too.
            Assert.Contains("There were still 2050 allocated objects.", Player.Reports[1]);
            // Freeing with reports on still leaves both blocks.
            Assert.Equal(2, store.BlockCount);
            store.FreeAllBlocks(false);
            store.FreeAllBlocks(true);
            // The silent free shrinks the store to one empty block. The repeat with true finds
            // nothing and adds no third report.
            Assert.Equal((2, 1, 0), (Player.Reports.Count, store.BlockCount, store.AllocatedObjectCount));
        }

        [Fact]
        public void ArraysAreMadeFilledAndPinnedForThePlayer()
        {
            var bridge = Player.Start();
            var make = bridge.ObjectInstantiation;
            var arrays = bridge.ArrayTools;
            int intId = GetTypeIdFromType(typeof(int));
            // Arrays are made from a type id and a length, and come back as handles.
            long ints = make.CreateArray(intId, 3);
            arrays.SetArrayValue(ints, 1, ObjectToGCHandle(7));
            Assert.Equal(7, GCHandleToObject(arrays.GetArrayValue(ints, 1)));
            Assert.Equal(3, arrays.GetArrayLength(ints));
            // Element 1 of an int array sits 4 bytes after the first element's address, so reading
            // there gives 7.
            Assert.Equal(7, Marshal.ReadInt32((IntPtr)arrays.GetArrayPointerToElement(ints), 4));
            // An empty array has no element address and gives 0.
            Assert.Equal(0, arrays.GetArrayPointerToElement(make.CreateArray(intId, 0)));
            // Lengths count every element: 2 × 3 = 6 and 2 × 3 × 4 = 24.
            Assert.Equal(6, ((int[,])arrays.GetArrayObject(make.CreateArray2D(intId, 2, 3))).Length);
            Assert.Equal(24, arrays.GetArrayLength(make.CreateArray3D(intId, 2, 3, 4)));

            long strings = make.CreateArray(GetTypeIdFromType(typeof(string)), 2);
            arrays.SetArrayStringValue(strings, 0, "a");
            Assert.Equal("a", arrays.GetArrayStringValue(strings, 0));
            // A string array has no element address either.
            Assert.Equal(0, arrays.GetArrayPointerToElement(strings));
            long types = make.CreateArray(GetTypeIdFromType(typeof(Type)), 1);
            // A Type array stores and returns its entries as type ids.
            arrays.SetArrayTypeValue(types, 0, intId);
            Assert.Equal(intId, arrays.GetArrayTypeValue(types, 0));
            // An enum array is pinned as a copy of its values.
            long days = bridge.TypeInformation.CastObjectToArray(ObjectToGCHandle(new[] { DayOfWeek.Monday, DayOfWeek.Friday }));
            // Friday's value is 5 and sits at offset 4, after Monday.
            Assert.Equal(5, Marshal.ReadInt32((IntPtr)arrays.GetArrayPointerToElement(days), 4));

            var list = new List<object> { "a", "b", "c", "d", "e" };
            long* items = stackalloc long[] { ObjectToGCHandle("x"), -1, ObjectToGCHandle("y"), ObjectToGCHandle("z") };
            // Handle -1 becomes null. With a count of 3 the list ends up with exactly three items,
            // so "d" and "e" are dropped. A count of 4 then grows it to four.
            ArrayBridge.FillIListWithObjects(ObjectToGCHandle(list), items, 3);
            Assert.Equal(new object[] { "x", null, "y" }, list);
            ArrayBridge.FillIListWithObjects(ObjectToGCHandle(list), items, 4);
            Assert.Equal(new object[] { "x", null, "y", "z" }, list);
        }

        [Fact]
        public void TypeIdsGoBothWaysAndNewOnesFollowTheEnginesOwn()
        {
            var info = Player.Start().TypeInformation;
            // The engine's exported types take ids below their count, as the GameObject id shows.
            int engineTypes = typeof(UnityEngine.Object).Assembly.GetExportedTypes().Length;
            int gameObject = GetTypeIdFromType(typeof(UnityEngine.GameObject));
            Assert.InRange(gameObject, 0, engineTypes - 1);
            Assert.Same(typeof(UnityEngine.GameObject), GetTypeFromTypeId(gameObject));
            // A null type gets id 0.
            Assert.Equal(0, GetTypeIdFromType(null));
            // Asking for an unknown type registers it with the next id after the engine's. Asking
            // again returns the same id, and Fresher, asked next, gets fresh + 1.
            int fresh = GetTypeIdFromType(typeof(Fresh));
            Assert.True(fresh >= engineTypes);
            Assert.Equal(fresh + 1, GetTypeIdFromType(typeof(Fresher)));
            Assert.Equal(fresh, GetTypeIdFromType(typeof(Fresh)));
            // Looking up an object's type id does not register its type, and throws for an unknown
            // one.
            Assert.Throws<KeyNotFoundException>(() => GetTypeIdFromObject(new Unregistered()));

            int intId = GetTypeIdFromType(typeof(int));
            // MakeArrayType builds an array type of the given rank around the element's id: rank 1
            // gives int[] and rank 3 gives int[,,].
            Assert.Equal(typeof(int[]), GetTypeFromTypeId(info.MakeArrayType(intId, 1)));
            Assert.Equal(typeof(int[,,]), GetTypeFromTypeId(info.MakeArrayType(intId, 3)));
            Assert.Equal(GetTypeIdFromType(typeof(string)), GetObjectTypeIdFromObjectHandle(ObjectToGCHandle("s")));
            Assert.Equal(intId, GetTypeIdFromSystemTypeObjectHandle(GetTypeObjectHandleFromTypeId(intId)));

            var numbers = new[] { 1, 2 };
            // Both casts wrap the very same array in an IScriptingPinnedArray. Casting handle -1
            // gives a handle to null.
            Assert.Same(numbers, ((IScriptingPinnedArray)GCHandleToObject(info.CastObjectToArray(ObjectToGCHandle(numbers)))).ArrayObject);
            Assert.Same(numbers, ((IScriptingPinnedArray)GCHandleToObject(info.CastScriptingObjectToScriptingArray(ObjectToGCHandle(numbers)))).ArrayObject);
            Assert.Null(GCHandleToObject(info.CastObjectToArray(-1)));
        }

        [Fact]
        public void MarshallingMovesPointersAndDataBetweenPlayerAndObjects()
        {
            var m = Player.Start().Marshalling;
            // Makes a default instance of each type that has a registered IntPtr marshaller. Its
            // first-field pointer must round-trip both directly and through a handle.
            foreach (var type in NativeMarshalBridge._intPtrMarshallers.Keys)
            {
                object o = Activator.CreateInstance(type);
                m.MarshalNativePtrIntoFirstField(o, 0x1234);
                Assert.Equal(0x1234, m.MarshalFirstFieldIntoNativePtr(o));
                m.MarshalNativePtrIntoFirstFieldGC(ObjectToGCHandle(o), 0x99);
                Assert.Equal(0x99, m.MarshalFirstFieldIntoNativePtrGC(ObjectToGCHandle(o)));
            }
            var playable = new CustomPlayable();
            // A playable subclass that is not in that table still gets its m_Ptr written.
            m.MarshalNativePtrIntoFirstField(playable, 5);
            Assert.Equal((IntPtr)5, playable.m_Ptr);
            // An object that is not an engine object gives 0 and exactly one report naming its
            // type.
            Assert.Equal(0, m.MarshalFirstFieldIntoNativePtr("not an engine object"));
            Assert.Contains("AdditionalInfo:MarshalFirstFieldIntoNativePtr type: System.String", Player.Reports.Single());

            var got = new List<string>();
            // Null is passed for callbacks that the calls below do not use.
            m.SetupMarshalCallbacks(
                (t, time, name, text, obj, f, i, options, source, sender) => got.Add($"event {t} {name}|{text} {obj}"),
                (t, state, clip) => got.Add($"event infos {t} {state != 0 && clip != 0}"),
                null, null,
                (t, text, tooltip, image) => got.Add($"content {t} {text} {tooltip} {image}"),
                null, null,
                (t, prototype, texture, healthy, dry) => got.Add($"detail {t} {healthy.g} {dry.a}"),
                (t, minWidth, maxWidth, minHeight, maxHeight, noise, bend, mode, mesh) => got.Add($"detail sizes {t} {maxWidth} {mesh}"),
                null, null, null, null, null, null);
            m.MarshallManagedMonoGUIContent(ObjectToGCHandle(new UnityEngine.GUIContent { text = "t", tooltip = "tip" }), 10);
            m.MarshallManagedMonoDetailPrototype(ObjectToGCHandle(new UnityEngine.DetailPrototype { healthyColor = new UnityEngine.Color(0, 3, 0, 1), dryColor = new UnityEngine.Color(0, 0, 0, 4), maxWidth = 2, usePrototypeMesh = true }), 11);
            m.MarshalManagedMonoAnimationEvent(ObjectToGCHandle(new UnityEngine.AnimationEvent { m_StringParameter = "s" }), 12);
            // Each expected line is built by one callback. Absent images and objects arrive as -1,
            // the colours pass their g = 3 and a = 4 channels, and usePrototypeMesh arrives as 1.
            // The event has an empty name and nonzero state and clip values.
            Assert.Equal(new[] { "content 10 t tip -1", "detail 11 3 4", "detail sizes 11 2 1", "event 12 |s -1", "event infos 12 True" }, got);

            var rect = new RectWrapper { m_XMin = 1, m_YMin = 2, m_Width = 3, m_Height = 4 };
            var character = (UnityEngine.CharacterInfo)GCHandleToObject(m.MarshallNativeScriptingCharacterInfoTo(7, rect, rect, 1, 12, 0, true));
            // Index 7 and flipped come through as given. uv is taken from the first rect and vert
            // from the second, both holding 1, 2, 3, 4.
            Assert.Equal((7, 1f, 2f, 3f, 4f, true), (character.index, character.uv.xMin, character.uv.yMin, character.uv.width, character.vert.height, character.flipped));
            var renderers = new[] { new UnityEngine.Renderer() };
            // The LOD keeps the same renderer array the handle refers to.
            Assert.Same(renderers, ((UnityEngine.LOD)GCHandleToObject(m.MarshallNativeLODTo(0.5f, 0.1f, ArrayToGCHandle(renderers)))).renderers);
            var detail = new UnityEngine.DetailPrototype();
            m.MarshallNativeMonoDetailPrototype2To(1, 2, 3, 4, 5, 6, 0, 2, ObjectToGCHandle(detail));
            // The test expects these native values to leave maxWidth at 2 and usePrototypeMesh on.
            Assert.Equal((2f, true), (detail.maxWidth, detail.usePrototypeMesh));
        }

        [Fact]
        public void ExceptionsReachThePlayerWithTheirDescription()
        {
            var exceptions = Player.Start().ExceptionHandling;
            long text = ObjectToGCHandle("not an exception");
            // Describing something that is not an exception gives a placeholder condition and
            // sends one report of the cast failure.
            Assert.Equal("<Exception occured while getting exception description.", exceptions.GetExceptionDescription(text).condition);
            string report = Player.Reports.Single();
            Assert.StartsWith("Exception: Unable to cast", report);
            Assert.Contains("\nType: System.InvalidCastException\n", report);
            // The report ends by naming the call and the handle it was given.
            Assert.Contains("\nInnerException: <No Data>\nAdditionalInfo:GetExceptionDescription(" + text + ")\n", report);
            // The handle sent with the report refers to the InvalidCastException itself, which
            // describes normally. Its stripped stack trace equals the full one.
            var description = exceptions.GetExceptionDescription(Player.ReportedHandles.Single());
            Assert.StartsWith("InvalidCastException: Unable to cast", description.condition);
            Assert.Contains("GetExceptionDescription", description.stacktrace);
            Assert.Equal(description.stacktrace, description.strippedStacktrace);

            // The engine's fast-call exception path reports to the same handler.
            UnityEngine.MonoBehaviour.FastCallExceptionHandler(new InvalidOperationException("fast"));
            Assert.StartsWith("Exception: fast\n", Player.Reports.Last());
            // RaiseException with 0 throws a UnityException carrying the text; with 1 nothing is
            // thrown.
            Assert.Equal("boom", Assert.Throws<UnityEngine.UnityException>(() => exceptions.RaiseException(0, "boom")).Message);
            exceptions.RaiseException(1, "not thrown");
        }

        [Fact]
        public void UtilsLoadTheAssembliesAndServeTheEngine()
        {
            var utils = Player.Start().Utils;
            // Names may be separated by \r\n or \n, and a missing assembly is skipped. The result
            // is the engine's $Metadata.Load pointer cut to an int, which must be nonzero.
            int metadata = utils.LoadAssemblies("UnityEngine.dll\r\nBraveVan.dll\nTorriVio.dll\nNoSuchAssembly.dll\n");
            var load = typeof(UnityEngine.Object).Assembly.GetType("UnityEngine.Internal.$Metadata").GetMethod("Load");
            Assert.Equal((int)(IntPtr)load.Invoke(null, null), metadata);
            Assert.NotEqual(0, metadata);
            var loaded = AssemblyLoader.LoadedAssemblies.Select(a => a.GetName().Name).ToList();
            Assert.Equal("UnityEngine", loaded[0]);
            // UnityEngine is loaded first. The set also holds System.Private.CoreLib and
            // UnityEngineProxy, and no NoSuchAssembly.
            Assert.Equal(new[] { "BraveVan", "System.Private.CoreLib", "TorriVio", "UnityEngine", "UnityEngineProxy" }, loaded.OrderBy(n => n, StringComparer.Ordinal));
            // Loading also sets up ScriptingUtils' delegates.
            Assert.NotNull(UnityEngineInternal.ScriptingUtils.GCHandleToObject);
            Assert.NotNull(UnityEngineInternal.ScriptingUtils._getMethodDelegate);
            // A null list returns 0 and leaves an error text.
            Assert.Equal(0, utils.LoadAssemblies(null));
            Assert.StartsWith("Failed to load assemblies:", utils.LoadAssembliesError);

            utils.SetupDelegates();
            Assert.True(UnityEngineProxy.InternalCalls.DelegatesSetUp);
            UnityEngineProxy.InternalCalls.PlatformInvokeSupported = false;
            // The proxy's flag is read at each call, so changes show at once.
            Assert.False(utils.IsPlatformInvokeSupported());
            UnityEngineProxy.InternalCalls.PlatformInvokeSupported = true;
            Assert.True(utils.IsPlatformInvokeSupported());

            string sent = null;
            utils.ScriptingGUIContentToTempNative(new UnityEngine.GUIContent { tooltip = "tip" }, (t, tooltip, image) => sent = $"{t} {tooltip} {image == null}");
            // A null text is passed as "(Null)" and a null tooltip as an empty string. The direct
            // call passes a null image, while the handle call passes -1.
            Assert.Equal("(Null) tip True", sent);
            utils.ScriptingGUIContentToTempNativeGC(ObjectToGCHandle(new UnityEngine.GUIContent { text = "t" }), (t, tooltip, image) => sent = $"{t} {tooltip} {image}");
            Assert.Equal("t  -1", sent);
            var same = new object();
            Assert.True(utils.CompareObjects(ObjectToGCHandle(same), ObjectToGCHandle(same)));
            // Objects are compared by reference, so two equal strings made separately differ.
            Assert.False(utils.CompareObjects(ObjectToGCHandle(new string('a', 1)), ObjectToGCHandle(new string('a', 1))));
            Assert.Equal(GC.MaxGeneration, utils.GCMaxGeneration());
            int collections = GC.CollectionCount(0);
            // Collecting generation 0 raises its collection count.
            utils.GCCollect(0);
            Assert.True(GC.CollectionCount(0) > collections);
        }

        [Fact]
        public void ThrowHelpersThrowWhatTheyName()
        {
            // Each helper is paired with the exception type it must throw, and each is checked
            // with the message "m".
            var helpers = new (Action<string>, Type)[]
            {
                (Utils.ThrowNewException, typeof(Exception)), (Utils.ThrowNewArgumentException, typeof(ArgumentException)),
                (Utils.ThrowNewIndexOutOfRangeException, typeof(IndexOutOfRangeException)), (Utils.ThrowNewInvalidOperationException, typeof(InvalidOperationException)),
                (Utils.ThrowNewNotImplementedException, typeof(NotImplementedException)), (Utils.ThrowNewNullReferenceException, typeof(NullReferenceException)),
                (Utils.ThrowNewSecurityException, typeof(System.Security.SecurityException)), (Utils.ThrowNewUnityException, typeof(UnityEngine.UnityException)),
            };
            foreach (var (helper, type) in helpers)
            {
                var thrown = Record.Exception(() => helper("m"));
                Assert.Equal((type, "m"), (thrown.GetType(), thrown.Message));
            }
            var exception = new TimeoutException();
            // ThrowException throws the very object behind the handle.
            Assert.Same(exception, Record.Exception(() => Utils.ThrowException(ObjectToGCHandle(exception))));
        }

        [Fact]
        public void SerializationSetupRegistersWithTheEngine()
        {
            var bridge = Player.Start();
            // Addresses of the player's callbacks, which the 32-bit player passes as ints; never called here.
            bridge.SetupSerializationReader(0x1000, 0x1010, 0x1020, 0x1030, 0x1040, 0x1050, 0x1060);
            bridge.SetupSerializationWriter(0x2000, 0x2010, 0x2020, 0x2030, 0x2040, 0x2050, 0x2060);
            bridge.SetupSerializationRemapper(0x3000);
            // Setting up the reader and writer installs the bridge's types as the engine's
            // serialized-state instances.
            Assert.IsType<SerializationWeaverReader>(SerializedStateReader.Instance);
            Assert.IsType<SerializationWeaverWriter>(SerializedStateWriter.Instance);
            var remapper = PPtrRemapper.Instance;
            // The remapper gives null for an object that is not an engine object.
            Assert.Null(remapper.GetNewInstanceToReplaceOldInstance("not an engine object"));
            // The remapper's answer follows the Utils flag, which starts off.
            Assert.False(remapper.CanExecuteSerializationCallbacks());
            bridge.Utils.CanExecuteSerializationCallbacks = true;
            Assert.True(remapper.CanExecuteSerializationCallbacks());
            Assert.True(((Utils)bridge.Utils).CanExecuteSerializationCallbacks);
        }

        [Fact]
        public void FunctionTableGivesThePlayerEverySlot()
        {
            var bridge = Player.Start();
            // Loads UnityEngine.dll first and expects the nonzero metadata result.
            Assert.NotEqual(0, bridge.Utils.LoadAssemblies("UnityEngine.dll"));
            // The table gets 35 pointer-sized slots. It is allocated below 2 GB because
            // InitializeFunctionTable takes its address as an int.
            int size = 35 * IntPtr.Size;
            nint table = Player.AllocateLow(size);
            try
            {
                bridge.MethodTools.InitializeFunctionTable((int)table);
                var slots = (IntPtr*)table;
                // Every one of the 35 slots is filled.
                Assert.All(Enumerable.Range(0, 35), i => Assert.NotEqual(IntPtr.Zero, slots[i]));
                int listId = GetTypeIdFromType(typeof(List<int>));
                // Slot 23 takes a type id and returns a handle to a new instance of that type.
                Assert.IsType<List<int>>(GCHandleToObject(((delegate* unmanaged<int, long>)slots[23])(listId)));
                var names = stackalloc nint[2];
                ((delegate* unmanaged<int, nint, void>)slots[22])(listId, (nint)names);
                // Slot 22 writes UTF-8 pointers to the type's name and its namespace. They are
                // freed with FreeCoTaskMem here, so the caller owns them.
                Assert.Equal(("List`1[System.Int32]", "System.Collections.Generic"), (Marshal.PtrToStringUTF8(names[0]), Marshal.PtrToStringUTF8(names[1])));
                Marshal.FreeCoTaskMem(names[0]);
                Marshal.FreeCoTaskMem(names[1]);
            }
            finally
            {
                // The pages are unmapped even if a check fails.
                Player.munmap(table, (nuint)size);
            }
        }

        [Fact]
        public void EngineObjectsKeepTheirPointerAndInstanceId()
        {
            // The cached pointer and instance id can be set and read either on the object or
            // through its handle. Both ways write m_CachedPtr and m_InstanceID.
            var tools = Player.Start().UnityEngineObjectTools;
            var gameObject = new UnityEngine.GameObject();
            tools.ScriptingObjectSetReferenceDataCachedPtr(gameObject, 0x5000);
            tools.ScriptingObjectSetReferenceDataInstanceID(gameObject, 42);
            Assert.Equal((0x5000, 42), (tools.ScriptingObjectGetReferenceDataCachedPtr(gameObject), tools.ScriptingObjectGetReferenceDataInstanceID(gameObject)));
            long handle = ObjectToGCHandle(gameObject);
            tools.ScriptingObjectSetReferenceDataCachedPtrGC(handle, 0x6000);
            tools.ScriptingObjectSetReferenceDataInstanceIDGC(handle, -7);
            Assert.Equal(((IntPtr)0x6000, -7), (gameObject.m_CachedPtr, gameObject.m_InstanceID));
            Assert.Equal((0x6000, -7), (tools.ScriptingObjectGetReferenceDataCachedPtrGC(handle), tools.ScriptingObjectGetReferenceDataInstanceIDGC(handle)));
        }
    }
}
