// Stand-in for the Windows host (Windows.APIs.Shell32): the file information SHGetFileInfoW fills in.
using System;
using System.Runtime.InteropServices;

namespace Windows.APIs.Shell32 {
	[StructLayout(LayoutKind.Sequential)]
	public struct SHFILEINFOW {
		/// <summary>ファイルのアイコンのハンドル (Icon.FromHandle で開けます)。</summary>
		public IntPtr hIcon;
	}
}
