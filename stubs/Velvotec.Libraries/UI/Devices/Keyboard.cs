// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): the keyboard hook, fed by a message filter on the program's own message loop, and synthetic keys through SendKeys.
using System;
using System.Threading;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Devices {
	/// <summary>
	/// KeyDown is raised for the keys that reach this program's windows (WM_KEYDOWN and
	/// WM_SYSKEYDOWN), not for keys typed into other programs. Keys this class sends itself
	/// do not raise it. Synthetic keys go to the active form's focused control, as
	/// SendKeys.SendWait delivers them; errors are ignored.
	/// </summary>
	public static class Keyboard {
		private static EventHandler<KeyboardEventArgs> myKeyDown;
		private static bool myIsWindowsKeyDown;
		private static int mySendingDepth;
		private static Keys myReleasedModifiers;

		/// <summary>キーが押されたとき発生します。Handled を true にするとキーは握りつぶされます。</summary>
		public static event EventHandler<KeyboardEventArgs> KeyDown {
			add {
				DeviceMessageFilter.Install();
				myKeyDown += value;
			}
			remove {
				myKeyDown -= value;
			}
		}

		/// <summary>Shift キーが押されているかどうか。</summary>
		public static bool IsToggledShiftKey {
			get { return (heldModifiers() & Keys.Shift) == Keys.Shift; }
		}

		/// <summary>
		/// Releases a held modifier (Control, Alt or Shift in any of their key codes): when it is
		/// down, the modifier is pressed and released once more, which leaves it up. Other keys
		/// are never left down by SendKeys, so nothing is sent for them.
		/// </summary>
		public static void Up(Keys aKey) {
			// Keys.Control and Keys.Alt are modifier bits without a key code.
			Keys theHeld = ((aKey & Keys.Modifiers) | toModifier(aKey & Keys.KeyCode)) & Control.ModifierKeys;
			if ( theHeld != Keys.None ) {
				Send(toSendKeysPrefix(theHeld));
			}
		}

		/// <summary>貼り付け (Ctrl+V) を送ります。</summary>
		public static void OperatePaste() {
			Send("^v");
		}

		/// <summary>コピー (Ctrl+C) を送ります。</summary>
		public static void OperateCopy() {
			Send("^c");
		}

		/// <summary>
		/// The operations that strike aKey with the given modifiers held. SendKeys has no
		/// Windows key, so that flag adds nothing.
		/// </summary>
		public static KeyboardOperation[] CreateToggledKeyOperations(Keys aKey, ToggleKeyFlags aFlags) {
			Keys theKeyData = aKey & Keys.KeyCode;
			if ( (aFlags & ToggleKeyFlags.Control) != 0 ) {
				theKeyData |= Keys.Control;
			}
			if ( (aFlags & ToggleKeyFlags.Alt) != 0 ) {
				theKeyData |= Keys.Alt;
			}
			if ( (aFlags & ToggleKeyFlags.Shift) != 0 ) {
				theKeyData |= Keys.Shift;
			}
			return new[] { new KeyboardOperation(theKeyData, StrokeKind.Stroke) };
		}

		#region 内部

		/// <summary>Sends SendKeys text and waits until it is processed; errors are ignored.</summary>
		internal static void Send(string aText) {
			if ( string.IsNullOrEmpty(aText) ) {
				return;
			}
			Interlocked.Increment(ref mySendingDepth);
			try {
				SendKeys.SendWait(aText);
			} catch {
			} finally {
				Interlocked.Decrement(ref mySendingDepth);
			}
		}

		/// <summary>Raises KeyDown for a key message; true when a handler swallowed the key.</summary>
		internal static bool RaiseKeyDown(Keys aKeyCode) {
			if ( aKeyCode == Keys.LWin || aKeyCode == Keys.RWin ) {
				myIsWindowsKeyDown = true;
			}
			// A modifier pressed again is held for real.
			myReleasedModifiers &= ~toModifier(aKeyCode);
			var theHandler = myKeyDown;
			if ( theHandler == null || 0 < mySendingDepth ) {
				return false;
			}
			var theArgs = new KeyboardEventArgs(aKeyCode | heldModifiers(), myIsWindowsKeyDown);
			theHandler(null, theArgs);
			// A swallowed hot key mostly hides the focused window or moves the focus, and Mono then
			// drops the key-ups of its modifiers, which stay down in Control.ModifierKeys: they
			// count as released until they are pressed again.
			if ( theArgs.Handled ) {
				myReleasedModifiers |= theArgs.Modifiers;
			}
			return theArgs.Handled;
		}

		/// <summary>Control.ModifierKeys without the modifiers whose key-up was lost.</summary>
		private static Keys heldModifiers() {
			return Control.ModifierKeys & ~myReleasedModifiers;
		}

		internal static void NotifyKeyUp(Keys aKeyCode) {
			if ( aKeyCode == Keys.LWin || aKeyCode == Keys.RWin ) {
				myIsWindowsKeyDown = false;
			}
		}

		/// <summary>The SendKeys text of a key with its modifier bits, or "" when SendKeys cannot name it.</summary>
		internal static string ToSendKeysText(Keys aKeyData) {
			// A modifier key on its own is struck as that modifier.
			Keys theKeyCode = aKeyData & Keys.KeyCode;
			string theKey = toSendKeysKey(theKeyCode);
			if ( theKey == null ) {
				return "";
			}
			return toSendKeysPrefix((aKeyData & Keys.Modifiers) | toModifier(theKeyCode)) + theKey;
		}

		private static Keys toModifier(Keys aKeyCode) {
			switch ( aKeyCode ) {
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey:
					return Keys.Control;
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu:
					return Keys.Alt;
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey:
					return Keys.Shift;
			}
			return Keys.None;
		}

		private static string toSendKeysPrefix(Keys aModifiers) {
			string theText = "";
			if ( (aModifiers & Keys.Control) != 0 ) {
				theText += "^";
			}
			if ( (aModifiers & Keys.Alt) != 0 ) {
				theText += "%";
			}
			if ( (aModifiers & Keys.Shift) != 0 ) {
				theText += "+";
			}
			return theText;
		}

		private static string toSendKeysKey(Keys aKeyCode) {
			if ( Keys.A <= aKeyCode && aKeyCode <= Keys.Z ) {
				return aKeyCode.ToString().ToLowerInvariant();
			}
			if ( Keys.D0 <= aKeyCode && aKeyCode <= Keys.D9 ) {
				return ((char)('0' + (aKeyCode - Keys.D0))).ToString();
			}
			if ( Keys.NumPad0 <= aKeyCode && aKeyCode <= Keys.NumPad9 ) {
				return ((char)('0' + (aKeyCode - Keys.NumPad0))).ToString();
			}
			if ( Keys.F1 <= aKeyCode && aKeyCode <= Keys.F16 ) {
				return "{F" + (aKeyCode - Keys.F1 + 1) + "}";
			}
			switch ( aKeyCode ) {
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey:
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu:
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey:
					return "";
				case Keys.Space: return " ";
				case Keys.Enter: return "{ENTER}";
				case Keys.Escape: return "{ESC}";
				case Keys.Back: return "{BS}";
				case Keys.Tab: return "{TAB}";
				case Keys.Delete: return "{DEL}";
				case Keys.Insert: return "{INS}";
				case Keys.Home: return "{HOME}";
				case Keys.End: return "{END}";
				case Keys.PageUp: return "{PGUP}";
				case Keys.PageDown: return "{PGDN}";
				case Keys.Up: return "{UP}";
				case Keys.Down: return "{DOWN}";
				case Keys.Left: return "{LEFT}";
				case Keys.Right: return "{RIGHT}";
				case Keys.CapsLock: return "{CAPSLOCK}";
				case Keys.NumLock: return "{NUMLOCK}";
				case Keys.Scroll: return "{SCROLLLOCK}";
				case Keys.PrintScreen: return "{PRTSC}";
				case Keys.Pause: return "{BREAK}";
				case Keys.Help: return "{HELP}";
				case Keys.Add: return "{ADD}";
				case Keys.Subtract: return "{SUBTRACT}";
				case Keys.Multiply: return "{MULTIPLY}";
				case Keys.Divide: return "{DIVIDE}";
				case Keys.Decimal: case Keys.OemPeriod: return ".";
				case Keys.OemMinus: return "-";
				case Keys.Oemcomma: return ",";
			}
			return null;
		}

		#endregion
	}
}
