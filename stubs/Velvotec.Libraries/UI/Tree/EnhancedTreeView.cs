// Stand-in for the maker's library (Velvotec.Libraries.UI.Tree): a tree view that shows a TreeModel<T>.
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Libraries.Tree;

namespace Velvotec.Libraries.UI.Tree {
	/// <summary>
	/// Each node shows one TreeElement&lt;T&gt;: Tag is the element (InitializeBy shows copies of
	/// the model's elements), Text its Name. Its images
	/// are 0 a closed folder, 1 an open folder (folders, by the view's default image indexes;
	/// blank placeholders) and 2 ItemBitmap (item nodes). Node moves by dragging come from
	/// DragDropSuppoter, which the constructor creates and switches on.
	/// </summary>
	public class EnhancedTreeView<T> : TreeView {
		private const int FolderImageIndex = 0;
		private const int OpenedFolderImageIndex = 1;
		private const int ItemImageIndex = 2;
		private readonly ImageList myImageList;
		private TreeViewDragDropSuppoter<T> myDragDropSuppoter;

		public EnhancedTreeView() {
			myImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
			for ( var i = 0; i < 3; i++ ) {
				myImageList.Images.Add(new Bitmap(16, 16));
			}
			this.ImageList = myImageList;
			this.ImageIndex = FolderImageIndex;
			this.SelectedImageIndex = OpenedFolderImageIndex;
			myDragDropSuppoter = new TreeViewDragDropSuppoter<T>(this);
			myDragDropSuppoter.Support();
		}

		/// <summary>アイテム (フォルダでない要素) のノードの画像。</summary>
		public Bitmap ItemBitmap {
			get { return (Bitmap)myImageList.Images[ItemImageIndex]; }
			set {
				if ( value != null ) {
					myImageList.Images[ItemImageIndex] = value;
				}
			}
		}

		/// <summary>ドラッグ＆ドロップを扱うもの。差し替えたものの Support() は呼び出し側が行います。</summary>
		public TreeViewDragDropSuppoter<T> DragDropSuppoter {
			get { return myDragDropSuppoter; }
			set { myDragDropSuppoter = value; }
		}

		/// <summary>
		/// ノードをすべてモデルの要素の複製から作り直します。編集は複製に対して行われ、モデルは
		/// そのまま残ります。
		/// </summary>
		public void InitializeBy(TreeModel<T> aModel) {
			this.BeginUpdate();
			try {
				this.Nodes.Clear();
				foreach ( var theElement in aModel.RootElements ) {
					this.Nodes.Add(createNode((TreeElement<T>)theElement.Clone()));
				}
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Adds the model's root elements (with their subtrees) to the selected folder; beside the
		/// selected item when an item is selected; at the top level when nothing is selected. A
		/// name already used in that place gets " (1)", " (2)", … appended.
		/// </summary>
		public void AppendToSelectedNode(TreeModel<T> aModel) {
			var theParent = this.SelectedNode;
			if ( theParent != null && isItem(theParent) ) {
				theParent = theParent.Parent;
			}
			var theNodes = theParent == null ? this.Nodes : theParent.Nodes;
			foreach ( var theElement in aModel.RootElements ) {
				theElement.Name = uniqueName(theNodes, theElement.Name);
				theNodes.Add(createNode(theElement));
			}
			if ( theParent != null ) {
				theParent.Expand();
			}
		}

		/// <summary>
		/// Gives a node without its own selected image the opened folder (Mono's TreeView does not
		/// keep the view's SelectedImageIndex).
		/// </summary>
		protected override void OnBeforeSelect(TreeViewCancelEventArgs anArgs) {
			if ( anArgs.Node != null && anArgs.Node.SelectedImageIndex < 0 ) {
				anArgs.Node.SelectedImageIndex = OpenedFolderImageIndex;
			}
			base.OnBeforeSelect(anArgs);
		}

		private TreeNode createNode(TreeElement<T> anElement) {
			var theNode = new TreeNode(anElement.Name) { Tag = anElement };
			bool isItem = anElement.Kind == TreeElementKind.Item;
			theNode.ImageIndex = isItem ? ItemImageIndex : FolderImageIndex;
			theNode.SelectedImageIndex = isItem ? ItemImageIndex : OpenedFolderImageIndex;
			foreach ( var theChild in anElement.ChildElements ) {
				theNode.Nodes.Add(createNode(theChild));
			}
			return theNode;
		}

		private static bool isItem(TreeNode aNode) {
			var theElement = aNode.Tag as TreeElement<T>;
			return theElement != null && theElement.Kind == TreeElementKind.Item;
		}

		private static string uniqueName(TreeNodeCollection aNodes, string aName) {
			string theName = aName;
			for ( int theCount = 1; hasText(aNodes, theName); theCount++ ) {
				theName = aName + " (" + theCount + ")";
			}
			return theName;
		}

		private static bool hasText(TreeNodeCollection aNodes, string aText) {
			foreach ( TreeNode theNode in aNodes ) {
				if ( theNode.Text == aText ) {
					return true;
				}
			}
			return false;
		}
	}
}
