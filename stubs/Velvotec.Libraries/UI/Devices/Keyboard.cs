// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): the keyboard hook, fed by a message filter on the program's own message loop, and synthetic keys through the X server's XTEST extension.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Devices {
	/// <summary>
	/// KeyDown is raised for the keys that reach this program's windows (WM_KEYDOWN and
	/// WM_SYSKEYDOWN), not for keys typed into other programs. Keys this class sends itself
	/// do not raise it. Synthetic keys are faked in the X server, so they reach the window
	/// that has the keyboard focus, this program's or another's, as SendInput does on
	/// Windows; errors are ignored.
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
		/// down, both its left and right keys are released. Other keys are never left down by
		/// Send, so nothing is sent for them.
		/// </summary>
		public static void Up(Keys aKey) {
			// Keys.Control and Keys.Alt are modifier bits without a key code.
			Keys theHeld = ((aKey & Keys.Modifiers) | toModifier(aKey & Keys.KeyCode)) & Control.ModifierKeys;
			if ( theHeld != Keys.None ) {
				Send(theHeld, false, false);
			}
		}

		/// <summary>貼り付け (Ctrl+V) を送ります。</summary>
		public static void OperatePaste() {
			Send(Keys.Control | Keys.V, false, true);
		}

		/// <summary>コピー (Ctrl+C) を送ります。</summary>
		public static void OperateCopy() {
			Send(Keys.Control | Keys.C, false, true);
		}

		/// <summary>The operations that strike aKey with the given modifiers held.</summary>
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
			return new[] { new KeyboardOperation(theKeyData, StrokeKind.Stroke, (aFlags & ToggleKeyFlags.Windows) != 0) };
		}

		#region 内部

		/// <summary>
		/// Presses the modifiers of aKeyData (and the Windows key), then strikes its key code when
		/// isStroke, else releases the modifiers' left and right keys only; then waits a moment
		/// while this program's windows handle what reached them (and answer a paste's request
		/// for the clipboard). Errors are ignored.
		/// </summary>
		internal static void Send(Keys aKeyData, bool isWithWindowsKey, bool isStroke) {
			Interlocked.Increment(ref mySendingDepth);
			try {
				// Lets the X server first carry out what this program has asked of it, such as
				// taking the clipboard a paste is to read.
				Application.DoEvents();
				if ( myDisplay == IntPtr.Zero ) {
					myDisplay = XOpenDisplay(IntPtr.Zero);
				}
				string[] theModifiers = {
					isWithWindowsKey ? "Super_L" : null,
					(aKeyData & Keys.Control) != 0 ? "Control_L" : null,
					(aKeyData & Keys.Alt) != 0 ? "Alt_L" : null,
					(aKeyData & Keys.Shift) != 0 ? "Shift_L" : null,
				};
				if ( !isStroke ) {
					foreach ( var theModifier in theModifiers ) {
						fake(theModifier, false);
						fake(theModifier == null ? null : theModifier.Replace("_L", "_R"), false);
					}
				} else {
					Keys theKeyCode = aKeyData & Keys.KeyCode;
					foreach ( var theModifier in theModifiers ) {
						fake(theModifier, true);
					}
					fake(toKeysymName(theKeyCode), true);
					fake(toKeysymName(theKeyCode), false);
					for ( int i = theModifiers.Length - 1; 0 <= i; i-- ) {
						fake(theModifiers[i], false);
					}
				}
				XSync(myDisplay, false);
				for ( int i = 0; i < 200; i++ ) {
					Application.DoEvents();
					Thread.Sleep(1);
				}
			} catch {
			} finally {
				Interlocked.Decrement(ref mySendingDepth);
			}
		}

		private static void fake(string aKeysymName, bool isPress) {
			if ( aKeysymName == null ) {
				return;
			}
			byte theKeycode = XKeysymToKeycode(myDisplay, XStringToKeysym(aKeysymName));
			if ( theKeycode != 0 ) {
				XTestFakeKeyEvent(myDisplay, theKeycode, isPress, UIntPtr.Zero);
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

		/// <summary>The X keysym name of a key code; the Keys name where both are spelt alike (A–Z, F1–F24, Tab, Home, Up, …).</summary>
		private static string toKeysymName(Keys aKeyCode) {
			if ( Keys.D0 <= aKeyCode && aKeyCode <= Keys.D9 ) {
				return ((char)('0' + (aKeyCode - Keys.D0))).ToString();
			}
			if ( Keys.NumPad0 <= aKeyCode && aKeyCode <= Keys.NumPad9 ) {
				return "KP_" + (aKeyCode - Keys.NumPad0);
			}
			switch ( aKeyCode ) {
				case Keys.ControlKey: case Keys.LControlKey: return "Control_L";
				case Keys.RControlKey: return "Control_R";
				case Keys.Menu: case Keys.LMenu: return "Alt_L";
				case Keys.RMenu: return "Alt_R";
				case Keys.ShiftKey: case Keys.LShiftKey: return "Shift_L";
				case Keys.RShiftKey: return "Shift_R";
				case Keys.LWin: return "Super_L";
				case Keys.RWin: return "Super_R";
				case Keys.Enter: return "Return";
				case Keys.Back: return "BackSpace";
				case Keys.Space: return "space";
				case Keys.PageUp: return "Prior";
				case Keys.PageDown: return "Next";
				case Keys.CapsLock: return "Caps_Lock";
				case Keys.NumLock: return "Num_Lock";
				case Keys.Scroll: return "Scroll_Lock";
				case Keys.PrintScreen: return "Print";
				case Keys.Apps: return "Menu";
				case Keys.Add: case Keys.Subtract: case Keys.Multiply: case Keys.Divide: case Keys.Decimal:
					return "KP_" + aKeyCode;
				case Keys.OemPeriod: return "period";
				case Keys.OemMinus: return "minus";
				case Keys.Oemcomma: return "comma";
				case Keys.OemQuestion: return "slash";
				case Keys.OemSemicolon: return "semicolon";
				case Keys.Oemplus: return "equal";
				case Keys.OemOpenBrackets: return "bracketleft";
				case Keys.OemCloseBrackets: return "bracketright";
				case Keys.OemQuotes: return "apostrophe";
				case Keys.OemPipe: return "backslash";
				case Keys.Oemtilde: return "grave";
			}
			return aKeyCode.ToString();
		}

		private static IntPtr myDisplay;

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(IntPtr aName);

		[DllImport("libX11.so.6")]
		private static extern IntPtr XStringToKeysym(string aName);

		[DllImport("libX11.so.6")]
		private static extern byte XKeysymToKeycode(IntPtr aDisplay, IntPtr aKeysym);

		[DllImport("libX11.so.6")]
		private static extern int XSync(IntPtr aDisplay, bool isDiscarding);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeKeyEvent(IntPtr aDisplay, uint aKeycode, bool isPress, UIntPtr aDelay);

		#endregion
	}
}
