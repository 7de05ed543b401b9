/*
 * Loads the managed assemblies the bridge works with and orders them. LoadAssemblies loads the
 * core library, UnityEngine and UnityEngineProxy, plus every assembly named in the given paths
 * except a fixed skip list. Along the way it registers the GC-handle callback and method lookup
 * delegate on ScriptingUtils. It then sorts the list by a fixed priority, publishes it in static
 * fields, and returns the pointer produced by a static Load method on a metadata type inside
 * UnityEngine. LoadedAssemblies and the other accessors read that shared static state only after
 * LoadAssemblies has run.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using BridgeInterface;

using UnityEngine.Internal;
using UnityEngineInternal;

namespace WinRTBridge
{
    class AssemblyLoader : IAssemblyProviderClass
    {
        static List<Assembly> _assemblies;
        static Assembly _unityEngineAssembly;
        static Assembly _unityEngineProxyAssembly;

        /// <summary>
        /// The delegate lives in a static field and is created only once, so every call to
        /// SetupGCHandleToObjectCallback receives the same instance and it stays referenced.
        /// </summary>
        private static ScriptingUtils.GCHandleToObjectDelegate _GCHandleToObjectDelegate;

        internal static List<Assembly> LoadedAssemblies
        {
            get
            {
                // An empty list counts as a failed load and throws instead of returning nothing.
                if (_assemblies.Count == 0)
                    throw new Exception("No assemblies loaded?!");
                return _assemblies;
            }
        }
        internal static Assembly UnityEngineAssembly
        {
            get
            {
                return _unityEngineAssembly;
            }
        }
        internal static Assembly UnityEngineProxyAssembly
        {
            get
            {
                return _unityEngineProxyAssembly;
            }
        }

        internal static IntPtr LoadAssemblies(string[] assemblyPaths)
        {
            List<Assembly> assemblies = new List<Assembly>();
            // The assembly that defines System.Object always goes first in the list, before any of
            // the loads that can fail.
            assemblies.Add(typeof(object).GetTypeInfo().Assembly);

            try
            {
                _unityEngineAssembly = Assembly.Load(new AssemblyName("UnityEngine"));

                if (_GCHandleToObjectDelegate == null)
                {
                    _GCHandleToObjectDelegate = GCHandleToObject;
                }
                ScriptingUtils.SetupGCHandleToObjectCallback(_GCHandleToObjectDelegate);

                ScriptingUtils._getMethodDelegate = InternalUtils.GetMethod;

                assemblies.Add(_unityEngineAssembly);
            }
            catch (Exception e)
            {
                // A failure here returns IntPtr.Zero before _assemblies is assigned, so the
                // previous list, if any, stays in place.
                ExceptionBridge.HandleException(e, "Failed to load UnityEngine.dll");
                return IntPtr.Zero;
            }

            // This load is outside the try block, so an exception from it propagates to the
            // caller.
            _unityEngineProxyAssembly = Assembly.Load(new AssemblyName("UnityEngineProxy"));
            assemblies.Add(_unityEngineProxyAssembly);

            foreach (string path in assemblyPaths)
            {
                // The paths are compared whole and case-sensitively, so a skip-list name given
                // with a directory prefix or different casing is not skipped.
                if (path == "UnityEngine.dll" ||
                    path == "UnityPlayer.dll" ||
                    path == "BridgeInterface.dll" ||
                    path == "UnityEngineDelegates.dll" ||
                    path == "UnityEngineProxyAssembly.dll" ||
                    path == "d3dcompiler_45.dll" ||
                    path == "StubCppComponent.dll")
                {
                    continue;
                }

                // The assembly is loaded by its simple name, so a path such as "Plugins/Foo.dll"
                // becomes "Foo".
                string name = System.IO.Path.GetFileNameWithoutExtension(path);
                try
                {
                    Assembly a = Assembly.Load(new AssemblyName(name));
                    assemblies.Add(a);
                }
                catch
                {
                    // An assembly that fails to load is dropped silently, and the remaining paths
                    // are still tried.
                    continue;
                }
            }

            // Sorting happens after all loads and before publication, so readers of
            // LoadedAssemblies only ever see the ordered list.
            assemblies.Sort(new AssemblySorter());

            _assemblies = assemblies;

            return LoadUnityMetadata();
        }

        // used to simulate the usual DLL dependency order
        internal class AssemblySorter : IComparer<Assembly>
        {
            /// <summary>
            /// The priority depends only on the manifest module file name, compared without regard
            /// to case. Any name not listed gets 0.
            /// </summary>
            int GetPriority(Assembly a)
            {
                string name = a.ManifestModule.Name;
                if (String.Compare(name, "UnityEngine.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 1000;
                if (String.Compare(name, "Assembly-CSharp.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 499;
                if (String.Compare(name, "Assembly-UnityScript.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 498;
                if (String.Compare(name, "Assembly-Boo.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 497;
                if (String.Compare(name, "Assembly-CSharp-firstpass.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 399;
                if (String.Compare(name, "Assembly-UnityScript-firstpass.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 398;
                if (String.Compare(name, "Assembly-Boo-firstpass.dll", StringComparison.OrdinalIgnoreCase) == 0)
                    return 397;

                return 0;
            }
            public int Compare(Assembly a, Assembly b)
            {
                // Subtracting a from b sorts higher priorities first. UnityEngine (1000) comes
                // before Assembly-CSharp (499), which comes before Assembly-CSharp-firstpass (399)
                // and any other assembly (0). List.Sort is not stable, so assemblies with equal
                // priority keep no guaranteed order.
                return GetPriority(b)-GetPriority(a);
            }
        }

        static IntPtr LoadUnityMetadata()
        {
            Type t = _unityEngineAssembly.GetType("UnityEngine.Internal.$Metadata");
            // Single throws unless exactly one public static method named Load exists. Load is
            // invoked with no instance and no arguments, and its result is unboxed to IntPtr.
            var method = t.GetTypeInfo().DeclaredMethods.Single(m => m.Name == "Load" && m.IsPublic && m.IsStatic);
            return (IntPtr)method.Invoke(null, null);
        }

        static object GCHandleToObject(IntPtr handle)
        {
            // The IntPtr is narrowed to int and resolved through the handle table returned by
            // Bridge.GetGCHandles.
            return Bridge.GetGCHandles().GetObject((int)handle);
        }
    }
}
