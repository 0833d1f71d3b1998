/*
 * Strips leading and trailing whitespace from each line of a text. Invoke walks the lines that
 * TextModel yields, trims each one, joins them with Environment.NewLine, and then removes the
 * newline left after the last line.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Security.Cryptography;
using System.Web;
using System.Text;

using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Text;

using W = Windows.APIs;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class TrimTextMacro : ITextMacro {
        public string JapaneseName {
            get { return "トリム"; }
        }
        public string Summary {
            get { return "行の前後にある空白を削除します。"; }
        }
        public bool IsSupportStringFormat {
            get { return false; }
        }
        public TextMacroKind Kind {
            get { return TextMacroKind.Trim; }
        }
        public string Invoke(string aTargetText) {
            TextModel model = new TextModel(aTargetText);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < model.Count; i ++){
                TextLineModel line = model[i];
                sb.AppendLine(line.Text.Trim());
            }
            // AppendLine also ends the last line, so that newline is cut here. For example, with a
            // CRLF newline, lines " a " and "b " give "a\r\nb" rather than "a\r\nb\r\n".
            if (sb.ToString().EndsWith(Environment.NewLine)) {
                return sb.ToString().Substring(0, sb.ToString().Length - Environment.NewLine.Length);
            } else {
                return sb.ToString();
            }
        }
    }
}
