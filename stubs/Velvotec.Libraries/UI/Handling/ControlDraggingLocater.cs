// Stand-in for the maker's library (Velvotec.Libraries.UI.Handling): lets the user move a control (a form: the window) by dragging it with the left button.
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Handling
{
    public class ControlDraggingLocater
    {
        private Control myControl;
        private bool myIsDragging;
        private Point myGrabOffset;

        public void Bind(Control aControl)
        {
            myControl = aControl;
            aControl.MouseDown += (sender, args) => {
                if (args.Button != MouseButtons.Left)
                {
                    return;
                }
                myIsDragging = true;
                Point cursor = Cursor.Position;
                myGrabOffset = new Point(cursor.X - myControl.Left, cursor.Y - myControl.Top);
            };
            aControl.MouseMove += (sender, args) => {
                if (!myIsDragging)
                {
                    return;
                }
                if ((Control.MouseButtons & MouseButtons.Left) == 0)
                {
                    myIsDragging = false;
                    return;
                }
                Point cursor = Cursor.Position;
                myControl.Location = new Point(cursor.X - myGrabOffset.X, cursor.Y - myGrabOffset.Y);
            };
            aControl.MouseUp += (sender, args) => myIsDragging = false;
            aControl.MouseCaptureChanged += (sender, args) => {
                if (!myControl.Capture) myIsDragging = false;
            };
        }
    }
}
