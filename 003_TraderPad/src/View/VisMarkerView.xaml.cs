/*
 * A borderless editing window where the user draws lines, shapes, arrows and text over an image
 * and gets the result back. EditImage stores the target TPImage, and initMarkerCanvas turns its
 * bytes into a background sized exactly to the image. The toolbar handlers then set the canvas
 * tool, line width, font and fill colour, with alpha taken from the opacity slider. SaveImage
 * renders the canvas back into the same TPImage, raises MarkerFinished and closes. Dragging and
 * resizing are driven by mouse moves over named elements, and resizing needs the window handle
 * captured when the source is initialized.
 */
namespace TraderPad.View {
  using System;
  using System.Collections.Generic;
  using Bitmap = System.Drawing.Bitmap;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Interop;
  using System.Windows.Media;
  using System.Windows.Media.Animation;
  using System.Windows.Media.Imaging;
  using System.Windows.Shapes;
  using C1.WPF.Extended;
  using TraderPad.Library;
  using TraderPad.Model;
  using VisMarker;
  using MessageBox = System.Windows.MessageBox;
  using System.ComponentModel;
  /// <summary>
  /// Interaction logic for VisMarkerView.xaml
  /// </summary>
  public partial class VisMarkerView : Window {
    private const int WmSyscommand = 0x0112;
    private const int CanvasSpace = 20;
    /// <summary>
    /// Stays null until Window_SourceInitialized runs, and ResizeWindow depends on it.
    /// </summary>
    HwndSource _hwndSource;
    /// <summary>
    /// Holds the system fonts sorted by their Source name and backs the font combo box.
    /// </summary>
    List<FontFamily> fontFamilies;

    /// <summary>
    /// Raised by SaveImage with the edited TPImage, before the window closes.
    /// </summary>
    public event EventHandler<MarkerFinishEventArgs> MarkerFinished;

    public event EventHandler<EventArgs> MarkerCancelled;

    // 默认图片，供涂鸦
    TPImage _tpImage;

    #region CTOR
    public VisMarkerView() {
      InitializeComponent();
      fontFamilies = Fonts.SystemFontFamilies.OrderBy(f => f.Source).ToList();
      TextFontCombox.ItemsSource = fontFamilies;
      // in the order ToolsList_SelectionChanged and BorderThinknessCombox_SelectionChanged switch on
      ToolsList.ItemsSource = new[] { ToolType.PolyLine, ToolType.Rectangle, ToolType.Ellipse, ToolType.DimensionLine, ToolType.Arrow };
      // The index order matches the switch in BorderThinknessCombox_SelectionChanged, so index 4
      // gives a line width of 5.
      BorderThinknessCombox.ItemsSource = new[] { 0, 1, 2, 3, 5, 8 };
      // Hooked so the HwndSource can be captured once the native window exists.
      SourceInitialized += Window_SourceInitialized;
      BorderThinknessCombox.SelectionChanged += BorderThinknessCombox_SelectionChanged;
      TextFontCombox.SelectionChanged += TextFontCombox_SelectionChanged;
      OpacitySlider.ValueChanged += OpacitySlider_ValueChanged;
      FillColorPicker.SelectedColorChanged += FillColorPicker_SelectedColorChanged;
    }
    /// <summary>
    /// Keeps the caller's object by reference, so SaveImage writes the description and the new
    /// bytes into that same TPImage.
    /// </summary>
    public void EditImage(TPImage originalTPImage) {
      _tpImage = originalTPImage;
      ImageDescriptionTextBox.Text = _tpImage.Description;
      initMarkerCanvas(_tpImage);
    }
    /// <summary>
    /// Wraps a raw bitmap in a new TPImage stamped with the current time, and leaves the
    /// description box untouched.
    /// </summary>
    public void EditImage(BitmapSource originalBmp) {
      _tpImage = new TPImage {
        AddDateTime = DateTime.Now,
        Img = ImageManager.BitmapSourceToByteArray(originalBmp)
      };

      initMarkerCanvas(_tpImage);
    }
    #endregion

    private void initMarkerCanvas(TPImage tpImage) {
      // Decodes the stored bytes into a GDI bitmap and then into a WPF source, and disposes the
      // GDI bitmap because only bmpSource is used afterwards.
      Bitmap bmp = ImageManager.byteArrayToImage(tpImage.Img);
      BitmapSource bmpSource = (BitmapSource)bmp.BitmapToImageSource();
      bmp.Dispose();

      // set window size
      CanvasBorder.Width = bmpSource.Width;
      CanvasBorder.Height = bmpSource.Height;

      // Sizes the canvas to the image so the unstretched background brush covers it exactly.
      this.MarkerCanvas.Width = bmpSource.Width;
      this.MarkerCanvas.Height = bmpSource.Height;

      // Removes any drawn items before the new image is set as the background.
      this.MarkerCanvas.Clear();

      ImageBrush imageBrush = new ImageBrush(bmpSource);
      imageBrush.Stretch = Stretch.None;
      MarkerCanvas.Background = imageBrush;
    }
    #region EventHandler
    /// <summary>
    /// Chooses behaviour from the name of the element under the pointer, using OriginalSource so
    /// the innermost element counts. A name containing "ToolPanel" drags the window, a name
    /// containing "Resizegrid" starts a resize, and sources that are not FrameworkElements are
    /// ignored.
    /// </summary>
    private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
      var item = e.OriginalSource as FrameworkElement;
      if (item == null)
        return;
      // do only while draging
      if (item.Name.Contains("ToolPanel")) {// 任务栏
        Cursor = Cursors.Arrow;
        if (e.LeftButton == MouseButtonState.Pressed) {
          DragMove();
        }
      } else if (item.Name.Contains("Resizegrid")) { // window的缩放
        Cursor = Cursors.ScrollSE;
        if (e.LeftButton == MouseButtonState.Pressed) {
          ResizeWindow();
        }
      } else {// 其他
        Cursor = Cursors.Arrow;
      }
    }
    private void ResizeWindow() {
      // Sends WM_SYSCOMMAND to this window's handle so Windows runs the resize loop, which needs
      // _hwndSource to be set already.
      MainWindow.NativeMethods.SendMessage(_hwndSource.Handle, WmSyscommand, (IntPtr)0xF008, IntPtr.Zero);
    }

    /// <summary>
    /// If the canvas is dirty, asks with localized resource strings. Yes saves, and saving also
    /// closes the window; No hides the window without raising any event; Cancel leaves everything
    /// open. An unchanged canvas has its background cleared and the window closed.
    /// </summary>
    private void WinCloseBtn_Click(object sender, RoutedEventArgs e) {
      if (MarkerCanvas.IsDirty) {// 变化过
        MessageBoxResult result = MessageBox.Show(Application.Current.TryFindResource("SaveModify").ToString()
          , Application.Current.TryFindResource("Prompt").ToString(), MessageBoxButton.YesNoCancel, MessageBoxImage.Information);
        switch (result) {
          case MessageBoxResult.Cancel:
            break;
          case MessageBoxResult.Yes:
            SaveImage();
            break;
          case MessageBoxResult.No:
            Hide();
            break;
        }
      } else {
        MarkerCanvas.Background = null;
        Close();
      }
    }
    private void WinMaxBtn_Click(object sender, RoutedEventArgs e) {
      if (this.WindowState != System.Windows.WindowState.Maximized) {
        // Turns off SizeToContent first so the window size no longer follows the canvas content.
        SizeToContent = SizeToContent.Manual;
        this.WindowState = System.Windows.WindowState.Maximized;
      } else {
        this.WindowState = System.Windows.WindowState.Normal;
      }

    }

    private void onMarkerFinished(MarkerFinishEventArgs e) {
      // Copies the delegate to a local so an unsubscribe between the null check and the call
      // cannot cause a null invocation.
      EventHandler<MarkerFinishEventArgs> handler = MarkerFinished;
      if (handler != null) {
        handler(this, e);
      }
    }

    public void onMarkerCancelled(EventArgs e) {
      EventHandler<EventArgs> handler = MarkerCancelled;
      if (handler != null) {
        handler(this, e);
      }
    }
    private void SaveBtn_Click(object sender, RoutedEventArgs e) {
      SaveImage();
    }
    private void SaveImage() {
      // Clears the selection so the render below is taken with nothing selected.
      MarkerCanvas.UnselectAll();
      _tpImage.Description = ImageDescriptionTextBox.Text;
     // Replaces the original bytes with the rendered canvas, which is the image background plus
     // all the marks.
     _tpImage.Img = ImageManager.CanvasToByteArray(MarkerCanvas);
      MarkerFinishEventArgs args = new MarkerFinishEventArgs(_tpImage);
      onMarkerFinished(args);
      Close();
    }
    private void MoveFrontBtn_Click(object sender, RoutedEventArgs e) {
      MarkerCanvas.MoveToFront();
    }
    private void MoveBackBtn_Click(object sender, RoutedEventArgs e) {
      MarkerCanvas.MoveToBack();
    }
    private void DeleteBtn_Click(object sender, RoutedEventArgs e) {
      MarkerCanvas.Delete();
    }

    /// <summary>
    /// Maps the list index to a tool. Resetting SelectedItem to null fires this handler again with
    /// index -1, which matches no case, and it lets the same tool be picked again later.
    /// </summary>
    private void ToolsList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      switch (ToolsList.SelectedIndex) {
        case 0:
          MarkerCanvas.Tool = ToolType.PolyLine;
          break;
        case 1:
          MarkerCanvas.Tool = ToolType.Rectangle;
          break;
        case 2:
          MarkerCanvas.Tool = ToolType.Ellipse;
          break;
        case 3:
          MarkerCanvas.Tool = ToolType.DimensionLine;
          break;
        case 4:
          MarkerCanvas.Tool = ToolType.Arrow;
          break;
      }
      ToolsList.SelectedItem = null;
    }

    private void TextToolBtn_Click(object sender, RoutedEventArgs e) {
      MarkerCanvas.Tool = ToolType.Text;
    }

    /// <summary>
    /// Converts the index to a width, for example index 5 gives 8. Index -1 (no selection) hits the
    /// default case and leaves the width unchanged.
    /// </summary>
    private void BorderThinknessCombox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      switch (BorderThinknessCombox.SelectedIndex) {
        case 0:
          MarkerCanvas.LineWidth = 0;
          break;
        case 1:
          MarkerCanvas.LineWidth = 1;
          break;
        case 2:
          MarkerCanvas.LineWidth = 2;
          break;
        case 3:
          MarkerCanvas.LineWidth = 3;
          break;
        case 4:
          MarkerCanvas.LineWidth = 5;
          break;
        case 5:
          MarkerCanvas.LineWidth = 8;
          break;
        default:
          break;
      }
    }

    private void TextFontCombox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      this.MarkerCanvas.TextFontFamilyName = (FontFamily)TextFontCombox.SelectedValue;
    }

    private void TextSizeDownBtn_Click(object sender, RoutedEventArgs e) {
      // Each click changes the canvas font size by one.
      MarkerCanvas.TextFontSize -= 1;
    }

    private void TextSizeUpBtn_Click(object sender, RoutedEventArgs e) {
      MarkerCanvas.TextFontSize += 1;
    }

    private void OpacitySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
      // 加入透明度
      Color colorval = new Color();
      // Uses the slider value as alpha and keeps the current RGB. A value of 127.6 is truncated to
      // A=127.
      colorval.A = (byte)OpacitySlider.Value;
      colorval.R = MarkerCanvas.ObjectFillColor.R;
      colorval.B = MarkerCanvas.ObjectFillColor.B;
      colorval.G = MarkerCanvas.ObjectFillColor.G;
      MarkerCanvas.ObjectFillColor = colorval;
    }





    private void FillColorPicker_SelectedColorChanged(object sender, C1.WPF.PropertyChangedEventArgs<Color> e) {
      // 加入透明度
      Color colorval = new Color();
      // Ignores the picker's own alpha and takes it from the slider, so pure red with the slider
      // at 64 gives ARGB (64,255,0,0).
      colorval.A = (byte)OpacitySlider.Value;
      colorval.R = e.NewValue.R;
      colorval.B = e.NewValue.B;
      colorval.G = e.NewValue.G;
      MarkerCanvas.ObjectFillColor = colorval;
    }
    #endregion

    private void Window_SourceInitialized(object sender, EventArgs e) {
      // Stores the window's HwndSource, whose Handle ResizeWindow uses.
      _hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
    }



  }
}
