// Stand-in for the maker's library (Velvotec.Libraries.Environments): clipboard change notification by polling the clipboard text.
using System;
using System.Collections.Generic;

namespace Velvotec.Libraries.Environments {
	/// <summary>
	/// The first subscriber starts a System.Windows.Forms.Timer on its (UI) thread. Each tick
	/// compares the clipboard text with PreviousText and, when they differ, raises Changed and
	/// then takes the new text as PreviousText, so handlers still see the text from before.
	/// </summary>
	public static class Clipboard {
		private const int PollingMillisecond = 500;
		private static System.Windows.Forms.Timer myTimer;
		private static EventHandler myChanged;
		private static string myPreviousText = "";

		public static event EventHandler Changed {
			add {
				myChanged += value;
				if ( myTimer == null ) {
					myPreviousText = readText() ?? "";
					myTimer = new System.Windows.Forms.Timer { Interval = PollingMillisecond };
					myTimer.Tick += timerOnTick;
					myTimer.Start();
				}
			}
			remove {
				myChanged -= value;
			}
		}

		/// <summary>The clipboard text as it was before the latest change.</summary>
		public static string PreviousText {
			get { return myPreviousText; }
		}

		public static IEnumerable<string> GetFileDropPaths() {
			var thePaths = new List<string>();
			foreach ( var thePath in System.Windows.Forms.Clipboard.GetFileDropList() ) {
				thePaths.Add( thePath );
			}
			return thePaths;
		}

		private static void timerOnTick( object sender, EventArgs anEventArgs ) {
			var theText = readText();
			if ( theText == null || theText == myPreviousText ) {
				return;
			}
			// Stopped while handlers run, so a modal dialog in a handler does not let ticks pile up.
			myTimer.Stop();
			try {
				myChanged?.Invoke( null, EventArgs.Empty );
			} finally {
				myPreviousText = theText;
				myTimer.Start();
			}
		}

		/// <summary>The clipboard text ("" when it holds none), or null when the clipboard cannot be read now.</summary>
		private static string readText() {
			try {
				return System.Windows.Forms.Clipboard.GetText();
			} catch ( Exception ) {
				return null;
			}
		}
	}
}
