using System.Windows;
using VisCapture;
using Xunit;

namespace TraderPad.Tests
{
    // VisMarker's graphics and canvas derive from WPF's DrawingVisual/Canvas (PresentationCore and
    // PresentationFramework, not in Mono) and validate VisMarker's licence, so they cannot run here.
    public class VisMarkerTests
    {
        [Fact]
        public void DraggedRegionIsOrderedScaledToScreenPixelsAndClipped()
        {
            // Overlay 1000x500 units over a 2000x1000 pixel screen copy (200% scaling); the drag runs
            // up and left from (300,200) and past the top-left corner of the screen.
            Rect dragged = new Rect(new Point(300, 200), new Point(-50, 100));

            Int32Rect region = ScreenCaputre.ToPixelRegion(dragged, new Size(1000, 500), 2000, 1000);

            Assert.Equal(new Int32Rect(0, 200, 600, 200), region);
            Assert.True(ScreenCaputre.ToPixelRegion(new Rect(new Point(10, 10), new Point(10, 40)), new Size(1000, 500), 2000, 1000).IsEmpty);
        }
    }
}
