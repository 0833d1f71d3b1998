/*
 * Hands out text macros in two ways: Macros builds one shared list of instances on first read and
 * returns that same list on every later read, while CreateMacro builds a new instance for a given
 * TextMacroKind. Both cover the same 22 kinds, so a macro added to one needs adding to the other.
 * Because the list is shared, any change made to it through Macros is seen by every later caller.
 */
using System;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Collections;

namespace Velvotec.Applications.Aqulina.Macros {
	/// <summary>
	/// テキストマクロの供給を提供します。
	/// </summary>
    [Serializable]
    public static class TextMacroProvider {
        /// <summary>
        /// Null until Macros is first read; after that it holds the same list for the rest of the
        /// process.
        /// </summary>
        private static List<ITextMacro> _macros;
        public static List<ITextMacro> Macros {
            get {
                if (_macros == null) {
                    // Callers that enumerate Macros see the entries in this order, starting with
                    // the no-op macro.
                    _macros = new List<ITextMacro>() {
                        new NoneTextMacro(),
                        new DateTimeTextMacro(),
                        new SortTextMacro(),
                        new RandomSortTextMacro(),
                        new UrlEncodeTextMacro(),
                        new UrlDecodeTextMacro(),
                        new HtmlEncodeTextMacro(),
                        new HtmlDecodeTextMacro(),
                        new ToLowerTextMacro(),
                        new ToUpperTextMacro(),
                        new ToHankakuTextMacro(),
                        new ToZenkakuTextMacro(),
                        new EncryptTextMacro(),
                        new DecryptTextMacro(),
                        new ToHiraganaTextMacro(),
                        new ToKatakanaTextMacro(),
                        new TrimTextMacro(),
                        new RemoveDuplicateTextMacro(),
                        new RemoveEmptyLineTextMacro(),
                        new CountTextMacro(),
                        new StartEndDecorationTextMacro(),
                        new NumberingTextMacro()
                    };
                }
                return _macros;
            }
        }

		/// <summary>
		/// テキストマクロを生成し返します。
		/// </summary>
        public static ITextMacro CreateMacro(TextMacroKind aKind) {
            // Every call returns a fresh object, unlike the shared entries in Macros; note that
            // CountCharacter maps to CountTextMacro, whose name differs from the kind.
            switch (aKind) {
                case TextMacroKind.DateTime:
                    return new DateTimeTextMacro();

                case TextMacroKind.Sort:
                    return new SortTextMacro();

                case TextMacroKind.RandomSort:
                    return new RandomSortTextMacro();

                case TextMacroKind.UrlEncode:
                    return new UrlEncodeTextMacro();

                case TextMacroKind.UrlDecode:
                    return new UrlDecodeTextMacro();

                case TextMacroKind.HtmlEncode:
                    return new HtmlEncodeTextMacro();

                case TextMacroKind.HtmlDecode:
                    return new HtmlDecodeTextMacro();

                case TextMacroKind.ToLower:
                    return new ToLowerTextMacro();

                case TextMacroKind.ToUpper:
                    return new ToUpperTextMacro();

                case TextMacroKind.ToHankaku:
                    return new ToHankakuTextMacro();

                case TextMacroKind.ToZenkaku:
                    return new ToZenkakuTextMacro();

                case TextMacroKind.Encrypt:
                    return new EncryptTextMacro();

                case TextMacroKind.Decrypt:
                    return new DecryptTextMacro();

                case TextMacroKind.ToHiragana:
                    return new ToHiraganaTextMacro();

                case TextMacroKind.ToKatakana:
                    return new ToKatakanaTextMacro();

                case TextMacroKind.Trim:
                    return new TrimTextMacro();

                case TextMacroKind.RemoveDuplicate:
                    return new RemoveDuplicateTextMacro();

                case TextMacroKind.RemoveEmptyLine:
                    return new RemoveEmptyLineTextMacro();

                case TextMacroKind.CountCharacter:
                    return new CountTextMacro();

                case TextMacroKind.StartEndDecoration:
                    return new StartEndDecorationTextMacro();

                case TextMacroKind.Numbering:
                    return new NumberingTextMacro();

                case TextMacroKind.None:
                    return new NoneTextMacro();
            }
            // Reached only for a kind with no case above, such as a value cast from an integer
            // outside the enum, which the caller receives as InvalidOperationException.
            throw new InvalidOperationException();

        }
    }
}
