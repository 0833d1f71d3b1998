/*
 * Adds a new operation, chosen by a display name, to an operation container in the item tree, then
 * rebuilds the right-hand panel to show that container's editor. Execute finds or creates the
 * container node, AppendOperation adds the operation to the container's list and lays out the
 * editor panel, and createOperation turns the name into an operation object. When no leaf is
 * selected, ItemAppendCommand runs first and must leave its new node selected, because the code
 * reads View.SelectedNode straight after it.
 */
namespace Velvotec.Applications.Aqulina.Commands
{
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Applications.Aqulina.Operations;
    using Velvotec.Applications.Aqulina.UI;
    using Velvotec.Libraries.Collections;
    using Velvotec.Libraries.Tree;
    using Velvotec.Libraries.UI;
    using Velvotec.Libraries.UI.Commands;
    using Velvotec.Libraries.UI.Layouts;
    using Velvotec.Libraries.UI.Tree;
    using System.Windows.Forms;

    public class OperationAppendCommand : Command
    {
        private readonly EnhancedTreeView<IItem> _view;
        /// <summary>
        /// Display name matched in createOperation; any name not listed there yields a text-pasting
        /// operation.
        /// </summary>
        private readonly string _operationName;
        private readonly ExtendablePanel _rightPanel;
        public OperationAppendCommand( string anOperationName, EnhancedTreeView<IItem> aView, ExtendablePanel aRightPanel )
        {
            _operationName = anOperationName;
            _view = aView;
            _rightPanel = aRightPanel;
        }

        public ExtendablePanel RightPanel
        {
            get { return _rightPanel; }
        }
        private EnhancedTreeView<IItem> View
        {
            get { return _view; }
        }
        private string OperationName
        {
            get { return _operationName; }
        }
        public override void Execute()
        {
            var selectedNode = View.SelectedNode;
            if ( selectedNode == null )
            {
                var preCmd = new ItemAppendCommand( "オペレーションコンテナ", View );
                preCmd.Execute();
                var operationRootElement = View.SelectedNode.Tag as TreeElement<IItem>;
                AppendOperation( operationRootElement );
                return;
            }
            var selectedElement = selectedNode.Tag as TreeElement<IItem>;
            // A selected leaf is used as the operation container itself; a selected folder is not
            // used, and a fresh container is appended and then filled instead.
            if ( selectedElement.Kind == TreeElementKind.Value )//葉をクリック
            {
                AppendOperation( selectedElement );
            }
            else//木をクリック
            {
                var preCmd = new ItemAppendCommand( "オペレーションコンテナ", View );
                preCmd.Execute();
                selectedElement = View.SelectedNode.Tag as TreeElement<IItem>;
                AppendOperation( selectedElement );
            }
        }
        private void AppendOperation( TreeElement<IItem> aSelectedElement )
        {
            RightPanel.SuspendLayout();
            IOperation newOp = createOperation();
            // The leaf's value must be an OperationContainerItem; the as-cast yields null for any
            // other item, and the Add on the next line then throws.
            var operationContainer = aSelectedElement.Value as OperationContainerItem;
            operationContainer.Operations.Add( newOp );
            var bindingPanel = operationContainer.CreateBindingControl() as ExtendablePanel;

            var newOperationEditor = new OperationEditorContainer();
            newOperationEditor.Set( newOp.CreateBindingControl(), newOp.SymbolBitmap );

            // The editor and the binding panel both take the right panel's current width, so the
            // WidthFit layout starts from the visible surface.
            int panelViewSurfaceWidth = RightPanel.Width;
            newOperationEditor.Width = panelViewSurfaceWidth;
            bindingPanel.Width = panelViewSurfaceWidth;
            bindingPanel.Controls.Add( newOperationEditor, LinearLayoutControlKind.WidthFit );
            bindingPanel.Controls.LastItem.Visible = false;
            // The right panel holds one binding panel at a time, so its old contents are cleared
            // before the new one is added.
            RightPanel.Controls.Clear();
            RightPanel.Controls.Add( bindingPanel );
            RightPanel.ResumeLayout();
            newOperationEditor.VisibleDownButton = false;
            bindingPanel.Controls.RemoveLast();

            newOperationEditor.VisibleDownButton = false;
            // Maxの高さを取得
            int maxHeight = 0;
            // The panel height is fitted to the lowest child edge plus 4 pixels; children ending
            // at 30 and 75 give a height of 79.
            foreach ( Control ctrl in bindingPanel.Controls )
            {
                if ( maxHeight < ctrl.Bottom )
                    maxHeight = ctrl.Bottom;
            }
            bindingPanel.Height = ( maxHeight + 4 );

            RightPanel.ResumeLayout();
            newOperationEditor.VisibleDownButton = false;

            {
                // The last child must be an OperationEditorContainer or this cast throws; its down
                // button is hidden so the final editor shows none.
                var lastControl = ( OperationEditorContainer )bindingPanel.Controls[bindingPanel.Controls.Count - 1];
                lastControl.VisibleDownButton = false;
            }
        }

        private IOperation createOperation()
        {
            switch ( OperationName )
            {
                case "テキスト貼付":
                    return new TextPastingOperation();
                case "プロセス":
                    return new ProcessOperation2();
                case "キーストローク":
                    return new KeyStrokeOperation();
                case "待ち時間":
                    return new WaitOperation();
            }
            // Unknown names fall back to the same operation as the first case instead of failing.
            return new TextPastingOperation();
        }
    }
}
