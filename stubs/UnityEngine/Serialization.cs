// Stand-in for the engine's serialization hooks: the reader, writer and remapper the player sets up are
// registered here, one of each, for the engine's serialization code to use.
using System.Collections.Generic;

namespace UnityEngine
{
    public interface ISerializedStateReader
    {
        void Align();
        int ReadInt32();
        string ReadString();
        object ReadUnityEngineObject();
        object ReadGUIStyle();
        object ReadRectOffset();
        byte[] ReadArrayOfByte();
        List<byte> ReadListOfByte();
        object ReadAnimationCurve();
        object ReadGradient();
    }

    public interface ISerializedStateWriter
    {
        void Align();
        void WriteInt32(int value);
        void WriteString(string value);
        void WriteUnityEngineObject(object value);
        void WriteGUIStyle(object value);
        void WriteRectOffset(object value);
        void WriteArrayOfByte(byte[] value);
        void WriteListOfByte(List<byte> value);
        void WriteAnimationCurve(object value);
        void WriteGradient(object value);
    }

    public interface IPPtrRemapper
    {
        object GetNewInstanceToReplaceOldInstance(object value);
        bool CanExecuteSerializationCallbacks();
    }
}

namespace UnityEngine.Serialization
{
    public static class SerializedStateReader
    {
        public static ISerializedStateReader Instance { get; private set; }
        public static void SetInstance(ISerializedStateReader reader) { Instance = reader; }
    }

    public static class SerializedStateWriter
    {
        public static ISerializedStateWriter Instance { get; private set; }
        public static void SetInstance(ISerializedStateWriter writer) { Instance = writer; }
    }

    public static class PPtrRemapper
    {
        public static IPPtrRemapper Instance { get; private set; }
        public static void SetInstance(IPPtrRemapper remapper) { Instance = remapper; }
    }
}
