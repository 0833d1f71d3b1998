/*
 * Wraps URL decoding as a text macro: Invoke passes the whole text to the UrlDecode string
 * extension and returns its result, with no format string.
 */
using System;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class UrlDecodeTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "URLデコード"; }
        }

        public string Summary {
            get { return "文字列を URL デコードします。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.UrlDecode; }
        }

        public string Invoke(string aTargetText) {
            return aTargetText.UrlDecode();
        }
    }
}
