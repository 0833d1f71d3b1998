// Stand-in for the Windows host (Windows.APIs.User32): window message identifiers.
namespace Windows.APIs.User32 {
	public enum WindowsMessageKind {
		/// <summary>選択しているテキストをクリップボードへコピーさせるメッセージ。</summary>
		WM_COPY = 0x0301,
	}
}
