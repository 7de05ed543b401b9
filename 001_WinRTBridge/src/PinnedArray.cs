namespace WinRTBridge
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using BridgeInterface;
	using System.Runtime.InteropServices;
	using System.Reflection;

	/// <summary>
	/// Keeps an array pinned so native code can address its elements, and reads and writes go to
	/// the array the caller passed in.
	/// </summary>
	sealed class PinnedArray : IScriptingPinnedArray
	{
		/// <summary>
		/// Caches per element type the result of IsBlittable; the type reflection scan runs once
		/// per type.
		/// </summary>
		internal static Dictionary<Type, bool> m_CachedBlittableTypes = new Dictionary<Type, bool>();

		private GCHandle handle;
		private Array originalArray;
		private Array array;

		public PinnedArray([In] object target)
		{
			originalArray = array = target as Array;
			if (originalArray != null)
			{
				// Enum arrays are not pinned directly; their values are copied into an int[] and
				// that copy is pinned, so writes made through Ptr never reach originalArray.
				if (originalArray.GetType().GetElementType().GetTypeInfo().IsEnum)
				{
					array = originalArray.Cast<Int32>().ToArray();
				}

				// Non-blittable arrays stay unpinned, so Ptr returns 0 for them.
				if (IsBlittable(array))
					this.handle = GCHandle.Alloc(array, GCHandleType.Pinned);
			}
		}

		/// <summary>
		/// The pin lasts until finalization, so the array stays fixed in memory as long as this
		/// wrapper is reachable.
		/// </summary>
		~PinnedArray()
		{
			if (handle.IsAllocated)
				handle.Free();
		}

		internal static bool IsBlittable(Array array)
		{
			Type etype = array.GetType().GetElementType();
			bool result;
			if (m_CachedBlittableTypes.TryGetValue(etype, out result))
				return result;

			// Should never be called on bool[] but check just in case
			result = true;
			// Reference-type elements cannot be pinned, so they rule the type out before any field
			// scan.
			if (etype.GetTypeInfo().IsClass || etype.GetTypeInfo().IsInterface)
				result = false;

			// Class and bool fields are not blittable so check if any exist
			if (result == true)
			{
				// Only the type's own declared fields are scanned, one level deep; a nested struct
				// field with a bool inside is not seen.
				foreach (FieldInfo f in etype.GetTypeInfo().DeclaredFields)
				{
					if (f.FieldType.GetTypeInfo().IsClass || f.FieldType == typeof(bool))
					{
						result = false;
						break;
					}
				}
			}

			m_CachedBlittableTypes[etype] = result;
			return result;
		}

		/// <summary>
		/// Get the pointer of the array.
		/// </summary>
		/// <value>Returns a null pointer if the original array doesn't exist.</value>
		public long Ptr
		{
			get
			{
				// A zero pointer stands for null, empty and unpinned arrays alike, so native
				// callers must check Length too.
				if (array == null)
					return 0L;
				else if (array.Length <= 0)
					return 0L;
				else if (!handle.IsAllocated)
					return 0L;
				else
					return handle.AddrOfPinnedObject().ToInt64();
			}
		}

		public void SetValue(int index, object value)
		{
			// Writes go to the original array, not the pinned int[] copy made for enums.
			originalArray.SetValue(value, index);
		}

		public object GetValue(int index)
		{
			return originalArray.GetValue(index);
		}
		/// <summary>
		/// Get the length of the array.
		/// </summary>
		/// <value>Returns 0 if the original array doesn't exist.</value>
		public int Length
		{
			get
			{
				if (originalArray == null)
					return 0;
				return originalArray.Length;
			}
		}

		public object ArrayObject
		{
			get { return originalArray; }
		}
	}
}
