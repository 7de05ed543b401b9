/*
 * Declares a Windows Runtime class that implements IUnityEngineObjectTools, with every member
 * extern and no bodies here. It offers get and set pairs for two int values of a scripting
 * object's reference data, the cached pointer and the instance ID. Each pair comes in two forms:
 * one takes the object itself, and a GC-suffixed form takes a long value in its place.
 */
using System.Runtime.InteropServices;
using WinRTBridge;

namespace WinRTBridge
{
	/// <summary>
	/// UnityEngineObjectTools
	/// </summary>
	[global::Windows.Foundation.Metadata.ActivatableAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.ThreadingAttribute(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
	[global::Windows.Foundation.Metadata.VersionAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.MarshalingBehaviorAttribute(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
	public sealed class UnityEngineObjectTools : global::BridgeInterface.IUnityEngineObjectTools, global::Windows.Foundation.IStringable
	{
		public extern UnityEngineObjectTools();

		public extern int ScriptingObjectGetReferenceDataCachedPtr([In] object objectWrapper);

		public extern void ScriptingObjectSetReferenceDataCachedPtr([In] object objectWrapper, [In] int cachedPtr);

		public extern int ScriptingObjectGetReferenceDataInstanceID([In] object objectWrapper);

		public extern void ScriptingObjectSetReferenceDataInstanceID([In] object objectWrapper, [In] int instanceID);

		/// <summary>
		/// These four repeat the pairs above, but the object arrives as a long rather than an
		/// object reference, for callers that hold only such a value.
		/// </summary>
		public extern int ScriptingObjectGetReferenceDataCachedPtrGC([In] long objectWrapper);

		public extern void ScriptingObjectSetReferenceDataCachedPtrGC([In] long objectWrapper, [In] int cachedPtr);

		public extern int ScriptingObjectGetReferenceDataInstanceIDGC([In] long objectWrapper);

		public extern void ScriptingObjectSetReferenceDataInstanceIDGC([In] long objectWrapper, [In] int instanceID);

		extern string global::Windows.Foundation.IStringable.ToString();
	}
}
