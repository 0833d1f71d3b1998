/*
 * Text macro that converts its input to hiragana. The properties supply its Japanese label,
 * summary and kind tag, and report no string-format support.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Security.Cryptography;
using System.Web;
using Velvotec.Libraries;

using W = Windows.APIs;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class ToHiraganaTextMacro : ITextMacro {
        public string JapaneseName {
            get { return "ひらがな"; }
        }
        public string Summary {
            get { return "ひらがなへ変換します。"; }
        }
        public bool IsSupportStringFormat {
            get { return false; }
        }
        public TextMacroKind Kind {
            get { return TextMacroKind.ToHiragana; }
        }
        /// <summary>
        /// The conversion is done entirely by the ToHiragana string extension, with nothing added
        /// here.
        /// </summary>
        public string Invoke(string aTargetText) {
            return aTargetText.ToHiragana();
        }
    }
}
