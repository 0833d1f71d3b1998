// Stand-in for the Windows host (Windows.APIs.Shell32): what SHGetFileInfoW is asked to fill (shell32's SHGFI_* values).
using System;

namespace Windows.APIs.Shell32 {
	[Flags]
	public enum ShellFileInfoFlags : uint {
		SHGFI_ICON = 0x000000100,
	}
}
