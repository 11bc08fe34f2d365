using System;
using System.Windows.Media.Imaging;

namespace VisCapture
{
    // The region of the screen that the user chose
    public class ScreenCaputredEventArgs : EventArgs
    {
        public ScreenCaputredEventArgs(BitmapSource bmp)
        {
            Bmp = bmp;
        }

        public BitmapSource Bmp { get; private set; }
    }
}
