// Stand-in for the Windows host (Windows.APIs.User32): the modifier flags of a hot key (values of user32's MOD_* constants).
using System;

namespace Windows.APIs.User32 {
	[Flags]
	public enum ModufuerKind {
		Alt = 0x0001,
		Control = 0x0002,
		Shift = 0x0004,
		WindowsKey = 0x0008,
	}
}
