/*
 * Keeps a two-way mapping between Type objects and integer IDs so that native code can name
 * managed types by number. Both maps are filled during static construction. Types not yet known
 * are appended on demand, and a type's ID is its index in the list. Other methods resolve object
 * handles from GCHandledObjectStore, build array types, or wrap objects in PinnedArray for native
 * access.
 */
namespace WinRTBridge
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using UnityEngineInternal;
	using BridgeInterface;

	sealed class TypeRegistry : ITypeInformation
	{
		public long CastScriptingObjectToScriptingArray(long objectWrapper)
		{
			return GCHandledObjectStore.ObjectToGCHandle(new PinnedArray(GCHandledObjectStore.GCHandleToObject(objectWrapper)));
		}

		public int MakeArrayType(int typeId, int rank)
		{
			Type type = GetTypeFromTypeId(typeId);
			Type result;
			// Rank 1 must use the parameterless overload. MakeArrayType() yields a vector T[],
			// while MakeArrayType(1) yields a distinct rank-1 multidimensional type.
			if (rank == 1)
			{
				result = type.MakeArrayType();
			}
			else
			{
				result = type.MakeArrayType(rank);
			}
			return GetTypeIdFromType(result);
		}

		public long CastObjectToArray(long objectHandle)
		{
			object obj = GCHandledObjectStore.GCHandleToObject(objectHandle);
			// A null object stays null instead of becoming a PinnedArray over nothing.
			PinnedArray array = obj != null ? new PinnedArray(obj) : null;
			return GCHandledObjectStore.ObjectToGCHandle(array);
		}

		//get the type id for the type of an object (scripting obj must not be null)
		public static int GetObjectTypeIdFromObjectHandle([In] long objectHandle)
		{
			object obj = GCHandledObjectStore.GCHandleToObject(objectHandle);
			Type type = obj.GetType();
			return GetTypeIdFromType(type);
		}

		//get the type id for the Type object represented by objectHandle (the object wrapper must wrap a type)
		public static int GetTypeIdFromSystemTypeObjectHandle([In] long objectHandle)
		{
			Type type = (Type)GCHandledObjectStore.GCHandleToObject(objectHandle);
			return GetTypeIdFromType(type);
		}

		public static int GetTypeIdFromObject([In] object obj)
		{
			// Unlike GetTypeIdFromType, this does not register new types; a type not in the map
			// throws KeyNotFoundException.
			return typeToTypeIdMap[obj.GetType()];
		}

		public static int GetTypeIdFromType([In] Type type)
		{
			if (type == null)
				return 0;

			int result;
			if (!typeToTypeIdMap.TryGetValue(type, out result))
			{
				// The new ID is the list length before appending. With 40 types registered, the
				// next type gets ID 40 and sits at index 40.
				result = typeIdToTypeMap.Count;
				typeToTypeIdMap[type] = result;
				typeIdToTypeMap.Add(type);
			}
			return result;
		}

		public static Type GetTypeFromTypeId([In] Int32 typeId)
		{
			return typeIdToTypeMap[typeId];
		}

		public static long GetTypeObjectHandleFromTypeId([In] Int32 typeId)
		{
			return GCHandledObjectStore.ObjectToGCHandle(GetTypeFromTypeId(typeId));
		}

		static Dictionary<Type, int> typeToTypeIdMap;
		static List<Type> typeIdToTypeMap;

		static TypeRegistry()
		{
			UnityEngineInternal.BootstrapHelpers.FillTypeMaps(ref typeToTypeIdMap, ref typeIdToTypeMap);
		}
	}
}
