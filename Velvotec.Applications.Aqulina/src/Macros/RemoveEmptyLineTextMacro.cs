/*
 * Drops blank lines from the text and rejoins the remaining lines, each followed by
 * Environment.NewLine.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using System.Text;
    using Velvotec.Assertions;
    using Velvotec.Libraries.Collections;
    using Velvotec.Libraries.Text;

    /// <summary>
    /// 空行削除を行うマクロを表現します。
    /// </summary>
    [Serializable]
    public class RemoveEmptyLineTextMacro : ITextMacro {
        #region プロパティ

        /// <summary>
        /// 日本語名
        /// </summary>
        public string JapaneseName {
            get { return "空行削除"; }
        }

        /// <summary>
        /// 概要説明
        /// </summary>
        public string Summary {
            get { return "文字列を含まない空の行を削除します。"; }
        }

        /// <summary>
        /// 出力の書式指定文字列をサポートするか
        /// </summary>
        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.RemoveEmptyLine; }
        }

        #endregion

        #region メソッド

        public string Invoke(string aTargetText) {
            var model = new TextModel(aTargetText);
            var list = new List<string>();
            foreach (TextLineModel line in model) {
                // Trim removes whitespace, so a line of only spaces or tabs counts as empty and is
                // dropped too; "a", "  ", "b" keeps "a" and "b".
                if (line.Text.Trim() != "") {
                    list.Add(line.Text);
                }
            }

            var builder = new StringBuilder();

            foreach (var line in list) {
                builder.Append(line + System.Environment.NewLine);
            }

            // Unlike the duplicate-removal macro, the trailing newline is kept, so the output ends
            // with a line break; if every line was blank the result is an empty string.
            return builder.ToString();
        }

        #endregion
    }
}
