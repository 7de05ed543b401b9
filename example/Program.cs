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
        }
    }
}
