/*
 * Adds text before and after lines through a modal input form. The selected text initialises the
 * form, and when the user confirms, the string the form builds replaces the selection.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using Velvotec.Assertions;
    using Velvotec.Libraries.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 文字列行の前後を装飾するマクロを表現します。
    /// </summary>
    [Serializable]
    public class StartEndDecorationTextMacro : ITextMacro {
        #region プロパティ

        /// <summary>
        /// 日本語名
        /// </summary>
        public string JapaneseName {
            get { return "文字列行の前後を装飾"; }
        }

        /// <summary>
        /// 概要説明
        /// </summary>
        public string Summary {
            get { return "文字列行の前後に文字列を挿入します。"; }
        }

        /// <summary>
        /// 出力の書式指定文字列をサポートするか
        /// </summary>
        public bool IsSupportStringFormat { get { return false; } }

        public TextMacroKind Kind {
            get { return TextMacroKind.StartEndDecoration; }
        }

        #endregion

        #region メソッド

        public string Invoke(string aTargetText) {
            // The form is disposed when this method returns.
            using var form = new StartEndDecorationTextInputForm();
            form.InitializeBy(aTargetText);
            // The dialog blocks until closed; Build is called only afterwards, while the form is
            // still alive before its disposal at the end of the method.
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
                return form.Build();
            // Cancelling or closing the dialog returns the input unchanged.
            return aTargetText;
        }

        #endregion
    }
}
