// Stand-in for the maker's library (Velvotec.Libraries.UI.Handling): keeps a control as wide as the text it holds.
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Handling
{
    public class ControlTextFittingSizer
    {
        private Control myControl;

        /// <summary>
        /// When the text or font changes, the width becomes the measured text (at least one space
        /// wide) plus room for the border and caret; MinimumSize / MaximumSize still apply.
        /// </summary>
        public void Bind(Control aControl)
        {
            myControl = aControl;
            aControl.TextChanged += (sender, args) => Fit();
            aControl.FontChanged += (sender, args) => Fit();
            Fit();
        }

        private void Fit()
        {
            string text = myControl.Text.Length == 0 ? " " : myControl.Text + " ";
            Size measured = TextRenderer.MeasureText(text, myControl.Font, Size.Empty, TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
            int width = measured.Width + (myControl.Width - myControl.ClientSize.Width) + 6;
            if (myControl.Width != width)
            {
                myControl.Width = width;
            }
        }
    }
}
