// Stand-in for the maker's library (Velvotec.Libraries.Text): keyword matchers for the search (wildcard, Google-like syntax, regular expression).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Velvotec.Libraries.Text {
	/// <summary>対象が条件に合うかを判定します。</summary>
	public interface IPredicator<T> {
		bool IsMatch(T aTarget);
	}

	/// <summary>
	/// ワイルドカード: '*' は任意の文字の並び (空も可)、'?' は任意の一文字、ほかの文字はそのまま。
	/// 大文字と小文字を区別せず、対象のどこか一部に合えば合致です ("a*c" は "xabcx" に合います)。
	/// </summary>
	public class WildCardPredicator : IPredicator<string> {
		private const RegexOptions myOptions = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline;
		// Matched through the static Regex.IsMatch, whose cache spares re-parsing when the
		// same keyword is tried on every element.
		private readonly string myRegexPattern;

		public WildCardPredicator(string aPattern) {
			var theBuilder = new StringBuilder();
			foreach (char theChar in aPattern ?? "") {
				if (theChar == '*') {
					theBuilder.Append(".*");
				} else if (theChar == '?') {
					theBuilder.Append('.');
				} else {
					theBuilder.Append(Regex.Escape(theChar.ToString()));
				}
			}
			myRegexPattern = theBuilder.ToString();
		}

		public bool IsMatch(string aTarget) {
			return aTarget != null && Regex.IsMatch(aTarget, myRegexPattern, myOptions);
		}
	}

	/// <summary>
	/// Google 風の構文: 空白で区切った語はすべて含まれること、"-語" は含まれないこと、
	/// "引用符 で囲んだ句" は句のまま含まれること、語 OR 語 はどちらかが含まれること。
	/// 大文字と小文字を区別しません。語が無ければ何にでも合います。
	/// The search form turns spaces into '*' before searching ("foo -bar" arrives as
	/// "foo*-bar"), so outside quotes '*' separates terms like a space; inside a term or phrase
	/// '*' (any run) and '?' (one character) are wildcards.
	/// </summary>
	public class GoogleSearchSyntaxPredicator : IPredicator<string> {
		private sealed class Term {
			public WildCardPredicator Predicator;
			public bool IsExcluded;

			public bool IsMatch(string aTarget) {
				return Predicator.IsMatch(aTarget) != IsExcluded;
			}
		}

		// AND of clauses, each clause an OR of terms.
		private readonly List<List<Term>> myClauses = new List<List<Term>>();

		public GoogleSearchSyntaxPredicator(string aKeyword) {
			var theIsOrNext = false;
			foreach (var theToken in tokenize(aKeyword ?? "")) {
				var theText = theToken.Key;
				var theIsQuoted = theToken.Value;
				if (!theIsQuoted && theText == "OR") {
					theIsOrNext = myClauses.Count != 0;
					continue;
				}
				var theTerm = new Term();
				if (theText.StartsWith("-") && (theIsQuoted || theText.Length > 1)) {
					theTerm.IsExcluded = true;
					theText = theText.Substring(1);
				}
				if (theText.Length == 0) {
					continue;
				}
				theTerm.Predicator = new WildCardPredicator(theText);
				if (theIsOrNext) {
					myClauses[myClauses.Count - 1].Add(theTerm);
				} else {
					myClauses.Add(new List<Term> { theTerm });
				}
				theIsOrNext = false;
			}
		}

		public bool IsMatch(string aTarget) {
			if (aTarget == null) {
				return false;
			}
			foreach (var theClause in myClauses) {
				if (!theClause.Exists(theTerm => theTerm.IsMatch(aTarget))) {
					return false;
				}
			}
			return true;
		}

		// Tokens split at white space and '*'; a double-quoted part (its spaces kept) belongs to the token
		// it starts in, e.g. -"a b" gives ("-a b", quoted). An unclosed quote runs to the end.
		private static IEnumerable<KeyValuePair<string, bool>> tokenize(string aKeyword) {
			var theBuilder = new StringBuilder();
			var theIsQuoted = false;
			var theIsInQuote = false;
			foreach (char theChar in aKeyword) {
				if (theChar == '"') {
					theIsInQuote = !theIsInQuote;
					theIsQuoted = true;
				} else if ((char.IsWhiteSpace(theChar) || theChar == '*') && !theIsInQuote) {
					if (theBuilder.Length != 0 || theIsQuoted) {
						yield return new KeyValuePair<string, bool>(theBuilder.ToString(), theIsQuoted);
					}
					theBuilder.Clear();
					theIsQuoted = false;
				} else {
					theBuilder.Append(theChar);
				}
			}
			if (theBuilder.Length != 0 || theIsQuoted) {
				yield return new KeyValuePair<string, bool>(theBuilder.ToString(), theIsQuoted);
			}
		}
	}

	/// <summary>
	/// 正規表現 (大文字と小文字を区別しません)。対象のどこか一部に合えば合致です。
	/// 正しくないパターンは例外を投げず、何にも合いません。
	/// </summary>
	public class RegularExpressionSyntaxPredicator : IPredicator<string> {
		private const RegexOptions myOptions = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
		private readonly string myPattern;

		public RegularExpressionSyntaxPredicator(string aPattern) {
			myPattern = aPattern ?? "";
			try {
				// Parses the pattern (through Regex's cache of recent patterns).
				Regex.IsMatch("", myPattern, myOptions);
			} catch (ArgumentException) {
				myPattern = null;
			}
		}

		public bool IsMatch(string aTarget) {
			return myPattern != null && aTarget != null && Regex.IsMatch(aTarget, myPattern, myOptions);
		}
	}
}
