/*
 * Reads and writes the cached native pointer and the instance ID stored on a UnityEngine.Object.
 * The GC variants first resolve a handle through GCHandledObjectStore. They then call the
 * object-based method of the same kind.
 */
namespace WinRTBridge
{
	using UnityEngine;
	using BridgeInterface;

	sealed class UnityObjectTools : IUnityEngineObjectTools
	{
		public int ScriptingObjectGetReferenceDataCachedPtr(object objectWrapper)
		{
			// The IntPtr is converted to int. An argument that is not a UnityEngine.Object throws
			// InvalidCastException.
			return (int)(((UnityEngine.Object)objectWrapper).m_CachedPtr);
		}

		public void ScriptingObjectSetReferenceDataCachedPtr(object objectWrapper, int cachedPtr)
		{
			((UnityEngine.Object)objectWrapper).m_CachedPtr = (System.IntPtr)(cachedPtr);
		}

		public int ScriptingObjectGetReferenceDataInstanceID(object objectWrapper)
		{
			return ((UnityEngine.Object)objectWrapper).m_InstanceID;
		}

		public void ScriptingObjectSetReferenceDataInstanceID(object objectWrapper, int instanceID)
		{
			((UnityEngine.Object)objectWrapper).m_InstanceID = instanceID;
		}


		/// <summary>
		/// Here objectWrapper is a handle, not the object itself.
		/// </summary>
		public int ScriptingObjectGetReferenceDataCachedPtrGC(long objectWrapper)
		{
			return ScriptingObjectGetReferenceDataCachedPtr(GCHandledObjectStore.GCHandleToObject(objectWrapper));
		}

		public void ScriptingObjectSetReferenceDataCachedPtrGC(long objectWrapper, int cachedPtr)
		{
			ScriptingObjectSetReferenceDataCachedPtr(GCHandledObjectStore.GCHandleToObject(objectWrapper), cachedPtr);
		}

		public int ScriptingObjectGetReferenceDataInstanceIDGC(long objectWrapper)
		{
			return ScriptingObjectGetReferenceDataInstanceID(GCHandledObjectStore.GCHandleToObject(objectWrapper));
		}

		public void ScriptingObjectSetReferenceDataInstanceIDGC(long objectWrapper, int instanceID)
		{
			ScriptingObjectSetReferenceDataInstanceID(GCHandledObjectStore.GCHandleToObject(objectWrapper), instanceID);
		}

	}
}
