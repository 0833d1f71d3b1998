/*
 * Values choosing how a form is shown when it is deactivated.
 */
namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// 非アクティブ時のフォームの表示方法を表す値を定義します。
    /// </summary>
    public enum DeactivFormViewKind
    {
        None,
        Transparent,
        Close,
    }
}
