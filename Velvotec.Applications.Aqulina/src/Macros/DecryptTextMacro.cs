/*
 * A text macro that turns text back into plain text through Cryptor.Decrypt, with the fixed
 * Japanese name "復号化", a summary and the Decrypt kind. Invoke sets Cryptor's key string from the
 * same literal EncryptTextMacro uses before each call, so text produced by that macro decrypts
 * with this one.
 */
using System;

using Velvotec.Libraries.Data;

namespace Velvotec.Applications.Aqulina.Macros
{
    /// <summary>
    /// 暗号化された文字列を復号化するマクロのオブジェクト
    /// </summary>
    [Serializable]
	public class DecryptTextMacro : ITextMacro
    {

        #region " Properties "

            /// <summary>
            /// マクロの日本語名
            /// </summary>
            public string JapaneseName {
                get {
                    return "復号化";
                }
            }

            /// <summary>
            /// マクロの概要
            /// </summary>
            public string Summary {
                get {
                    return "Aqulinaによって暗号化された文字列を復元します。";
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
                get { return TextMacroKind.Decrypt; }
            }

        #endregion

        /// <summary>
        /// テキスト文字列を取得して返す
        /// </summary>
        /// <returns>テキスト文字列の取得</returns>
        public string Invoke( string aTargetText ) {
            // Setting the key right before decrypting ties the result to this key string, whatever
            // key was set on Cryptor last.
            Cryptor.ChangeKeyString( "<ENCRYPTION_KEY>" );
            return Cryptor.Decrypt( aTargetText );
        }
    }
}
