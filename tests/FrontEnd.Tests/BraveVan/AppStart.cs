using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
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

        /// <summary>Each test run is a newly installed app: its own app data root, removed at the end.</summary>
        [ModuleInitializer]
        internal static void FreshAppData()
        {
            string root = Path.Combine(Path.GetTempPath(), "FrontEnd.Tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WINDOWS_APPDATA_ROOT", root);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (Directory.Exists(root)) Directory.Delete(root, true); };
        }

        public static void Run()
        {
            lock (gate)
            {
                if (started)
                    return;
                Yodo1WSAManager.InitWithUIThread();
                Yodo1WSAManager.Init(new Page(), new Yodo1WPSupporter());
                // The store channel is added last, after the listing has loaded.
                Wait.Until(() => Yodo1PurchaseManager.Instance.PurchaseLocalProvider.Contains(PurchaseChannel.Purchase_MS));
                // The product map is a snapshot taken at its first read, before any purchase.
                Yodo1PurchaseManager.GetLocalProduct_MS();
                started = true;
            }
        }

        /// <summary>Runs body against a new, not yet started instance of a manager (or ApplicationData, field "_current"), then puts the live one back.</summary>
        public static void BeforeInit<T>(Action body, string name = "_instance")
        {
            FieldInfo field = typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
            object live = field.GetValue(null);
            field.SetValue(null, null);
            try { body(); }
            finally { field.SetValue(null, live); }
        }
    }

    /// <summary>Collects what the SDK logs while it is alive.</summary>
    sealed class LogCapture : TraceListener
    {
        public readonly StringBuilder Text = new StringBuilder();

        public LogCapture() { Trace.Listeners.Add(this); }

        public override void Write(string message) { Text.Append(message); }

        public override void WriteLine(string message) { Text.AppendLine(message); }

        protected override void Dispose(bool disposing) { Trace.Listeners.Remove(this); base.Dispose(disposing); }
    }
}
