/*
 * Wraps URL encoding as a text macro: Invoke calls HttpUtility.UrlEncode, which encodes as UTF-8
 * and turns spaces into plus signs, so "a b&c" becomes "a+b%26c".
 */
using System;
using System.Web;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class UrlEncodeTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "URLエンコード"; }
        }

        public string Summary {
            get { return "文字列を URL エンコードします。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.UrlEncode; }
        }

        public string Invoke(string aTargetText) {
            return HttpUtility.UrlEncode(aTargetText);
        }

    }
}
