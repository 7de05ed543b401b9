using System;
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
            // The store listing loads in the background; its channel is added once it has loaded.
            for (int i = 0; i < 100 && !Yodo1PurchaseManager.Instance.PurchaseLocalProvider.Contains(PurchaseChannel.Purchase_MS); i++)
                Thread.Sleep(50);
            Console.WriteLine("BraveVan product remove_ads: " + Yodo1PurchaseManager.GetLocalProductName_MS("remove_ads") + " at " + Yodo1PurchaseManager.GetLocalProductPrice_MS("remove_ads"));
            Console.WriteLine("BraveVan switch Basic_Purchase_S: " + Yodo1WSAManager.GetLocalSwitch("Basic_Purchase_S"));
        }
    }
}
