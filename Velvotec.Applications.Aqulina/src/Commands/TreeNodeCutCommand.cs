/*
 * Puts the selected node on the shared TreeNodeClipboard and then detaches it from the view, so a
 * later paste can insert a clone of it; without a selection nothing happens.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Applications.Aqulina.Data;
    using Velvotec.Assertions;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Tree;

    public class TreeNodeCutCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodeCutCommand( EnhancedTreeView<IItem> aView )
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
            // The clipboard is set before removal, so the detached node stays reachable for
            // pasting.
            TreeNodeClipboard.TreeNode = selectedNode;
            // A top-level node has a null Parent and sits in the view's own Nodes collection, so
            // it is removed there; deeper nodes are removed from their parent's collection.
            var parent = selectedNode.Parent;
            if ( parent == null )
            {
                View.Nodes.Remove( selectedNode );
                return;
            }
            parent.Nodes.Remove( selectedNode );
        }
    }
}
