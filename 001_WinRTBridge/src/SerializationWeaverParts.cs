namespace WinRTBridge
{
	using System;

	/// <summary>
	/// The player's serialization callbacks, in the shapes the reader, writer and remapper call them.
	/// Addresses and handles travel as 32-bit ints, as the player passes them.
	/// </summary>
	delegate void SerializationWeaverReader_Align();
	delegate void SerializationWeaverReader_Read(Int32 destination, Int32 size);
	delegate Int32 SerializationWeaverReader_ReadPPtr();
	delegate void SerializationWeaverReader_ReadStruct(Int32 ptr);
	delegate void SerializationWeaverWriter_Align();
	delegate void SerializationWeaverWriter_Write(Int32 source, Int32 size);
	delegate void SerializationWeaverWriter_WritePPtr(Int32 instanceID);
	delegate void SerializationWeaverWriter_WriteStruct(Int32 ptr);
	delegate Int64 SerializationWeaverRemapper_GetScriptingWrapper(Int32 instanceID);

	partial class SerializationWeaverReader
	{
		/// <summary>
		/// Four bytes read through the player's Read callback.
		/// </summary>
		public unsafe Int32 ReadInt32()
		{
			Int32 value;
			_serializationReader_Read((Int32)(&value), sizeof(Int32));
			return value;
		}
	}

	partial class SerializationWeaverWriter
	{
		public unsafe void WriteInt32(Int32 value)
		{
			_serializationWriter_Write((Int32)(&value), sizeof(Int32));
		}
	}
}
