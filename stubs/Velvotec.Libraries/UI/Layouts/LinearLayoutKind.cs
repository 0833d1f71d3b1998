// Stand-in for the maker's library (Velvotec.Libraries.UI.Layouts): how LinearLayoutEngine lines up a container's children.
namespace Velvotec.Libraries.UI.Layouts
{
    public enum LinearLayoutKind
    {
        /// <summary>上から下へ、コレクションの順に縦に積む。</summary>
        Vertical,
        /// <summary>下から上へ、コレクションの順に縦に積む (要素 0 が最も下)。</summary>
        BottomUp,
    }
}
