/*
 * Edits a tree of IItem elements: the left panel hosts an EnhancedTreeView and the right panel
 * shows the binding control that the selected element's value creates. The constructor builds the
 * tree view, routes its file drops to this form's DropFile event, and fills the static
 * CommandProvider slots with commands tied to this tree view, bound to the menus, toolbar buttons
 * and context menu. Callers load data with InitializeBy, or with Edit, which reloads and then
 * selects a node by its FullPath. BuildData walks the nodes as shown back into a new
 * StoragebleTreeModel. AppendNewProcessOperation adds a root container for a file, reloads, saves
 * Manager.ItemData and clears its caches. Of the ways to close, only the File menu's close item
 * runs the save command.
 */
#region Using

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Windows.APIs.User32;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.IO;
using Shortcut = Velvotec.Libraries.IO.Shortcut;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Tree;
using Velvotec.Libraries.UI.Layouts;

#endregion

namespace Velvotec.Applications.Aqulina.Data {
    /// <summary>
    /// Editor for the item tree: the tree view on the left, the selected item's binding control on
    /// the right, and tree commands shared through CommandProvider.
    /// </summary>
    public class OperationTreeEditorForm : Form {
        /// <summary>
        /// InitializeComponent has to run first, because every panel, menu item and button used
        /// below is created there; only the tree view itself is created here.
        /// </summary>
        public OperationTreeEditorForm() {
            this.InitializeComponent();
            this.VerticalScroll.Enabled = true;
            this.VerticalScroll.Visible = true;
            StartPosition = FormStartPosition.CenterScreen;
            AutoScroll = true;
            // This tree view is not built by InitializeComponent, so it is placed in the layout
            // only when it is added to myLeftPanel further down.
            this.myMainTreeView = new EnhancedTreeView<IItem>();
            this.myMainTreeView.ItemBitmap = Manager.Resources.ItemBitmap;
            // The external supporter is built on this tree view and takes the place of the tree
            // view's own supporter, which is switched off before the swap; the new one is switched
            // on only after it is assigned.
            var dragDropSupporter = new ExternalDragDropSuppoter<IItem>(this.myMainTreeView);
            this.myMainTreeView.DragDropSuppoter.Unsupport();
            this.myMainTreeView.DragDropSuppoter = dragDropSupporter;
            // TabStop is off, so Tab skips the tree view.
            myMainTreeView.TabStop = false;
            dragDropSupporter.Support();
            // A drop on the tree view is passed on through OnDropFile, so handlers attached to
            // this form's DropFile receive the form, not the supporter, as sender.
            dragDropSupporter.DropFile += (sender, args) => this.OnDropFile(args);
            // The same context menu is also set on myLeftPanel in InitializeComponent, so
            // right-clicking the panel or the tree view opens the same menu.
            this.myMainTreeView.ContextMenuStrip = this.myTreeViewContextMenuStrip;
            this.myMainTreeView.Dock = DockStyle.Fill;
            // AllowDrop is needed for drops to reach the tree view at all; LabelEdit allows
            // renaming nodes in place.
            this.myMainTreeView.AllowDrop = true;
            this.myMainTreeView.LabelEdit = true;
            this.myMainTreeView.AfterSelect += (sender, args) => {
                this.myMainTreeView.SelectedNode = args.Node;
                // Every node's Tag must hold a TreeElement<IItem>; any other Tag throws
                // InvalidCastException here.
                TreeElement<IItem> element = (TreeElement<IItem>)args.Node.Tag;
                // CreateBindingControl is called on every selection, so reselecting a node builds
                // a new control rather than reusing the old one.
                Control control = element.Value.CreateBindingControl();
                // Leaves a 3-pixel margin on both sides: a 662-pixel panel gives a 656-pixel
                // control placed at x = 3.
                control.Width = this.myRightPanel.Width - 6;
                control.Location = new Point(3, 3);
                // Height is taken from the Bottom of the lowest child; a control with no children
                // keeps its own height.
                if (0 < control.Controls.Count) {
                    // Example: children whose Bottom values are 40 and 120 give the control a
                    // height of 120.
                    control.Height = control.Controls.Cast<Control>().Max(aChild => aChild.Bottom);
                }
                // Only one binding control is shown at a time; the previous one is removed and
                // disposed before the new one is added.
                var previousControls = this.myRightPanel.Controls.ToList();
                // ToList takes a snapshot before Clear empties the panel's collection, so the old
                // controls can still be disposed after they are removed.
                this.myRightPanel.Controls.Clear();
                previousControls.ForEach(aPrevious => aPrevious.Dispose());
                this.myRightPanel.Controls.Add(control);

                // ツールバーを更新。
                this.updateToolStripItems();

                // FullPath joins node texts with the separator taken from settings in Initialize.
                this.myStatusLabel.Text = args.Node.FullPath + " を選択しています。";
            };
            // Ctrl+C, Ctrl+V and Ctrl+X copy, paste and cut; each key press builds a new command
            // on this tree view instead of using the ones stored in CommandProvider.
            this.myMainTreeView.KeyDown += (sender, args) => {
                // args.Control is true whenever Ctrl is held, even with other modifiers, so
                // Ctrl+Shift+C also copies.
                if (args.Control) {
                    if (args.KeyCode == Keys.C) {
                        var command = new TreeNodeCopyCommand(this.myMainTreeView);
                        command.Execute();
                    } else if (args.KeyCode == Keys.V) {
                        var command = new TreeNodePasteCommand(this.myMainTreeView);
                        command.Execute();
                    } else if (args.KeyCode == Keys.X) {
                        var command = new TreeNodeCutCommand(this.myMainTreeView);
                        command.Execute();
                    }
                }
                // Delete is tested apart from the Control check, so Ctrl+Delete and Shift+Delete
                // delete too.
                if (args.KeyCode == Keys.Delete) {
                    // This builds a new command object, separate from
                    // CommandProvider.TreeEditorDeleteCommand, which the menus and buttons use.
                    var command = new TreeNodeDeleteCommand(this.myMainTreeView);
                    command.Execute();
                }
            };
            // The tree view is docked Fill inside myLeftPanel, so its width follows the panel, 327
            // pixels at design size.
            this.myLeftPanel.Controls.Add(this.myMainTreeView);
            myRightPanel.AutoScroll = true;
            // Replaces the NullLayoutEngine set in InitializeComponent, stacking the right panel's
            // controls vertically.
            this.myRightPanel.LayoutEngine = new LinearLayoutEngine(LinearLayoutKind.Vertical);

            // Commands are kept in static CommandProvider slots, so constructing another editor
            // overwrites them with commands bound to that editor's tree view and items.
            CommandProvider.TreeEditorDataExportCommand = new DataExportCommand(this.myMainTreeView);
            // InitializeComponent attaches no Click handler to these import and export items, so
            // whatever they do on click comes through Bind.
            CommandProvider.TreeEditorDataExportCommand.Bind(this.myDataExportToolStripMenuItem);
            CommandProvider.TreeEditorDataExportCommand.Bind(this.myDataExportToolStripMenuItem2);
            CommandProvider.TreeEditorDataImportCommand = new DataImportCommand(this.myMainTreeView);
            CommandProvider.TreeEditorDataImportCommand.Bind(this.myDataImportToolStripMenuItem);
            CommandProvider.TreeEditorDataImportCommand.Bind(this.myDataImportToolStripMenuItem2);
            // The save command works on Manager.ItemData.TreeModel rather than on the tree view
            // and is bound to no item; in this form only myCloseToolStripMenuItem_Click runs it.
            CommandProvider.TreeEditorSaveCommand = new DataSaveCommand(Manager.ItemData.TreeModel);

            // The recent folder, folder and operation container commands share the
            // ItemAppendCommand type and differ only in the string passed first.
            CommandProvider.TreeEditorRecentFolderCreateCommand = new ItemAppendCommand("履歴フォルダ", this.myMainTreeView);
            CommandProvider.TreeEditorRecentFolderCreateCommand.Bind(this.myRecentFolderCreateToolStripMenuItem);
            CommandProvider.TreeEditorRecentFolderCreateCommand.Bind(this.myRecentFolderAppendToolStripButton);
            CommandProvider.TreeEditorRecentFolderCreateCommand.Bind(this.myRecentFolderCreateContextToolStripMenuItem);

            CommandProvider.TreeEditorFolderCreateCommand = new ItemAppendCommand("フォルダ", this.myMainTreeView);
            CommandProvider.TreeEditorFolderCreateCommand.Bind(this.myFolderCreateToolStripMenuItem);
            CommandProvider.TreeEditorFolderCreateCommand.Bind(this.myFolderAppendToolStripButton);
            CommandProvider.TreeEditorFolderCreateCommand.Bind(this.myFolderCreateContextToolStripMenuItem);
            CommandProvider.TreeEditorOperationContainerCreateCommand = new ItemAppendCommand("オペレーションコンテナ", this.myMainTreeView);
            CommandProvider.TreeEditorOperationContainerCreateCommand.Bind(this.myOperationContainerCreateToolStripMenuItem);
            CommandProvider.TreeEditorOperationContainerCreateCommand.Bind(this.myOperationContainerAppendToolStripButton);
            CommandProvider.TreeEditorOperationContainerCreateCommand.Bind(this.myOperationContainerCreateContextToolStripMenuItem);

            // Unlike the ItemAppendCommand ones, the operation append commands also receive
            // myRightPanel as well as the tree view.
            CommandProvider.TreeEditorTextPastingOperationAppendCommand = new OperationAppendCommand("テキスト貼付", this.myMainTreeView, this.myRightPanel);
            CommandProvider.TreeEditorTextPastingOperationAppendCommand.Bind(this.myTextPastingOperationAppendToolStripMenuItem);
            CommandProvider.TreeEditorTextPastingOperationAppendCommand.Bind(this.myTextPastingOperationAppendToolStripButton);
            CommandProvider.TreeEditorTextPastingOperationAppendCommand.Bind(this.myTextPastingOperationAppendContextToolStripMenuItem);
            CommandProvider.TreeEditorProcessOperationAppendCommand = new OperationAppendCommand("プロセス", this.myMainTreeView, this.myRightPanel);
            CommandProvider.TreeEditorProcessOperationAppendCommand.Bind(this.myProcessOperationAppendToolStripMenuItem);
            CommandProvider.TreeEditorProcessOperationAppendCommand.Bind(this.myProcessOperationAppendToolStripButton);
            CommandProvider.TreeEditorProcessOperationAppendCommand.Bind(this.myProcessOperationAppendContextToolStripMenuItem);
            CommandProvider.TreeEditorKeyStrokeOperationAppendCommand = new OperationAppendCommand("キーストローク", this.myMainTreeView, this.myRightPanel);
            CommandProvider.TreeEditorKeyStrokeOperationAppendCommand.Bind(this.myKeyStrokeOperationAppendToolStripMenuItem);
            CommandProvider.TreeEditorKeyStrokeOperationAppendCommand.Bind(this.myKeyStrokeOperationAppendToolStripButton);
            CommandProvider.TreeEditorKeyStrokeOperationAppendCommand.Bind(this.myKeyStrokeOperationAppendContextToolStripMenuItem);
            CommandProvider.TreeEditorWaitOperationAppendCommand = new OperationAppendCommand("待ち時間", this.myMainTreeView, this.myRightPanel);
            // myWaitOperationAppendToolStripMenuItem2 is the context-menu entry, as
            // InitializeComponent places it there; the other commands' context entries carry
            // Context in their names.
            CommandProvider.TreeEditorWaitOperationAppendCommand.Bind(this.myWaitOperationAppendToolStripButton);
            CommandProvider.TreeEditorWaitOperationAppendCommand.Bind(this.myWaitOperationAppendToolStripMenuItem);
            CommandProvider.TreeEditorWaitOperationAppendCommand.Bind(this.myWaitOperationAppendToolStripMenuItem2);

            // Move-to-root and folder-clear have menu and context entries but no toolbar button.
            CommandProvider.TreeEditorItemMoveToRootCommand = new ItemMoveToRootCommand(this.myMainTreeView);
            CommandProvider.TreeEditorItemMoveToRootCommand.Bind(this.myItemMoveToRootToolStripMenuItem);
            CommandProvider.TreeEditorItemMoveToRootCommand.Bind(this.myItemMoveToRootContextToolStripMenuItem);
            CommandProvider.TreeEditorFolderClearCommand = new TreeNodeChildClearCommand(this.myMainTreeView);
            CommandProvider.TreeEditorFolderClearCommand.Bind(this.myFolderClearToolStripMenuItem);
            CommandProvider.TreeEditorFolderClearCommand.Bind(this.myFolderClearContextToolStripMenuItem);

            // These CommandProvider copy, paste, cut and delete commands serve the menus and
            // buttons; the KeyDown handler above creates its own instances for the shortcuts.
            CommandProvider.TreeEditorCopyCommand = new TreeNodeCopyCommand(this.myMainTreeView);
            CommandProvider.TreeEditorCopyCommand.Bind(this.myTreeNodeCopyToolStripMenuItem);
            CommandProvider.TreeEditorCopyCommand.Bind(this.myItemCopyToolStripButton);
            CommandProvider.TreeEditorCopyCommand.Bind(this.myCopyContextToolStripMenuItem);
            CommandProvider.TreeEditorPasteCommand = new TreeNodePasteCommand(this.myMainTreeView);
            CommandProvider.TreeEditorPasteCommand.Bind(this.myTreeNodePasteToolStripMenuItem);
            CommandProvider.TreeEditorPasteCommand.Bind(this.myItemPasteToolStripButton);
            CommandProvider.TreeEditorPasteCommand.Bind(this.myPasteContextToolStripMenuItem);
            CommandProvider.TreeEditorCutCommand = new TreeNodeCutCommand(this.myMainTreeView);
            CommandProvider.TreeEditorCutCommand.Bind(this.myTreeNodeCutToolStripMenuItem);
            CommandProvider.TreeEditorCutCommand.Bind(this.myItemCutToolStripButton);
            CommandProvider.TreeEditorCutCommand.Bind(this.myCutContextToolStripMenuItem);
            CommandProvider.TreeEditorDeleteCommand = new TreeNodeDeleteCommand(this.myMainTreeView);
            CommandProvider.TreeEditorDeleteCommand.Bind(this.myTreeNodeDeleteToolStripMenuItem);
            CommandProvider.TreeEditorDeleteCommand.Bind(this.myItemDeleteToolStripButton);
            CommandProvider.TreeEditorDeleteCommand.Bind(this.myDeleteContextToolStripMenuItem);
            // LabelEdit, set earlier, is what allows a node's text to be edited in place;
            // BuildData later takes that text as the element name.
            CommandProvider.TreeEditorNameEditCommand = new TreeNodeNameEditCommand(this.myMainTreeView);
            CommandProvider.TreeEditorNameEditCommand.Bind(this.myChangeNameToolStripMenuItem);
            CommandProvider.TreeEditorNameEditCommand.Bind(this.myNameEditContextToolStripMenuItem);
        }

        #region フィールド - Field...

        /// <summary>
        /// Stays null until the EventHandlers getter first runs, so a form whose DropFile is never
        /// used or raised never allocates the list.
        /// </summary>
        EventHandlerList _eventHandlers = null;

        #endregion

        #region プロパティ - Property...

        /// <summary>
        /// The list is created on first use; the only key used is "DropFile", which the event
        /// accessors and OnDropFile must spell the same way.
        /// </summary>
        private EventHandlerList EventHandlers {
            get {
                // The getter takes no lock of its own; the add and remove accessors reach it under
                // the instance lock, while OnDropFile reaches it without one.
                if (this._eventHandlers == null) {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }

        #endregion

        #region メソッド - Method...

        /// <summary>
        /// ダイアログを表示します。
        /// </summary>
        /// <returns>ダイアログ結果を返します。</returns>
        public new DialogResult ShowDialog() {
            // Reading Handle creates the window handle if needed before the foreground call. This
            // hides Form.ShowDialog with new, so a call through a Form reference skips the
            // foreground step.
            User32Api.SetForegroundWindow(this.Handle);
            // base.ShowDialog blocks until the form closes and returns the DialogResult that the
            // button and menu handlers set.
            return base.ShowDialog();
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        public void Initialize() {
            // Settings are read on every call, so calling Initialize again applies the current
            // font, separator and sort choice.
            this.myMainTreeView.Font = Manager.Settings.OperationTreeEditorFont;
            // A change of separator changes every node's FullPath, which both Edit's search and
            // the selection status text use.
            this.myMainTreeView.PathSeparator = Manager.Settings.TreeViewSeparator;
            if (Manager.Settings.IsEnabledTreeDataSort) {
                this.myMainTreeView.TreeViewNodeSorter = new AqulinaTreeNodeComparer();
                // With sorting on, the comparer decides node order, so the order BuildData reads
                // back is the sorted order, not the model's.
                this.myMainTreeView.Sort();
            } else {
                this.myMainTreeView.TreeViewNodeSorter = null;
                this.myMainTreeView.Sorted = false;
            }
        }

        /// <summary>
        /// 引数で指定したデータモデルで、初期化します。
        /// </summary>
        /// <param name="aTreeModel">ツリーデータモデルを指定します。</param>
        public void InitializeBy(TreeModel<IItem> aTreeModel) {
            // The model is loaded into the view before Initialize, so the sort applies to the
            // loaded nodes.
            this.myMainTreeView.InitializeBy(aTreeModel);
            // Initialize also resets the PathSeparator, so FullPath values are only comparable
            // after this call.
            this.Initialize();
            // Repeats the sort setup Initialize has just made, this time also setting Sorted to
            // true.
            if (Manager.Settings.IsEnabledTreeDataSort) {
                this.myMainTreeView.TreeViewNodeSorter = new AqulinaTreeNodeComparer();
                this.myMainTreeView.Sorted = true;
                this.myMainTreeView.Sort();
            } else {
                this.myMainTreeView.TreeViewNodeSorter = null;
                this.myMainTreeView.Sorted = false;
            }
            // Select moves keyboard focus to the tree view, so the Ctrl shortcuts and Delete work
            // straight after loading.
            this.myMainTreeView.Select();
            // Sums AllChildCount over the root elements for the status text: roots with 3 and 4
            // give "計 7 個の項目を読み込みました。".
            int count = 0;
            foreach (TreeElement<IItem> element in aTreeModel.RootElements) {
                count += element.AllChildCount;
            }
            // Leaves nothing selected after loading; Edit picks the node to select afterwards.
            this.myMainTreeView.SelectedNode = null;
            // An empty model gives a count of 0 and the text reports zero items.
            this.myStatusLabel.Text = "計 " + count + " 個の項目を読み込みました。";
        }


        /// <summary>
        /// オペレーションを新規追加します。
        /// </summary>
        /// <param name="aModel">追加先のツリーデータモデルを指定します。</param>
        /// <param name="aFile">起動するファイルを指定します。</param>
        public void AppendNewProcessOperation(TreeModel<IItem> aModel, IFileElement aFile) {
            // The new operation gets only its file path here; every other property keeps the value
            // its constructor gives it.
            var operation = new ProcessOperation2();
            string fileName = "";
            // For a Shortcut, both FilePath and the shown name come from TargetFile rather than
            // from the shortcut file itself.
            if (aFile is Shortcut) {
                Shortcut shortcut = (Shortcut)aFile;
                operation.FilePath = (string)shortcut.TargetFile;
                fileName = shortcut.TargetFile.Name;
            } else {
                operation.FilePath = aFile.FullName;
                fileName = aFile.Name;
            }
            // A three-character path is a drive root such as C:\, and is shown by its full path.
            if (operation.FilePath.Length.Is(3)) {
                // ドライブの名前の場合はフルパスを表示。
                fileName = operation.FilePath;
            }
            // The item and its element both get fileName, so the node text matches the FullPath
            // that Edit is given below.
            TreeElement<IItem> element = new TreeElement<IItem>(new OperationContainerItem() {
                Name = fileName, Operations = { operation }
            }, TreeElementKind.Leaf);
            // The element is a Leaf, holding the one operation created above.
            element.Name = fileName;
            // The new item always goes to the root of aModel, never under the selected node.
            aModel.RootElements.Add(element);
            // Edit reloads the view from aModel and finds the new item by fileName, which is the
            // FullPath of a root node whose text is fileName.
            this.Edit(aModel, fileName);
            // データを保存します。
            Manager.ItemData.Save();
            // 合わせてキャッシュを破棄します。
            Manager.ItemData.Caches.Clear();
        }

        /// <summary>
        /// Reloads the whole view from aModel, then selects and reveals the node whose FullPath
        /// equals aFullPath. FullPath joins node texts with the PathSeparator from settings, so
        /// aFullPath must use that separator; for a root node it is just its text. If no node
        /// matches, nothing stays selected.
        /// </summary>
        public void Edit(TreeModel<IItem> aModel, string aFullPath) {
            // The view is rebuilt from aModel before the search, so the search sees aModel's nodes
            // rather than what was on screen before.
            this.InitializeBy(aModel);
            if (this.myMainTreeView == null) { return; }
            // Only root nodes are checked here; deeper levels go through searchEditNode.
            foreach (TreeNode node in this.myMainTreeView.Nodes) {
                if (node.FullPath == aFullPath) {
                    // An exception while selecting or expanding is swallowed and also skips the
                    // break, so the search goes on to later siblings.
                    try {
                        this.myMainTreeView.SelectedNode = node;
                        // When the tree view is hidden, only the selection is set; no expanding or
                        // scrolling happens.
                        if(this.myMainTreeView.Visible){
                            this.myMainTreeView.SelectedNode.Expand();
                            this.myMainTreeView.SelectedNode.EnsureVisible();
                        }
                        // The node is selected again after Expand and EnsureVisible have run.
                        this.myMainTreeView.SelectedNode = node;
                        break;
                    } catch{ }
                }
                // A match found inside a subtree does not stop this loop, so with duplicate full
                // paths a later node can take the selection.
                if (0 < node.Nodes.Count) {
                    // Because break runs before this point for a matching root, a matching root's
                    // own subtree is not searched.
                    this.searchEditNode(node, aFullPath);
                }
            }
        }
        /// <summary>
        /// Builds a fresh model, tied to the same FileInfo as Manager.ItemData.TreeModel, from the
        /// nodes as shown, taking each node's text as the element name.
        /// </summary>
        public StoragebleTreeModel<IItem> BuildData() {
            // The new model shares the FileInfo of Manager.ItemData.TreeModel, so it points at the
            // same file but holds none of that model's elements.
            StoragebleTreeModel<IItem> model = new StoragebleTreeModel<IItem>(Manager.ItemData.TreeModel.FileInfo);
            // Cleared so the model holds only the elements added below.
            model.Clear();
            foreach (TreeNode node in this.myMainTreeView.Nodes) {
                // Each element is cloned and its children are cleared, then refilled from the
                // view's nodes, so the shape and order of the result follow what the user sees
                // rather than what the elements held.
                var element = (TreeElement<IItem>)((TreeElement<IItem>)node.Tag).Clone();
                element.Name = node.Text;
                // Only root elements get the node's own Value put back on the clone; descendants
                // built in VisitChildNodes keep the Value their clone carries.
                element.Value = ((TreeElement<IItem>)node.Tag).Value;
                // The clone's children are dropped so that only the child nodes shown in the view
                // are rebuilt below.
                if (element.HasChild) {
                    element.ChildElements.Clear();
                }
                // Root elements are added in the view's node order, which follows the sort when
                // sorting is on.
                model.Add(element);
                if (0 < node.Nodes.Count) {
                    this.VisitChildNodes(element, node);
                }
            }
            // The model is only returned, not saved; the caller decides whether to store it.
            return model;
        }

        /// <summary>
        /// Raises DropFile only when a handler is attached.
        /// </summary>
        protected void OnDropFile(FileDropEventArgs anEventArgs) {
            // EventHandlerList keeps every handler added under one key combined, so all attached
            // handlers run in the order they were added.
            EventHandler<FileDropEventArgs> handler = this.EventHandlers["DropFile"] as EventHandler<FileDropEventArgs>;
            if (handler != null) {
                handler(this, anEventArgs);
            }
        }

        #endregion

        #region 内部関数 - Internal Function...

        /// <summary>
        /// Depth-first search used by Edit; break ends only the current level, so callers keep
        /// searching after a match below them.
        /// </summary>
        private void searchEditNode(TreeNode aNode, string aFullPath) {
            // Recursion goes one call deeper per tree level, so a search over the whole tree makes
            // one call for each node that has children.
            foreach (TreeNode node in aNode.Nodes) {
                if (node.FullPath == aFullPath) {
                    try {
                        this.myMainTreeView.SelectedNode = node;
                        if (this.myMainTreeView.Visible) {
                            this.myMainTreeView.SelectedNode.Expand();
                            this.myMainTreeView.SelectedNode.EnsureVisible();
                        }
                        this.myMainTreeView.SelectedNode = node;
                        // The break also skips the recursion below for this node, so a matching
                        // node's own subtree is never searched.
                        break;
                    } catch { }
                }
                if (0 < node.Nodes.Count) {
                    this.searchEditNode(node, aFullPath);
                }
            }
        }

        #endregion

        #region イベントハンドラ - EventHandler...

        /// <summary>
        /// ドロップイベント。
        /// </summary>
        public event EventHandler<FileDropEventArgs> DropFile {
            // Synchronized locks this form instance while a handler is added or removed, as
            // EventHandlerList does no locking of its own.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.EventHandlers.AddHandler("DropFile", value); }
            // Removing a handler that was never added leaves the list unchanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.EventHandlers.RemoveHandler("DropFile", value); }
        }
        #endregion

        /// <summary>
        /// Enables every tree command on each selection, whatever kind of item is selected; nothing
        /// in this form disables them again.
        /// </summary>
        private void updateToolStripItems() {
            // Called only from the AfterSelect handler, so until the first selection the commands
            // keep whatever Enabled state they were created with.
            CommandProvider.TreeEditorDataImportCommand.Enabled = true;
            CommandProvider.TreeEditorDataExportCommand.Enabled = true;
            CommandProvider.TreeEditorRecentFolderCreateCommand.Enabled = true;
            CommandProvider.TreeEditorFolderCreateCommand.Enabled = true;
            CommandProvider.TreeEditorOperationContainerCreateCommand.Enabled = true;
            CommandProvider.TreeEditorTextPastingOperationAppendCommand.Enabled = true;
            CommandProvider.TreeEditorProcessOperationAppendCommand.Enabled = true;
            CommandProvider.TreeEditorKeyStrokeOperationAppendCommand.Enabled = true;
            CommandProvider.TreeEditorWaitOperationAppendCommand.Enabled = true;
            CommandProvider.TreeEditorItemMoveToRootCommand.Enabled = true;
            CommandProvider.TreeEditorFolderClearCommand.Enabled = true;
            CommandProvider.TreeEditorCopyCommand.Enabled = true;
            CommandProvider.TreeEditorCutCommand.Enabled = true;
            CommandProvider.TreeEditorPasteCommand.Enabled = true;
            CommandProvider.TreeEditorDeleteCommand.Enabled = true;
            CommandProvider.TreeEditorNameEditCommand.Enabled = true;
        }

        /// <summary>
        /// 与えられたノードの部分木を再帰的に探索し、探索したノードの複製をすべて要素の子として追加する。
        /// </summary>
        /// <param name="anElement">追加先の要素。</param>
        /// <param name="aNode">探索する部分木の根。</param>
        private void VisitChildNodes(TreeElement<IItem> anElement, TreeNode aNode) {
            // Children are visited in the view's order, so the built element tree matches what is
            // on screen, sorting included.
            foreach (TreeNode node in aNode.Nodes) {
                // Unlike BuildData's root elements, this clone keeps the Value the clone carries;
                // the node's own Value is not put back.
                var newElement = (TreeElement<IItem>)((TreeElement<IItem>)node.Tag).Clone();
                newElement.Name = node.Text;
                // Cleared first so the clone's own children are not kept beside the copies made
                // from the view's nodes.
                if (newElement.HasChild) {
                    newElement.ChildElements.Clear();
                }
                // The copy is added under anElement before its own children are filled in, so each
                // child is attached before its subtree is built.
                anElement.Add(newElement);
                if (0 < node.Nodes.Count) { // ノードに子があれば
                    this.VisitChildNodes(newElement, node); // それら子要素にも同じ手続きを行う。
                }
            }
        }

        #region コントロールイベントハンドラ - Control EventHandler

        /// <summary>
        /// This empty handler is attached to the context menu's folder create item, which is also
        /// bound to TreeEditorFolderCreateCommand in the constructor.
        /// </summary>
        private void myFolderCreateToolStripMenuItem_Click(object sender, EventArgs e) {
        }
        #endregion

        /// <summary>
        /// Attached to the form's Load event in InitializeComponent; the body is empty.
        /// </summary>
        private void OperationItemTreeEditForm_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// The body is empty, so opening the context menu is never cancelled here and nothing in it
        /// is updated on opening.
        /// </summary>
        private void myTreeViewContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        /// <summary>
        /// Closes with Cancel without saving.
        /// </summary>
        private void myCancelButton_Click(object sender, EventArgs e) {
            // myCancelButton also has DialogResult set to Cancel in InitializeComponent, so both
            // that setting and this handler give the same result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void myCloseToolStripMenuItem_Click(object sender, EventArgs e) {
            // Sets OK and runs the save command before closing.
            this.DialogResult = DialogResult.OK;
            CommandProvider.TreeEditorSaveCommand.Execute();
            this.Close();
        }

        /// <summary>
        /// Behaves like the Cancel button: no save command runs.
        /// </summary>
        private void myCancelToolStripMenuItem_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closes with OK without running TreeEditorSaveCommand.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e) {
            // A caller that wants the edits kept after OK has to save them itself, for example
            // from BuildData's result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Attached to the status strip's ItemClicked event; the body is empty.
        /// </summary>
        private void myStatusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

        }

        #region デザイナ - Designer...

        /// <summary>
        /// Holds the context menu strip and the image list created with it, and Dispose releases
        /// them.
        /// </summary>
        private IContainer components = null;
        private MenuStrip myMainMenuStrip;
        private ToolStripMenuItem myFileToolStripMenuItem;
        private ToolStrip myMainToolStrip;
        private StatusStrip myStatusStrip;
        /// <summary>
        /// Declared with the designer fields but assigned only in the constructor, after
        /// InitializeComponent.
        /// </summary>
        private EnhancedTreeView<IItem> myMainTreeView;
        private ToolStripMenuItem myCancelToolStripMenuItem;
        private ToolStripMenuItem myCloseToolStripMenuItem;
        private ToolStripMenuItem myTreeToolStripMenuItem;
        private ToolStripMenuItem myFolderCreateToolStripMenuItem;
        private ToolStripMenuItem myOperationContainerCreateToolStripMenuItem;
        private ToolStripMenuItem myTreeNodeCopyToolStripMenuItem;
        private ToolStripMenuItem myTreeNodeCutToolStripMenuItem;
        private ToolStripMenuItem myTreeNodePasteToolStripMenuItem;
        private ToolStripMenuItem myTreeNodeDeleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem myChangeNameToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ContextMenuStrip myTreeViewContextMenuStrip;
        private ToolStripMenuItem myFolderCreateContextToolStripMenuItem;
        private ImageList myTreeViewImageList;
        private Panel myLeftPanel;
        private Button myCancelButton;
        private Button myOKButton;
        private Panel myBottomPanel;
        private Splitter mySplitter;
        /// <summary>
        /// The right panel that shows one binding control at a time; the constructor replaces its
        /// layout engine with a vertical LinearLayoutEngine.
        /// </summary>
        private ExtendablePanel myRightPanel;
        private ToolStripButton myRecentFolderAppendToolStripButton;
        private ToolStripButton myFolderAppendToolStripButton;
        private ToolStripButton myOperationContainerAppendToolStripButton;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton myTextPastingOperationAppendToolStripButton;
        private ToolStripButton myProcessOperationAppendToolStripButton;
        private ToolStripButton myKeyStrokeOperationAppendToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton myItemCopyToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton myItemCutToolStripButton;
        private ToolStripButton myItemPasteToolStripButton;
        private ToolStripButton myItemDeleteToolStripButton;
        private ToolStripMenuItem myItemMoveToRootToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem myTextPastingOperationAppendToolStripMenuItem;
        private ToolStripMenuItem myProcessOperationAppendToolStripMenuItem;
        private ToolStripMenuItem myKeyStrokeOperationAppendToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem myOperationContainerCreateContextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem myTextPastingOperationAppendContextToolStripMenuItem;
        private ToolStripMenuItem myProcessOperationAppendContextToolStripMenuItem;
        private ToolStripMenuItem myKeyStrokeOperationAppendContextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem myItemMoveToRootContextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem myCopyContextToolStripMenuItem;
        private ToolStripMenuItem myCutContextToolStripMenuItem;
        private ToolStripMenuItem myPasteContextToolStripMenuItem;
        private ToolStripMenuItem myDeleteContextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem myNameEditContextToolStripMenuItem;
        private ToolStripMenuItem myRecentFolderCreateToolStripMenuItem;
        private ToolStripMenuItem myRecentFolderCreateContextToolStripMenuItem;
        private ToolStripMenuItem myFolderClearToolStripMenuItem;
        private ToolStripMenuItem myFolderClearContextToolStripMenuItem;
        private ToolStripButton myWaitOperationAppendToolStripButton;
        private ToolStripMenuItem myWaitOperationAppendToolStripMenuItem;
        /// <summary>
        /// Sits in the context menu, not the main menu, and is bound to the wait operation command
        /// together with myWaitOperationAppendToolStripMenuItem.
        /// </summary>
        private ToolStripMenuItem myWaitOperationAppendToolStripMenuItem2;
        private ToolStripMenuItem myDataImportToolStripMenuItem;
        private ToolStripMenuItem myDataExportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem myDataImportToolStripMenuItem2;
        private ToolStripMenuItem myDataExportToolStripMenuItem2;
        private ToolStripStatusLabel myStatusLabel;

        /// <summary>
        /// Only components is disposed here; base.Dispose disposes the child controls, including
        /// the binding control then shown in myRightPanel.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is laid out from the last control added to the first, so the menu strip, tool
        /// strip, status strip, bottom panel, left panel and splitter take their edges first and
        /// myRightPanel fills what remains: 992 minus 330 gives its 662-pixel width, and 705 minus
        /// 49 gives its 656-pixel height.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            NullLayoutEngine nullLayoutEngine1 = new NullLayoutEngine();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OperationTreeEditorForm));
            this.myRightPanel = new ExtendablePanel();
            this.myMainMenuStrip = new MenuStrip();
            this.myFileToolStripMenuItem = new ToolStripMenuItem();
            this.myDataImportToolStripMenuItem = new ToolStripMenuItem();
            this.myDataExportToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.myCancelToolStripMenuItem = new ToolStripMenuItem();
            this.myCloseToolStripMenuItem = new ToolStripMenuItem();
            this.myTreeToolStripMenuItem = new ToolStripMenuItem();
            this.myRecentFolderCreateToolStripMenuItem = new ToolStripMenuItem();
            this.myFolderCreateToolStripMenuItem = new ToolStripMenuItem();
            this.myOperationContainerCreateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.myTextPastingOperationAppendToolStripMenuItem = new ToolStripMenuItem();
            this.myProcessOperationAppendToolStripMenuItem = new ToolStripMenuItem();
            this.myKeyStrokeOperationAppendToolStripMenuItem = new ToolStripMenuItem();
            this.myWaitOperationAppendToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.myItemMoveToRootToolStripMenuItem = new ToolStripMenuItem();
            this.myFolderClearToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.myTreeNodeCopyToolStripMenuItem = new ToolStripMenuItem();
            this.myTreeNodeCutToolStripMenuItem = new ToolStripMenuItem();
            this.myTreeNodePasteToolStripMenuItem = new ToolStripMenuItem();
            this.myTreeNodeDeleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.myChangeNameToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.myMainToolStrip = new ToolStrip();
            this.myItemCutToolStripButton = new ToolStripButton();
            this.myItemCopyToolStripButton = new ToolStripButton();
            this.myItemPasteToolStripButton = new ToolStripButton();
            this.myItemDeleteToolStripButton = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.myRecentFolderAppendToolStripButton = new ToolStripButton();
            this.myFolderAppendToolStripButton = new ToolStripButton();
            this.myOperationContainerAppendToolStripButton = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.myTextPastingOperationAppendToolStripButton = new ToolStripButton();
            this.myProcessOperationAppendToolStripButton = new ToolStripButton();
            this.myKeyStrokeOperationAppendToolStripButton = new ToolStripButton();
            this.myWaitOperationAppendToolStripButton = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.myStatusStrip = new StatusStrip();
            this.myStatusLabel = new ToolStripStatusLabel();
            this.myTreeViewContextMenuStrip = new ContextMenuStrip(this.components);
            this.myRecentFolderCreateContextToolStripMenuItem = new ToolStripMenuItem();
            this.myFolderCreateContextToolStripMenuItem = new ToolStripMenuItem();
            this.myOperationContainerCreateContextToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.myTextPastingOperationAppendContextToolStripMenuItem = new ToolStripMenuItem();
            this.myProcessOperationAppendContextToolStripMenuItem = new ToolStripMenuItem();
            this.myKeyStrokeOperationAppendContextToolStripMenuItem = new ToolStripMenuItem();
            this.myWaitOperationAppendToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.myItemMoveToRootContextToolStripMenuItem = new ToolStripMenuItem();
            this.myFolderClearContextToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.myCopyContextToolStripMenuItem = new ToolStripMenuItem();
            this.myCutContextToolStripMenuItem = new ToolStripMenuItem();
            this.myPasteContextToolStripMenuItem = new ToolStripMenuItem();
            this.myDeleteContextToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.myNameEditContextToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.myDataImportToolStripMenuItem2 = new ToolStripMenuItem();
            this.myDataExportToolStripMenuItem2 = new ToolStripMenuItem();
            this.myTreeViewImageList = new ImageList(this.components);
            this.myLeftPanel = new Panel();
            this.myCancelButton = new Button();
            this.myOKButton = new Button();
            this.myBottomPanel = new Panel();
            this.mySplitter = new Splitter();
            this.myMainMenuStrip.SuspendLayout();
            this.myMainToolStrip.SuspendLayout();
            this.myStatusStrip.SuspendLayout();
            this.myTreeViewContextMenuStrip.SuspendLayout();
            this.myBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myRightPanel
            // 
            this.myRightPanel.AutoScroll = true;
            this.myRightPanel.Dock = DockStyle.Fill;
            this.myRightPanel.IsEnabledBasePainting = true;
            this.myRightPanel.IsEnabledDoubleBuffered = true;
            this.myRightPanel.IsEnabledResizeRedraw = true;
            this.myRightPanel.IsSupportTransparentBackColor = false;
            nullLayoutEngine1.ContainerControl = this.myRightPanel;
            nullLayoutEngine1.Enabled = true;
            this.myRightPanel.LayoutEngine = nullLayoutEngine1;
            this.myRightPanel.Location = new Point(330, 49);
            this.myRightPanel.Name = "myRightPanel";
            this.myRightPanel.Renderer = null;
            this.myRightPanel.Size = new Size(662, 656);
            this.myRightPanel.TabIndex = 10;
            // 
            // myMainMenuStrip
            // 
            this.myMainMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.myFileToolStripMenuItem,
                this.myTreeToolStripMenuItem});
            this.myMainMenuStrip.Location = new Point(0, 0);
            this.myMainMenuStrip.Name = "myMainMenuStrip";
            this.myMainMenuStrip.Size = new Size(992, 24);
            this.myMainMenuStrip.TabIndex = 0;
            this.myMainMenuStrip.Text = "menuStrip1";
            // 
            // myFileToolStripMenuItem
            // 
            this.myFileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.myDataImportToolStripMenuItem,
                this.myDataExportToolStripMenuItem,
                this.toolStripSeparator14,
                this.myCancelToolStripMenuItem,
                this.myCloseToolStripMenuItem});
            this.myFileToolStripMenuItem.Name = "myFileToolStripMenuItem";
            this.myFileToolStripMenuItem.Size = new Size(108, 20);
            this.myFileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // myDataImportToolStripMenuItem
            // 
            this.myDataImportToolStripMenuItem.Name = "myDataImportToolStripMenuItem";
            this.myDataImportToolStripMenuItem.Size = new Size(244, 22);
            this.myDataImportToolStripMenuItem.Text = "データインポート(&I)";
            // 
            // myDataExportToolStripMenuItem
            // 
            this.myDataExportToolStripMenuItem.Name = "myDataExportToolStripMenuItem";
            this.myDataExportToolStripMenuItem.Size = new Size(244, 22);
            this.myDataExportToolStripMenuItem.Text = "データエクスポート(&E)";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(241, 6);
            // 
            // myCancelToolStripMenuItem
            // 
            this.myCancelToolStripMenuItem.Name = "myCancelToolStripMenuItem";
            this.myCancelToolStripMenuItem.Size = new Size(244, 22);
            this.myCancelToolStripMenuItem.Text = "キャンセル(&C)";
            this.myCancelToolStripMenuItem.Click += new EventHandler(this.myCancelToolStripMenuItem_Click);
            // 
            // myCloseToolStripMenuItem
            // 
            this.myCloseToolStripMenuItem.Name = "myCloseToolStripMenuItem";
            this.myCloseToolStripMenuItem.Size = new Size(244, 22);
            this.myCloseToolStripMenuItem.Text = "保存して終了(&O)";
            this.myCloseToolStripMenuItem.Click += new EventHandler(this.myCloseToolStripMenuItem_Click);
            // 
            // myTreeToolStripMenuItem
            // 
            this.myTreeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.myRecentFolderCreateToolStripMenuItem,
                this.myFolderCreateToolStripMenuItem,
                this.myOperationContainerCreateToolStripMenuItem,
                this.toolStripSeparator1,
                this.myTextPastingOperationAppendToolStripMenuItem,
                this.myProcessOperationAppendToolStripMenuItem,
                this.myKeyStrokeOperationAppendToolStripMenuItem,
                this.myWaitOperationAppendToolStripMenuItem,
                this.toolStripSeparator9,
                this.myItemMoveToRootToolStripMenuItem,
                this.myFolderClearToolStripMenuItem,
                this.toolStripSeparator8,
                this.myTreeNodeCopyToolStripMenuItem,
                this.myTreeNodeCutToolStripMenuItem,
                this.myTreeNodePasteToolStripMenuItem,
                this.myTreeNodeDeleteToolStripMenuItem,
                this.toolStripSeparator2,
                this.myChangeNameToolStripMenuItem,
                this.toolStripSeparator3});
            this.myTreeToolStripMenuItem.Name = "myTreeToolStripMenuItem";
            this.myTreeToolStripMenuItem.Size = new Size(92, 20);
            this.myTreeToolStripMenuItem.Text = "ツリー(&T)";
            // 
            // myRecentFolderCreateToolStripMenuItem
            // 
            this.myRecentFolderCreateToolStripMenuItem.Name = "myRecentFolderCreateToolStripMenuItem";
            this.myRecentFolderCreateToolStripMenuItem.Size = new Size(372, 22);
            this.myRecentFolderCreateToolStripMenuItem.Text = "履歴フォルダ作成(&E)";
            // 
            // myFolderCreateToolStripMenuItem
            // 
            this.myFolderCreateToolStripMenuItem.Name = "myFolderCreateToolStripMenuItem";
            this.myFolderCreateToolStripMenuItem.Size = new Size(372, 22);
            this.myFolderCreateToolStripMenuItem.Text = "フォルダ作成(&F)";
            // 
            // myOperationContainerCreateToolStripMenuItem
            // 
            this.myOperationContainerCreateToolStripMenuItem.Name = "myOperationContainerCreateToolStripMenuItem";
            this.myOperationContainerCreateToolStripMenuItem.Size = new Size(372, 22);
            this.myOperationContainerCreateToolStripMenuItem.Text = "オペレーションコンテナ作成(&N)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(369, 6);
            // 
            // myTextPastingOperationAppendToolStripMenuItem
            // 
            this.myTextPastingOperationAppendToolStripMenuItem.Name = "myTextPastingOperationAppendToolStripMenuItem";
            this.myTextPastingOperationAppendToolStripMenuItem.Size = new Size(372, 22);
            this.myTextPastingOperationAppendToolStripMenuItem.Text = "テキスト貼り付けオペレーション追加(&T)";
            // 
            // myProcessOperationAppendToolStripMenuItem
            // 
            this.myProcessOperationAppendToolStripMenuItem.Name = "myProcessOperationAppendToolStripMenuItem";
            this.myProcessOperationAppendToolStripMenuItem.Size = new Size(372, 22);
            this.myProcessOperationAppendToolStripMenuItem.Text = "プロセスオペレーション追加(&P)";
            // 
            // myKeyStrokeOperationAppendToolStripMenuItem
            // 
            this.myKeyStrokeOperationAppendToolStripMenuItem.Name = "myKeyStrokeOperationAppendToolStripMenuItem";
            this.myKeyStrokeOperationAppendToolStripMenuItem.Size = new Size(372, 22);
            this.myKeyStrokeOperationAppendToolStripMenuItem.Text = "キーストロークオペレーション追加(&K)";
            // 
            // myWaitOperationAppendToolStripMenuItem
            // 
            this.myWaitOperationAppendToolStripMenuItem.Name = "myWaitOperationAppendToolStripMenuItem";
            this.myWaitOperationAppendToolStripMenuItem.Size = new Size(372, 22);
            this.myWaitOperationAppendToolStripMenuItem.Text = "待ち時間を追加(&W)";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(369, 6);
            // 
            // myItemMoveToRootToolStripMenuItem
            // 
            this.myItemMoveToRootToolStripMenuItem.Name = "myItemMoveToRootToolStripMenuItem";
            this.myItemMoveToRootToolStripMenuItem.Size = new Size(372, 22);
            this.myItemMoveToRootToolStripMenuItem.Text = "アイテムをルートへ移動(&R)";
            // 
            // myFolderClearToolStripMenuItem
            // 
            this.myFolderClearToolStripMenuItem.Name = "myFolderClearToolStripMenuItem";
            this.myFolderClearToolStripMenuItem.Size = new Size(372, 22);
            this.myFolderClearToolStripMenuItem.Text = "フォルダの中身をクリア";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(369, 6);
            // 
            // myTreeNodeCopyToolStripMenuItem
            // 
            this.myTreeNodeCopyToolStripMenuItem.Name = "myTreeNodeCopyToolStripMenuItem";
            this.myTreeNodeCopyToolStripMenuItem.Size = new Size(372, 22);
            this.myTreeNodeCopyToolStripMenuItem.Text = "コピー(&C)";
            // 
            // myTreeNodeCutToolStripMenuItem
            // 
            this.myTreeNodeCutToolStripMenuItem.Name = "myTreeNodeCutToolStripMenuItem";
            this.myTreeNodeCutToolStripMenuItem.Size = new Size(372, 22);
            this.myTreeNodeCutToolStripMenuItem.Text = "切り取り(&X)";
            // 
            // myTreeNodePasteToolStripMenuItem
            // 
            this.myTreeNodePasteToolStripMenuItem.Name = "myTreeNodePasteToolStripMenuItem";
            this.myTreeNodePasteToolStripMenuItem.Size = new Size(372, 22);
            this.myTreeNodePasteToolStripMenuItem.Text = "貼り付け(&V)";
            // 
            // myTreeNodeDeleteToolStripMenuItem
            // 
            this.myTreeNodeDeleteToolStripMenuItem.Name = "myTreeNodeDeleteToolStripMenuItem";
            this.myTreeNodeDeleteToolStripMenuItem.Size = new Size(372, 22);
            this.myTreeNodeDeleteToolStripMenuItem.Text = "削除(&D)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(369, 6);
            // 
            // myChangeNameToolStripMenuItem
            // 
            this.myChangeNameToolStripMenuItem.Name = "myChangeNameToolStripMenuItem";
            this.myChangeNameToolStripMenuItem.Size = new Size(372, 22);
            this.myChangeNameToolStripMenuItem.Text = "名前変更(&A)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(369, 6);
            // 
            // myMainToolStrip
            // 
            this.myMainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.myItemCutToolStripButton,
                this.myItemCopyToolStripButton,
                this.myItemPasteToolStripButton,
                this.myItemDeleteToolStripButton,
                this.toolStripSeparator7,
                this.myRecentFolderAppendToolStripButton,
                this.myFolderAppendToolStripButton,
                this.myOperationContainerAppendToolStripButton,
                this.toolStripSeparator5,
                this.myTextPastingOperationAppendToolStripButton,
                this.myProcessOperationAppendToolStripButton,
                this.myKeyStrokeOperationAppendToolStripButton,
                this.myWaitOperationAppendToolStripButton,
                this.toolStripSeparator6});
            this.myMainToolStrip.Location = new Point(0, 24);
            this.myMainToolStrip.Name = "myMainToolStrip";
            this.myMainToolStrip.Size = new Size(992, 25);
            this.myMainToolStrip.TabIndex = 1;
            this.myMainToolStrip.Text = "toolStrip1";
            // 
            // myItemCutToolStripButton
            // 
            this.myItemCutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myItemCutToolStripButton.Image = (Image)resources.GetObject("myItemCutToolStripButton.Image");
            this.myItemCutToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myItemCutToolStripButton.Name = "myItemCutToolStripButton";
            this.myItemCutToolStripButton.Size = new Size(23, 22);
            this.myItemCutToolStripButton.Text = "切り取り";
            // 
            // myItemCopyToolStripButton
            // 
            this.myItemCopyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myItemCopyToolStripButton.Image = (Image)resources.GetObject("myItemCopyToolStripButton.Image");
            this.myItemCopyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myItemCopyToolStripButton.Name = "myItemCopyToolStripButton";
            this.myItemCopyToolStripButton.Size = new Size(23, 22);
            this.myItemCopyToolStripButton.Text = "コピー";
            // 
            // myItemPasteToolStripButton
            // 
            this.myItemPasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myItemPasteToolStripButton.Image = (Image)resources.GetObject("myItemPasteToolStripButton.Image");
            this.myItemPasteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myItemPasteToolStripButton.Name = "myItemPasteToolStripButton";
            this.myItemPasteToolStripButton.Size = new Size(23, 22);
            this.myItemPasteToolStripButton.Text = "貼り付け";
            // 
            // myItemDeleteToolStripButton
            // 
            this.myItemDeleteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myItemDeleteToolStripButton.Image = (Image)resources.GetObject("myItemDeleteToolStripButton.Image");
            this.myItemDeleteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myItemDeleteToolStripButton.Name = "myItemDeleteToolStripButton";
            this.myItemDeleteToolStripButton.Size = new Size(23, 22);
            this.myItemDeleteToolStripButton.Text = "削除";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 25);
            // 
            // myRecentFolderAppendToolStripButton
            // 
            this.myRecentFolderAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myRecentFolderAppendToolStripButton.Image = (Image)resources.GetObject("myRecentFolderAppendToolStripButton.Image");
            this.myRecentFolderAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myRecentFolderAppendToolStripButton.Name = "myRecentFolderAppendToolStripButton";
            this.myRecentFolderAppendToolStripButton.Size = new Size(23, 22);
            this.myRecentFolderAppendToolStripButton.Text = "履歴フォルダを追加";
            // 
            // myFolderAppendToolStripButton
            // 
            this.myFolderAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myFolderAppendToolStripButton.Image = (Image)resources.GetObject("myFolderAppendToolStripButton.Image");
            this.myFolderAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myFolderAppendToolStripButton.Name = "myFolderAppendToolStripButton";
            this.myFolderAppendToolStripButton.Size = new Size(23, 22);
            this.myFolderAppendToolStripButton.Text = "フォルダ追加";
            // 
            // myOperationContainerAppendToolStripButton
            // 
            this.myOperationContainerAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myOperationContainerAppendToolStripButton.Image = (Image)resources.GetObject("myOperationContainerAppendToolStripButton.Image");
            this.myOperationContainerAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myOperationContainerAppendToolStripButton.Name = "myOperationContainerAppendToolStripButton";
            this.myOperationContainerAppendToolStripButton.Size = new Size(23, 22);
            this.myOperationContainerAppendToolStripButton.Text = "オペレーションコンテナ追加";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // myTextPastingOperationAppendToolStripButton
            // 
            this.myTextPastingOperationAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myTextPastingOperationAppendToolStripButton.Image = Properties.Resources.TextWrite;
            this.myTextPastingOperationAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myTextPastingOperationAppendToolStripButton.Name = "myTextPastingOperationAppendToolStripButton";
            this.myTextPastingOperationAppendToolStripButton.Size = new Size(23, 22);
            this.myTextPastingOperationAppendToolStripButton.Text = "テキスト貼付オペレーション追加";
            // 
            // myProcessOperationAppendToolStripButton
            // 
            this.myProcessOperationAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myProcessOperationAppendToolStripButton.Image = Properties.Resources.Application;
            this.myProcessOperationAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myProcessOperationAppendToolStripButton.Name = "myProcessOperationAppendToolStripButton";
            this.myProcessOperationAppendToolStripButton.Size = new Size(23, 22);
            this.myProcessOperationAppendToolStripButton.Text = "プロセスオペレーション追加";
            // 
            // myKeyStrokeOperationAppendToolStripButton
            // 
            this.myKeyStrokeOperationAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myKeyStrokeOperationAppendToolStripButton.Image = Properties.Resources.Control_HelpProvider;
            this.myKeyStrokeOperationAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myKeyStrokeOperationAppendToolStripButton.Name = "myKeyStrokeOperationAppendToolStripButton";
            this.myKeyStrokeOperationAppendToolStripButton.Size = new Size(23, 22);
            this.myKeyStrokeOperationAppendToolStripButton.Text = "キーストロークオペレーション追加";
            // 
            // myWaitOperationAppendToolStripButton
            // 
            this.myWaitOperationAppendToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.myWaitOperationAppendToolStripButton.Image = (Image)resources.GetObject("myWaitOperationAppendToolStripButton.Image");
            this.myWaitOperationAppendToolStripButton.ImageTransparentColor = Color.Magenta;
            this.myWaitOperationAppendToolStripButton.Name = "myWaitOperationAppendToolStripButton";
            this.myWaitOperationAppendToolStripButton.Size = new Size(23, 22);
            this.myWaitOperationAppendToolStripButton.Text = "待ち時間を追加";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // myStatusStrip
            // 
            this.myStatusStrip.Items.AddRange(new ToolStripItem[] {
                this.myStatusLabel});
            this.myStatusStrip.Location = new Point(0, 737);
            this.myStatusStrip.Name = "myStatusStrip";
            this.myStatusStrip.Size = new Size(992, 22);
            this.myStatusStrip.TabIndex = 4;
            this.myStatusStrip.Text = "statusStrip1";
            this.myStatusStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.myStatusStrip_ItemClicked);
            // 
            // myStatusLabel
            // 
            this.myStatusLabel.Name = "myStatusLabel";
            this.myStatusLabel.Size = new Size(0, 17);
            // 
            // myTreeViewContextMenuStrip
            // 
            this.myTreeViewContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.myRecentFolderCreateContextToolStripMenuItem,
                this.myFolderCreateContextToolStripMenuItem,
                this.myOperationContainerCreateContextToolStripMenuItem,
                this.toolStripSeparator10,
                this.myTextPastingOperationAppendContextToolStripMenuItem,
                this.myProcessOperationAppendContextToolStripMenuItem,
                this.myKeyStrokeOperationAppendContextToolStripMenuItem,
                this.myWaitOperationAppendToolStripMenuItem2,
                this.toolStripSeparator11,
                this.myItemMoveToRootContextToolStripMenuItem,
                this.myFolderClearContextToolStripMenuItem,
                this.toolStripSeparator12,
                this.myCopyContextToolStripMenuItem,
                this.myCutContextToolStripMenuItem,
                this.myPasteContextToolStripMenuItem,
                this.myDeleteContextToolStripMenuItem,
                this.toolStripSeparator13,
                this.myNameEditContextToolStripMenuItem,
                this.toolStripSeparator15,
                this.myDataImportToolStripMenuItem2,
                this.myDataExportToolStripMenuItem2});
            this.myTreeViewContextMenuStrip.Name = "myTreeViewContextMenuStrip";
            this.myTreeViewContextMenuStrip.Size = new Size(373, 386);
            this.myTreeViewContextMenuStrip.Opening += new CancelEventHandler(this.myTreeViewContextMenuStrip_Opening);
            // 
            // myRecentFolderCreateContextToolStripMenuItem
            // 
            this.myRecentFolderCreateContextToolStripMenuItem.Name = "myRecentFolderCreateContextToolStripMenuItem";
            this.myRecentFolderCreateContextToolStripMenuItem.Size = new Size(372, 22);
            this.myRecentFolderCreateContextToolStripMenuItem.Text = "履歴フォルダ作成(&E)";
            // 
            // myFolderCreateContextToolStripMenuItem
            // 
            this.myFolderCreateContextToolStripMenuItem.Name = "myFolderCreateContextToolStripMenuItem";
            this.myFolderCreateContextToolStripMenuItem.Size = new Size(372, 22);
            this.myFolderCreateContextToolStripMenuItem.Text = "フォルダ作成(&F)";
            this.myFolderCreateContextToolStripMenuItem.Click += new EventHandler(this.myFolderCreateToolStripMenuItem_Click);
            // 
            // myOperationContainerCreateContextToolStripMenuItem
            // 
            this.myOperationContainerCreateContextToolStripMenuItem.Name = "myOperationContainerCreateContextToolStripMenuItem";
            this.myOperationContainerCreateContextToolStripMenuItem.Size = new Size(372, 22);
            this.myOperationContainerCreateContextToolStripMenuItem.Text = "オペレーションコンテナ作成(&N)";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(369, 6);
            // 
            // myTextPastingOperationAppendContextToolStripMenuItem
            // 
            this.myTextPastingOperationAppendContextToolStripMenuItem.Name = "myTextPastingOperationAppendContextToolStripMenuItem";
            this.myTextPastingOperationAppendContextToolStripMenuItem.Size = new Size(372, 22);
            this.myTextPastingOperationAppendContextToolStripMenuItem.Text = "テキスト貼り付けオペレーション追加(&T)";
            // 
            // myProcessOperationAppendContextToolStripMenuItem
            // 
            this.myProcessOperationAppendContextToolStripMenuItem.Name = "myProcessOperationAppendContextToolStripMenuItem";
            this.myProcessOperationAppendContextToolStripMenuItem.Size = new Size(372, 22);
            this.myProcessOperationAppendContextToolStripMenuItem.Text = "プロセスオペレーション追加(&P)";
            // 
            // myKeyStrokeOperationAppendContextToolStripMenuItem
            // 
            this.myKeyStrokeOperationAppendContextToolStripMenuItem.Name = "myKeyStrokeOperationAppendContextToolStripMenuItem";
            this.myKeyStrokeOperationAppendContextToolStripMenuItem.Size = new Size(372, 22);
            this.myKeyStrokeOperationAppendContextToolStripMenuItem.Text = "キーストロークオペレーション追加(&K)";
            // 
            // myWaitOperationAppendToolStripMenuItem2
            // 
            this.myWaitOperationAppendToolStripMenuItem2.Name = "myWaitOperationAppendToolStripMenuItem2";
            this.myWaitOperationAppendToolStripMenuItem2.Size = new Size(372, 22);
            this.myWaitOperationAppendToolStripMenuItem2.Text = "待ち時間を追加(&W)";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(369, 6);
            // 
            // myItemMoveToRootContextToolStripMenuItem
            // 
            this.myItemMoveToRootContextToolStripMenuItem.Name = "myItemMoveToRootContextToolStripMenuItem";
            this.myItemMoveToRootContextToolStripMenuItem.Size = new Size(372, 22);
            this.myItemMoveToRootContextToolStripMenuItem.Text = "アイテムをルートへ移動(&R)";
            // 
            // myFolderClearContextToolStripMenuItem
            // 
            this.myFolderClearContextToolStripMenuItem.Name = "myFolderClearContextToolStripMenuItem";
            this.myFolderClearContextToolStripMenuItem.Size = new Size(372, 22);
            this.myFolderClearContextToolStripMenuItem.Text = "フォルダの中身をクリア(&O)";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(369, 6);
            // 
            // myCopyContextToolStripMenuItem
            // 
            this.myCopyContextToolStripMenuItem.Name = "myCopyContextToolStripMenuItem";
            this.myCopyContextToolStripMenuItem.Size = new Size(372, 22);
            this.myCopyContextToolStripMenuItem.Text = "コピー(&C)";
            // 
            // myCutContextToolStripMenuItem
            // 
            this.myCutContextToolStripMenuItem.Name = "myCutContextToolStripMenuItem";
            this.myCutContextToolStripMenuItem.Size = new Size(372, 22);
            this.myCutContextToolStripMenuItem.Text = "切り取り(&X)";
            // 
            // myPasteContextToolStripMenuItem
            // 
            this.myPasteContextToolStripMenuItem.Name = "myPasteContextToolStripMenuItem";
            this.myPasteContextToolStripMenuItem.Size = new Size(372, 22);
            this.myPasteContextToolStripMenuItem.Text = "貼り付け(&V)";
            // 
            // myDeleteContextToolStripMenuItem
            // 
            this.myDeleteContextToolStripMenuItem.Name = "myDeleteContextToolStripMenuItem";
            this.myDeleteContextToolStripMenuItem.Size = new Size(372, 22);
            this.myDeleteContextToolStripMenuItem.Text = "削除(&D)";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(369, 6);
            // 
            // myNameEditContextToolStripMenuItem
            // 
            this.myNameEditContextToolStripMenuItem.Name = "myNameEditContextToolStripMenuItem";
            this.myNameEditContextToolStripMenuItem.Size = new Size(372, 22);
            this.myNameEditContextToolStripMenuItem.Text = "名前変更(&A)";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(369, 6);
            // 
            // myDataImportToolStripMenuItem2
            // 
            this.myDataImportToolStripMenuItem2.Name = "myDataImportToolStripMenuItem2";
            this.myDataImportToolStripMenuItem2.Size = new Size(372, 22);
            this.myDataImportToolStripMenuItem2.Text = "データインポート(&I)";
            // 
            // myDataExportToolStripMenuItem2
            // 
            this.myDataExportToolStripMenuItem2.Name = "myDataExportToolStripMenuItem2";
            this.myDataExportToolStripMenuItem2.Size = new Size(372, 22);
            this.myDataExportToolStripMenuItem2.Text = "データエクスポート(&P)";
            // 
            // myTreeViewImageList
            // 
            this.myTreeViewImageList.ImageStream = (ImageListStreamer)resources.GetObject("myTreeViewImageList.ImageStream");
            this.myTreeViewImageList.TransparentColor = Color.Magenta;
            this.myTreeViewImageList.Images.SetKeyName(0, "VSFolder_closed.bmp");
            this.myTreeViewImageList.Images.SetKeyName(1, "VSFolder_open.bmp");
            this.myTreeViewImageList.Images.SetKeyName(2, "VSProject_genericfile.bmp");
            // 
            // myLeftPanel
            // 
            this.myLeftPanel.ContextMenuStrip = this.myTreeViewContextMenuStrip;
            this.myLeftPanel.Dock = DockStyle.Left;
            this.myLeftPanel.Location = new Point(0, 49);
            this.myLeftPanel.Name = "myLeftPanel";
            this.myLeftPanel.Size = new Size(327, 656);
            this.myLeftPanel.TabIndex = 8;
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.myCancelButton.DialogResult = DialogResult.Cancel;
            this.myCancelButton.Location = new Point(887, 6);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new Size(93, 23);
            this.myCancelButton.TabIndex = 0;
            this.myCancelButton.TabStop = false;
            this.myCancelButton.Text = "キャンセル(&C)";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new EventHandler(this.myCancelButton_Click);
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.myOKButton.Location = new Point(788, 6);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new Size(93, 23);
            this.myOKButton.TabIndex = 1;
            this.myOKButton.TabStop = false;
            this.myOKButton.Text = "OK(&O)";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new EventHandler(this.myOKButton_Click);
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Controls.Add(this.myOKButton);
            this.myBottomPanel.Controls.Add(this.myCancelButton);
            this.myBottomPanel.Dock = DockStyle.Bottom;
            this.myBottomPanel.Location = new Point(0, 705);
            this.myBottomPanel.Name = "myBottomPanel";
            this.myBottomPanel.Size = new Size(992, 32);
            this.myBottomPanel.TabIndex = 7;
            // 
            // mySplitter
            // 
            this.mySplitter.Location = new Point(327, 49);
            this.mySplitter.Name = "mySplitter";
            this.mySplitter.Size = new Size(3, 656);
            this.mySplitter.TabIndex = 9;
            this.mySplitter.TabStop = false;
            // 
            // OperationTreeEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new Size(992, 759);
            this.Controls.Add(this.myRightPanel);
            this.Controls.Add(this.mySplitter);
            this.Controls.Add(this.myLeftPanel);
            this.Controls.Add(this.myBottomPanel);
            this.Controls.Add(this.myStatusStrip);
            this.Controls.Add(this.myMainToolStrip);
            this.Controls.Add(this.myMainMenuStrip);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.myMainMenuStrip;
            this.Name = "OperationTreeEditorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "オペレーションツリーエディタ";
            this.Load += new EventHandler(this.OperationItemTreeEditForm_Load);
            this.myMainMenuStrip.ResumeLayout(false);
            this.myMainMenuStrip.PerformLayout();
            this.myMainToolStrip.ResumeLayout(false);
            this.myMainToolStrip.PerformLayout();
            this.myStatusStrip.ResumeLayout(false);
            this.myStatusStrip.PerformLayout();
            this.myTreeViewContextMenuStrip.ResumeLayout(false);
            this.myBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
