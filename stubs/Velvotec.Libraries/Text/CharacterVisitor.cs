// Stand-in for the maker's library (Velvotec.Libraries.Text): a cursor that walks a text character by character.
using System;

namespace Velvotec.Libraries.Text {
	/// <summary>
	/// The cursor starts before the first character, like an enumerator: MoveNext() steps onto the
	/// next character, HasNext tells whether one is left. MoveTo stays put when the current
	/// character already matches, and goes past the end when nothing matches ahead.
	/// IsContains and CurrentText look at the text from the current character on.
	/// </summary>
	public class CharacterVisitor {
		private readonly string myText;
		private int myIndex = -1;

		public CharacterVisitor(string aText) {
			myText = aText ?? "";
		}

		/// <summary>次の文字があるか。</summary>
		public bool HasNext {
			get { return myIndex + 1 < myText.Length; }
		}

		/// <summary>現在の文字。範囲の外なら '\0'。</summary>
		public char Current {
			get { return (0 <= myIndex && myIndex < myText.Length) ? myText[myIndex] : '\0'; }
		}

		/// <summary>現在の文字から末尾までの文字列。</summary>
		public string CurrentText {
			get { return myText.Substring(startIndex); }
		}

		private int startIndex {
			get { return Math.Min(Math.Max(myIndex, 0), myText.Length); }
		}

		public void MoveNext() {
			if (myIndex < myText.Length) {
				myIndex++;
			}
		}

		/// <summary>現在の文字から先で最初に aText が始まる位置へ進みます。無ければ末尾の先へ。</summary>
		public void MoveTo(string aText) {
			var theIndex = string.IsNullOrEmpty(aText) ? -1 : myText.IndexOf(aText, startIndex, StringComparison.Ordinal);
			myIndex = theIndex < 0 ? myText.Length : theIndex;
		}

		/// <summary>現在の文字から先で最初の aChar へ進みます。無ければ末尾の先へ。</summary>
		public void MoveTo(char aChar) {
			var theIndex = myText.IndexOf(aChar, startIndex);
			myIndex = theIndex < 0 ? myText.Length : theIndex;
		}

		/// <summary>現在の文字から先に aText があるか。</summary>
		public bool IsContains(string aText) {
			return aText != null && myText.IndexOf(aText, startIndex, StringComparison.Ordinal) >= 0;
		}
	}
}
