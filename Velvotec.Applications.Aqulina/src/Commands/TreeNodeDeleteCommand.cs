/*
 * Removes the selected node from the tree view after an OK/Cancel confirmation, which is skipped
 * while Shift is held.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Assertions;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Devices;
    using Velvotec.Libraries.UI.Tree;
    using System;
    using System.Windows.Forms;

    public class TreeNodeDeleteCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodeDeleteCommand( EnhancedTreeView<IItem> aView )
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
            DialogResult confirmResult;
            // The confirmation comes before the selection check, so with no selected node the
            // dialog still appears and OK then does nothing.
            if ( !Keyboard.IsToggledShiftKey )
            {
                confirmResult = MessageBox.Show( "選択している項目を削除してもよろしいですか？" + Environment.NewLine
                                                + Environment.NewLine + "※ Shiftキーを押しながら削除するとこのダイアログは表示されません。", "確認", MessageBoxButtons.OKCancel );
                if ( confirmResult == DialogResult.Cancel )
                    return;
            }
            // Only the view node is removed here; unlike TreeNodeChildClearCommand, no TreeElement
            // is cleared.
            var selectedNode = View.SelectedNode;
            if ( selectedNode != null )
            {
                var parent = selectedNode.Parent;
                // Top-level nodes have a null Parent and are removed from the view's root
                // collection; deeper nodes are removed from their parent's Nodes.
                if ( parent == null )
                {
                    View.Nodes.Remove( selectedNode );
                    return;
                }
                parent.Nodes.Remove( selectedNode );
            }
        }
    }
}
