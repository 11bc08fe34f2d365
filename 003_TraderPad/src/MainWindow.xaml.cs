/*
 * Runs a window with custom chrome: mouse moves over elements named with "move" drag the window,
 * and moves over elements named with "resize" start a system resize through the native handle
 * captured at SourceInitialized. Close and minimize buttons and a static check for a window
 * without a native handle complete the class.
 */
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace TraderPad
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region Win32 API
        internal static class NativeMethods
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        }
        #endregion

        private const int WmSyscommand = 0x0112;
        /// <summary>
        /// Null until SourceInitialized fires; ResizeWindow depends on it.
        /// </summary>
        private HwndSource _hwndSource;
        public MainWindow()
        {
            InitializeComponent();
            SourceInitialized += (sender, e) => _hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
            this.MouseMove += new MouseEventHandler(Window_MouseMove);
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            if (fe == null) return;
            // Case-sensitive substring match on the element under the mouse: "moveBar" drags,
            // "resizeGrip" resizes, and unnamed elements fall to the last branch.
            if (fe.Name.Contains("move"))//拖动窗体
            {
                Cursor = Cursors.Arrow;
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove is started only while the left button is held.
                    DragMove();
                }
            }
            else if (fe.Name.Contains("resize"))//调整大小
            {
                Cursor = Cursors.ScrollSE;
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    ResizeWindow();
                }
            }
            else
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void ResizeWindow()
        {
            // Sends a WM_SYSCOMMAND to the window's own handle, so the system runs its resize
            // loop.
            NativeMethods.SendMessage(_hwndSource.Handle, WmSyscommand, (IntPtr)0xF008, IntPtr.Zero);
        }

        private void WinCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WinMinBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        public static Boolean IsDisposed(Window window)
        {
            // A zero handle means the window has no native window yet or has been closed.
            return new WindowInteropHelper(window).Handle == IntPtr.Zero;
        }
    }
}
