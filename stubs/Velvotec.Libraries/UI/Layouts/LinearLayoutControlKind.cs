// Stand-in for the maker's library (Velvotec.Libraries.UI.Layouts): how LinearLayoutEngine sizes one child (the default value keeps the child's own size).
namespace Velvotec.Libraries.UI.Layouts
{
    public enum LinearLayoutControlKind
    {
        /// <summary>幅をコンテナの表示幅 (余白を除く) に合わせる。</summary>
        WidthFit = 1,
    }
}
