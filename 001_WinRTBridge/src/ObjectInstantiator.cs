/*
 * Creates arrays of one to three dimensions, or single objects, from a type ID looked up in
 * TypeRegistry. Each new object is returned as a handle from GCHandledObjectStore. Arrays are
 * first wrapped in a PinnedArray so that native code can reach their element memory.
 */
namespace WinRTBridge
{
	using System;
	using System.Runtime.InteropServices;
	using BridgeInterface;

	sealed class ObjectInstantiator : IObjectInstantiation
	{
		public long CreateArray(int typeId, int size)
		{
			Type type = TypeRegistry.GetTypeFromTypeId(typeId);
			var arr = new PinnedArray(Array.CreateInstance(type, size));
			return GCHandledObjectStore.ObjectToGCHandle(arr);
		}

		public long CreateArray2D(int typeId, int size1, int size2)
		{
			Type type = TypeRegistry.GetTypeFromTypeId(typeId);
			var arr = new PinnedArray(Array.CreateInstance(type, size1, size2));
			return GCHandledObjectStore.ObjectToGCHandle(arr);
		}

		public long CreateArray3D(int typeId, int size1, int size2, int size3)
		{
			Type type = TypeRegistry.GetTypeFromTypeId(typeId);
			var arr = new PinnedArray(Array.CreateInstance(type, size1, size2, size3));
			return GCHandledObjectStore.ObjectToGCHandle(arr);
		}

		public static long CreateObjectFromTypeId([In] int typeId)
		{
			Type type = TypeRegistry.GetTypeFromTypeId(typeId);
			// Needs a value type or a public parameterless constructor; otherwise Activator throws
			// MissingMethodException.
			object result = Activator.CreateInstance(type);
			return GCHandledObjectStore.ObjectToGCHandle(result);
		}
	}
}
