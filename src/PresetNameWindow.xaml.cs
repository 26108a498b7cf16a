/*
 * Shows a small borderless window that collects a preset name and passes it to subscribers. The
 * constructor localizes the labels, prefills the text box, removes the window frame, sizes the
 * window by the DPI of the monitor under the cursor, and places it near the top-right of that
 * monitor's work area. When the window loses activation, a 200 ms timer closes it unless it is
 * reactivated or already closed. Enter trims the text and, if a name remains, posts a
 * notification, raises PresetCreated and closes; Escape closes without raising it.
 */
using Syviria.Core;
using Messages;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using System;
using Windows.Graphics;
using Windows.System;

namespace Syviria
{
    /// <summary>
    /// 预设名称输入窗口
    /// Preset Name Input Window
    /// </summary>
    public sealed partial class PresetNameWindow : Window
    {
        /// <summary>
        /// Raised only from OKButton_Click, with the trimmed non-empty name, just before the window
        /// closes; an Escape or deactivation close never raises it.
        /// </summary>
        public event EventHandler<string>? PresetCreated;

        public PresetNameWindow(string defaultName = "")
        {
            this.InitializeComponent();
            
            // 应用本地化 / Apply localization
            var loc = LocalizationManager.Shared;
            PresetNameLabel.Text = loc.Loc(MessageKey.PresetNameLabel, "Preset Name");
            // Uses the same key and fallback as the label, so the placeholder shows the same text
            // as the label.
            PresetNameTextBox.PlaceholderText = loc.Loc(MessageKey.PresetNameLabel, "Preset Name");
            SaveButton.Content = loc.Loc(MessageKey.SaveButtonText, "Save");

            // 失去激活后延迟关闭：给字体下拉框等时间完成切换
            // Delayed close on deactivation: give enough time for dropdown/focus transitions
            Microsoft.UI.Xaml.DispatcherTimer? deactivateTimer = null;
            // Shared by the Closed and Activated lambdas so that a pending timer tick does not
            // call Close on a window that has already closed.
            bool isClosed = false;
            this.Closed += (_, _) =>
            {
                isClosed = true;
                deactivateTimer?.Stop();
            };
            
            this.Activated += (s, e) =>
            {
                // Any state other than Deactivated, such as regaining focus, cancels a pending
                // close, so quickly returning to the window keeps it open.
                if (e.WindowActivationState != Microsoft.UI.Xaml.WindowActivationState.Deactivated)
                {
                    deactivateTimer?.Stop();
                    return;
                }

                // Stops the previous timer before replacing it; otherwise the replaced timer would
                // keep running and could still close the window.
                deactivateTimer?.Stop();
                deactivateTimer = new Microsoft.UI.Xaml.DispatcherTimer
                {
                    Interval = TimeSpan.FromMilliseconds(200)
                };
                deactivateTimer.Tick += (_, _) =>
                {
                    // Stops on the first tick, so each timer closes the window at most once.
                    deactivateTimer.Stop();
                    if (!isClosed)
                    {
                        this.Close();
                    }
                };
                deactivateTimer.Start();
            };

            // 设置默认名称
            if (!string.IsNullOrEmpty(defaultName))
            {
                PresetNameTextBox.Text = defaultName;
            }

            var appWindow = this.AppWindow;

            // 禁用最小化、最大化和调整大小，并隐藏边框与标题栏
            var presenter = appWindow.Presenter as OverlappedPresenter;
            // The cast gives null when the presenter is not an OverlappedPresenter, and the frame
            // settings are then skipped.
            if (presenter != null)
            {
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
                presenter.IsResizable = false;
                presenter.SetBorderAndTitleBar(false, false);
            }

            // 根据光标位置确定所在显示器，将窗口显示在该显示器工作区的右上角
            
            // 获取鼠标光标位置
            GetCursorPos(out POINT cursorPoint);
            
            // 根据光标位置获取 DisplayArea
            var displayArea = DisplayArea.GetFromPoint(
                new PointInt32(cursorPoint.X, cursorPoint.Y),
                DisplayAreaFallback.Primary);

            // 设置窗口尺寸
            // 获取光标所在显示器的 DPI 缩放比例
            var hMonitor = MonitorFromPoint(cursorPoint, MONITOR_DEFAULTTONEAREST);
            // Stays at 96, which means 100% scale, if the DPI call throws.
            uint dpiX = 96, dpiY = 96;
            try
            {
                GetDpiForMonitor(hMonitor, 0, out dpiX, out dpiY); // MDT_EFFECTIVE_DPI = 0
            }
            catch
            {
                // 如果获取 DPI 失败，使用默认值 96（100% 缩放）
            }
            
            // 计算 DPI 缩放比例（96 DPI = 100% 缩放）
            double dpiScale = dpiX / 96.0;
            
            // 根据 DPI 缩放调整窗口大小，确保在所有缩放下都能正确显示
            // 分辨率高了数值要大，所以乘以 DPI 缩放因子进行补偿
            int windowWidth = (int)(300 * dpiScale);
            // For example, at 144 DPI the scale is 1.5, giving 450 x 225 pixels; at 120 DPI it
            // gives 375 x 187, because the cast truncates 187.5.
            int windowHeight = (int)(150 * dpiScale);
            
            appWindow.Resize(new Windows.Graphics.SizeInt32(windowWidth, windowHeight));

            // 将窗口移动到工作区右上角
            if (displayArea != null)
            {
                var workArea = displayArea.WorkArea;
                // 右侧留 20 像素边距，顶部留 30 像素边距（均按 DPI 缩放）
                int xPos = workArea.X + workArea.Width - windowWidth - (int)(20 * dpiScale);
                int yPos = workArea.Y + (int)(30 * dpiScale);
                
                appWindow.Move(new PointInt32(xPos, yPos));
            }

            // 窗口加载后聚焦到输入框并选中文本
            PresetNameTextBox.Loaded += (sender, e) =>
            {
                // Runs once the text box has loaded, so the default name is selected and typing
                // replaces it.
                PresetNameTextBox.Focus(FocusState.Programmatic);
                PresetNameTextBox.SelectAll();
            };
        }

        private void OKButton_Click(object? sender, RoutedEventArgs? e)
        {
            // Trimming makes whitespace-only input count as empty, so the window stays open and
            // focus returns to the box.
            var name = PresetNameTextBox.Text?.Trim();
            if (!string.IsNullOrEmpty(name))
            {
                // 发送用户主动操作通知，让悬浮球知道这是用户主动的保存操作
                NotificationCenter.PostNotification("PresetSaveClicked");
                PresetCreated?.Invoke(this, name);
                this.Close();
            }
            else
            {
                // 如果为空，聚焦到输入框提示
                PresetNameTextBox.Focus(FocusState.Programmatic);
            }
        }

        private void PresetNameTextBox_KeyDown(object? sender, KeyRoutedEventArgs e)
        {
            if (e.Key == VirtualKey.Enter)
            {
                // Enter goes through the same confirm path, so an empty name behaves exactly as it
                // does on the button.
                OKButton_Click(sender, e);
            }
            else if (e.Key == VirtualKey.Escape)
            {
                // Closes without raising PresetCreated; the Closed handler then stops any pending
                // deactivation timer.
                this.Close();
            }
        }

        // ==================== Win32 GetDpiForMonitor 用于多显示器 DPI 缩放支持 ====================
        // ==================== Win32 GetDpiForMonitor for multi-monitor DPI scaling ====================
        
        // 用于获取鼠标光标位置 - Used to get mouse cursor position
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT lpPoint);
        
        // 用于获取指定点所在显示器的句柄 - Used to get monitor handle from point
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(POINT pt, uint dwFlags);
        
        // 用于获取显示器 DPI，调用方只使用 dpiX
        // Gets monitor DPI; callers only use dpiX
        [System.Runtime.InteropServices.DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hMonitor, int dpiType, out uint dpiX, out uint dpiY);
        
        // 获取光标所在显示器的句柄 - Gets monitor handle from cursor position
        private const uint MONITOR_DEFAULTTONEAREST = 2;
        
        // POINT 结构体表示点坐标
        // 用于传递坐标位置
        private struct POINT
        {
            public int X; // X 坐标（屏幕坐标）
            public int Y; // Y 坐标（屏幕坐标）
        }
    }
}
