/*
 * A text macro that lowercases its input with invariant culture rules, reporting the name
 * "小文字へ変換", a summary and the ToLower kind. Input that is empty or only whitespace after trimming
 * is returned exactly as given.
 */
using System;

using Velvotec.Applications.Aqulina.Properties;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Macros
{
    /// <summary>
    /// 文字列を小文字へ変換するマクロのオブジェクト
    /// </summary>
    [Serializable]
    public class ToLowerTextMacro : ITextMacro
    {

        #region " Properties "

            /// <summary>
            /// マクロの日本語名
            /// </summary>
            public string JapaneseName {
                get {
                    return "小文字へ変換";
                }
            }

            /// <summary>
            /// マクロの概要
            /// </summary>
            public string Summary {
                get {
                    return "小文字へ変換します。";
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
                get { return TextMacroKind.ToLower; }
            }
        #endregion

        /// <summary>
        /// テキスト文字列を取得して返す
        /// <para>トリミング処理を行い空なら指定された文字列そのままを返す</para>
        /// </summary>
        /// <param name="aTargetText">展開場所に埋め込まれた現在のクリップボード文字列</param>
        /// <returns>テキスト文字列の取得</returns>
        public string Invoke( string aTargetText ) {

            //指定された文字列が空の場合
            if ( aTargetText.Trim().IsEmpty() ) {
                // The original string is returned, not the trimmed one, so "  " stays "  ".
                return aTargetText;
            }

            // Invariant rules keep the result independent of the current culture, e.g. "ABC"
            // becomes "abc" on every machine.
            return aTargetText.ToLowerInvariant();
        }
    }
}
