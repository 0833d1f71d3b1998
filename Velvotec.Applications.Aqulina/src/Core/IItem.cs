using System;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// Contract for an editable entry that can be a folder; ICloneable is inherited, so
    /// implementers must also satisfy the untyped Clone alongside the typed one.
    /// </summary>
    public interface IItem : ICloneable
    {
        #region プロパティ

        /// <summary>
        /// アイテムの名前を取得または設定します。
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 編集用コントロールを取得します。
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        Control EditControl { get; }

        /// <summary>
        /// フォルダであるかどうかを示す値を取得します。
        /// </summary>
        bool IsFolder { get; }

        #endregion

        #region メソッド

        /// <summary>
        /// このインスタンスの複製を返します。
        /// </summary>
        /// <returns></returns>
        IItem Clone();

        /// <summary>
        /// 編集用のコントロールに関する情報をもとに、アイテムに情報を反映します。
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        void InitializeByControls();

        /// <summary>
        /// データバインディング用のコントロールを生成します。
        /// </summary>
        /// <returns></returns>
        Control CreateBindingControl();

        #endregion
    }
}
