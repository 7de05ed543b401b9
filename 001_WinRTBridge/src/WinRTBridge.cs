/*
 * Declares the WinRTBridge Windows Runtime class, which implements IBridge; all of its members are
 * extern, so no behavior is defined here. A static GetInstance returns a WinRTBridge. Its
 * properties expose one object per bridge interface, among them ITypeInformation,
 * IUnityEngineObjectTools and IUtils, which the TypeInformation, UnityEngineObjectTools and Utils
 * classes implement. The remaining methods create a pinned array from an object array and take int
 * arguments that set up serialization reading, writing and remapping.
 */
using System.Runtime.InteropServices;
using WinRTBridge;

namespace WinRTBridge
{
	/// <summary>
	/// StaticAttribute names IWinRTBridgeStatic as the interface carrying the static members such
	/// as GetInstance. Threading Both and Agile marshaling let instances be created in any
	/// apartment and called from any thread without a proxy.
	/// </summary>
	[global::Windows.Foundation.Metadata.ActivatableAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.StaticAttribute(typeof(global::WinRTBridge.IWinRTBridgeStatic), 16777216u)]
	[global::Windows.Foundation.Metadata.ThreadingAttribute(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
	[global::Windows.Foundation.Metadata.VersionAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.MarshalingBehaviorAttribute(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
	public sealed class WinRTBridge : global::BridgeInterface.IBridge, global::Windows.Foundation.IStringable
	{
		public extern WinRTBridge();

		public static extern global::WinRTBridge.WinRTBridge GetInstance();

		public extern global::BridgeInterface.IExceptionHandling ExceptionHandling { get; }

		public extern global::BridgeInterface.IGCHandles GCHandles { get; }

		public extern global::BridgeInterface.IMarshalling Marshalling { get; }

		public extern global::BridgeInterface.IMethodTools MethodTools { get; }

		public extern global::BridgeInterface.IObjectInstantiation ObjectInstantiation { get; }

		public extern global::BridgeInterface.ITypeInformation TypeInformation { get; }

		public extern global::BridgeInterface.IUnityEngineObjectTools UnityEngineObjectTools { get; }

		public extern global::BridgeInterface.IUtils Utils { get; }

		public extern global::BridgeInterface.IGCHandledObjects GCHandledObjects { get; }

		public extern global::BridgeInterface.IArrayTools ArrayTools { get; }

		/// <summary>
		/// ReadOnlyArray marks objs as input-only for Windows Runtime marshaling, so changes the
		/// callee makes to the array are not copied back to the caller.
		/// </summary>
		public extern global::BridgeInterface.IScriptingPinnedArray CreateArrayFromNativeArray([In][global::System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray] object[] objs);

		/// <summary>
		/// Reader and writer setup each take seven ints in a fixed order: Align, the plain value,
		/// PPtr, GUIStyle, RectOffset, AnimationCurve, then Gradient. The compiler does not catch
		/// swapped arguments, because every parameter has the same type.
		/// </summary>
		public extern void SetupSerializationReader([In] int serializationReader_Align, [In] int serializationReader_Read, [In] int serializationReader_ReadPPtr, [In] int serializationReader_ReadGUIStyle, [In] int serializationReader_ReadRectOffset, [In] int serializationReader_ReadAnimationCurve, [In] int serializationReader_ReadGradient);

		public extern void SetupSerializationWriter([In] int serializationWriter_Align, [In] int serializationWriter_Write, [In] int serializationWriter_WritePPtr, [In] int serializationWriter_WriteGUIStyle, [In] int serializationWriter_WriteRectOffset, [In] int serializationWriter_WriteAnimationCurve, [In] int serializationWriter_WriteGradient);

		public extern void SetupSerializationRemapper([In] int serializationRemapper_Remapper);

		extern string global::Windows.Foundation.IStringable.ToString();
	}
}
