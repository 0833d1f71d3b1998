// Stand-in for the maker's library (Velvotec.Libraries.UI.Handling): the size and location of a control that moved or was resized.
using System;
using System.Drawing;

namespace Velvotec.Libraries.UI.Handling
{
    public class MovingEventArgs : EventArgs
    {
        public MovingEventArgs(Size aSize, Point aLocation)
        {
            Size = aSize;
            Location = aLocation;
        }

        public Size Size { get; private set; }

        public Point Location { get; private set; }
    }
}
