/*
 * Declares a Windows Runtime class whose constructor and methods are all extern, so none of their
 * behavior is defined here. Its static members convert among int type IDs, TypeName values and
 * long object handles. Its instance members cast long wrappers or handles to array and
 * callback-stub results, and build an array type ID from a type ID and a rank. ToString is
 * supplied only through the explicit IStringable implementation.
 */
using System.Runtime.InteropServices;
using WinRTBridge;

namespace WinRTBridge
{
	/// <summary>
	/// TypeInformation
	/// </summary>
	[global::Windows.Foundation.Metadata.ActivatableAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.StaticAttribute(typeof(global::WinRTBridge.ITypeInformationStatic), 16777216u)]
	[global::Windows.Foundation.Metadata.ThreadingAttribute(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
	[global::Windows.Foundation.Metadata.VersionAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.MarshalingBehaviorAttribute(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
	public sealed class TypeInformation : global::BridgeInterface.ITypeInformation, global::Windows.Foundation.IStringable
	{
		public extern TypeInformation();

		public static extern int GetObjectTypeIdFromObjectHandle([In] long objectHandle);

		public static extern global::Windows.UI.Xaml.Interop.TypeName GetTypeFromTypeId([In] int typeId);

		public static extern int GetTypeIdFromObject([In] object obj);

		public static extern int GetTypeIdFromSystemTypeObjectHandle([In] long objectHandle);

		public static extern int GetTypeIdFromType([In] global::Windows.UI.Xaml.Interop.TypeName type);

		public static extern long GetTypeObjectHandleFromTypeId([In] int typeId);

		public extern long CastScriptingObjectToScriptingArray([In] long objectWrapper);

		public extern global::BridgeInterface.AppCallbackItemStub CastScriptingObjectToAppCallbackItemStub([In] long objectWrapper);

		public extern int MakeArrayType([In] int typeId, [In] int rank);

		public extern long CastObjectToArray([In] long objectHandle);

		/// <summary>
		/// Because this implementation is explicit, the extern ToString is reached only through an
		/// IStringable reference, not as a public member of the class.
		/// </summary>
		extern string global::Windows.Foundation.IStringable.ToString();
	}
}
