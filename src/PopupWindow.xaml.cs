/*
 * Shows text in a fixed-size 600 by 400 window that stays on top and can't be maximized or
 * minimized. The constructor loads the XAML, sets up the window, then fills the text box;
 * UpdateText can replace the text later.
 */
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Graphics;

namespace Syviria
{
    public sealed partial class PopupWindow : Window
    {
        public PopupWindow(string text)
        {
            this.InitializeComponent();
            ConfigureWindow();
            // Must follow InitializeComponent, which creates CopiedTextBox.
            UpdateText(text);
        }

        private void ConfigureWindow()
        {
            // Other presenter kinds keep their default settings.
            if (AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsAlwaysOnTop = true;
                presenter.IsResizable = true;
                presenter.IsMaximizable = false;
                presenter.IsMinimizable = false;
            }

            var displayArea = DisplayArea.GetFromWindowId(AppWindow.Id, DisplayAreaFallback.Nearest);
            if (displayArea != null)
            {
                int screenWidth = displayArea.WorkArea.Width;
                int screenHeight = displayArea.WorkArea.Height;

                // Uses only the work area's size, so a 1920 by 1040 area gives x 660 and y 320.
                int x = (screenWidth - 600) / 2;
                int y = (screenHeight - 400) / 2;
                AppWindow.MoveAndResize(new RectInt32(x, y, 600, 400));
            }
        }

        public void UpdateText(string text)
        {
            CopiedTextBox.Text = text;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
