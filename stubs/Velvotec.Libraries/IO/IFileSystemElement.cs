// Stand-in for the maker's library (Velvotec.Libraries.IO): what files and folders have in common.
using System;

namespace Velvotec.Libraries.IO {
	public interface IFileSystemElement {
		string FullName { get; }
		DateTime LastWriteTime { get; }
	}
}
