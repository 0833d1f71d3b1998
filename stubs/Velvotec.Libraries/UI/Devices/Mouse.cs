// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): the mouse hook, fed by a message filter on the program's own message loop.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Devices {
	/// <summary>
	/// Down, Up and Moved are raised for the mouse messages that reach this program's windows,
	/// with the location in screen coordinates.
	/// </summary>
	public static class Mouse {
		private static EventHandler<MouseEventArgs> myDown;
		private static EventHandler<MouseEventArgs> myUp;
		private static EventHandler<MouseEventArgs> myMoved;
		private static bool myIsHandlingOnce;
		private static MouseButtons myHandledButtons;

		public static event EventHandler<MouseEventArgs> Down {
			add { DeviceMessageFilter.Install(); myDown += value; }
			remove { myDown -= value; }
		}

		public static event EventHandler<MouseEventArgs> Up {
			add { DeviceMessageFilter.Install(); myUp += value; }
			remove { myUp -= value; }
		}

		public static event EventHandler<MouseEventArgs> Moved {
			add { DeviceMessageFilter.Install(); myMoved += value; }
			remove { myMoved -= value; }
		}

		/// <summary>マウスポインタの位置 (スクリーン座標)。</summary>
		public static Point Location {
			get { return Cursor.Position; }
		}

		public static bool IsPushingLeftButton {
			get { return (Control.MouseButtons & MouseButtons.Left) != 0; }
		}

		public static bool IsPushingRightButton {
			get { return (Control.MouseButtons & MouseButtons.Right) != 0; }
		}

		/// <summary>
		/// Swallows the current click: called from a Down handler, that button press and its
		/// release do not reach the window; called elsewhere, the next press is swallowed.
		/// </summary>
		public static void HandleEventOnce() {
			myIsHandlingOnce = true;
		}

		/// <summary>Raises Down for a button press; true when the press is swallowed.</summary>
		internal static bool RaiseDown(MouseButtons aButton, Point aLocation) {
			raise(myDown, new MouseEventArgs(aButton, 1, aLocation.X, aLocation.Y, 0));
			if ( !myIsHandlingOnce ) {
				return false;
			}
			myIsHandlingOnce = false;
			myHandledButtons |= aButton;
			return true;
		}

		/// <summary>Raises Up for a button release; true when its press was swallowed.</summary>
		internal static bool RaiseUp(MouseButtons aButton, Point aLocation) {
			raise(myUp, new MouseEventArgs(aButton, 1, aLocation.X, aLocation.Y, 0));
			if ( (myHandledButtons & aButton) == 0 ) {
				return false;
			}
			myHandledButtons &= ~aButton;
			return true;
		}

		internal static void RaiseMoved(Point aLocation) {
			raise(myMoved, new MouseEventArgs(Control.MouseButtons, 0, aLocation.X, aLocation.Y, 0));
		}

		private static void raise(EventHandler<MouseEventArgs> aHandler, MouseEventArgs anArgs) {
			if ( aHandler != null ) {
				aHandler(null, anArgs);
			}
		}
	}
}
