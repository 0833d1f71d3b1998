// Stand-in for the maker's library (Velvotec.Libraries.Tree): the kind of a tree element; callers name the two kinds in several ways, so the names are aliases.
namespace Velvotec.Libraries.Tree {
	public enum TreeElementKind {
		/// <summary>子を持つ要素 (フォルダ)。既定の種類です。</summary>
		Branch = 0,
		Group = Branch,
		/// <summary>値を持つ末端の要素 (アイテム)。</summary>
		Item = 1,
		Leaf = Item,
		Value = Item,
		Information = Item,
	}
}
