/*
 * Empties a selected folder node after an OK/Cancel confirmation, clearing both the underlying
 * tree element and the node's child view nodes so model and view stay in step; with no selection
 * or a leaf selected, nothing happens.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Libraries.Tree;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Tree;
    using System.Windows.Forms;

    public class TreeNodeChildClearCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        public TreeNodeChildClearCommand( EnhancedTreeView<IItem> aView )
        {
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
            // The selected node is expected to carry its TreeElement<IItem> in Tag; any other Tag
            // gives null here, and the Kind check then throws.
            var selectedElement = selectedNode.Tag as TreeElement<IItem>;
            if ( selectedElement.Kind == TreeElementKind.Value )//葉を選択してたら無視
                return;
            DialogResult confirmResult = MessageBox.Show( "指定されたフォルダの中身全てを削除してもよろしいですか？", "確認", MessageBoxButtons.OKCancel );
            if ( confirmResult == DialogResult.Cancel )
                return;
            // Only Cancel aborts; after OK the element's contents are cleared first, then the
            // displayed children.
            selectedElement.Clear();
            if ( selectedNode.Nodes != null && 0 < selectedNode.Nodes.Count )
            {
                selectedNode.Nodes.Clear();
            }
        }
    }
}
