// Stand-in for the Windows.UI types the parts use: the dispatcher runs each handler at once on the
// calling thread, and a page carries its dispatcher, its content and the hooks its frame calls.
// Namespaces the code only imports hold one empty type each.
using System.Threading.Tasks;

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority
    {
        Normal = 0,
    }

    public delegate void DispatchedHandler();

    public sealed class CoreWindow
    {
        public CoreDispatcher Dispatcher { get; } = new CoreDispatcher();
    }

    public sealed class CoreDispatcher
    {
        public Task RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            agileCallback();
            return Task.CompletedTask;
        }
    }
}

namespace Windows.UI.Xaml
{
    public class DependencyObject
    {
        public Windows.UI.Core.CoreDispatcher Dispatcher { get; } = new Windows.UI.Core.CoreDispatcher();
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Page : Windows.UI.Xaml.UIElement
    {
        public Windows.UI.Xaml.UIElement Content { get; set; }
        public AppBar BottomAppBar { get; set; }
        public Windows.UI.Xaml.Navigation.NavigationCacheMode NavigationCacheMode { get; set; }

        /// <summary>Called by the frame when the page is shown.</summary>
        protected internal virtual void OnNavigatedTo(Windows.UI.Xaml.Navigation.NavigationEventArgs e)
        {
        }

        /// <summary>Called by the frame before the page is left.</summary>
        protected internal virtual void OnNavigatingFrom(Windows.UI.Xaml.Navigation.NavigatingCancelEventArgs e)
        {
        }

        /// <summary>Called by the frame when the page has been left.</summary>
        protected internal virtual void OnNavigatedFrom(Windows.UI.Xaml.Navigation.NavigationEventArgs e)
        {
        }
    }
}

namespace Windows.UI.Popups
{
    /// <summary>Imported only.</summary>
    public sealed class MessageDialog { }
}

namespace Windows.UI.Xaml.Shapes
{
    /// <summary>Imported only.</summary>
    public class Shape { }
}

namespace Windows.Services.Store
{
    /// <summary>Imported only.</summary>
    public sealed class StoreContext { }
}
