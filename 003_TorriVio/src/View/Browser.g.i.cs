// The part the XAML compiler writes for Browser.xaml: its named controls, and InitializeComponent,
// which builds the tree the XAML declares and joins each button's Click to the handler it names.
using Windows.UI.Xaml.Controls;

namespace TorriVio.View
{
    partial class Browser : global::Windows.UI.Xaml.Controls.Page
    {
        private global::Windows.UI.Xaml.Controls.AppBarButton RefreshAppBarButton;
        private global::Windows.UI.Xaml.Controls.AppBarButton AcceptAppBarButton;
        private global::Windows.UI.Xaml.Controls.WebView WebViewControl;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;

            RefreshAppBarButton = new AppBarButton();
            RefreshAppBarButton.Click += RefreshAppBarButton_Click;
            AcceptAppBarButton = new AppBarButton();
            AcceptAppBarButton.Click += AcceptAppBarButton_Click;
            CommandBar commandBar = new CommandBar();
            commandBar.PrimaryCommands.Add(RefreshAppBarButton);
            commandBar.PrimaryCommands.Add(AcceptAppBarButton);
            this.BottomAppBar = commandBar;

            WebViewControl = new WebView();
            Grid grid = new Grid();
            grid.Children.Add(WebViewControl);
            this.Content = grid;
        }
    }
}
