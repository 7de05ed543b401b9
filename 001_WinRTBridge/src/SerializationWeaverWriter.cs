/*
 * Writes serialized field values through native functions supplied as delegates, mirroring
 * SerializationWeaverReader step for step. Strings and byte arrays are written as an Int32 count
 * followed by the raw bytes. Unity object references go out as instance IDs. GUIStyle, RectOffset,
 * AnimationCurve and Gradient pass their native pointer to the matching struct writer.
 */
namespace WinRTBridge
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Runtime.InteropServices;
	using UnityEngine;

	partial class SerializationWeaverWriter : ISerializedStateWriter
	{
		private SerializationWeaverWriter_Align _serializationWriter_Align;
		private SerializationWeaverWriter_Write _serializationWriter_Write;
		private SerializationWeaverWriter_WritePPtr _serializationWriter_WritePPtr;
		private SerializationWeaverWriter_WriteStruct _serializationWriter_WriteGUIStyle;
		private SerializationWeaverWriter_WriteStruct _serializationWriter_WriteRectOffset;
		private SerializationWeaverWriter_WriteStruct _serializationWriter_WriteAnimationCurve;
		private SerializationWeaverWriter_WriteStruct _serializationWriter_WriteGradient;

		public SerializationWeaverWriter(	SerializationWeaverWriter_Align serializationWriter_Align,
											SerializationWeaverWriter_Write serializationWriter_Write,
											SerializationWeaverWriter_WritePPtr serializationWriter_WritePPtr,
											SerializationWeaverWriter_WriteStruct serializationWriter_WriteGUIStyle,
											SerializationWeaverWriter_WriteStruct serializationWriter_WriteRectOffset,
											SerializationWeaverWriter_WriteStruct serializationWriter_WriteAnimationCurve,
											SerializationWeaverWriter_WriteStruct serializationWriter_WriteGradient)
		{
			_serializationWriter_Align = serializationWriter_Align;
			_serializationWriter_Write = serializationWriter_Write;
			_serializationWriter_WritePPtr = serializationWriter_WritePPtr;
			_serializationWriter_WriteGUIStyle = serializationWriter_WriteGUIStyle;
			_serializationWriter_WriteRectOffset = serializationWriter_WriteRectOffset;
			_serializationWriter_WriteAnimationCurve = serializationWriter_WriteAnimationCurve;
			_serializationWriter_WriteGradient = serializationWriter_WriteGradient;
		}

		public void Align()
		{
			_serializationWriter_Align();
		}

		public void WriteString(String value)
		{
			// A null string is written as a zero count with no bytes, the same count an empty
			// string gets.
			if (value == null)
			{
				WriteInt32(0);
				return;
			}

			// The count is in UTF-8 bytes, not characters: "hé" writes a count of 3, because é
			// takes two bytes.
			var utf8Encoded = Encoding.UTF8.GetBytes(value);
			WriteInt32(utf8Encoded.Length);
			GCHandle pinner = GCHandle.Alloc(utf8Encoded, GCHandleType.Pinned);
			_serializationWriter_Write((int)pinner.AddrOfPinnedObject(), utf8Encoded.Length);
			pinner.Free();
			Align();
		}

		public void WriteUnityEngineObject(object value)
		{
			// Null becomes instance ID 0. A non-null value that is not a UnityEngine.Object throws
			// InvalidCastException.
			int instanceID = 0;
			if (value != null)
				instanceID = ((UnityEngine.Object)value).m_InstanceID;

			_serializationWriter_WritePPtr(instanceID);
		}

		public void WriteGUIStyle(object value)
		{
			// A null value throws NullReferenceException here; only WriteAnimationCurve
			// substitutes a default for null.
			_serializationWriter_WriteGUIStyle((int)((GUIStyle)value).m_Ptr);
		}

		public void WriteRectOffset(object value)
		{
			_serializationWriter_WriteRectOffset((int)((RectOffset)value).m_Ptr);
		}

		public void WriteArrayOfByte(Byte[] value)
		{
			if (value == null)
			{
				WriteInt32(0);
				return;
			}

			WriteInt32(value.Length);
			unsafe
			{
				fixed (Byte* pItems = value)
				{
					_serializationWriter_Write((Int32)pItems, value.Length);
				}
			}
		}

		public void WriteListOfByte(List<Byte> value)
		{
			// A null list becomes a null array and so is written as a zero count.
			Byte[] arrayValue = value != null ? value.ToArray() : null;
			WriteArrayOfByte(arrayValue);
		}

		public void WriteAnimationCurve(object value)
		{
			// A null curve is replaced by an empty AnimationCurve, so the native writer always
			// receives a curve's pointer.
			if (value == null)
				value = new AnimationCurve();

			_serializationWriter_WriteAnimationCurve((int)((AnimationCurve)value).m_Ptr);
		}

		public void WriteGradient(object value)
		{
			_serializationWriter_WriteGradient((int)((Gradient)value).m_Ptr);
		}
	}
}
