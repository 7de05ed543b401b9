using System;
using System.Runtime.InteropServices;
using System.Threading;
using BraveVan;
using Windows.UI.Xaml.Controls;

namespace Example
{
    /// <summary>
    /// Does each library's caller's part once and prints what came back.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // BraveVan: the app's start, as a Windows Store app does it on its UI thread.
            Yodo1WSAManager.InitWithUIThread();
            Yodo1WSAManager.Init(new Page(), new Yodo1WPSupporter());
            Console.WriteLine("BraveVan share channels: " + string.Join(", ", Yodo1SNSManager.GetAvailableSNSChannel()));
            // The store listing loads in the background; wait for the product map.
            for (int i = 0; i < 100 && Yodo1PurchaseManager.GetLocalProduct_MS() == null; i++)
                Thread.Sleep(50);
            Console.WriteLine("BraveVan product remove_ads: " + Yodo1PurchaseManager.GetLocalProductName_MS("remove_ads") + " at " + Yodo1PurchaseManager.GetLocalProductPrice_MS("remove_ads"));
            Console.WriteLine("BraveVan switch Basic_Purchase_S: " + Yodo1WSAManager.GetLocalSwitch("Basic_Purchase_S"));

            // UnityEngine.Networking: the engine asks for a type's factory by id and creates an instance.
            foreach (int id in new[] { 2173, 2241, 2300 })
            {
                IntPtr ptr = UnityEngine.Internal.UnityTypeFactory.GetUnityType(id);
                if (ptr == IntPtr.Zero)
                {
                    Console.WriteLine("Networking type " + id + ": none");
                    continue;
                }
                GCHandle handle = GCHandle.FromIntPtr(ptr);
                Console.WriteLine("Networking type " + id + ": " + ((UnityEngine.Internal.InstanceFactory)handle.Target).CreateInstance().GetType().FullName);
                handle.Free();
            }

            // WinRTBridge: the engine player's start: take the bridge, hand it an exception handler, load the assemblies.
            var bridge = WinRTBridge.Bridge.GetInstance();
            bridge.ExceptionHandling.SetupExceptionHandler((handle, text) => Console.WriteLine("WinRTBridge reported: " + text.Split('\n')[0]));
            int metadata = bridge.Utils.LoadAssemblies("UnityEngine.dll\nBraveVan.dll");
            Console.WriteLine("WinRTBridge assemblies: " + (metadata != 0 ? "loaded" : bridge.Utils.LoadAssembliesError));
            Console.WriteLine("WinRTBridge platform invoke supported: " + bridge.Utils.IsPlatformInvokeSupported());
            bridge.Utils.ScriptingGUIContentToTempNative(new UnityEngine.GUIContent { tooltip = "a tip" }, (text, tooltip, image) => Console.WriteLine("WinRTBridge GUI content: " + text + ", " + tooltip));
            Console.WriteLine("WinRTBridge native pointer of a string: " + bridge.Marshalling.MarshalFirstFieldIntoNativePtr("not an engine object"));
            Console.WriteLine("WinRTBridge objects held for the player: " + bridge.GCHandledObjects.AllocatedObjectCount);
        }
    }
}
