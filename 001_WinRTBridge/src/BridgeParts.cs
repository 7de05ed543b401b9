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
	/// The static faces of the component's public classes, named only by their Static attributes.
	/// </summary>
	interface IWinRTBridgeStatic
	{
	}

	interface ITypeInformationStatic
	{
	}

	interface IUtilsStatic
	{
	}
}
