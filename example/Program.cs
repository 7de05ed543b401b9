using System;
using System.Buffers.Binary;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BraveVan;
using TorriVio.DataSource;
using TorriVio.Network;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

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

            // TorriVio: the app's frame shows the page that holds the ad, and the ad opens its page.
            // Its page has no script engine here, so the example opens the addresses its script would.
            var frame = new Frame();
            Window.Current.Content = frame;
            frame.Navigate(typeof(Page), null);
            var ad = new AdDataSource(new AdConfiguration { AdUri = new Uri("http://localhost/ad.html") });
            ad.AdSucceeded += (s, e) => Console.WriteLine("TorriVio ad reported success");
            frame.Navigate(typeof(AdPage), ad);
            ad.WebView.Navigate(new Uri("ms-appx-web://webview/success"));

            // The ad's video, served from this machine: an MP4 with no picture whose movie header
            // (moov, holding mvhd) names its length, 1000 units at 1000 a second.
            byte[] clip = new byte[116];
            BinaryPrimitives.WriteUInt32BigEndian(clip.AsSpan(0), 116);
            Encoding.ASCII.GetBytes("moov").CopyTo(clip, 4);
            BinaryPrimitives.WriteUInt32BigEndian(clip.AsSpan(8), 108);
            Encoding.ASCII.GetBytes("mvhd").CopyTo(clip, 12);
            BinaryPrimitives.WriteUInt32BigEndian(clip.AsSpan(28), 1000);
            BinaryPrimitives.WriteUInt32BigEndian(clip.AsSpan(32), 1000);
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string server = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            listener.GetContextAsync().ContinueWith(t => { t.Result.Response.OutputStream.Write(clip, 0, clip.Length); t.Result.Response.Close(); }, TaskContinuationOptions.OnlyOnRanToCompletion);
            // The page asks to play, then loads the video: it plays once it has opened.
            ad.WebView.Navigate(new Uri("ms-appx-web://video/play"));
            ad.WebView.Navigate(new Uri("ms-appx-web://video/load?src=" + WebUtility.UrlEncode(server + "clip.mp4")));
            for (int i = 0; i < 100 && !ad.WebView.InvokedScripts.Any(s => s.Value[0].Contains("COMPLETE")); i++)
                Thread.Sleep(50);
            listener.Close();
            foreach (var script in ad.WebView.InvokedScripts)
                Console.WriteLine("TorriVio to the ad's page: " + script.Value.Single());
            Console.WriteLine("TorriVio video file: " + (ad.VideoFile == null ? "none" : ad.VideoFile.Path));

            ad.WebView.Navigate(new Uri("http://localhost/terms"));
            Console.WriteLine("TorriVio link opened in: " + frame.Content.GetType().Name);
            HardwareButtons.PressBack();
            Console.WriteLine("TorriVio after closing it: " + frame.Content.GetType().Name + " showing " + ad.WebView.Source);
            frame.GoBack();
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
            bridge.ExceptionHandling.SetupExceptionHandler((handle, text) => Console.WriteLine("WinRTBridge reported: " + string.Join(" ", text.Split('\n').Where(l => l.StartsWith("Exception:") || l.StartsWith("AdditionalInfo:")))));
            int metadata = bridge.Utils.LoadAssemblies("UnityEngine.dll\nBraveVan.dll\nTorriVio.dll");
            Console.WriteLine("WinRTBridge assemblies: " + (metadata != 0 ? "loaded" : bridge.Utils.LoadAssembliesError));
            Console.WriteLine("WinRTBridge platform invoke supported: " + bridge.Utils.IsPlatformInvokeSupported());
            bridge.Utils.ScriptingGUIContentToTempNative(new UnityEngine.GUIContent { tooltip = "a tip" }, (text, tooltip, image) => Console.WriteLine("WinRTBridge GUI content: " + text + ", " + tooltip));
            // A deliberate mistake: a string is no engine object, so the bridge has no marshaler for its
            // type; it reports that to the handler and returns 0 instead of throwing.
            Console.WriteLine("WinRTBridge handling a mistake, a string passed as an engine object:");
            Console.WriteLine("WinRTBridge native pointer of the string: " + bridge.Marshalling.MarshalFirstFieldIntoNativePtr("not an engine object"));
            Console.WriteLine("WinRTBridge objects held for the player: " + bridge.GCHandledObjects.AllocatedObjectCount);
        }
    }

    /// <summary>
    /// The app's page that shows the ad: the player beneath the web view, and the ad told when the
    /// page is shown and left.
    /// </summary>
    sealed class AdPage : Page
    {
        AdDataSource ad;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            ad = (AdDataSource)e.Parameter;
            Content = new Grid { Children = { ad.MediaPlayer, ad.WebView } };
            ad.OnNavigatedTo((Frame)Window.Current.Content);
        }

        protected override async void OnNavigatedFrom(NavigationEventArgs e)
        {
            await ad.OnNavigatedFrom(e);
        }
    }
}
