using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TorriVio.DataSource;
using TorriVio.Network;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace FrontEnd.Tests.TorriVio
{
    /// <summary>
    /// The app's page that shows the ad the README's way: the player beneath the web view, and the ad
    /// told when the page is shown and left.
    /// </summary>
    sealed class AdPage : Page
    {
        AdDataSource ad;
        public Task Left = Task.CompletedTask;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            ad = (AdDataSource)e.Parameter;
            Content = new Grid { Children = { ad.MediaPlayer, ad.WebView } };
            ad.OnNavigatedTo((Frame)Window.Current.Content);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            Left = ad.OnNavigatedFrom(e);
        }
    }

    /// <summary>
    /// An app showing the ad: the window's frame goes from the app's page to the ad's page, which opens
    /// the ad. Video files are served from 127.0.0.1 on a free port.
    /// </summary>
    sealed class AdHost : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
        public readonly string Address, Name = Guid.NewGuid().ToString("N") + ".mp4";
        public readonly Frame Frame = new Frame();
        public readonly Page AppPage;
        public readonly AdPage AdPage;
        public readonly AdDataSource Ad;
        public int Requests;

        public AdHost()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            listener.Prefixes.Add(Address);
            listener.Start();
            Serve();

            Window.Current.Content = Frame;
            Frame.Navigate(typeof(Page), null);
            AppPage = (Page)Frame.Content;
            Ad = new AdDataSource(new AdConfiguration { AdUri = new Uri(Address + "ad.html") });
            Frame.Navigate(typeof(AdPage), Ad);
            AdPage = (AdPage)Frame.Content;
        }

        /// <summary>The scripts sent to the ad's page.</summary>
        public string[] Sent { get { return Ad.WebView.InvokedScripts.Select(s => s.Value[0]).ToArray(); } }

        public static string Set(string name, string value)
        {
            return "L.bridge.set(\"video\",{" + name + ":\"" + value + "\"})";
        }

        /// <summary>An MP4 with only the boxes that name its length: ftyp, then moov holding mvhd.</summary>
        public static byte[] Mp4(double seconds)
        {
            byte[] file = new byte[16 + 8 + 108];
            byte[] ftyp = { 0, 0, 0, 16, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'i', (byte)'s', (byte)'o', (byte)'m', 0, 0, 2, 0 };
            ftyp.CopyTo(file, 0);
            Box(file, 16, 8 + 108, "moov");
            Box(file, 24, 108, "mvhd");
            BigEndian(file, 24 + 20, 1000);
            BigEndian(file, 24 + 24, (uint)(seconds * 1000));
            return file;
        }

        static void Box(byte[] file, int at, uint size, string type)
        {
            BigEndian(file, at, size);
            System.Text.Encoding.ASCII.GetBytes(type).CopyTo(file, at + 4);
        }

        static void BigEndian(byte[] file, int at, uint value)
        {
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(file.AsSpan(at), value);
        }

        /// <summary>The ad's page opens an address, as its script does.</summary>
        public void Open(string uri)
        {
            Ad.WebView.Navigate(new Uri(uri));
        }

        public void Load()
        {
            Open("ms-appx-web://video/load?src=" + WebUtility.UrlEncode(Address + "videos/" + Name));
        }

        /// <summary>The page loads a 1.5 s video, and the player opens it.</summary>
        public void LoadOpened()
        {
            Files[Name] = Mp4(1.5);
            Load();
            Wait.Until(() => Ad.MediaPlayer.CanSeek);
        }

        /// <summary>The user goes back from the ad's page to the app's page.</summary>
        public void Leave()
        {
            if (Frame.Content == AdPage)
                Frame.GoBack();
            AdPage.Left.Wait();
        }

        async void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                System.Threading.Interlocked.Increment(ref Requests);
                byte[] body;
                if (Files.TryGetValue(context.Request.Url.Segments.Last(), out body))
                    context.Response.OutputStream.Write(body, 0, body.Length);
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            Leave();
            listener.Close();
        }
    }
}
