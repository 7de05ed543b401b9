/*
 * Reads serialized field values by calling native functions that are supplied as delegates.
 * Strings and byte arrays come through one raw read function into managed buffers. Unity object
 * references come back as handles resolved through GCHandledObjectStore. GUIStyle, RectOffset,
 * AnimationCurve and Gradient are created empty on the managed side, and their native pointer is
 * handed to the matching struct reader.
 */
namespace WinRTBridge
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Runtime.InteropServices;
	using UnityEngine;

	partial class SerializationWeaverReader : ISerializedStateReader
	{
		private SerializationWeaverReader_Align _serializationReader_Align;
		private SerializationWeaverReader_Read _serializationReader_Read;
		private SerializationWeaverReader_ReadPPtr _serializationReaderReadPPtr;
		private SerializationWeaverReader_ReadStruct _serializationReaderReadGUIStyle;
		private SerializationWeaverReader_ReadStruct _serializationReaderReadRectOffset;
		private SerializationWeaverReader_ReadStruct _serializationReaderReadAnimationCurve;
		private SerializationWeaverReader_ReadStruct _serializationReaderReadGradient;

		public SerializationWeaverReader(	SerializationWeaverReader_Align serializationReader_Align,
											SerializationWeaverReader_Read serializationReader_Read,
											SerializationWeaverReader_ReadPPtr serializationReader_ReadPPtr,
											SerializationWeaverReader_ReadStruct serializationReader_ReadGUIStyle,
											SerializationWeaverReader_ReadStruct serializationReader_ReadRectOffset,
											SerializationWeaverReader_ReadStruct serializationReader_ReadAnimationCurve,
											SerializationWeaverReader_ReadStruct serializationReaderReadGradient)
		{
			_serializationReader_Align = serializationReader_Align;
			_serializationReader_Read = serializationReader_Read;
			_serializationReaderReadPPtr = serializationReader_ReadPPtr;
			_serializationReaderReadGUIStyle = serializationReader_ReadGUIStyle;
			_serializationReaderReadRectOffset = serializationReader_ReadRectOffset;
			_serializationReaderReadAnimationCurve = serializationReader_ReadAnimationCurve;
			_serializationReaderReadGradient = serializationReaderReadGradient;
		}

		public void Align()
		{
			_serializationReader_Align();
		}

		public string ReadString()
		{
			// The stream holds a byte count followed by the UTF-8 bytes: a count of 5 allocates 5
			// bytes, reads them and decodes them. A negative count makes the array allocation
			// throw.
			int value = this.ReadInt32();
			var utf8Encoded = new byte[value];
			// The buffer is pinned so the address given to native code stays fixed while it is
			// filled. The Align afterwards matches WriteString, which also aligns after the bytes.
			GCHandle pinner = GCHandle.Alloc(utf8Encoded, GCHandleType.Pinned);
			_serializationReader_Read((int)pinner.AddrOfPinnedObject(), value);
			pinner.Free();
			Align();

			return Encoding.UTF8.GetString(utf8Encoded, 0, value);
		}

		public object ReadUnityEngineObject()
		{
			Int32 unityObject = _serializationReaderReadPPtr();
			return GCHandledObjectStore.GCHandleToObject(unityObject);
		}

		public object ReadGUIStyle()
		{
			var style = new GUIStyle();
			// The native reader receives the new style's native pointer and works on that object,
			// which is then returned.
			_serializationReaderReadGUIStyle((int)style.m_Ptr);
			return style;
		}

		public object ReadRectOffset()
		{
			var rectOffset = new RectOffset();
			_serializationReaderReadRectOffset((int)rectOffset.m_Ptr);
			return rectOffset;
		}

		public Byte[] ReadArrayOfByte()
		{
			int count = this.ReadInt32();
			var items = new Byte[count];
			unsafe
			{
				// The pointer from fixed is valid only inside this block, so the native read must
				// happen here. Unlike ReadString, no Align follows.
				fixed (Byte* pItems = items)
				{
					_serializationReader_Read((Int32)pItems, count);
				}
			}

			return items;
		}

		public List<Byte> ReadListOfByte()
		{
			return new List<Byte>(this.ReadArrayOfByte());
		}

		public object ReadAnimationCurve()
		{
			var curve = new AnimationCurve();
			_serializationReaderReadAnimationCurve((int)curve.m_Ptr);
			return curve;
		}

		public object ReadGradient()
		{
			var gradient = new Gradient();
			_serializationReaderReadGradient((int)gradient.m_Ptr);
			return gradient;
		}
	}
}
