/*
 * Holds at most one TreeNode in a static slot shared by the whole application; setting null
 * empties it, and HasTreeNode is true exactly when a non-null node is held.
 */
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Data
{
	/// <summary>
	/// ツリービューノードクリップボード
	/// </summary>
	public static class TreeNodeClipboard
	{

		#region " Properties "

			/// <summary>
			/// 保持しているツリービューのノード
			/// </summary>
			public static TreeNode TreeNode {
				get {

					// Both branches return the field, so the getter simply returns whatever was
					// last set.
					if ( _treeNode == null ) {
						return null;
					}

					return _treeNode;
				}
				set {
					_treeNode = value;
				}
			}

			/// <summary>
			/// ツリービューのノードを保持しているかどうか
			/// </summary>
			public static bool HasTreeNode {
				get {
					// True when a node is held; false before any assignment and after null is
					// assigned.
					return (TreeNode == null) == false;
				}
			}

		#endregion

		#region " Fields "

			/// <summary>保持しているツリービューのノード</summary>
			private static System.Windows.Forms.TreeNode _treeNode;
		#endregion
	}
}
