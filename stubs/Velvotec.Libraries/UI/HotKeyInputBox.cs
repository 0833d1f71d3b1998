// Stand-in for the maker's library (Velvotec.Libraries.UI): a text box that captures a key combination.
using System.Windows.Forms;
using Velvotec.Libraries.UI.Devices;

namespace Velvotec.Libraries.UI {
	/// <summary>
	/// Every key pressed in the box, with the modifiers held, becomes HotKey and is shown as
	/// text (so TextChanged follows a capture); a modifier pressed alone changes nothing. The
	/// keys do not act on the box, the form or the keyboard hook.
	/// </summary>
	public class HotKeyInputBox : TextBox {
		private HotKey myHotKey = new HotKey(Keys.None, 0);
		private bool myIsWindowsKeyDown;

		/// <summary>入力されたキーの組み合わせ。</summary>
		public HotKey HotKey {
			get { return myHotKey; }
		}

		public void Initialize(HotKey aHotKey) {
			myHotKey = aHotKey ?? new HotKey(Keys.None, 0);
			this.Text = myHotKey.ToString();
		}

		protected override bool IsInputKey(Keys aKeyData) {
			return true;
		}

		protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData) {
			return false;
		}

		protected override void OnKeyDown(KeyEventArgs anArgs) {
			anArgs.Handled = true;
			anArgs.SuppressKeyPress = true;
			switch ( anArgs.KeyCode ) {
				case Keys.LWin:
				case Keys.RWin:
					myIsWindowsKeyDown = true;
					return;
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey:
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey:
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu:
					return;
			}
			myHotKey = new HotKey(new KeyboardEventArgs(anArgs.KeyData, myIsWindowsKeyDown));
			this.Text = myHotKey.ToString();
		}

		protected override void OnKeyUp(KeyEventArgs anArgs) {
			if ( anArgs.KeyCode == Keys.LWin || anArgs.KeyCode == Keys.RWin ) {
				myIsWindowsKeyDown = false;
			}
			anArgs.Handled = true;
		}
	}
}
