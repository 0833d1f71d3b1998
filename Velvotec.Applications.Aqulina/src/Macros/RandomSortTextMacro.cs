/*
 * Shuffles the lines of the selected text: Invoke splits it with the Lines extension, reorders
 * that list in place with Shuffle, and joins the lines again.
 */
using System;
using System.Text;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;

namespace Velvotec.Applications.Aqulina.Macros {
	/// <summary>
	/// ランダムソートの処理を提供します。
	/// </summary>
    [Serializable]
    public class RandomSortTextMacro : ITextMacro {

        public string JapaneseName {
            get { return "ランダムソート"; }
        }

        public string Summary {
            get { return "選択した文字列の行をランダムに並べ替えます。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.RandomSort; }
        }

        public string Invoke(string aTargetText) {
            List<string> lines = aTargetText.Lines();

			lines.Shuffle();

            StringBuilder sb = new StringBuilder();

            // AppendLine adds a newline after every line, the last one included, so the result
            // always ends in a newline unless the list is empty, which gives an empty string.
            foreach (string line in lines) {
                sb.AppendLine(line);
            }

            return sb.ToString();
        }

    }
}
