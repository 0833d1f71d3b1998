// Stand-in for the maker's library (Velvotec.Libraries.UI): a key combination that can be stored in the settings and matched against the keyboard hook.
using System;
using System.Text;
using System.Windows.Forms;
using Velvotec.Libraries.UI.Devices;

namespace Velvotec.Libraries.UI {
	/// <summary>
	/// A key with the Alt, Control, Shift and Windows modifiers. While Callied has handlers, the
	/// hot key watches Keyboard.KeyDown, and a matching press is swallowed and raises Callied.
	/// </summary>
	[Serializable]
	public class HotKey {
		private readonly Keys myKeys;
		private readonly bool myIsPushedAlt;
		private readonly bool myIsPushedControl;
		private readonly bool myIsPushedShift;
		private readonly bool myIsPushedWindows;
		[NonSerialized]
		private EventHandler myCallied;

		public HotKey(Keys aKeys, ToggleKeyFlags aFlags) {
			myKeys = aKeys & Keys.KeyCode;
			myIsPushedAlt = (aFlags & ToggleKeyFlags.Alt) != 0;
			myIsPushedControl = (aFlags & ToggleKeyFlags.Control) != 0;
			myIsPushedShift = (aFlags & ToggleKeyFlags.Shift) != 0;
			myIsPushedWindows = (aFlags & ToggleKeyFlags.Windows) != 0;
		}

		/// <summary>押されたキーから作ります。KeyboardEventArgs なら Windows キーの状態も取ります。</summary>
		public HotKey(KeyEventArgs anArgs) {
			myKeys = anArgs.KeyCode;
			myIsPushedAlt = anArgs.Alt;
			myIsPushedControl = anArgs.Control;
			myIsPushedShift = anArgs.Shift;
			var theKeyboardArgs = anArgs as KeyboardEventArgs;
			myIsPushedWindows = theKeyboardArgs != null && theKeyboardArgs.IsToggledWindowsKey;
		}

		public Keys Keys {
			get { return myKeys; }
		}

		public bool IsPushedAlt {
			get { return myIsPushedAlt; }
		}

		public bool IsPushedControl {
			get { return myIsPushedControl; }
		}

		public bool IsPushedShift {
			get { return myIsPushedShift; }
		}

		public bool IsPushedWindows {
			get { return myIsPushedWindows; }
		}

		/// <summary>ホットキーが押されたとき発生します。</summary>
		public event EventHandler Callied {
			add {
				if ( myCallied == null ) {
					Keyboard.KeyDown += keyboardOnKeyDown;
				}
				myCallied += value;
			}
			remove {
				myCallied -= value;
				if ( myCallied == null ) {
					Keyboard.KeyDown -= keyboardOnKeyDown;
				}
			}
		}

		/// <summary>キーと四つの修飾キーがすべて一致するかどうか。</summary>
		public bool IsMatch(KeyboardEventArgs anArgs) {
			return anArgs.Keys == myKeys
				&& anArgs.IsToggledAlt == myIsPushedAlt
				&& anArgs.IsToggledControl == myIsPushedControl
				&& anArgs.IsToggledShift == myIsPushedShift
				&& anArgs.IsToggledWindowsKey == myIsPushedWindows;
		}

		/// <summary>"Alt + Control + Shift + Windows + F1" の形の文字列 (押されている修飾キーだけ)。</summary>
		public override string ToString() {
			var theBuilder = new StringBuilder();
			if ( myIsPushedAlt ) {
				theBuilder.Append("Alt + ");
			}
			if ( myIsPushedControl ) {
				theBuilder.Append("Control + ");
			}
			if ( myIsPushedShift ) {
				theBuilder.Append("Shift + ");
			}
			if ( myIsPushedWindows ) {
				theBuilder.Append("Windows + ");
			}
			theBuilder.Append(myKeys.Arrange());
			return theBuilder.ToString();
		}

		private void keyboardOnKeyDown(object aSender, KeyboardEventArgs anArgs) {
			if ( !IsMatch(anArgs) ) {
				return;
			}
			anArgs.Handled = true;
			var theHandler = myCallied;
			if ( theHandler != null ) {
				theHandler(this, EventArgs.Empty);
			}
		}
	}
}
