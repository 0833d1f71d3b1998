/*
 * Wraps HTML decoding as a selectable text macro: Invoke hands the whole text to the HtmlDecode
 * string extension and returns its result, and the macro takes no format string.
 */
using System;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class HtmlDecodeTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "HTMLデコード"; }
        }

        public string Summary {
            get { return "文字列を HTML デコードします。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.HtmlDecode; }
        }

        public string Invoke(string aTargetText) {
            return aTargetText.HtmlDecode();
        }
    }
}
