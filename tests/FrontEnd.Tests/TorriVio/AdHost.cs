using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using TorriVio.Clients;
using TorriVio.DataSource;
using TorriVio.Network;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace FrontEnd.Tests.TorriVio
{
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
        public readonly Page AppPage, AdPage;
        public readonly AdDataSource Ad;
        public int Requests;
        bool left;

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
            Frame.Navigate(typeof(Page), null);
            AdPage = (Page)Frame.Content;
            Ad = new AdDataSource(new AdConfiguration { AdUri = new Uri(Address + "ad.html") });
            Ad.OnNavigatedTo(Frame);
        }

        public VideoClient Video { get { return ((IDataSource)Ad).VideoClient; } }

        public MediaElement Player { get { return Video.MediaPlayer; } }

        /// <summary>The scripts sent to the ad's page.</summary>
        public string[] Sent { get { return Ad.WebView.InvokedScripts.Select(s => s.Value[0]).ToArray(); } }

        public static string Set(string name, string value)
        {
            return "L.bridge.set(\"video\",{" + name + ":\"" + value + "\"})";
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

        public void Leave()
        {
            if (!left)
                Ad.OnNavigatedFrom(null).Wait();
            left = true;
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
