using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Syviria;

/// <summary>
/// A short message above a screen rectangle (a preset's, or the cursor's point when width and height are 1) that
/// closes itself after durationMs. Windows Forms, shown without taking the focus; run it on its own STA thread.
/// </summary>
public sealed class TemporaryPopup : Form
{
    [DllImport("user32.dll")]
    private static extern nint SetThreadDpiAwarenessContext(nint dpiContext);

    [DllImport("user32.dll")]
    private static extern nint MonitorFromPoint(Point pt, uint dwFlags);

    [DllImport("shcore.dll")]
    private static extern int GetDpiForMonitor(nint hmonitor, int dpiType, out uint dpiX, out uint dpiY);

    private const nint DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE_V2 = -4;
    private const uint MONITOR_DEFAULTTONEAREST = 2;
    private const int WS_EX_TOOLWINDOW = 0x80, WS_EX_NOACTIVATE = 0x08000000;

    private readonly string _message;
    private readonly Font _font;

    // The App's rectangles are physical pixels; a popup thread calls this before creating the popup.
    public static void EnablePerMonitorDpiAwareness()
    {
        SetThreadDpiAwarenessContext(DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE_V2);
    }

    public TemporaryPopup(string message, int x, int y, int width, int height, PopupStyle style, int durationMs)
    {
        var anchor = new Point(x + width / 2, y + height / 2);
        GetDpiForMonitor(MonitorFromPoint(anchor, MONITOR_DEFAULTTONEAREST), 0, out uint dpi, out _);
        float scale = dpi > 0 ? dpi / 96f : 1f;

        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        AutoScaleMode = AutoScaleMode.None;
        ShowInTaskbar = false;
        TopMost = true;
        BackColor = style == PopupStyle.Blue ? Color.FromArgb(0, 120, 212) : Color.FromArgb(32, 32, 32);

        _message = message;
        _font = new Font("Segoe UI", 18 * scale, FontStyle.Bold, GraphicsUnit.Pixel);
        var text = TextRenderer.MeasureText(message, _font);
        ClientSize = new Size(text.Width + (int)(32 * scale), text.Height + (int)(20 * scale));

        // Centred above the rectangle; below it when there is no room above, kept on its screen.
        var area = Screen.FromPoint(anchor).WorkingArea;
        int gap = (int)(8 * scale);
        int top = y - gap - Height >= area.Top ? y - gap - Height : y + height + gap;
        Location = new Point(
            Math.Clamp(anchor.X - Width / 2, area.Left, Math.Max(area.Left, area.Right - Width)),
            Math.Clamp(top, area.Top, Math.Max(area.Top, area.Bottom - Height)));

        var closeTimer = new System.Windows.Forms.Timer { Interval = durationMs };
        closeTimer.Tick += (s, e) =>
        {
            closeTimer.Dispose();
            Close();
        };
        closeTimer.Start();
    }

    protected override bool ShowWithoutActivation => true;

    protected override void OnPaint(PaintEventArgs e)
    {
        TextRenderer.DrawText(e.Graphics, _message, _font, ClientRectangle, Color.White,
            TextFormatFlags.SingleLine | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _font.Dispose();
        }

        base.Dispose(disposing);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            cp.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
            return cp;
        }
    }
}
