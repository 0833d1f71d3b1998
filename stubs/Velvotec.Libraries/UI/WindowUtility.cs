// Stand-in for the maker's library (Velvotec.Libraries.UI): the active process and foreground windows, limited to the program's own windows.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI {
	/// <summary>
	/// Only this program's windows are known, so the process owning the active window is this
	/// process, and only its forms can be brought to the foreground.
	/// </summary>
	public static class WindowUtility {
		/// <summary>アクティブなウィンドウを持つプロセス (このプロセス)。null にはなりません。</summary>
		public static Process GetActiveProcess() {
			return Process.GetCurrentProcess();
		}

		/// <summary>
		/// Activates the first visible form of this process whose title is aTitle; false when the
		/// process is another one or no such form is open.
		/// </summary>
		public static bool SetForegroundWindow(string aProcessName, string aTitle) {
			if ( aProcessName != Process.GetCurrentProcess().ProcessName ) {
				return false;
			}
			var theForms = new System.Collections.Generic.List<Form>();
			foreach ( Form theOpenForm in Application.OpenForms ) {
				theForms.Add(theOpenForm);
			}
			foreach ( var theForm in theForms ) {
				if ( theForm.IsDisposed || !theForm.IsHandleCreated ) {
					continue;
				}
				bool isMatched = false;
				Action theActivation = () => {
					if ( theForm.Visible && theForm.Text == aTitle ) {
						isMatched = true;
						theForm.BringToFront();
						theForm.Activate();
					}
				};
				if ( theForm.InvokeRequired ) {
					theForm.Invoke(theActivation);
				} else {
					theActivation();
				}
				if ( isMatched ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>ハンドルのウィンドウ (このプログラムのフォーム) を前面に出します。</summary>
		public static bool SetForegroundWindow(IntPtr aWindowHandle) {
			return global::Windows.APIs.User32.User32Api.SetForegroundWindow(aWindowHandle);
		}
	}
}
