/*
 * Helpers for a WinForms TreeView whose node Tags hold TreeElement<IItem> objects. CloneStructure
 * copies a node branch recursively and rebuilds the matching element tree from the nodes as shown.
 * AppendNewNode first makes the node's text unique through GetNewName, then inserts it. Both
 * methods pick the target collection by the same rule: the root when nothing is selected, the
 * selected item's parent (or the root if it has none), or the selected container's own children.
 */
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Tree;

namespace Velvotec.Applications.Aqulina.UI
{
	public static class TreeNodeUtility
	{
		/// <summary>
		/// 引数のツリーノードツリー構造をクローンします。
		/// </summary>
		/// <param name="aSourceNode">コピー元のツリーノード。</param>
		/// <returns>構造をクローンしたコピー先のツリーノード。</returns>
		public static TreeNode CloneStructure(TreeNode aSourceNode)
		{
			// Only the text and both image indices are carried over; other node properties such as
			// checked state or colours are not.
			TreeNode outTreeNode = new TreeNode(aSourceNode.Text, aSourceNode.ImageIndex, aSourceNode.SelectedImageIndex);

			outTreeNode.Nodes.Clear();

			// The clone is emptied right after copying, so its children are exactly the cloned
			// child elements added in the loop below.
			outTreeNode.Tag = ((TreeElement<IItem>)aSourceNode.Tag).Clone();
			// The element takes its name and children from the nodes as shown, so an exported
			// branch holds what the view holds.
			((TreeElement<IItem>)outTreeNode.Tag).Name = aSourceNode.Text;
			((TreeElement<IItem>)outTreeNode.Tag).Clear();

			foreach (TreeNode node in aSourceNode.Nodes)
			{
				// Recursion goes as deep as the branch; each level returns a node whose Tag
				// already holds its own rebuilt element.
				TreeNode clonedChildNode = CloneStructure(node);

				outTreeNode.Nodes.Add(clonedChildNode);
				((TreeElement<IItem>)outTreeNode.Tag).Add((TreeElement<IItem>)clonedChildNode.Tag);
			}

			return outTreeNode;
		}

		/// <summary>
		/// 一覧に新しいツリーノードを選択されているノードに加えます。
		/// </summary>
		/// <param name="aView">新しいツリーノードの要素を加えるツリービューの参照。</param>
		/// <param name="aNewNode">追加する新しいツリーノードの参照。</param>
		public static void AppendNewNode(TreeView aView, TreeNode aNewNode)
		{
			// The name is checked against the same collection the branches below add to, so the
			// inserted node does not repeat a sibling's text.
			aNewNode.Text = GetNewName(aView, aNewNode.Text);

			if (aView.SelectedNode == null)
			{
				aView.Nodes.Add(aNewNode);
				return;
			}
			TreeElement<IItem> element = (TreeElement<IItem>)aView.SelectedNode.Tag;
			TreeNode parentNode = aView.SelectedNode.Parent;

			// An Item cannot hold children, so the new node goes beside it; any other kind
			// receives the node as a child.
			if (element.Kind == TreeElementKind.Item)
			{
				if (parentNode == null)
				{
					aView.Nodes.Add(aNewNode);
					return;
				}
				parentNode.Nodes.Add(aNewNode);
			}
			else
			{
				aView.SelectedNode.Nodes.Add(aNewNode);
			}
		}

		/// <summary>
		/// 重複しない新しい名称を取得します。
		/// </summary>
		/// <param name="aView">名称を新しい名称を設定する対象のツリービュー。</param>
		/// <param name="aNewName">新しいノード文字。</param>
		/// <returns>重複しない新しい文字。</returns>
		public static string GetNewName(TreeView aView, string aNewName)
		{
			string baseName = aNewName;
			int count = 1;
			int i;
			TreeNode node;

			//ルートが選ばれている場合
			if (aView.SelectedNode == null)
			{
				for (i = 0; i < aView.Nodes.Count; i++)
				{
					node = aView.Nodes[i];

					if (node.Text == aNewName)
					{
						// Candidates are baseName plus a counter. Example: with siblings "New" and
						// "New (1)", the name "New" becomes "New (1)", which also matches, and
						// then becomes "New (2)", which is returned.
						aNewName = baseName + " (" + count + ")";
						count++;
						// The loop's i++ brings i back to 0, so each new candidate is checked
						// again against every sibling, including those before the match.
						i = -1;
					}
				}
				// With no match the name comes back unchanged; an empty collection also returns it
				// as given.
				return aNewName;
			}

			//ノードが選ばれている場合
			TreeNode selectedNode = aView.SelectedNode;
			TreeNode parentNode = selectedNode.Parent;
			TreeElement<IItem> element = (TreeElement<IItem>)aView.SelectedNode.Tag;

			if (element.Kind == TreeElementKind.Item)
			{
				//ルートにアイテムが追加される場合
				if (parentNode == null)
				{
					for (i = 0; i < aView.Nodes.Count; i++)
					{
						node = aView.Nodes[i];

						if (node.Text == aNewName)
						{
							aNewName = baseName + " (" + count + ")";
							count++;
							i = -1;
						}
					}
					return aNewName;
				}

				for (i = 0; i < parentNode.Nodes.Count; i++)
				{
					node = parentNode.Nodes[i];

					if (node.Text == aNewName)
					{
						aNewName = baseName + " (" + count + ")";
						count++;
						i = -1;
					}
				}
				return aNewName;
			}

			for (i = 0; i < selectedNode.Nodes.Count; i++)
			{
				node = selectedNode.Nodes[i];

				if (node.Text == aNewName)
				{
					aNewName = baseName + " (" + count + ")";
					count++;
					i = -1;
				}
			}
			return aNewName;
		}
	}
}
