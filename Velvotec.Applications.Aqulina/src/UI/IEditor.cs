/*
 * Declares an editor for Aqulina data: InitializeBy loads the edited object's data and
 * ValueChanged reports value changes; BuildData is obsolete as an error, so calling it fails
 * compilation.
 */
using System;

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// Aqulina全般で使用するデータの情報を編集するためのインターフェイスを提供します。
    /// </summary>
    public interface IEditor
    {
        /// <summary>
        /// 編集用のデータに編集対象のオブジェクトのデータを設定します。
        /// </summary>
        /// <param name="aSourceObject">設定元となる編集対象のオブジェクト</param>
        void InitializeBy(object aSourceObject);

        /// <summary>
        /// 編集用のデータを取得します。編集用のデータに編集対象のオブジェクトのデータが入力されていない場合は例外を発生します。
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        object BuildData();

        event EventHandler<EventArgs> ValueChanged;
    }
}
