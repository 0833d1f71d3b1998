using System;

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// Wing-In Popupの表示場所を表す値を定義します。
    /// </summary>
    [Serializable()]
    public enum WindowShowLocationKind
    {
        /// <summary>
        /// ユーザが手動で決定する
        /// </summary>
        Manual,
        /// <summary>
        /// マウスがフォームの左上に来るよう調整して表示
        /// </summary>
        MouseLocation,
        /// <summary>
        /// フォームをスクリーンの真ん中に表示
        /// </summary>
        Center
    }
}
