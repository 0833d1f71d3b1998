// Stand-in for the maker's library (Velvotec.Libraries.UI.Tree): moving the nodes of an EnhancedTreeView<T> by drag and drop.
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Libraries.Tree;

namespace Velvotec.Libraries.UI.Tree {
	/// <summary>
	/// Support() attaches the view's ItemDrag, DragEnter, DragOver and DragDrop, Unsupport()
	/// detaches them. A node is dragged with its subtree and dropped into a folder node, or onto
	/// the empty area for the top level. Subclasses change what a drop does by overriding
	/// OnDragOver and OnDragDrop.
	/// </summary>
	public class TreeViewDragDropSuppoter<T> {
		private readonly EnhancedTreeView<T> myView;
		private bool myIsSupported;
		private bool myIsEnableShowErrorMessage = true;

		public TreeViewDragDropSuppoter(EnhancedTreeView<T> aView) {
			myView = aView;
		}

		public EnhancedTreeView<T> View {
			get { return myView; }
		}

		/// <summary>移動できないドロップでメッセージを表示するかどうか (既定 true)。</summary>
		public bool IsEnableShowErrorMessage {
			get { return myIsEnableShowErrorMessage; }
			set { myIsEnableShowErrorMessage = value; }
		}

		public void Support() {
			if ( myIsSupported ) {
				return;
			}
			myView.ItemDrag += viewOnItemDrag;
			myView.DragEnter += viewOnDragOver;
			myView.DragOver += viewOnDragOver;
			myView.DragDrop += viewOnDragDrop;
			myIsSupported = true;
		}

		public void Unsupport() {
			if ( !myIsSupported ) {
				return;
			}
			myView.ItemDrag -= viewOnItemDrag;
			myView.DragEnter -= viewOnDragOver;
			myView.DragOver -= viewOnDragOver;
			myView.DragDrop -= viewOnDragDrop;
			myIsSupported = false;
		}

		/// <summary>ドラッグ中のノードを移動できる位置なら Move、そうでなければ None にします。</summary>
		protected virtual void OnDragOver(object aSender, DragEventArgs anArgs) {
			var theSource = draggedNode(anArgs);
			anArgs.Effect = theSource != null && isMovable(theSource, targetNode(anArgs)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		/// <summary>ドラッグしたノードをドロップ先のフォルダ (空き領域ならトップ) へ移動します。</summary>
		protected virtual void OnDragDrop(object aSender, DragEventArgs anArgs) {
			var theSource = draggedNode(anArgs);
			if ( theSource == null ) {
				return;
			}
			var theTarget = targetNode(anArgs);
			if ( !isMovable(theSource, theTarget) ) {
				if ( myIsEnableShowErrorMessage ) {
					MessageBox.Show("この位置へは移動できません。", "エラー", MessageBoxButtons.OK);
				}
				return;
			}
			theSource.Remove();
			if ( theTarget == null ) {
				myView.Nodes.Add(theSource);
			} else {
				theTarget.Nodes.Add(theSource);
				theTarget.Expand();
			}
			myView.SelectedNode = theSource;
		}

		private void viewOnItemDrag(object aSender, ItemDragEventArgs anArgs) {
			var theNode = anArgs.Item as TreeNode;
			if ( theNode == null || anArgs.Button != MouseButtons.Left ) {
				return;
			}
			myView.SelectedNode = theNode;
			myView.DoDragDrop(theNode, DragDropEffects.Move);
		}

		private void viewOnDragOver(object aSender, DragEventArgs anArgs) {
			OnDragOver(aSender, anArgs);
		}

		private void viewOnDragDrop(object aSender, DragEventArgs anArgs) {
			OnDragDrop(aSender, anArgs);
		}

		private TreeNode draggedNode(DragEventArgs anArgs) {
			var theNode = anArgs.Data.GetData(typeof(TreeNode)) as TreeNode;
			return theNode != null && theNode.TreeView == myView ? theNode : null;
		}

		private TreeNode targetNode(DragEventArgs anArgs) {
			return myView.GetNodeAt(myView.PointToClient(new Point(anArgs.X, anArgs.Y)));
		}

		/// <summary>
		/// A node moves into a folder (or the top level) that is neither itself nor below it, is
		/// not already its place, and holds no other node of the same name.
		/// </summary>
		private bool isMovable(TreeNode aSource, TreeNode aTarget) {
			if ( aTarget != null ) {
				var theElement = aTarget.Tag as TreeElement<T>;
				if ( theElement == null || theElement.Kind == TreeElementKind.Item ) {
					return false;
				}
				for ( var theNode = aTarget; theNode != null; theNode = theNode.Parent ) {
					if ( theNode == aSource ) {
						return false;
					}
				}
			}
			if ( aSource.Parent == aTarget ) {
				return false;
			}
			foreach ( TreeNode theNode in aTarget == null ? myView.Nodes : aTarget.Nodes ) {
				if ( theNode.Text == aSource.Text ) {
					return false;
				}
			}
			return true;
		}
	}
}
