// Stand-in for the maker's library (Velvotec.Libraries): extensions of String (tests, splitting, new lines, HTML/URL, calculation, width and kana conversion).
using System;
using System.IO;
using System.Text;
using System.Web;

namespace Velvotec.Libraries {
	public static class StringExtender {

		#region 判定

		/// <summary>一文字以上あり、すべてが英字 (A-Z, a-z) であるかを返します。</summary>
		public static bool IsAlphabetOnly(this string aText) {
			if (string.IsNullOrEmpty(aText)) {
				return false;
			}
			foreach (char theChar in aText) {
				if (!((theChar >= 'A' && theChar <= 'Z') || (theChar >= 'a' && theChar <= 'z'))) {
					return false;
				}
			}
			return true;
		}

		/// <summary>一文字以上の文字を持つかを返します (空白も文字に数えます)。</summary>
		public static bool HasCharacter(this string aText) {
			return !string.IsNullOrEmpty(aText);
		}

		public static bool Is(this string aText, string anOther) {
			return string.Equals(aText, anOther, StringComparison.Ordinal);
		}

		public static bool Has(this string aText, string aPart) {
			return aText != null && aPart != null && aText.IndexOf(aPart, StringComparison.Ordinal) >= 0;
		}

		public static bool IsContains(this string aText, string aPart) {
			return Has(aText, aPart);
		}

		/// <summary>null または長さ 0 であるかを返します。</summary>
		public static bool IsEmpty(this string aText) {
			return string.IsNullOrEmpty(aText);
		}

		public static bool IsNull(this string aText) {
			return aText == null;
		}

		/// <summary>前後の空白を除くと空になるか (null も含む) を返します。</summary>
		public static bool IsEmptyByTrimmed(this string aText) {
			return aText == null || aText.Trim().Length == 0;
		}

		#endregion

		#region 変形

		/// <summary>aRemoved をすべて取り除きます。</summary>
		public static string Remove(this string aText, string aRemoved) {
			if (string.IsNullOrEmpty(aText) || string.IsNullOrEmpty(aRemoved)) {
				return aText;
			}
			return aText.Replace(aRemoved, "");
		}

		/// <summary>改行 (\r\n, \r, \n) を空白一つに置き換えます。</summary>
		public static string NewLineToSpace(this string aText) {
			if (aText == null) {
				return null;
			}
			return aText.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
		}

		/// <summary>改行 (\r\n, \r, \n) を Environment.NewLine にそろえます。</summary>
		public static string NormalizeNewLine(this string aText) {
			if (aText == null) {
				return null;
			}
			return aText.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Environment.NewLine);
		}

		/// <summary>
		/// aSeparator で区切ります (空の区切りも残します)。空文字列からは空のリストを返します。
		/// </summary>
		public static Collections.List<string> Split(this string aText, string aSeparator) {
			var theList = new Collections.List<string>();
			if (string.IsNullOrEmpty(aText)) {
				return theList;
			}
			if (string.IsNullOrEmpty(aSeparator)) {
				theList.Add(aText);
				return theList;
			}
			theList.AddRange(aText.Split(new[] { aSeparator }, StringSplitOptions.None));
			return theList;
		}

		/// <summary>
		/// 行 (\r\n, \n, \r 区切り) に分けます。末尾の改行の後ろは行に数えません。
		/// </summary>
		public static Collections.List<string> Lines(this string aText) {
			var theList = new Collections.List<string>();
			if (aText == null) {
				return theList;
			}
			using (var theReader = new StringReader(aText)) {
				string theLine;
				while ((theLine = theReader.ReadLine()) != null) {
					theList.Add(theLine);
				}
			}
			return theList;
		}

		/// <summary>
		/// 後ろから aFrom を探し、その直後から次の aTo の手前までを返します。
		/// aFrom が空か見つからなければ先頭から、aTo が空か見つからなければ末尾までです。
		/// 例: @"C:\a\b.txt".GetInnerFromBack(@"\", "") は "b.txt"。
		/// </summary>
		public static string GetInnerFromBack(this string aText, string aFrom, string aTo) {
			if (aText == null) {
				return null;
			}
			var theStart = 0;
			if (!string.IsNullOrEmpty(aFrom)) {
				var theIndex = aText.LastIndexOf(aFrom, StringComparison.Ordinal);
				if (theIndex >= 0) {
					theStart = theIndex + aFrom.Length;
				}
			}
			var theEnd = aText.Length;
			if (!string.IsNullOrEmpty(aTo)) {
				var theIndex = aText.IndexOf(aTo, theStart, StringComparison.Ordinal);
				if (theIndex >= 0) {
					theEnd = theIndex;
				}
			}
			return aText.Substring(theStart, theEnd - theStart);
		}

		#endregion

		#region 計算

		/// <summary>
		/// 式を計算します (System.Data.DataTable.Compute)。式が正しくなければ例外を投げます。
		/// </summary>
		public static object Evaluate(this string anExpression) {
			if (string.IsNullOrWhiteSpace(anExpression)) {
				throw new ArgumentException("式がありません。", nameof(anExpression));
			}
			using (var theTable = new System.Data.DataTable()) {
				var theResult = theTable.Compute(anExpression, null);
				if (theResult == null || theResult is DBNull) {
					throw new InvalidOperationException("式の値が求まりません: " + anExpression);
				}
				return theResult;
			}
		}

		#endregion

		#region HTML / URL

		public static string HtmlEncode(this string aText) {
			return HttpUtility.HtmlEncode(aText);
		}

		public static string HtmlDecode(this string aText) {
			return HttpUtility.HtmlDecode(aText);
		}

		public static string UrlDecode(this string aText) {
			return HttpUtility.UrlDecode(aText, Encoding.UTF8);
		}

		#endregion

		#region 半角・全角、ひらがな・カタカナ

		// 半角カタカナ U+FF61-U+FF9F に順に対応する全角文字。
		private const string myFullKana =
			"。「」、・ヲァィゥェォャュョッー" +
			"アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
		// 濁点付きの全角カタカナと、その清音。
		private const string myVoicedKana = "ガギグゲゴザジズゼゾダヂヅデドバビブベボヴヷヺ";
		private const string myVoicedBase = "カキクケコサシスセソタチツテトハヒフヘホウワヲ";
		// 半濁点付きの全角カタカナと、その清音。
		private const string mySemiVoicedKana = "パピプペポ";
		private const string mySemiVoicedBase = "ハヒフヘホ";
		private const char myHalfVoicedMark = '\uFF9E';
		private const char myHalfSemiVoicedMark = '\uFF9F';

		private static char toHalfKana(char aFullKana) {
			var theIndex = myFullKana.IndexOf(aFullKana);
			return theIndex < 0 ? aFullKana : (char)(0xFF61 + theIndex);
		}

		/// <summary>英数記号・空白・カタカナを半角にします (濁音は二文字になります)。</summary>
		public static string ToHankaku(this string aText) {
			if (aText == null) {
				return null;
			}
			var theBuilder = new StringBuilder(aText.Length);
			foreach (char theChar in aText) {
				int theVoiced;
				if (theChar == '\u3000') {
					theBuilder.Append(' ');
				} else if (theChar >= '\uFF01' && theChar <= '\uFF5E') {
					theBuilder.Append((char)(theChar - 0xFEE0));
				} else if ((theVoiced = myVoicedKana.IndexOf(theChar)) >= 0) {
					theBuilder.Append(toHalfKana(myVoicedBase[theVoiced])).Append(myHalfVoicedMark);
				} else if ((theVoiced = mySemiVoicedKana.IndexOf(theChar)) >= 0) {
					theBuilder.Append(toHalfKana(mySemiVoicedBase[theVoiced])).Append(myHalfSemiVoicedMark);
				} else if (theChar == '\u3099') {
					theBuilder.Append(myHalfVoicedMark);
				} else if (theChar == '\u309A') {
					theBuilder.Append(myHalfSemiVoicedMark);
				} else {
					theBuilder.Append(toHalfKana(theChar));
				}
			}
			return theBuilder.ToString();
		}

		/// <summary>英数記号・空白・半角カタカナを全角にします (濁点・半濁点は前の文字と合わせます)。</summary>
		public static string ToZenkaku(this string aText) {
			if (aText == null) {
				return null;
			}
			var theBuilder = new StringBuilder(aText.Length);
			for (var i = 0; i < aText.Length; i++) {
				var theChar = aText[i];
				if (theChar == ' ') {
					theBuilder.Append('\u3000');
				} else if (theChar >= '\u0021' && theChar <= '\u007E') {
					theBuilder.Append((char)(theChar + 0xFEE0));
				} else if (theChar >= '\uFF61' && theChar <= '\uFF9F') {
					var theFull = myFullKana[theChar - 0xFF61];
					var theNext = i + 1 < aText.Length ? aText[i + 1] : '\0';
					int theIndex;
					if (theNext == myHalfVoicedMark && (theIndex = myVoicedBase.IndexOf(theFull)) >= 0) {
						theFull = myVoicedKana[theIndex];
						i++;
					} else if (theNext == myHalfSemiVoicedMark && (theIndex = mySemiVoicedBase.IndexOf(theFull)) >= 0) {
						theFull = mySemiVoicedKana[theIndex];
						i++;
					}
					theBuilder.Append(theFull);
				} else {
					theBuilder.Append(theChar);
				}
			}
			return theBuilder.ToString();
		}

		/// <summary>全角カタカナ (ァ-ヶ, ヽヾ) をひらがなにします。</summary>
		public static string ToHiragana(this string aText) {
			if (aText == null) {
				return null;
			}
			var theChars = aText.ToCharArray();
			for (var i = 0; i < theChars.Length; i++) {
				var theChar = theChars[i];
				if ((theChar >= '\u30A1' && theChar <= '\u30F6') || theChar == '\u30FD' || theChar == '\u30FE') {
					theChars[i] = (char)(theChar - 0x60);
				}
			}
			return new string(theChars);
		}

		/// <summary>ひらがな (ぁ-ゖ, ゝゞ) を全角カタカナにします。</summary>
		public static string ToKatakana(this string aText) {
			if (aText == null) {
				return null;
			}
			var theChars = aText.ToCharArray();
			for (var i = 0; i < theChars.Length; i++) {
				var theChar = theChars[i];
				if ((theChar >= '\u3041' && theChar <= '\u3096') || theChar == '\u309D' || theChar == '\u309E') {
					theChars[i] = (char)(theChar + 0x60);
				}
			}
			return new string(theChars);
		}

		#endregion
	}
}
