namespace WinRTBridge
{
	using System;
	using BridgeInterface;

	/// <summary>
	/// The part of Bridge that holds the utilities and makes the bridge reachable by the player.
	/// </summary>
	public sealed partial class Bridge
	{
		private static Utils _utils;
	}

	internal sealed partial class Utils
	{
		/// <summary>
		/// Why the last LoadAssemblies returned 0.
		/// </summary>
		public string LoadAssembliesError { get; private set; }
	}

	/// <summary>
	/// Reads and writes the native pointer an engine object keeps.
	/// </summary>
	interface IIntPtrMarshaler
	{
		void SetIntPtr(Object o, IntPtr ptr);
		IntPtr GetIntPtr(Object o);
	}

	/// <summary>
	/// The static members of the component's public classes, as their Static attributes name them.
	/// </summary>
	interface IWinRTBridgeStatic
	{
		global::WinRTBridge.WinRTBridge GetInstance();
	}

	interface ITypeInformationStatic
	{
		int GetObjectTypeIdFromObjectHandle(long objectHandle);
		global::Windows.UI.Xaml.Interop.TypeName GetTypeFromTypeId(int typeId);
		int GetTypeIdFromObject(object obj);
		int GetTypeIdFromSystemTypeObjectHandle(long objectHandle);
		int GetTypeIdFromType(global::Windows.UI.Xaml.Interop.TypeName type);
		long GetTypeObjectHandleFromTypeId(int typeId);
	}

	interface IUtilsStatic
	{
		bool IsDebuggerAttached();
		void ThrowException(Int64 exceptionObject);
		void ThrowNewException(String message);
		void ThrowNewArgumentException(String message);
		void ThrowNewIndexOutOfRangeException(String message);
		void ThrowNewInvalidOperationException(String message);
		void ThrowNewNotImplementedException(String message);
		void ThrowNewNullReferenceException(String message);
		void ThrowNewSecurityException(String message);
		void ThrowNewUnityException(String message);
	}
}
