// Stand-in for the maker's library (Velvotec.Libraries.Collections): an ordinal (code point) string comparer.
using System.Collections.Generic;

namespace Velvotec.Libraries.Collections {
	/// <summary>
	/// 文字コード順 (カルチャに依らない) で文字列を比べます。null は最初に来ます。
	/// </summary>
	public class StringComparer : IComparer<string> {
		public int Compare(string x, string y) {
			return string.CompareOrdinal(x, y);
		}
	}
}
