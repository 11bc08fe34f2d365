/*
 * Lets the user cut part of the screen out as a bitmap. StartCaputre snapshots the whole virtual
 * desktop first, then shows that still image in a borderless topmost window spanning every
 * monitor. A dimmed even-odd path leaves the selection clear, and the mouse handlers share the
 * dragStart closure to drive the drag. The chosen rectangle is converted from overlay units to
 * bitmap pixels by ToPixelRegion before cropping. Results leave only through the two events, each
 * raised after the overlay closes.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Path = System.Windows.Shapes.Path;

namespace VisCapture
{
    /// <summary>
    /// Screen capture: copies the whole (virtual) screen, shows the copy full-screen and lets the user
    /// drag a region on it. Releasing the mouse raises ScreenCaputred with that region cut from the
    /// copy; Escape closes the overlay and raises ScreenCaputreCancelled.
    /// </summary>
    public class ScreenCaputre
    {
        public event EventHandler<ScreenCaputredEventArgs> ScreenCaputred;

        public event EventHandler ScreenCaputreCancelled;

        public void StartCaputre(int delay)
        {
            StartCaputre(delay, null);
        }

        /// <summary>
        /// Waits delay milliseconds (so that windows just minimised are gone), then copies the screen.
        /// With a lastSize, a region of that size follows the mouse and a click takes it.
        /// </summary>
        public void StartCaputre(int delay, Size? lastSize)
        {
            // The sleep blocks the calling thread, so for a UI-thread caller its windows freeze
            // for the delay too.
            Thread.Sleep(delay);
            BitmapSource screen = CopyScreen();

            // The overlay is placed in device-independent units from SystemParameters, while the
            // copy is in physical pixels; these differ under display scaling, which is why
            // ToPixelRegion rescales.
            Window overlay = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                Topmost = true,
                Cursor = Cursors.Cross,
                Left = SystemParameters.VirtualScreenLeft,
                Top = SystemParameters.VirtualScreenTop,
                Width = SystemParameters.VirtualScreenWidth,
                Height = SystemParameters.VirtualScreenHeight,
                Background = new ImageBrush(screen)
            };
            // Canvas positions are relative to the window, so overlay coordinates start at 0,0
            // rather than at the desktop origin.
            Rect overlayRect = new Rect(0, 0, overlay.Width, overlay.Height);
            RectangleGeometry selection = new RectangleGeometry(Rect.Empty);
            // EvenOdd fills the full-screen rectangle except where the selection overlaps it, so
            // the selected area shows the copy undimmed.
            GeometryGroup shade = new GeometryGroup { FillRule = FillRule.EvenOdd };
            shade.Children.Add(new RectangleGeometry(overlayRect));
            shade.Children.Add(selection);
            Canvas canvas = new Canvas { Background = Brushes.Transparent };
            canvas.Children.Add(new Path { Data = shade, Fill = new SolidColorBrush(Color.FromArgb(0x60, 0, 0, 0)) });
            canvas.Children.Add(new Path { Data = selection, Stroke = Brushes.Red, StrokeThickness = 1 });
            overlay.Content = canvas;

            Point? dragStart = null;
            overlay.MouseLeftButtonDown += (sender, e) =>
            {
                dragStart = e.GetPosition(canvas);
                // Capture keeps move and release events arriving while the pointer crosses outside
                // the canvas mid-drag.
                canvas.CaptureMouse();
            };
            overlay.MouseMove += (sender, e) =>
            {
                Point point = e.GetPosition(canvas);
                // Rect built from two points normalises the direction, so dragging up or left
                // works. Without a drag, a lastSize rectangle follows the pointer; with neither,
                // the selection stays Rect.Empty.
                if (dragStart.HasValue)
                    selection.Rect = new Rect(dragStart.Value, point);
                else if (lastSize.HasValue)
                    selection.Rect = new Rect(point, lastSize.Value);
            };
            // A click with no movement takes the hovering lastSize rectangle, because MouseMove
            // only replaces it once dragStart is set.
            overlay.MouseLeftButtonUp += (sender, e) =>
            {
                if (!dragStart.HasValue)
                    return;
                dragStart = null;
                canvas.ReleaseMouseCapture();
                Int32Rect region = ToPixelRegion(selection.Rect, overlayRect.Size, screen.PixelWidth, screen.PixelHeight);
                // A selection under one pixel leaves the overlay open for another try.
                if (region.IsEmpty)
                    return;
                // Closing first means subscribers run with the overlay already gone.
                overlay.Close();
                onScreenCaputred(new ScreenCaputredEventArgs(new CroppedBitmap(screen, region)));
            };
            overlay.KeyDown += (sender, e) =>
            {
                if (e.Key != Key.Escape)
                    return;
                overlay.Close();
                onScreenCaputreCancelled(EventArgs.Empty);
            };
            // Show returns at once, so the result arrives later through the events, not when
            // StartCaputre returns.
            overlay.Show();
            overlay.Activate();
        }

        /// <summary>
        /// The region chosen on the overlay (in its units) as pixels of the screen copy, clipped to it;
        /// Int32Rect.Empty when less than a pixel is left.
        /// </summary>
        public static Int32Rect ToPixelRegion(Rect region, Size overlaySize, int pixelWidth, int pixelHeight)
        {
            if (region.IsEmpty)
                return Int32Rect.Empty;

            // Example: an overlay of 1920x1080 units over a 2880x1620 pixel copy gives a scale of
            // 1.5, so a region at 100,50 sized 200x100 becomes 150,75 sized 300x150.
            double scaleX = pixelWidth / overlaySize.Width;
            double scaleY = pixelHeight / overlaySize.Height;
            // Clamping cuts a rectangle dragged past the bitmap edge instead of rejecting it,
            // keeping the crop inside the copy.
            int left = Math.Max(0, (int)Math.Round(region.Left * scaleX));
            int top = Math.Max(0, (int)Math.Round(region.Top * scaleY));
            int right = Math.Min(pixelWidth, (int)Math.Round(region.Right * scaleX));
            int bottom = Math.Min(pixelHeight, (int)Math.Round(region.Bottom * scaleY));
            // A region lying wholly off the bitmap, or collapsing to zero width or height after
            // rounding, ends here.
            if (right <= left || bottom <= top)
                return Int32Rect.Empty;
            return new Int32Rect(left, top, right - left, bottom - top);
        }

        private static BitmapSource CopyScreen()
        {
            System.Drawing.Rectangle bounds = System.Windows.Forms.SystemInformation.VirtualScreen;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // The copy starts at the virtual screen's origin, which is negative when a
                    // monitor sits left of or above the primary one.
                    graphics.CopyFromScreen(bounds.Left, bounds.Top, 0, 0, bounds.Size);
                }
                // A round trip through an in-memory BMP turns the GDI+ bitmap into a WPF
                // BitmapSource. OnLoad decodes the stream immediately, so the stream can be
                // disposed when the using block ends.
                bitmap.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }

        private void onScreenCaputred(ScreenCaputredEventArgs e)
        {
            // The delegate is copied to a local, so a handler removed between the null check and
            // the call cannot leave a null being invoked.
            EventHandler<ScreenCaputredEventArgs> handler = ScreenCaputred;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void onScreenCaputreCancelled(EventArgs e)
        {
            EventHandler handler = ScreenCaputreCancelled;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
