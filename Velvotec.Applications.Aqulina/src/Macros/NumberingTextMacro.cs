/*
 * Inserts sequential numbers at line heads by handing all the work to a modal input form. The
 * selected text seeds the form, and the form's Build result replaces it only when the user
 * confirms.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using Velvotec.Assertions;
    using Velvotec.Libraries.Text;
    using Velvotec.Libraries;
    using System.Windows.Forms;

    /// <summary>
    /// ナンバリングを行うことを表現します。
    /// </summary>
    [Serializable]
    public class NumberingTextMacro : ITextMacro {
        #region プロパティ

        /// <summary>
        /// 日本語名
        /// </summary>
        public string JapaneseName {
            get { return "ナンバリング"; }
        }

        /// <summary>
        /// 概要説明
        /// </summary>
        public string Summary {
            get { return "行頭に連番を挿入します。"; }
        }

        /// <summary>
        /// 出力の書式指定文字列をサポートするか
        /// </summary>
        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.Numbering; }
        }

        #endregion

        #region メソッド

        public string Invoke(string aTargetText) {
            // The form is disposed when this method returns.
            using var form = new NumberingTextMacroInputForm();
            form.InitializeBy(aTargetText);
            // ShowDialog blocks until the form closes, so Build runs only after the user has
            // finished setting options.
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
                return form.Build();
            // Any result other than OK, such as cancelling or closing the window, leaves the text
            // exactly as passed in.
            return aTargetText;
        }

        #endregion
    }
}
