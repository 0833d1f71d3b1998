/*
 * Declares a cloneable operation: implementers supply a symbol image, act through Operate and
 * build a binding control; EditControl is obsolete as an error, so using it fails compilation.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// Aqulina上での操作を表すインターフェイスを提供します。
    /// </summary>
    public interface IOperation : ICloneable
    {

        #region プロパティ

        /// <summary>
        /// 操作の種類を表す画像を取得します。
        /// </summary>
        Bitmap SymbolBitmap { get; }

        /// <summary>
        /// 編集用のコントロールを取得します。
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        Control EditControl { get; }

        #endregion

        #region メソッド

        /// <summary>
        /// 操作を実行します。
        /// </summary>
        void Operate();

        /// <summary>
        /// Typed Clone; implementers still owe ICloneable.Clone returning object.
        /// </summary>
        IOperation Clone();

        Control CreateBindingControl();

        #endregion

    }
}
