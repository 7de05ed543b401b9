/*
 * Navigation hooks: arrival receives the frame synchronously, while departure returns a Task the
 * caller can await.
 */
using System.Threading.Tasks;

namespace TorriVio.Interfaces
{
    interface INavigation
    {
        void OnNavigatedTo(Windows.UI.Xaml.Controls.Frame frame);
        Task OnNavigatedFrom(Windows.UI.Xaml.Navigation.NavigationEventArgs e);
    }
}
