// Stand-in for the maker's library (Velvotec.Libraries.UI.Handling): keeps a container's client area fitted around its children.
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Handling
{
    public class ControlInnerFittingSizer
    {
        private readonly int myHorizontalSpace;
        private readonly int myVerticalSpace;
        private Control myControl;

        /// <param name="aHorizontalSpace">子の右端 (右マージン込み) より右に残す幅</param>
        /// <param name="aVerticalSpace">子の下端 (下マージン込み) より下に残す高さ</param>
        public ControlInnerFittingSizer(int aHorizontalSpace, int aVerticalSpace)
        {
            myHorizontalSpace = aHorizontalSpace;
            myVerticalSpace = aVerticalSpace;
        }

        /// <summary>
        /// On every layout of the container (a child resized, moved, added or its margin changed),
        /// each child is put at its Margin's left and top and the client size becomes the children's
        /// extent plus their right and bottom margins plus the spaces given.
        /// </summary>
        public void Bind(Control aControl)
        {
            myControl = aControl;
            aControl.Layout += (sender, args) => Fit();
            aControl.ControlAdded += (sender, args) => args.Control.MarginChanged += (sender2, args2) => Fit();
            foreach (Control child in aControl.Controls)
            {
                child.MarginChanged += (sender, args) => Fit();
            }
            Fit();
        }

        private void Fit()
        {
            if (myControl.Controls.Count == 0)
            {
                return;
            }
            int right = 0;
            int bottom = 0;
            foreach (Control child in myControl.Controls)
            {
                Padding margin = child.Margin;
                var location = new Point(margin.Left, margin.Top);
                if (child.Location != location)
                {
                    child.Location = location;
                }
                right = System.Math.Max(right, child.Right + margin.Right);
                bottom = System.Math.Max(bottom, child.Bottom + margin.Bottom);
            }
            var size = new Size(right + myHorizontalSpace, bottom + myVerticalSpace);
            if (myControl.ClientSize != size)
            {
                myControl.ClientSize = size;
            }
        }
    }
}
