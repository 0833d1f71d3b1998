/*
 * Inserts a copy of the node held in TreeNodeClipboard into the view and leaves the clipboard
 * content in place, so the same node can be pasted repeatedly.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Applications.Aqulina.Data;
    using Velvotec.Applications.Aqulina.UI;
    using Velvotec.Assertions;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Tree;

    public class TreeNodePasteCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodePasteCommand( EnhancedTreeView<IItem> aView )
        {
            Expects.ForArgument.That( aView, "aView" ).InstanceIsCreated();
            _view = aView;
        }

        private EnhancedTreeView<IItem> View
        {
            get { return _view; }
        }
        public override void Execute()
        {
            if ( TreeNodeClipboard.HasTreeNode == false )
                return;
            var pastingNode = TreeNodeClipboard.TreeNode;
            // A structural clone is inserted, not the stored node itself, which may still sit in
            // the tree after a copy, and a WinForms node cannot belong to two trees; where the
            // clone lands is left to TreeNodeUtility.AppendNewNode.
            var newNode = TreeNodeUtility.CloneStructure( pastingNode );
            TreeNodeUtility.AppendNewNode( View, newNode );
        }
    }
}
