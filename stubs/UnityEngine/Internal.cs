// Stand-in for the engine's internal entry points: UnityEngine.Internal.InstanceFactory (the base of the
// generated type factories), $Metadata and $MethodUtility (written as _Metadata and _MethodUtility; the
// build renames them, see UnityEngine.csproj), and UnityEngineInternal's bootstrap helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine.Internal
{
    public class InstanceFactory
    {
        /// <summary>A factory that names no type of its own builds nothing, so the base gives null.</summary>
        public virtual object CreateInstance()
        {
            return null;
        }
    }

    public static class _Metadata
    {
        static IntPtr block;

        /// <summary>Loads the engine's metadata once: a native block holding the number of the engine's types.</summary>
        public static IntPtr Load()
        {
            if (block == IntPtr.Zero)
            {
                block = Marshal.AllocHGlobal(sizeof(int));
                Marshal.WriteInt32(block, typeof(_Metadata).Assembly.GetExportedTypes().Length);
            }
            return block;
        }
    }

    /// <summary>
    /// The engine's generated invokers, which the player calls through the bridge's function table.
    /// There is no engine here: the bridge binds them, and each says so when called.
    /// </summary>
    public static unsafe class _MethodUtility
    {
        static NotSupportedException NoEngine() { return new NotSupportedException("No engine player here."); }

        public static nint GetUnityType(int id, nint methodPtr) { throw NoEngine(); }
        public static long CreateInstance(nint managedHandle) { throw NoEngine(); }
        public static long InvokeDefaultConstructor(long instance) { throw NoEngine(); }
        public static long InvokeMethod(long instance, long* args, nint methodPtr) { throw NoEngine(); }
        public static long InvokeMethodBoolean(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodInt32(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodInt64(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodSingle(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodDouble(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodString(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static long InvokeMethodClass(long instance, long arg, nint unityMethod) { throw NoEngine(); }
        public static bool GetFieldBoolean(long instance, nint getterMethodPtr) { throw NoEngine(); }
        public static void SetFieldBoolean(long instance, bool value, nint setterMethodPtr) { throw NoEngine(); }
        public static float GetFieldSingle(long instance, nint getterMethodPtr) { throw NoEngine(); }
        public static void SetFieldSingle(long instance, float value, nint setterMethodPtr) { throw NoEngine(); }
        public static float GetFieldStruct(long instance, int index, nint getterMethodPtr) { throw NoEngine(); }
        public static void SetFieldStruct(long instance, float value, int index, nint setterMethodPtr) { throw NoEngine(); }
        public static long GetFieldInt64(long instance, nint getterMethodPtr) { throw NoEngine(); }
        public static void SetFieldInt64(long instance, long value, nint setterMethodPtr) { throw NoEngine(); }
    }
}

namespace UnityEngineInternal
{
    public static class BootstrapHelpers
    {
        /// <summary>Seeds both maps with the engine's own types, in name order, so they take the first ids.</summary>
        public static void FillTypeMaps(ref Dictionary<Type, int> typeToTypeId, ref List<Type> typeIdToType)
        {
            typeIdToType = typeof(BootstrapHelpers).Assembly.GetExportedTypes().OrderBy(t => t.FullName, StringComparer.Ordinal).ToList();
            typeToTypeId = new Dictionary<Type, int>();
            for (int i = 0; i < typeIdToType.Count; i++)
                typeToTypeId[typeIdToType[i]] = i;
        }
    }

    public static class ScriptingUtils
    {
        public delegate object GCHandleToObjectDelegate(IntPtr handle);
        public delegate MethodInfo GetMethodDelegate(Type classType, string methodName, bool searchBaseTypes, bool instanceMethod, Type[] methodParamTypes);

        /// <summary>How the engine finds a method by name and parameter types; the bridge sets it.</summary>
        public static GetMethodDelegate _getMethodDelegate;

        /// <summary>How the engine turns a handle from the player into its object.</summary>
        public static GCHandleToObjectDelegate GCHandleToObject { get; private set; }

        public static void SetupGCHandleToObjectCallback(GCHandleToObjectDelegate callback)
        {
            GCHandleToObject = callback;
        }
    }
}
