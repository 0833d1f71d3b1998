/*
 * A text macro that converts its input with the ToHankaku extension, reporting the name "半角", a
 * summary and the ToHankaku kind. It performs no trimming or empty check and does not support
 * string formatting.
 */
using System;

using Velvotec.Applications.Aqulina.Properties;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Macros
{
    /// <summary>
    /// 文字列を半角へ変換するマクロのオブジェクト
    /// </summary>
    [Serializable]
	public class ToHankakuTextMacro : ITextMacro
    {

        #region " Properties "

            /// <summary>
            /// マクロの日本語名
            /// </summary>
            public string JapaneseName {
                get {
                    return "半角";
                }
            }

            /// <summary>
            /// マクロの概要
            /// </summary>
            public string Summary {
                get {
                    return "文字列を半角へ変換します。";
                }
            }

            /// <summary>
            /// 文字列置換類に対応しているマクロかどうか
            /// </summary>
            public bool IsSupportStringFormat { get { return false; } }

            /// <summary>
            /// TextMacroKindの種別
            /// </summary>
            public TextMacroKind Kind {
                get { return TextMacroKind.ToHankaku; }
            }

        #endregion

        /// <summary>
        /// テキスト文字列を取得して返す
        /// </summary>
        /// <param name="aTargetText">展開場所に埋め込まれた現在のクリップボード文字列</param>
        /// <returns>テキスト文字列の取得</returns>
        public string Invoke( string aTargetText ) {
            // The input goes straight to the extension, so the result, including for empty input,
            // is whatever ToHankaku returns.
            return aTargetText.ToHankaku();
        }
    }
}
