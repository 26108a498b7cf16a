namespace Overlay
{
    /// <summary>
    /// Overlay.exe x y w h: outlines a preset's capture rectangle (physical screen pixels) for a few seconds.
    /// The App starts it when a preset is selected, updated or found without text.
    /// </summary>
    internal static class Program
    {
        // The App's popup appears 500 ms after the overlay and stays 3000 ms: both go together.
        private const int DurationMs = 3500;

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 4 || !int.TryParse(args[0], out int x) || !int.TryParse(args[1], out int y)
                || !int.TryParse(args[2], out int width) || !int.TryParse(args[3], out int height) || width <= 0 || height <= 0)
            {
                return 1;
            }

            ApplicationConfiguration.Initialize();
            Application.Run(new OverlayForm(new Rectangle(x, y, width, height), DurationMs));
            return 0;
        }
    }

    /// <summary>
    /// A frame just outside the rectangle; the window is only the frame, so the inside stays visible and clickable.
    /// </summary>
    internal sealed class OverlayForm : Form
    {
        private const int Thickness = 4;
        private const int WS_EX_TRANSPARENT = 0x20, WS_EX_TOOLWINDOW = 0x80, WS_EX_NOACTIVATE = 0x08000000;

        public OverlayForm(Rectangle rect, int durationMs)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            AutoScaleMode = AutoScaleMode.None;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(0, 120, 212);
            Bounds = Rectangle.Inflate(rect, Thickness, Thickness);

            var frame = new Region(new Rectangle(Point.Empty, Size));
            frame.Exclude(new Rectangle(Thickness, Thickness, rect.Width, rect.Height));
            Region = frame;

            var closeTimer = new System.Windows.Forms.Timer { Interval = durationMs };
            closeTimer.Tick += (s, e) =>
            {
                closeTimer.Dispose();
                Close();
            };
            closeTimer.Start();
        }

        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
                return cp;
            }
        }
    }
}
