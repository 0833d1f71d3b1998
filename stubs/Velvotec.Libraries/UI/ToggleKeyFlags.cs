// Stand-in for the maker's library (Velvotec.Libraries.UI): the modifier keys held with a key.
using System;

namespace Velvotec.Libraries.UI {
	[Flags]
	public enum ToggleKeyFlags {
		Alt = 0x0001,
		Control = 0x0002,
		Shift = 0x0004,
		Windows = 0x0008,
	}
}
