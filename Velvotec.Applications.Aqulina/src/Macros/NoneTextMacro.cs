/*
 * The no-op macro: Invoke returns the given string instance unchanged, so choosing this macro
 * leaves the selected text exactly as it was.
 */
using System;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class NoneTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "なし"; }
        }

        public string Summary {
            get { return "処理を行いません。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.None; }
        }

        public string Invoke(string aTargetText) {
            return aTargetText;
        }


    }
}
