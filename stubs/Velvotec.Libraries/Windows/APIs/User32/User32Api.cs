// Stand-in for the Windows host (Windows.APIs.User32): window calls in managed code that act on the program's own windows only.
using System;
using System.Windows.Forms;

namespace Windows.APIs.User32 {
	/// <summary>
	/// A window handle names one of this program's controls (Control.FromHandle); any other
	/// handle, IntPtr.Zero included, names no window this program knows, and the call does
	/// nothing. Activation is run on the thread that owns the form.
	/// </summary>
	public static class User32Api {
		/// <summary>アクティブなフォームのハンドル。アクティブなフォームがなければ IntPtr.Zero。</summary>
		public static IntPtr GetActiveWindow() {
			var theForm = Form.ActiveForm;
			return theForm == null ? IntPtr.Zero : theForm.Handle;
		}

		/// <summary>
		/// The visible form owned by the window's form that was created last, or the window
		/// itself when it owns none (as user32 answers when there is no popup).
		/// </summary>
		public static IntPtr GetLastActivePopup(IntPtr aWindowHandle) {
			var theForm = findForm(aWindowHandle);
			if ( theForm == null ) {
				return aWindowHandle;
			}
			var theOwnedForms = theForm.OwnedForms;
			for ( int i = theOwnedForms.Length - 1; 0 <= i; i-- ) {
				if ( theOwnedForms[i].Visible ) {
					return theOwnedForms[i].Handle;
				}
			}
			return aWindowHandle;
		}

		/// <summary>ウィンドウをアクティブにし、それまでアクティブだったウィンドウのハンドルを返します。</summary>
		public static IntPtr SetActiveWindow(IntPtr aWindowHandle) {
			var thePrevious = GetActiveWindow();
			activate(findForm(aWindowHandle));
			return thePrevious;
		}

		/// <summary>ウィンドウを前面に出してアクティブにします。このプログラムのウィンドウでなければ false。</summary>
		public static bool SetForegroundWindow(IntPtr aWindowHandle) {
			return activate(findForm(aWindowHandle));
		}

		/// <summary>
		/// WM_COPY makes a text box of this program copy its selection, as the edit control does;
		/// other windows ignore it, as DefWindowProc does. Returns 0.
		/// </summary>
		public static int SendMessage(IntPtr aWindowHandle, WindowsMessageKind aMessage, int aWParam, int aLParam) {
			var theTextBox = findControl(aWindowHandle) as TextBoxBase;
			if ( theTextBox != null && aMessage == WindowsMessageKind.WM_COPY ) {
				invoke(theTextBox, () => theTextBox.Copy());
			}
			return 0;
		}

		private static Control findControl(IntPtr aWindowHandle) {
			return aWindowHandle == IntPtr.Zero ? null : Control.FromHandle(aWindowHandle);
		}

		private static Form findForm(IntPtr aWindowHandle) {
			var theControl = findControl(aWindowHandle);
			return theControl as Form ?? theControl?.FindForm();
		}

		private static bool activate(Form aForm) {
			if ( aForm == null || aForm.IsDisposed ) {
				return false;
			}
			invoke(aForm, () => {
				if ( aForm.Visible ) {
					aForm.BringToFront();
					aForm.Activate();
				}
			});
			return true;
		}

		private static void invoke(Control aControl, Action anAction) {
			if ( aControl.InvokeRequired ) {
				aControl.Invoke(anAction);
			} else {
				anAction();
			}
		}
	}
}
