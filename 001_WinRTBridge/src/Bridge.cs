/*
 * Gives the native side a single entry object through which it reaches every managed helper of the
 * bridge. A static constructor builds one instance of each helper into static fields. The
 * interface-typed properties hand out those same objects, so every Bridge instance shares them.
 * GetInstance lazily creates the Bridge object. The Setup methods receive native function pointers
 * as integers, turn them into typed delegates, and install the resulting reader, writer or
 * remapper as the instance that UnityEngine.Serialization uses.
 */
namespace WinRTBridge
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.WindowsRuntime;
	using BridgeInterface;

	sealed partial class Bridge : IBridge
	{
		/// <summary>
		/// The helpers are static, so they exist once per process and do not depend on any Bridge
		/// object; the properties below only return them.
		/// </summary>
		private static ExceptionBridge _exceptionHandling;
		private static GCHandleBridge _gcHandles;
		private static NativeMarshalBridge _marshalling;
		private static MethodToolsFunctionTable _methodTools;
		private static ObjectInstantiator _objectInstantiation;
		private static TypeRegistry _typeInformation;
		private static UnityObjectTools _unityEngineObjectTools;
		private static GCHandledObjectStore _GCHandledObjects;
		private static ArrayBridge _arrayTools;
		private static Bridge _bridge;

		/// <summary>
		/// Runs once before Bridge is first used, so every helper exists before GetInstance or any
		/// property is reached; _bridge starts null so that the first GetInstance call creates it.
		/// </summary>
		static Bridge()
		{
			_exceptionHandling = new ExceptionBridge();
			_gcHandles = new GCHandleBridge();
			_marshalling = new NativeMarshalBridge();
			_methodTools = new MethodToolsFunctionTable();
			_objectInstantiation = new ObjectInstantiator();
			_typeInformation = new TypeRegistry();
			_unityEngineObjectTools = new UnityObjectTools();
			_utils = new Utils();
			_GCHandledObjects = new GCHandledObjectStore();
			_arrayTools = new ArrayBridge();
			_bridge = null;
		}

		internal static GCHandleBridge GetGCHandles()
		{
			return _gcHandles;
		}

		/// <summary>
		/// Creates the Bridge on the first call and returns that same object on every later call.
		/// </summary>
		public static Bridge GetInstance()
		{
			if (_bridge == null)
				_bridge = new Bridge();
			return _bridge;
		}

		public IExceptionHandling ExceptionHandling { get { return _exceptionHandling; } }
		public IGCHandles GCHandles { get { return _gcHandles; } }
		public IMarshalling Marshalling { get { return _marshalling; } }
		public IMethodTools MethodTools { get { return _methodTools; } }
		public IObjectInstantiation ObjectInstantiation { get { return _objectInstantiation; } }
		public ITypeInformation TypeInformation { get { return _typeInformation; } }
		public IUnityEngineObjectTools UnityEngineObjectTools { get { return _unityEngineObjectTools; } }
		public IUtils Utils { get { return _utils; } }
		public IGCHandledObjects GCHandledObjects { get { return _GCHandledObjects; } }
		public IArrayTools ArrayTools { get { return _arrayTools; } }

		/// <summary>
		/// Wraps the array in a PinnedArray. Its elements are object references, which are a class
		/// type, so PinnedArray.IsBlittable returns false, no pinned handle is allocated and Ptr
		/// reports 0; elements are reached through GetValue and SetValue instead.
		/// </summary>
		public IScriptingPinnedArray CreateArrayFromNativeArray([ReadOnlyArray] object[] objs)
		{
			return new PinnedArray(objs);
		}

		/// <summary>
		/// Each integer is widened to an IntPtr and bound to a delegate of the matching signature.
		/// The four struct readers share one delegate type, so their position in the constructor
		/// call, not their type, decides which native function reads which value. SetInstance then
		/// makes this reader the one used for deserialization.
		/// </summary>
		public void SetupSerializationReader(
			int serializationReader_Align,
			int serializationReader_Read,
			int serializationReader_ReadPPtr,
			int serializationReader_ReadGUIStyle,
			int serializationReader_ReadRectOffset, 
			int serializationReader_ReadAnimationCurve,
			int serializationReader_ReadGradient)
		{
			UnityEngine.ISerializedStateReader sr = new SerializationWeaverReader(  Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_Align>((IntPtr)serializationReader_Align),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_Read>((IntPtr)serializationReader_Read),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_ReadPPtr>((IntPtr)serializationReader_ReadPPtr),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_ReadStruct>((IntPtr)serializationReader_ReadGUIStyle),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_ReadStruct>((IntPtr)serializationReader_ReadRectOffset),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_ReadStruct>((IntPtr)serializationReader_ReadAnimationCurve),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverReader_ReadStruct>((IntPtr)serializationReader_ReadGradient));
			UnityEngine.Serialization.SerializedStateReader.SetInstance(sr);
		}

		/// <summary>
		/// Mirrors SetupSerializationReader for writing: the same seven-pointer layout, bound in
		/// the same order, installed through SerializedStateWriter.SetInstance.
		/// </summary>
		public void SetupSerializationWriter(
			int serializationWriter_Align,
			int serializationWriter_Write,
			int serializationWriter_WritePPtr,
			int serializationWriter_WriteGUIStyle,
			int serializationWriter_WriteRectOffset,
			int serializationWriter_WriteAnimationCurve,
			int serializationWriter_WriteGradient)
		{
			UnityEngine.ISerializedStateWriter sw = new SerializationWeaverWriter(	Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_Align>((IntPtr)serializationWriter_Align),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_Write>((IntPtr)serializationWriter_Write),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_WritePPtr>((IntPtr)serializationWriter_WritePPtr),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_WriteStruct>((IntPtr)serializationWriter_WriteGUIStyle),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_WriteStruct>((IntPtr)serializationWriter_WriteRectOffset),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_WriteStruct>((IntPtr)serializationWriter_WriteAnimationCurve),
																					Marshal.GetDelegateForFunctionPointer<SerializationWeaverWriter_WriteStruct>((IntPtr)serializationWriter_WriteGradient));
			UnityEngine.Serialization.SerializedStateWriter.SetInstance(sw);
		}

		/// <summary>
		/// A single native function maps an instance ID to a wrapper handle; it is wrapped and
		/// installed as the PPtrRemapper instance.
		/// </summary>
		public void SetupSerializationRemapper(int serializationRemapper_Remapper)
		{
			UnityEngine.IPPtrRemapper pr = new SerializationWeaverRemapper(Marshal.GetDelegateForFunctionPointer<SerializationWeaverRemapper_GetScriptingWrapper>((IntPtr)serializationRemapper_Remapper));
			UnityEngine.Serialization.PPtrRemapper.SetInstance(pr);
		}
	}
}
