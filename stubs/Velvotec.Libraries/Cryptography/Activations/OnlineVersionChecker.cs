// Stand-in for the maker's library (Velvotec.Libraries.Cryptography.Activations): the online version check, which contacts nothing and finds no newer version.
using System;

namespace Velvotec.Libraries.Cryptography.Activations {
	public class OnlineVersionChecker {
		public OnlineVersionChecker(string anExecutablePath, string anApplicationName, Version aVersion, string anUrl) {
		}

		/// <summary>新しい版があるか調べます。どこにも接続せず、新しい版は見つかりません (false)。</summary>
		public bool Check() {
			return false;
		}
	}
}
