// Stand-in for the maker's library (Velvotec.Libraries.UI.Windows): paints a control's background as a filled, bordered rounded rectangle.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velvotec.Libraries.UI.Windows
{
    public class ControlRenderer
    {
        private readonly Brush myFillBrush;
        private readonly Pen myBorderPen;
        private readonly int myRound;

        /// <param name="aFillBrush">背景の塗り</param>
        /// <param name="aBorderPen">枠線</param>
        /// <param name="aRound">角の丸みの半径 (0 で直角)</param>
        public ControlRenderer(Brush aFillBrush, Pen aBorderPen, int aRound)
        {
            myFillBrush = aFillBrush;
            myBorderPen = aBorderPen;
            myRound = aRound;
            SmoothingMode = SmoothingMode.Default;
        }

        public SmoothingMode SmoothingMode { get; set; }

        /// <summary>Fills the rectangle (less one pixel on the right and bottom for the border) and draws its border.</summary>
        internal void Render(Graphics aGraphics, Rectangle aBounds)
        {
            if (aBounds.Width <= 1 || aBounds.Height <= 1)
            {
                return;
            }
            var previous = aGraphics.SmoothingMode;
            aGraphics.SmoothingMode = SmoothingMode;
            var rectangle = new Rectangle(aBounds.X, aBounds.Y, aBounds.Width - 1, aBounds.Height - 1);
            using (var path = CreatePath(rectangle))
            {
                if (myFillBrush != null) aGraphics.FillPath(myFillBrush, path);
                if (myBorderPen != null) aGraphics.DrawPath(myBorderPen, path);
            }
            aGraphics.SmoothingMode = previous;
        }

        private GraphicsPath CreatePath(Rectangle aRectangle)
        {
            var path = new GraphicsPath();
            int diameter = System.Math.Min(myRound * 2, System.Math.Min(aRectangle.Width, aRectangle.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(aRectangle);
                return path;
            }
            path.AddArc(aRectangle.Left, aRectangle.Top, diameter, diameter, 180, 90);
            path.AddArc(aRectangle.Right - diameter, aRectangle.Top, diameter, diameter, 270, 90);
            path.AddArc(aRectangle.Right - diameter, aRectangle.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(aRectangle.Left, aRectangle.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
