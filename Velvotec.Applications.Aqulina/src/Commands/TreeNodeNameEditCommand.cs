/*
 * Starts in-place label editing on the selected tree node and keeps that node selected; without a
 * selection nothing happens.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Assertions;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Tree;

    public class TreeNodeNameEditCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodeNameEditCommand( EnhancedTreeView<IItem> aView )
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
            if ( selectedNode != null )
            {
                // TreeNode.BeginEdit throws InvalidOperationException unless the view's LabelEdit
                // is enabled, so that must be on before this command runs.
                selectedNode.BeginEdit();
                View.SelectedNode = selectedNode;
            }
        }
    }
}
