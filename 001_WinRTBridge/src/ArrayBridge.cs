/*
 * Gives element access to arrays that are wrapped in PinnedArray and registered in
 * GCHandledObjectStore, so callers pass 64-bit store handles instead of managed references. Each
 * accessor first resolves the array handle with GCHandledObjectStore.GCHandleToObject and then
 * works through the wrapper. Element values cross in one of three forms: as store handles, as
 * plain objects in the string variants, or as TypeRegistry ids for Type elements.
 * FillIListWithObjects makes an existing managed IList match a native array of store handles.
 */
namespace WinRTBridge
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices.WindowsRuntime;

    sealed class ArrayBridge : global::BridgeInterface.IArrayTools
    {
        /// <summary>
        /// value is a store handle, not the element itself; a value of -1 resolves to null, so it
        /// stores a null element.
        /// </summary>
        public void SetArrayValue(Int64 arrayObject, Int32 index, Int64 value)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            object obj = GCHandledObjectStore.GCHandleToObject(value);
            (array as PinnedArray).SetValue(index, obj);
        }

        /// <summary>
        /// Each call allocates a fresh store handle for the element with a reference count of 1, so
        /// repeated reads of one slot return different ids. A null element comes back as -1.
        /// </summary>
        public Int64 GetArrayValue(Int64 arrayObject, Int32 index)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            object val = (array as PinnedArray).GetValue(index);
            return GCHandledObjectStore.ObjectToGCHandle(val);
        }

        /// <summary>
        /// The string variants pass the element object directly and skip the store handle round
        /// trip.
        /// </summary>
        public void SetArrayStringValue(Int64 arrayObject, Int32 index, object value)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            (array as PinnedArray).SetValue(index, value);
        }

        public object GetArrayStringValue(Int64 arrayObject, Int32 index)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            return (array as PinnedArray).GetValue(index);
        }

        /// <summary>
        /// A Type element crosses as an integer id, and TypeRegistry translates it in both
        /// directions.
        /// </summary>
        public void SetArrayTypeValue(Int64 arrayObject, Int32 index, Int32 typeId)
        {
            Type type = TypeRegistry.GetTypeFromTypeId(typeId);
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            (array as PinnedArray).SetValue(index, type);
        }

        public Int32 GetArrayTypeValue(Int64 arrayObject, Int32 index)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            Type val = (Type)(array as PinnedArray).GetValue(index);
            return TypeRegistry.GetTypeIdFromType(val);
        }

        public Int32 GetArrayLength(Int64 arrayObject)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            return (array as PinnedArray).Length;
        }

        public object GetArrayObject(Int64 arrayObject)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            return (array as PinnedArray).ArrayObject;
        }

        public Int64 GetArrayPointerToElement(Int64 arrayObject)
        {
            object array = GCHandledObjectStore.GCHandleToObject(arrayObject);
            return (array as PinnedArray).Ptr;
        }

        /// <summary>
        /// scriptingObjects must point at objectCount handles. On return the list holds exactly
        /// those objects in order, reusing existing slots where it can.
        /// </summary>
        internal unsafe static void FillIListWithObjects(Int64 listObject, Int64* scriptingObjects, Int32 objectCount)
        {
            var list = (IList)GCHandledObjectStore.GCHandleToObject(listObject);
            int count = list.Count;
            // With 5 items and objectCount 3, this branch overwrites indices 0 to 2 and removes
            // indices 4 and then 3. With 2 items and objectCount 4, the else branch overwrites 0
            // and 1 and appends 2 and 3. Equal counts take the else branch and only overwrite.
            if (count > objectCount)
            {
                for (int i = 0; i < objectCount; ++i)
                {
                    list[i] = GCHandledObjectStore.GCHandleToObject(scriptingObjects[i]);
                }

                // Removal runs from the end so the indices still to be removed do not shift. An
                // objectCount of 0 empties the list.
                for (int i = count - 1; i >= objectCount; i--)
                {
                    list.RemoveAt(i);
                }
            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    list[i] = GCHandledObjectStore.GCHandleToObject(scriptingObjects[i]);
                }

                for (int i = count; i < objectCount; ++i)
                {
                    list.Add(GCHandledObjectStore.GCHandleToObject(scriptingObjects[i]));
                }
            }
        }
    }
}
