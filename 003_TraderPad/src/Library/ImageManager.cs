using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TraderPad.Library
{
        public static class ImageManager
        {
            public static byte[] imageToByteArray(System.Drawing.Bitmap bitmap)
            {
                using (var ms = new MemoryStream())
                {
                    try
                    {
                        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show((ex.InnerException ?? ex).ToString());
                        throw;
                    }

                    return ms.ToArray();
                }
            }
            public static System.Drawing.Bitmap byteArrayToImage(byte[] bArray)
            {
                using (var ms = new System.IO.MemoryStream(bArray))
                using (var image = new System.Drawing.Bitmap(ms))
                {
                    // a copy, which needs no stream: a bitmap read from one needs it open for its whole life
                    var bitmap = new System.Drawing.Bitmap(image);

                    return bitmap;
                }
            }
            private static ImageCodecInfo GetEncoder(ImageFormat format)
            {
                var codecs = ImageCodecInfo.GetImageDecoders();

                foreach (var codec in codecs)
                {
                    if (codec.FormatID == format.Guid)
                    {
                        return codec;
                    }
                }
                return null;
            }
            public static byte[] BitmapSourceToByteArray(BitmapSource source)
            {
                using (System.Drawing.Bitmap bmp = GetBitmapFromBitmapsource(source))
                    return imageToByteArray(bmp);
            }
            public static ImageSource BitmapToImageSource(this System.Drawing.Bitmap bitmap)
            {
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    var result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                        BitmapSizeOptions.FromWidthAndHeight(bitmap.Width, bitmap.Height));
                    return result;
                }
                finally
                {
                    NativeMethods.DeleteObject(hBitmap);
                }
            }
            internal static System.Drawing.Bitmap GetBitmapFromBitmapsource(BitmapSource source)
            {
                var bitmap = new System.Drawing.Bitmap(source.PixelWidth,
                source.PixelHeight,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                var data = bitmap.LockBits(
                new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                source.CopyPixels(Int32Rect.Empty,
                data.Scan0,
                data.Height * data.Stride,
                data.Stride);
                bitmap.UnlockBits(data);
                return bitmap;
            }
            private static PngBitmapEncoder getImageFromControl(Control controlToConvert)
            {
                //Store the current transform of the Control
                Transform controlTransform = controlToConvert.LayoutTransform;
                //Create a new size object with the Control ActualWidth/ActualHeight properties
                Size controlSize = new Size(controlToConvert.ActualWidth, controlToConvert.ActualHeight);
                //Measure and arrange the control
                controlToConvert.Measure(controlSize);
                controlToConvert.Arrange(new Rect(controlSize));
                //Create a render bitmap and push the surface to it
                RenderTargetBitmap renderBitmap =
                new RenderTargetBitmap(
                (int)controlSize.Width,
                (int)controlSize.Height,
                96d,
                96d,
                PixelFormats.Pbgra32);
                renderBitmap.Render(controlToConvert);
                //Create a png bitmap encoder which knows how to save a .png file
                PngBitmapEncoder pbe = new PngBitmapEncoder();
                //Create a Bitmap frame
                pbe.Frames.Add(BitmapFrame.Create(renderBitmap));
                return pbe;
            }
            public static ImageSource GetImageOfControl(Control controlToConvert)
            {
                return getImageFromControl(controlToConvert).Frames[0];
            }
            internal static bool SaveImageOfControl(Control controlToConvert, string fileName)
            {
                try
                {
                    using (FileStream stream = new FileStream(fileName, FileMode.Create))
                        getImageFromControl(controlToConvert).Save(stream);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error Saving Image: {0}", ex.Message);
                    return false;
                }
                return true;
            }

            internal static void CanvasToPng(Uri path, Canvas surface)
            {
                if (true)
                {
                    if (path == null) return;

                    //Save current canvas transform
                    Transform transform = surface.LayoutTransform;
                    //reset current transform (in case it is scaled or rotated)
                    surface.LayoutTransform = null;

                    //Get the size of canvas
                    Size size = new Size(surface.Width, surface.Height);
                    //Measure and arrange the surface
                    //VERY IMPORTANT
                    surface.Measure(size);
                    surface.Arrange(new Rect(size));


                    //Create a render bitmap and push the surface to it
                    RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
                    renderBitmap.Render(surface);

                    try
                    {
                        //Create a file stream for saving image
                        using (FileStream outStream = new FileStream(path.LocalPath, FileMode.Create))
                        {
                            //Use png encoder for our data
                            PngBitmapEncoder encoder = new PngBitmapEncoder();
                            //push the rendered bitmap to it
                            encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                            //save the data to the stream
                            encoder.Save(outStream);
                        }
                    }
                    finally
                    {
                        //Restore previously saved layout
                        surface.LayoutTransform = transform;
                    }
                }
            }

            internal static byte[] CanvasToByteArray(Canvas surface)
            {
                if (surface == null) return null;

                //Save current canvas transform
                Transform transform = surface.LayoutTransform;
                //reset current transform (in case it is scaled or rotated)
                surface.LayoutTransform = null;

                //Get the size of canvas
                Size size = new Size(surface.Width, surface.Height);
                //Measure and arrange the surface
                //VERY IMPORTANT
                surface.Measure(size);
                surface.Arrange(new Rect(size));


                //Create a render bitmap and push the surface to it
                RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
                renderBitmap.Render(surface);

                //Create a memory stream for the image data
                using (MemoryStream outStream = new MemoryStream())
                {
                    //Use png encoder for our data
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    //push the rendered bitmap to it
                    encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                    //save the data to the stream
                    encoder.Save(outStream);
                    //Restore previously saved layout
                    surface.LayoutTransform = transform;

                    return outStream.ToArray();
                }


            }
        }
}
