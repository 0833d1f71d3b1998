// Stand-in for the maker's library (Velvotec.Libraries.UI.Tree): moving the nodes of an EnhancedTreeView<T> by drag and drop.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Tree {
	/// <summary>
	/// Support() attaches the view's ItemDrag, DragEnter, DragOver and DragDrop, Unsupport()
	/// detaches them. A node is dragged with its subtree; what a drag over and a drop do is left
	/// to the subclasses, which override OnDragOver and OnDragDrop.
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

		protected virtual void OnDragOver(object aSender, DragEventArgs anArgs) {
		}

		protected virtual void OnDragDrop(object aSender, DragEventArgs anArgs) {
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
	}
}
