/*
 * Remembers the selected tree node in the shared TreeNodeClipboard for a later paste; without a
 * selection nothing is done.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Applications.Aqulina.Data;
    using Velvotec.Assertions;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Tree;

    public class TreeNodeCopyCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodeCopyCommand( EnhancedTreeView<IItem> aView )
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
            var selectedNode = View.SelectedNode;
            if ( selectedNode == null )
                return;
            // The tree itself is left untouched; the paste command clones whatever the clipboard
            // returns at paste time.
            TreeNodeClipboard.TreeNode = selectedNode;
        }
    }
}
