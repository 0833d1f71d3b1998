/*
 * Moves the selected node of an item tree view up to the root level. It does nothing when no node
 * is selected. It shows a message instead of moving when the node is already at the root or a root
 * node has the same text.
 */
using System.Windows.Forms;

using Velvotec.Libraries.UI.Commands;
using Velvotec.Libraries.UI.Tree;
using Velvotec.Libraries.Tree;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Commands
{
    public class ItemMoveToRootCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;

        public ItemMoveToRootCommand(EnhancedTreeView<IItem> aView)
        {
            _view = aView;
        }

        private EnhancedTreeView<IItem> View
        {
            get
            {
                return _view;
            }
        }

        public override void Execute()
        {
            TreeNode SelectedNode = View.SelectedNode;
            if (SelectedNode == null)
            {
                return;
            }
            if (SelectedNode.Parent == null)
            {
                // Already it is in the root.
                MessageBox.Show("このアイテムはルートにあります。", "確認", MessageBoxButtons.OK);
                return;
            }
            // Root names must stay unique, and the check compares Text exactly, so names that
            // differ only in case still pass.
            foreach (TreeNode aNode in View.Nodes)
            {
                if (aNode.Text == SelectedNode.Text )
                {
                    MessageBox.Show("ルートに同じ名前のアイテムが存在するため移動できません。", "エラー", MessageBoxButtons.OK);
                    return ;
                }
            }

            // Remove the node from the parent node.
            SelectedNode.Remove();

            // Add the node to the root.
            View.Nodes.Add(SelectedNode);

            // The node is selected again after the move so it stays selected and is scrolled into
            // view.
            View.SelectedNode = SelectedNode;
            View.SelectedNode.EnsureVisible();
        }
    }
}
