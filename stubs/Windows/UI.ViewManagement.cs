// Stand-in for Windows.UI.ViewManagement.StatusBar: there is no screen, so the status bar keeps what
// it was set to, and its progress indicator keeps whether it was last shown or hidden.
using System.Threading.Tasks;

namespace Windows.UI.ViewManagement
{
    public sealed class StatusBar
    {
        private static readonly StatusBar current = new StatusBar();

        public static StatusBar GetForCurrentView()
        {
            return current;
        }

        public double BackgroundOpacity { get; set; }
        public StatusBarProgressIndicator ProgressIndicator { get; } = new StatusBarProgressIndicator();
    }

    public sealed class StatusBarProgressIndicator
    {
        public string Text { get; set; }
        public double? ProgressValue { get; set; }

        /// <summary>True from ShowAsync until HideAsync.</summary>
        public bool IsVisible { get; private set; }

        public Task ShowAsync()
        {
            IsVisible = true;
            return Task.CompletedTask;
        }

        public Task HideAsync()
        {
            IsVisible = false;
            return Task.CompletedTask;
        }
    }
}
