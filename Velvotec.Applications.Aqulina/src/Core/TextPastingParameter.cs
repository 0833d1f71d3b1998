using System;
using Velvotec.Applications.Aqulina.Macros;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// テキスト貼り付けの "$名前$" ひとつ分のパラメータです。値を作るマクロの種類、
    /// 書式指定文字列、貼り付け時に入力フォームで編集させるかどうかを保持します。
    /// </summary>
    /// <remarks>
    /// 作成後は変更しません。エディタは行を編集するたびに新しいインスタンスへ差し替えるので、
    /// List.Clone で複製した操作同士が同じインスタンスを共有しても互いに影響しません。
    /// </remarks>
    [Serializable]
    public class TextPastingParameter
    {
        #region フィールド
        private readonly string _name;
        private readonly TextMacroKind _kind;
        private readonly string _formatString;
        private readonly bool _isEditable;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="aName">"$" で囲まれたパラメータ名です。</param>
        /// <param name="aKind">値に適用するマクロの種類です。</param>
        /// <param name="aFormatString">書式指定に対応するマクロへ渡す書式指定文字列です。</param>
        /// <param name="anIsEditable">貼り付け時に入力フォームで編集させるかどうかです。</param>
        public TextPastingParameter(string aName, TextMacroKind aKind, string aFormatString, bool anIsEditable)
        {
            _name = aName ?? "";
            _kind = aKind;
            _formatString = aFormatString ?? "";
            _isEditable = anIsEditable;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// パラメータ名を取得します。
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// 値に適用するマクロの種類を取得します。
        /// </summary>
        public TextMacroKind Kind
        {
            get { return _kind; }
        }

        /// <summary>
        /// 書式指定文字列を取得します。
        /// </summary>
        public string FormatString
        {
            get { return _formatString; }
        }

        /// <summary>
        /// 貼り付け時に入力フォームで値を編集させるかどうかを取得します。
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
        }

        /// <summary>
        /// マクロが書式指定文字列に対応しているかどうかを取得します。対応している場合、
        /// 値は名前ではなく <see cref="FormatString"/> から作られます(例: 日時)。
        /// </summary>
        public bool IsSupportStringFormat
        {
            get { return TextMacroProvider.CreateMacro(_kind).IsSupportStringFormat; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// このパラメータのマクロを指定した文字列に適用した結果を返します。
        /// </summary>
        /// <param name="aTargetText">マクロを適用する文字列です。</param>
        public string Macro(string aTargetText)
        {
            return TextMacroProvider.CreateMacro(_kind).Invoke(aTargetText ?? "");
        }

        /// <summary>
        /// "$名前$" の形で返します。
        /// </summary>
        public override string ToString()
        {
            return "$" + _name + "$";
        }
        #endregion
    }
}
