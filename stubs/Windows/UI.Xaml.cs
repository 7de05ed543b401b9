// Stand-in for Windows.UI.Xaml: the window, frames and pages, routed events and a timer that ticks on
// a pool thread. There is no renderer: the web view has no script engine (it raises its navigation
// events, keeps its history and the scripts it was given) and the media element has no decoder (it
// keeps its state, moves its position while playing and ends after the length the media's header names).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml
{
    public class UIElement : DependencyObject
    {
        public double Opacity { get; set; } = 1.0;
    }

    /// <summary>The one window of the app.</summary>
    public sealed class Window
    {
        public static Window Current { get; } = new Window();

        public UIElement Content { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public struct Duration
    {
        public Duration(TimeSpan timeSpan)
        {
            TimeSpan = timeSpan;
        }

        public TimeSpan TimeSpan { get; }
    }

    /// <summary>Raises Tick every Interval, on a pool thread, from Start until Stop.</summary>
    public class DispatcherTimer
    {
        private Timer timer;

        public TimeSpan Interval { get; set; }

        public event EventHandler<object> Tick;

        public void Start()
        {
            Stop();
            timer = new Timer(_ => Tick?.Invoke(this, null), null, Interval, Interval);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}

namespace Windows.UI.Xaml.Media
{
    public enum Stretch
    {
        Fill = 1,
        Uniform = 2,
    }

    public enum MediaElementState
    {
        Closed = 0,
        Playing = 3,
        Paused = 4,
        Stopped = 5,
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public enum NavigationCacheMode
    {
        Disabled = 0,
    }

    public enum NavigationMode
    {
        New = 0,
        Back = 1,
    }

    public sealed class NavigationEventArgs
    {
        internal NavigationEventArgs(object parameter, NavigationMode navigationMode)
        {
            Parameter = parameter;
            NavigationMode = navigationMode;
        }

        public object Parameter { get; }
        public NavigationMode NavigationMode { get; }
    }

    public sealed class NavigatingCancelEventArgs
    {
    }
}

namespace Windows.UI.Xaml.Controls
{
    /// <summary>
    /// Shows one page at a time and keeps the pages left behind, with their parameters, for GoBack. The
    /// left page hears OnNavigatingFrom and OnNavigatedFrom, the shown page OnNavigatedTo.
    /// </summary>
    public class Frame : UIElement
    {
        private readonly Stack<KeyValuePair<Page, object>> backStack = new Stack<KeyValuePair<Page, object>>();
        private object parameter;

        public object Content { get; private set; }

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        public bool Navigate(Type sourcePageType, object parameter)
        {
            Page page = (Page)Activator.CreateInstance(sourcePageType);
            Page current = Content as Page;
            if (current != null)
            {
                current.OnNavigatingFrom(new NavigatingCancelEventArgs());
                backStack.Push(new KeyValuePair<Page, object>(current, this.parameter));
                current.OnNavigatedFrom(new NavigationEventArgs(parameter, NavigationMode.New));
            }
            Show(page, parameter, NavigationMode.New);
            return true;
        }

        public void GoBack()
        {
            Page current = (Page)Content;
            current.OnNavigatingFrom(new NavigatingCancelEventArgs());
            KeyValuePair<Page, object> entry = backStack.Pop();
            current.OnNavigatedFrom(new NavigationEventArgs(entry.Value, NavigationMode.Back));
            Show(entry.Key, entry.Value, NavigationMode.Back);
        }

        private void Show(Page page, object parameter, NavigationMode mode)
        {
            Content = page;
            this.parameter = parameter;
            page.OnNavigatedTo(new NavigationEventArgs(parameter, mode));
        }
    }

    public class Grid : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class AppBar : UIElement
    {
    }

    public class CommandBar : AppBar
    {
        public List<AppBarButton> PrimaryCommands { get; } = new List<AppBarButton>();
    }

    public class AppBarButton : UIElement
    {
        public event RoutedEventHandler Click;

        /// <summary>The user's tap: raises Click.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public sealed class WebViewNavigationStartingEventArgs
    {
        internal WebViewNavigationStartingEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
        public bool Cancel { get; set; }
    }

    public sealed class WebViewNavigationCompletedEventArgs
    {
        internal WebViewNavigationCompletedEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }

    /// <summary>
    /// No script engine and no page is fetched: a navigation raises NavigationStarting, and unless a
    /// handler cancels it, becomes the current page and raises NavigationCompleted.
    /// </summary>
    public sealed class WebView : UIElement
    {
        private readonly List<Uri> history = new List<Uri>();
        private readonly List<KeyValuePair<string, string[]>> scripts = new List<KeyValuePair<string, string[]>>();
        private int current = -1;

        public event TypedEventHandler<WebView, WebViewNavigationStartingEventArgs> NavigationStarting;
        public event TypedEventHandler<WebView, WebViewNavigationCompletedEventArgs> NavigationCompleted;

        public Uri Source
        {
            get { return current < 0 ? null : history[current]; }
        }

        public bool CanGoBack
        {
            get { return current > 0; }
        }

        /// <summary>The scripts run so far, in order: each function name with its arguments.</summary>
        public KeyValuePair<string, string[]>[] InvokedScripts
        {
            get { lock (scripts) return scripts.ToArray(); }
        }

        public void Navigate(Uri source)
        {
            if (Load(source))
            {
                history.RemoveRange(current + 1, history.Count - current - 1);
                history.Add(source);
                current++;
            }
        }

        public void GoBack()
        {
            if (CanGoBack && Load(history[current - 1]))
                current--;
        }

        public void Refresh()
        {
            if (Source != null)
                Load(Source);
        }

        /// <summary>Loads finish inside Navigate, so there is nothing in progress to stop.</summary>
        public void Stop()
        {
        }

        public Task<string> InvokeScriptAsync(string scriptName, IEnumerable<string> arguments)
        {
            lock (scripts)
                scripts.Add(new KeyValuePair<string, string[]>(scriptName, new List<string>(arguments).ToArray()));
            return Task.FromResult(string.Empty);
        }

        private bool Load(Uri uri)
        {
            var starting = new WebViewNavigationStartingEventArgs(uri);
            NavigationStarting?.Invoke(this, starting);
            if (starting.Cancel)
                return false;
            NavigationCompleted?.Invoke(this, new WebViewNavigationCompletedEventArgs(uri));
            return true;
        }
    }

    /// <summary>
    /// No decoder: an opened source is as long as its header names (MP4: the movie header's duration
    /// over its timescale). While playing, Position moves with the clock, and MediaEnded is raised when
    /// it reaches the end.
    /// </summary>
    public sealed class MediaElement : UIElement
    {
        private readonly object gate = new object();
        private TimeSpan position;
        private DateTime playingSince;
        private Timer endTimer;
        private int runs;

        public bool AutoPlay { get; set; } = true;
        public bool RealTimePlayback { get; set; }
        public bool IsMuted { get; set; }
        public Stretch Stretch { get; set; } = Stretch.Uniform;
        public Duration NaturalDuration { get; private set; }
        public bool CanSeek { get; private set; }
        public MediaElementState CurrentState { get; private set; }

        public event RoutedEventHandler MediaOpened;
        public event RoutedEventHandler MediaEnded;

        /// <summary>The parts only set null, which closes the media.</summary>
        public Uri Source
        {
            set { Close(); }
        }

        public TimeSpan Position
        {
            get
            {
                lock (gate)
                {
                    if (CurrentState != MediaElementState.Playing)
                        return position;
                    TimeSpan now = position + (DateTime.UtcNow - playingSince);
                    return now < NaturalDuration.TimeSpan ? now : NaturalDuration.TimeSpan;
                }
            }
            set
            {
                lock (gate)
                {
                    position = value;
                    if (CurrentState == MediaElementState.Playing)
                        Run();
                }
            }
        }

        /// <summary>Opens the media; media whose length cannot be read fails and stays closed.</summary>
        public void SetSource(IRandomAccessStream stream, string mimeType)
        {
            FileStream data = ((FileRandomAccessStream)stream).Stream;
            TimeSpan? length;
            try
            {
                length = MovieLength(data, 0, data.Length);
            }
            catch (EndOfStreamException)
            {
                length = null;
            }
            if (length == null)
            {
                Close();
                return;
            }
            NaturalDuration = new Duration(length.Value);
            Open();
        }

        public void Play()
        {
            lock (gate)
            {
                if (CanSeek && CurrentState != MediaElementState.Playing)
                    Run();
            }
        }

        public void Pause()
        {
            lock (gate)
                Halt(MediaElementState.Paused);
        }

        public void Stop()
        {
            lock (gate)
            {
                Halt(MediaElementState.Stopped);
                position = TimeSpan.Zero;
            }
        }

        private void Open()
        {
            lock (gate)
            {
                Halt(MediaElementState.Paused);
                position = TimeSpan.Zero;
                CanSeek = true;
            }
            MediaOpened?.Invoke(this, new RoutedEventArgs());
            if (AutoPlay)
                Play();
        }

        private void Close()
        {
            lock (gate)
            {
                Halt(MediaElementState.Closed);
                CanSeek = false;
            }
        }

        /// <summary>
        /// The length in the movie header (mvhd) inside the movie box (moov) among the boxes from start
        /// to end; each box is a big-endian size (1: a 64-bit size follows; 0: to the end) and a type.
        /// </summary>
        private static TimeSpan? MovieLength(Stream data, long start, long end)
        {
            byte[] head = new byte[32];
            for (long at = start; at + 8 <= end;)
            {
                data.Position = at;
                data.ReadExactly(head, 0, 8);
                long size = BinaryPrimitives.ReadUInt32BigEndian(head);
                string type = Encoding.ASCII.GetString(head, 4, 4);
                int header = 8;
                if (size == 1)
                {
                    data.ReadExactly(head, 0, 8);
                    size = (long)BinaryPrimitives.ReadUInt64BigEndian(head);
                    header = 16;
                }
                else if (size == 0)
                {
                    size = end - at;
                }
                if (size < header)
                    return null;
                if (type == "moov")
                    return MovieLength(data, at + header, at + size);
                if (type == "mvhd")
                {
                    // Version and flags, then (32-bit, or 64-bit in version 1) creation and change
                    // times, the timescale (units a second) and the duration in those units.
                    data.ReadExactly(head, 0, 20);
                    bool wide = head[0] == 1;
                    if (wide)
                        data.ReadExactly(head, 20, 12);
                    uint timescale = BinaryPrimitives.ReadUInt32BigEndian(head.AsSpan(wide ? 20 : 12));
                    ulong duration = wide ? BinaryPrimitives.ReadUInt64BigEndian(head.AsSpan(24)) : BinaryPrimitives.ReadUInt32BigEndian(head.AsSpan(16));
                    return timescale == 0 ? (TimeSpan?)null : TimeSpan.FromSeconds((double)duration / timescale);
                }
                at += size;
            }
            return null;
        }

        /// <summary>Starts the clock from the current position and sets the end.</summary>
        private void Run()
        {
            endTimer?.Dispose();
            playingSince = DateTime.UtcNow;
            CurrentState = MediaElementState.Playing;
            int run = ++runs;
            TimeSpan left = NaturalDuration.TimeSpan - position;
            endTimer = new Timer(_ => End(run), null, left > TimeSpan.Zero ? left : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
        }

        private void Halt(MediaElementState state)
        {
            if (CurrentState == MediaElementState.Playing)
                position = Position;
            runs++;
            endTimer?.Dispose();
            endTimer = null;
            CurrentState = state;
        }

        private void End(int run)
        {
            lock (gate)
            {
                if (run != runs)
                    return;
                Halt(MediaElementState.Stopped);
                position = NaturalDuration.TimeSpan;
            }
            MediaEnded?.Invoke(this, new RoutedEventArgs());
        }
    }
}
