// Stand-in for the maker's library (Velvotec.Libraries.UI): readable names of keys.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI {
	public static class KeysUtility {
		/// <summary>
		/// The readable name of a key (modifier bits are ignored): a letter gives its upper-case
		/// letter ("A"), a digit key its digit ("1"), other keys a name such as "Space", "Enter",
		/// "F1", "Control"; Keys.None gives "".
		/// </summary>
		public static string Arrange(this Keys aKeys) {
			Keys theKeyCode = aKeys & Keys.KeyCode;
			if ( Keys.A <= theKeyCode && theKeyCode <= Keys.Z ) {
				return ((char)('A' + (theKeyCode - Keys.A))).ToString();
			}
			if ( Keys.D0 <= theKeyCode && theKeyCode <= Keys.D9 ) {
				return ((char)('0' + (theKeyCode - Keys.D0))).ToString();
			}
			switch ( theKeyCode ) {
				case Keys.None: return "";
				case Keys.Enter: return "Enter";
				case Keys.Escape: return "Esc";
				case Keys.Back: return "BackSpace";
				case Keys.PageUp: return "PageUp";
				case Keys.PageDown: return "PageDown";
				case Keys.CapsLock: return "CapsLock";
				case Keys.PrintScreen: return "PrintScreen";
				case Keys.Scroll: return "ScrollLock";
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey: return "Control";
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey: return "Shift";
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu: return "Alt";
				case Keys.LWin: case Keys.RWin: return "Windows";
			}
			return theKeyCode.ToString();
		}
	}
}
