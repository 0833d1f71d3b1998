// Stand-in for the maker's library (Velvotec.Libraries.UI.Layouts): how LinearLayoutEngine lines up a container's children.
namespace Velvotec.Libraries.UI.Layouts
{
    public enum LinearLayoutKind
    {
        /// <summary>上から下へ、コレクションの順に縦に積む。</summary>
        Vertical,
        /// <summary>コレクションの順に、各コントロールを前のコントロールの下端へ付けて積む (最後の要素が最も下)。</summary>
        BottomUp,
    }
}
