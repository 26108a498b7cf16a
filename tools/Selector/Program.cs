using System.Drawing.Imaging;
using System.Text.Json;

namespace Selector
{
    /// <summary>
    /// The App's screen-region selector.
    ///   Selector.exe imagePath            the user drags a region over the live screens (Esc or a right click cancels)
    ///   Selector.exe imagePath x,y,w,h    captures that region at once (a preset: CapturePreset.GetRegionArgument())
    /// Saves the capture as PNG at imagePath and writes {"x":..,"y":..,"width":..,"height":..,"success":..} (the App's
    /// SelectionData) to standard output; exits with 0 when a region was captured, else 1. Coordinates are physical pixels.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            ApplicationConfiguration.Initialize();
            var region = Rectangle.Empty;
            var success = false;
            try
            {
                if (args.Length == 1)
                {
                    region = SelectionForm.SelectRegion();
                    // The selection windows are closed; the screen is captured once it no longer shows them.
                    Thread.Sleep(150);
                }
                else if (args.Length == 2)
                {
                    var parts = args[1].Split(',').Select(int.Parse).ToArray();
                    region = new Rectangle(parts[0], parts[1], parts[2], parts[3]);
                }

                if (!region.IsEmpty)
                {
                    using var image = CaptureScreen(region);
                    image.Save(args[0], ImageFormat.Png);
                    success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }

            Console.Out.Write(JsonSerializer.Serialize(new { x = region.X, y = region.Y, width = region.Width, height = region.Height, success }));
            return success ? 0 : 1;
        }

        private static Bitmap CaptureScreen(Rectangle bounds)
        {
            var bitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
            using var graphics = Graphics.FromImage(bitmap);
            graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            return bitmap;
        }
    }

    /// <summary>
    /// One borderless, translucent window per screen dims the live screen; the dragged region shows undimmed with a frame.
    /// </summary>
    internal sealed class SelectionForm : Form
    {
        private static readonly List<SelectionForm> Forms = new();
        private static Rectangle _selected;

        private Point? _dragStart;
        private Rectangle _selection;

        private SelectionForm(Rectangle screenBounds)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            AutoScaleMode = AutoScaleMode.None;
            ShowInTaskbar = false;
            TopMost = true;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
            BackColor = Color.Black;
            Opacity = 110 / 255.0;
            TransparencyKey = Color.Magenta;
            Bounds = screenBounds;
        }

        /// <summary>
        /// Dims every screen until a region is dragged (returned in screen coordinates) or the selection is cancelled
        /// (Rectangle.Empty).
        /// </summary>
        internal static Rectangle SelectRegion()
        {
            foreach (var screen in Screen.AllScreens)
            {
                var form = new SelectionForm(screen.Bounds);
                Forms.Add(form);
                form.Show();
            }

            var underCursor = Forms.FirstOrDefault(f => f.Bounds.Contains(Cursor.Position)) ?? Forms[0];
            underCursor.Activate();
            Application.Run();
            return _selected;
        }

        private static void Finish(Rectangle selected)
        {
            _selected = selected;
            Application.ExitThread();
        }

        // The region is painted in the transparency key, so the screen shows through it undimmed.
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!_selection.IsEmpty)
            {
                var local = new Rectangle(_selection.X - Left, _selection.Y - Top, _selection.Width, _selection.Height);
                e.Graphics.FillRectangle(Brushes.Magenta, local);
                using var pen = new Pen(Color.FromArgb(0, 120, 212), 2);
                e.Graphics.DrawRectangle(pen, local);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Finish(Rectangle.Empty);
                return;
            }

            _dragStart = Cursor.Position;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragStart is not Point start)
            {
                return;
            }

            var end = Cursor.Position;
            var dragged = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
            _selection = Rectangle.Intersect(dragged, Bounds);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_dragStart == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            OnMouseMove(e);
            _dragStart = null;
            if (_selection.Width > 1 && _selection.Height > 1)
            {
                Finish(_selection);
            }
            else
            {
                _selection = Rectangle.Empty;
                Invalidate();
            }
        }

        // Alt+F4 on any screen cancels too, rather than leaving the other screens covered.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Finish(Rectangle.Empty);
            }

            base.OnFormClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Finish(Rectangle.Empty);
            }
        }
    }
}
