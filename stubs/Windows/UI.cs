// Stand-in for the Windows.UI types the parts use: the dispatcher runs each handler at once on the
// calling thread, and a page carries its dispatcher. Namespaces the code only imports hold one
// empty type each.
using System.Threading.Tasks;

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority
    {
        Idle = -2,
        Low = -1,
        Normal = 0,
        High = 1,
    }

    public delegate void DispatchedHandler();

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
    public class Page : Windows.UI.Xaml.DependencyObject
    {
    }
}

namespace Windows.UI
{
    /// <summary>Imported only.</summary>
    public struct Color { }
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
