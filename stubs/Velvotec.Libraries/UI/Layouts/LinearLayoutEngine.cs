// Stand-in for the maker's library (Velvotec.Libraries.UI.Layouts): stacks a container's children one under another, in collection order or (BottomUp) the reverse.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Velvotec.Libraries.UI.Layouts
{
    public class LinearLayoutEngine : LayoutEngine
    {
        private readonly LinearLayoutKind myKind;

        public LinearLayoutEngine(LinearLayoutKind aKind)
        {
            myKind = aKind;
        }

        /// <summary>
        /// Vertical puts index 0 at the top, each next child under the previous one's bottom, so the last
        /// child is the lowest; BottomUp stacks them the other way round, so index 0 is the lowest.
        /// Margins keep the gaps; children added through
        /// ExtendableControlCollection.Add(Control, WidthFit) take the container's visible width.
        /// Hidden children are placed too (a child's own visibility can't be told from its parent's).
        /// </summary>
        public override bool Layout(object aContainer, LayoutEventArgs aLayoutEventArgs)
        {
            var container = aContainer as Control;
            if (container == null)
            {
                return false;
            }
            var panel = container as ExtendablePanel;
            Rectangle display = container.DisplayRectangle;
            Padding padding = container.Padding;
            int innerWidth = container.ClientSize.Width - padding.Horizontal;
            int top = display.Top + padding.Top;
            for (int i = 0; i < container.Controls.Count; i++)
            {
                Control control = container.Controls[myKind == LinearLayoutKind.BottomUp ? container.Controls.Count - 1 - i : i];
                Padding margin = control.Margin;
                int width = control.Width;
                if (panel != null && panel.Controls.KindOf(control) == LinearLayoutControlKind.WidthFit)
                {
                    width = System.Math.Max(0, innerWidth - margin.Horizontal);
                }
                control.SetBounds(display.Left + padding.Left + margin.Left, top + margin.Top, width, control.Height);
                top = control.Bottom + margin.Bottom;
            }
            return false;
        }
    }
}
