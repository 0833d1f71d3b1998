/*
 * Wraps HTML encoding as a selectable text macro: Invoke hands the whole text to the HtmlEncode
 * string extension and returns its result, and the macro takes no format string.
 */
using System;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class HtmlEncodeTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "HTMLエンコード"; }
        }

        public string Summary {
            get { return "文字列を HTML エンコードします。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.HtmlEncode; }
        }

        public string Invoke(string aTargetText) {
            return aTargetText.HtmlEncode();
        }
    }
}
