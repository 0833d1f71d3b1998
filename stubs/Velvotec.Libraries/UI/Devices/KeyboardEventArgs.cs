// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): a key press seen by the keyboard hook.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Devices {
	/// <summary>
	/// KeyData carries the key and the Alt, Control and Shift modifiers; the Windows key, which
	/// Keys has no modifier bit for, comes separately. Setting Handled swallows the key.
	/// </summary>
	public class KeyboardEventArgs : KeyEventArgs {
		private readonly bool myIsToggledWindowsKey;

		public KeyboardEventArgs(Keys aKeyData, bool isToggledWindowsKey) : base(aKeyData) {
			myIsToggledWindowsKey = isToggledWindowsKey;
		}

		/// <summary>押されたキー (修飾キーを除く)。</summary>
		public Keys Keys {
			get { return this.KeyCode; }
		}

		public bool IsToggledAlt {
			get { return this.Alt; }
		}

		public bool IsToggledControl {
			get { return this.Control; }
		}

		public bool IsToggledShift {
			get { return this.Shift; }
		}

		public bool IsToggledWindowsKey {
			get { return myIsToggledWindowsKey; }
		}
	}
}
