/*
 * A text macro that encrypts text through Cryptor after setting Cryptor's key string from a fixed
 * literal, the same one DecryptTextMacro uses. It reports the name "暗号化", a summary and the
 * Encrypt kind, and does not support string formatting.
 */
using System;
using Velvotec.Libraries.Data;

namespace Velvotec.Applications.Aqulina.Macros
{
    /// <summary>
    /// 文字列を暗号化する
    /// </summary>
    [Serializable]
	public class EncryptTextMacro : ITextMacro
    {

        #region " Properties "

            /// <summary>
            /// マクロの日本語名
            /// </summary>
            public string JapaneseName {
                get {
                    return "暗号化";
                }
            }

            /// <summary>
            /// マクロの概要
            /// </summary>
            public string Summary {
                get {
                    return "文字列を暗号化します。";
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
                get { return TextMacroKind.Encrypt; }
            }

        #endregion

        /// <summary>
        /// テキスト文字列を取得して返す
        /// </summary>
        /// <param name="aTargetText">展開場所に埋め込まれた現在のクリップボード文字列</param>
        /// <returns>テキスト文字列の取得</returns>
        public string Invoke( string aTargetText ) {
            Cryptor.ChangeKeyString( "<ENCRYPTION_KEY>" );
            // Every space in the encrypted output becomes '+', so "ab cd" would come out as
            // "ab+cd"; DecryptTextMacro passes its input to Cryptor.Decrypt without reversing
            // this.
            return Cryptor.Encrypt( aTargetText ).Replace( " " , "+" );
        }
    }
}
