/*
 * Reports the length of the given text in a message box, both as a character count and as its
 * Shift-JIS byte count. It hands the text back unchanged, so applying the macro never edits it.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 文字列カウントを行うマクロを表現します。
    /// </summary>
    [Serializable]
    public class CountTextMacro : ITextMacro {

        #region プロパティ

        /// <summary>
        /// 日本語名
        /// </summary>
        public string JapaneseName {
            get { return "文字数の表示"; }
        }

        /// <summary>
        /// 概要説明
        /// </summary>
        public string Summary {
            get { return "選択している文字数を表示します。"; }
        }

        /// <summary>
        /// 出力の書式指定文字列をサポートするか
        /// </summary>
        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.CountCharacter; }
        }

        #endregion

        #region メソッド

        public string Invoke(string aTargetText) {
            // 文字数を計算
            var count = aTargetText.Length;
            // Shift-JISのバイト数を調べる
            var byteCount = Encoding.GetEncoding("shift-jis").GetByteCount(aTargetText);

            MessageBox.Show("文字数は " + count + " ( " + byteCount + " バイト)です。");

            return aTargetText;
        }

        #endregion
    }
}
