// Stand-in for the Windows host (Windows.APIs.Shell32): file icons in managed code, from Icon.ExtractAssociatedIcon or a blank icon.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Windows.APIs.Shell32 {
	public static class Shell32Api {
		// The icons whose handles were handed out; kept so that the handles stay valid.
		private static readonly List<object> myKeptObjects = new List<object>();

		/// <summary>
		/// With SHGFI_ICON, hIcon receives the icon associated with the file, or a blank 16×16 icon
		/// for a folder or anything without one. Returns non-zero when the path exists.
		/// </summary>
		public static IntPtr SHGetFileInfoW(string aPath, uint aFileAttributes, ref SHFILEINFOW aFileInfo, uint aFileInfoSize, ShellFileInfoFlags aFlags) {
			if ( (aFlags & ShellFileInfoFlags.SHGFI_ICON) != 0 ) {
				Icon theIcon = null;
				try {
					if ( System.IO.File.Exists(aPath) ) {
						theIcon = Icon.ExtractAssociatedIcon(aPath);
					}
				} catch {
					theIcon = null;
				}
				if ( theIcon == null ) {
					var theBitmap = new Bitmap(16, 16);
					theIcon = Icon.FromHandle(theBitmap.GetHicon());
					lock ( myKeptObjects ) {
						myKeptObjects.Add(theBitmap);
					}
				}
				lock ( myKeptObjects ) {
					myKeptObjects.Add(theIcon);
				}
				aFileInfo.hIcon = theIcon.Handle;
			}
			bool isExists = System.IO.File.Exists(aPath) || System.IO.Directory.Exists(aPath);
			return isExists ? new IntPtr(1) : IntPtr.Zero;
		}
	}
}
