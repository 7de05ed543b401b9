/*
 * Implements the IUtils services the bridge exposes: loading assemblies from a line-separated
 * list, calling into the UnityEngineProxy assembly by reflection, unpacking GUIContent for a
 * callback, garbage-collector queries, and throwing managed exceptions. Objects that arrive as
 * long values are turned into objects with GCHandledObjectStore.GCHandleToObject. Objects going
 * back out, such as a GUIContent image, become handles through ObjectToGCHandle. SetupDelegates
 * and IsPlatformInvokeSupported share GetUnityEngineProxyType and call Assembly.Load on every
 * call. The serialization-callbacks flag is held on the current PPtrRemapper instance, not in this
 * class.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using BridgeInterface;
using WinRTBridge;

namespace WinRTBridge
{
	/// <summary>
	/// Utils
	/// </summary>
	[global::Windows.Foundation.Metadata.ActivatableAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.StaticAttribute(typeof(global::WinRTBridge.IUtilsStatic), 16777216u)]
	[global::Windows.Foundation.Metadata.ThreadingAttribute(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
	[global::Windows.Foundation.Metadata.VersionAttribute(16777216u)]
	[global::Windows.Foundation.Metadata.MarshalingBehaviorAttribute(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
	internal  sealed partial class Utils : global::BridgeInterface.IUtils
	{
		/// <summary>
		/// Returns AssemblyLoader's result cast to int, or 0 when anything throws; the failure text
		/// goes into LoadAssembliesError for later reading instead of being rethrown.
		/// </summary>
		public int LoadAssemblies(string assemblies)
		{
			int result;
			try
			{
				// Splitting on both '\n' and '\r' with RemoveEmptyEntries handles either line
				// ending: "A.dll\r\nB.dll\r\n" yields ["A.dll", "B.dll"], because the empty pieces
				// between \r and \n and after the last newline are dropped.
				var assemblyArray = assemblies.Split(new [] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

				result = (int)AssemblyLoader.LoadAssemblies(assemblyArray);
			}
			catch (Exception ex)
			{
				LoadAssembliesError = "Failed to load assemblies:" + Environment.NewLine + ex;

				result = 0;
			}

			return result;
		}

		/// <summary>
		/// Loads the assembly by its simple name and returns its UnityEngineProxy.InternalCalls
		/// type; both callers treat a null result as meaning the proxy is not available.
		/// </summary>
		private Type GetUnityEngineProxyType()
		{
			var unityEngineProxyName = new System.Reflection.AssemblyName("UnityEngineProxy");

			System.Reflection.Assembly unityEngineProxyAssembly = System.Reflection.Assembly.Load(unityEngineProxyName);

			if (unityEngineProxyAssembly == null)
			{
				return null;
			}

			return unityEngineProxyAssembly.GetType("UnityEngineProxy.InternalCalls");
		}

		public void SetupDelegates()
		{
			var unityEngineProxyType = GetUnityEngineProxyType();

			if (unityEngineProxyType == null)
			{
				return;
			}

			// The method is matched by name only, among methods declared directly on
			// InternalCalls, and Invoke(null, null) calls it as a static method with no arguments.
			var method = unityEngineProxyType.GetTypeInfo().DeclaredMethods.First(m => m.Name == "SetupDelegates");

			if (method == null)
			{
				return;
			}

			method.Invoke(null, null);
		}

		public bool IsPlatformInvokeSupported()
		{
			var unityEngineProxyType = GetUnityEngineProxyType();

			if (unityEngineProxyType == null)
			{
				return false;
			}

			var method = unityEngineProxyType.GetTypeInfo().DeclaredMethods.First(m => m.Name == "IsPlatformInvokeSupported");

			if (method == null)
			{
				return false;
			}

			// The invoked method's boxed return value is unboxed to bool.
			var result = (bool)method.Invoke(null, null);

			return result;
		}

		public void ScriptingGUIContentToTempNative(Object content, ScriptingGUIContentToTempNativeDelegate callback)
		{
			var guiContent = (global::UnityEngine.GUIContent)content;

			// A null text is sent as the literal "(Null)", while tooltip and image are passed
			// through unchanged, null included.
			callback(guiContent.text ?? "(Null)", guiContent.tooltip, guiContent.image);
		}

		public void ScriptingGUIContentToTempNativeGC(Int64 content, ScriptingGUIContentToTempNativeDelegateGC callback)
		{
			// This is the same unpacking as above, but the content arrives as a handle and the
			// image leaves as a handle, so the callback gets no object references.
			var guiContent = (global::UnityEngine.GUIContent)GCHandledObjectStore.GCHandleToObject(content);

			callback(guiContent.text ?? "(Null)", guiContent.tooltip, GCHandledObjectStore.ObjectToGCHandle(guiContent.image));
		}

		public bool CompareObjects(Int64 a, Int64 b)
		{
			// The comparison is made on the objects the handles resolve to, not on the handle
			// values, so two different handles to one object give true.
			return GCHandledObjectStore.GCHandleToObject(a) == GCHandledObjectStore.GCHandleToObject(b);
		}

		public int GCMaxGeneration()
		{
			return System.GC.MaxGeneration;
		}

		public void GCCollect(int maxGeneration)
		{
			System.GC.Collect(maxGeneration);
		}

		public long GCGetTotalMemory(bool forceFullCollection)
		{
			return System.GC.GetTotalMemory(forceFullCollection);
		}

		/// <summary>
		/// The interface exposes only a setter. This explicit implementation forwards to the public
		/// property below, whose setter does nothing when no PPtrRemapper instance exists.
		/// </summary>
		bool global::BridgeInterface.IUtils.CanExecuteSerializationCallbacks
		{
			set
			{
				CanExecuteSerializationCallbacks = value;
			}
		}

		public bool CanExecuteSerializationCallbacks
		{
			get
			{
				// With no remapper installed the flag reads false. Otherwise the instance is cast
				// to SerializationWeaverRemapper, which is where the flag is stored.
				if (global::UnityEngine.Serialization.PPtrRemapper.Instance == null)
				{
					return false;
				}

				return ((SerializationWeaverRemapper)global::UnityEngine.Serialization.PPtrRemapper.Instance).canExecuteSerializationCallbacks;
			}

			set
			{
				if (global::UnityEngine.Serialization.PPtrRemapper.Instance == null)
				{
					return;
				}

				((SerializationWeaverRemapper)global::UnityEngine.Serialization.PPtrRemapper.Instance).canExecuteSerializationCallbacks = value;
			}
		}

		static public bool IsDebuggerAttached()
		{
			return System.Diagnostics.Debugger.IsAttached;
		}

		/// <summary>
		/// The exception object arrives as a handle and is thrown as-is, so callers see that
		/// existing instance rather than a newly built exception.
		/// </summary>
		static public void ThrowException([In()]Int64 exceptionObject)
		{
			throw (Exception)GCHandledObjectStore.GCHandleToObject(exceptionObject);
		}

		/// <summary>
		/// The ThrowNew methods from here on each build the exception type in their name from the
		/// message and throw it, letting the caller choose the managed exception type.
		/// </summary>
		static public void ThrowNewException([In()]String message)
		{
			throw new Exception(message);
		}

		static public void ThrowNewArgumentException([In()]String message)
		{
			throw new ArgumentException(message);
		}

		static public void ThrowNewIndexOutOfRangeException([In()]String message)
		{
			throw new IndexOutOfRangeException(message);
		}

		static public void ThrowNewInvalidOperationException([In()]String message)
		{
			throw new InvalidOperationException(message);
		}

		static public void ThrowNewNotImplementedException([In()]String message)
		{
			throw new NotImplementedException(message);
		}

		static public void ThrowNewNullReferenceException([In()]String message)
		{
			throw new NullReferenceException(message);
		}

		static public void ThrowNewSecurityException([In()]String message)
		{
			throw new System.Security.SecurityException(message);
		}

		static public void ThrowNewUnityException([In()]String message)
		{
			throw new UnityEngine.UnityException(message);
		}
	}
}
