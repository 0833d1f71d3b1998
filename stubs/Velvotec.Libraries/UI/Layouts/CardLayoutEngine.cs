// Stand-in for the maker's library (Velvotec.Libraries.UI.Layouts): shows only the first child of a container, filling it, like a stack of cards.
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Velvotec.Libraries.UI.Layouts
{
    public class CardLayoutEngine : LayoutEngine
    {
        /// <summary>
        /// Controls[0] fills the container and is shown on top; the others get the same bounds and
        /// are hidden, so reordering the collection switches the card.
        /// </summary>
        public override bool Layout(object aContainer, LayoutEventArgs aLayoutEventArgs)
        {
            var container = aContainer as Control;
            if (container == null)
            {
                return false;
            }
            var bounds = container.DisplayRectangle;
            var controls = container.Controls;
            for (int i = 0; i < controls.Count; i++)
            {
                Control control = controls[i];
                if (control.Bounds != bounds)
                {
                    control.Bounds = bounds;
                }
                // Index 0 is also the top of the z-order; the others are hidden so that neither
                // painting nor the tab order reaches them.
                control.Visible = i == 0;
            }
            return false;
        }
    }
}
