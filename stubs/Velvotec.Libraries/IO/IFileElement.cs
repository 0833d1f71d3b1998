// Stand-in for the maker's library (Velvotec.Libraries.IO): what a file, a shortcut and an internet shortcut have in common.
namespace Velvotec.Libraries.IO {
	public interface IFileElement {
		string Name { get; }
		string FullName { get; }
		/// <summary>The extension without its dot, e.g. "lnk".</summary>
		string Extension { get; }
		bool IsShortcut { get; }
		bool IsInternetShortcut { get; }
	}
}
