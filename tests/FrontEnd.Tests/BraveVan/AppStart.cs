using System;
using System.Threading;
using BraveVan;
using Windows.UI.Xaml.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontEnd.Tests.BraveVan
{
    /// <summary>The app's start, done once per test run: InitWithUIThread, then Init with a page and the app's supporter.</summary>
    static class AppStart
    {
        static readonly object gate = new object();
        static bool started;

        public static void Run()
        {
            lock (gate)
            {
                if (started)
                    return;
                Yodo1WSAManager.InitWithUIThread();
                Yodo1WSAManager.Init(new Page(), new Yodo1WPSupporter());
                WaitFor(() => Yodo1PurchaseManager.GetLocalProduct_MS() != null);
                started = true;
            }
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(25);
            Assert.True(condition());
        }
    }
}
