using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Applications.Aqulina.Operations;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// データ編集: the item tree editor as Manager opens it, its commands, drag and drop, export and
    /// import, and item.dat kept with its backup.
    /// </summary>
    public class ItemTreeEditJobTests
    {
        [Fact]
        public void EditsTheTreeInTheEditorAndKeepsItOnOk()
        {
            using (new ProgramFiles())
            using (var theEditor = new EditorOnDefaultItems(false))
            using (var theTimer = new Timer { Interval = 50 })
            {
                var theKeptCount = 0;
                theTimer.Tick += (aSender, anArgs) =>
                {
                    if (!theEditor.Form.Visible)
                        return;
                    theTimer.Stop();
                    var theView = theEditor.View;
                    theView.ExpandAll();
                    theView.SelectedNode = theEditor.Node("searching");
                    CommandProvider.TreeEditorFolderCreateCommand.Execute();
                    theView.SelectedNode.EndEdit(false);
                    CommandProvider.TreeEditorItemMoveToRootCommand.Execute();
                    CommandProvider.TreeEditorProcessOperationAppendCommand.Execute();
                    theView.SelectedNode = theEditor.Node("searching/Google");
                    CommandProvider.TreeEditorWaitOperationAppendCommand.Execute();
                    // Until OK the editor works on copies, so the item data is as it was.
                    theKeptCount = ((OperationContainerItem)Manager.ItemData.TreeModel.Find(anElement => anElement.FullPath == "searching/Google").Value).Operations.Count;
                    ((Button)theEditor.Form.Controls.Find("myOKButton", true).Single()).PerformClick();
                };
                theTimer.Start();
                Manager.EditData();

                // On OK the built tree replaces the item data and is saved on a worker thread.
                Assert.Equal(1, theKeptCount);
                var theLoaded = ImportJobTests.SavedItems(aSaved => true);
                var theFolder = theLoaded.RootElements.Single(anElement => anElement.Name == "新しいフォルダ");
                var theContainer = (OperationContainerItem)theFolder.ChildElements.Single().Value;
                Assert.Equal("新しいフォルダ/新しいコンテナ", theFolder.FirstChild.FullPath);
                Assert.IsType<ProcessOperation2>(theContainer.Operations.Single());
                Assert.Equal(new[] { "Google", "selections" }, theLoaded.RootElements.First().ChildElements.Select(anElement => anElement.Name).OrderBy(aName => aName));
                var theGoogle = theLoaded.Find(anElement => anElement.FullPath == "searching/Google");
                Assert.IsType<WaitOperation>(((OperationContainerItem)theGoogle.Value).Operations[1]);
            }
        }

        [Fact]
        public void OperationEditorsChangeOnlyTheirOwnOperation()
        {
            using (var theEditor = new EditorOnDefaultItems())
            {
                // A process operation's file dialog closed with Cancel leaves its path as it was.
                var theProcess = new ProcessOperation { FilePath = "/bin/true" };
                var theGoogle = theEditor.Node("searching/Google");
                ((OperationContainerItem)((TreeElement<IItem>)theGoogle.Tag).Value).Operations.Add(theProcess);
                theEditor.View.SelectedNode = theGoogle;
                var theButton = theEditor.Form.Controls.Find("myFilePathButton", true).Single(aButton => aButton.Parent is UI.ProcessOperationEditor);
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                AnswerModalForms(aForm => aForm.CancelButton.PerformClick(), ((Button)theButton).PerformClick);
                Assert.Equal("/bin/true", theProcess.FilePath);
            }

            // A keystroke editor given a second operation leaves the first one's key alone.
            var theFirst = new KeyStrokeOperation { Key = Keys.F5 };
            using (var theKeyEditor = new UI.KeyStrokeOperationEditor())
            {
                theKeyEditor.InitializeBy(theFirst);
                theKeyEditor.InitializeBy(new KeyStrokeOperation { Key = Keys.F6 });
            }
            Assert.Equal(Keys.F5, theFirst.Key);
        }

        [Fact]
        public void CommandsActOnTheSelectedNode()
        {
            using (var theEditor = new EditorOnDefaultItems())
            {
                var theView = theEditor.View;
                var theSelections = theEditor.Node("searching/selections");

                // Paste with nothing copied does nothing.
                TreeNodeClipboard.TreeNode = null;
                theView.SelectedNode = theSelections;
                CommandProvider.TreeEditorPasteCommand.Execute();
                Assert.Single(theSelections.Nodes);

                // A copy pasted twice into the same folder gets " (1)".
                theView.SelectedNode = theEditor.Node("searching/Google");
                CommandProvider.TreeEditorCopyCommand.Execute();
                theView.SelectedNode = theEditor.Node("searching");
                CommandProvider.TreeEditorPasteCommand.Execute();
                Assert.Equal("searching/Google (1)", theEditor.Node("searching").LastNode.FullPath);

                // A new item goes beside a selected container; a second one is numbered.
                theView.SelectedNode = theEditor.Node("searching/selections/Google");
                CommandProvider.TreeEditorOperationContainerCreateCommand.Execute();
                theView.SelectedNode.EndEdit(false);
                theView.SelectedNode = theEditor.Node("searching/selections/Google");
                CommandProvider.TreeEditorOperationContainerCreateCommand.Execute();
                theView.SelectedNode.EndEdit(false);
                Assert.Equal(new[] { "Google", "新しいコンテナ", "新しいコンテナ (1)" }, theSelections.Nodes.Cast<TreeNode>().Select(aNode => aNode.Text));

                // Cut takes the node out; moving a nested node to the root leaves it only there.
                theView.SelectedNode = theEditor.Node("searching/selections/新しいコンテナ (1)");
                CommandProvider.TreeEditorCutCommand.Execute();
                theView.SelectedNode = theEditor.Node("searching/selections/新しいコンテナ");
                CommandProvider.TreeEditorItemMoveToRootCommand.Execute();
                Assert.Equal(new[] { "Google" }, theSelections.Nodes.Cast<TreeNode>().Select(aNode => aNode.Text));
                var theBuilt = theEditor.Form.BuildData();
                Assert.Equal(new[] { "searching", "新しいコンテナ" }, theBuilt.RootElements.Select(anElement => anElement.Name));
                Assert.Equal(6, theBuilt.Count());
            }
        }

        [Fact]
        public void DropsMoveNodesIntoFoldersAndAddFiles()
        {
            using (new ProgramFiles())
            using (var theEditor = new EditorOnDefaultItems())
            {
                var theView = theEditor.View;
                theView.DragDropSuppoter.IsEnableShowErrorMessage = false;

                // A folder dropped onto a folder below it stays where it is.
                theView.SelectedNode = theEditor.Node("searching/selections");
                CommandProvider.TreeEditorFolderCreateCommand.Execute();
                theView.SelectedNode.EndEdit(false);
                theEditor.Drop(new DataObject(theEditor.Node("searching")), theEditor.Node("searching/selections/新しいフォルダ"));
                Assert.NotNull(theEditor.Node("searching/selections/新しいフォルダ"));
                Assert.Equal(5, theEditor.Form.BuildData().Count());

                // A node dropped onto another folder moves there once.
                theView.SelectedNode = null;
                CommandProvider.TreeEditorFolderCreateCommand.Execute();
                theView.SelectedNode.EndEdit(false);
                theEditor.Drop(new DataObject(theEditor.Node("searching/selections")), theEditor.Node("新しいフォルダ"));
                Assert.Null(theEditor.Node("searching/selections"));
                Assert.NotNull(theEditor.Node("新しいフォルダ/selections/Google"));

                // A file dropped onto a folder becomes an item there, shown as a move while dragged.
                var theFile = Path.Combine(Path.GetTempPath(), "editor-drop-test.sh");
                File.WriteAllText(theFile, "echo\n");
                var theFileData = new DataObject(DataFormats.FileDrop, new[] { theFile });
                Assert.Equal(DragDropEffects.Move, theEditor.Drag(theFileData, theEditor.Node("searching")));
                theEditor.Drop(theFileData, theEditor.Node("searching"));
                var theAdded = (TreeElement<IItem>)theEditor.Node("searching/editor-drop-test.sh").Tag;
                Assert.Equal(theFile, ((ProcessOperation2)((OperationContainerItem)theAdded.Value).Operations.Single()).FilePath);

                // On the empty area Manager adds it at the root and saves, keeping the edits.
                theEditor.Drop(theFileData, null);
                var theSaved = new ItemData(typeof(Manager).Assembly);
                theSaved.Load();
                Assert.Equal(new[] { "searching", "新しいフォルダ", "editor-drop-test.sh" }, theSaved.TreeModel.RootElements.Select(anElement => anElement.Name));
                Assert.NotNull(theSaved.TreeModel.Find(anElement => anElement.FullPath == "新しいフォルダ/selections/Google"));
                Assert.NotNull(theEditor.Node("新しいフォルダ/selections/Google"));

                // A folder moves even when a folder inside it is named like an item of the target.
                theEditor.Node("searching/editor-drop-test.sh").Text = "selections";
                theEditor.Drop(new DataObject(theEditor.Node("新しいフォルダ")), theEditor.Node("searching"));
                Assert.NotNull(theEditor.Node("searching/新しいフォルダ/selections/Google"));
            }
        }

        [Fact]
        public void ExportsTheShownBranchAndImportsItUnderTheSelection()
        {
            using (var theEditor = new EditorOnDefaultItems())
            {
                var theView = theEditor.View;
                theView.SelectedNode = theEditor.Node("searching/selections");
                CommandProvider.TreeEditorFolderCreateCommand.Execute();
                theView.SelectedNode.EndEdit(false);
                theEditor.Node("searching/selections").Text = "picked";

                // データエクスポート writes the selected branch as a root of its own.
                var thePath = Path.Combine(Path.GetTempPath(), "editor-export-test.dat");
                File.Delete(thePath);
                theView.SelectedNode = theEditor.Node("searching/picked");
                AnswerFileDialog(thePath, CommandProvider.TreeEditorDataExportCommand.Execute);
                var theExported = (TreeModel<IItem>)new Velvotec.Libraries.IO.File(thePath).Deserialize();
                Assert.Equal(new[] { "picked", "picked/Google", "picked/新しいフォルダ" }, theExported.Select(anElement => anElement.FullPath).OrderBy(aPath => aPath));

                // データインポート appends it under the selected folder.
                theView.SelectedNode = theEditor.Node("searching");
                AnswerFileDialog(thePath, CommandProvider.TreeEditorDataImportCommand.Execute);
                var theSearching = theEditor.Form.BuildData().RootElements.Single();
                Assert.Equal(new[] { "Google", "picked", "picked (1)" }, theSearching.ChildElements.Select(anElement => anElement.Name).OrderBy(aName => aName));
                Assert.Contains("searching/picked (1)/新しいフォルダ", theSearching.ChildElements.Single(anElement => anElement.Name == "picked (1)").ChildElements.Select(anElement => anElement.FullPath));
            }
        }

        /// <summary>
        /// Runs a command whose dialogs show on their own message loops: a timer hands each visible
        /// modal form to anAnswer, which answers it as the user would.
        /// </summary>
        internal static void AnswerModalForms(Action<Form> anAnswer, Action aCommand)
        {
            using (var theTimer = new Timer { Interval = 50 })
            {
                theTimer.Tick += (aSender, anArgs) =>
                {
                    foreach (var theForm in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Visible && aForm.Modal).ToArray())
                        anAnswer(theForm);
                };
                theTimer.Start();
                aCommand();
            }
        }

        /// <summary>
        /// Runs a command whose file dialog types aPath as the file name and presses OK. Mono's dialog
        /// opens in the folder it showed last, or on the desktop when that folder is gone (a deleted
        /// build folder); with no desktop folder either it stops on a notice that no tick answers, so
        /// the desktop folder is made first.
        /// </summary>
        internal static void AnswerFileDialog(string aPath, Action aCommand)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            AnswerModalForms(theForm =>
            {
                theForm.Controls.OfType<ComboBox>().Single(aBox => aBox.GetType() == typeof(ComboBox) && aBox.DropDownStyle == ComboBoxStyle.DropDown).Text = aPath;
                theForm.AcceptButton.PerformClick();
            }, aCommand);
        }

        /// <summary>
        /// Manager's editor form on the default items (item_default.dat as the item data, as at a first
        /// start), shown here or left for Manager.EditData to show; Manager's item data is put back and
        /// the editor closed on Dispose.
        /// </summary>
        sealed class EditorOnDefaultItems : IDisposable
        {
            readonly StoragebleTreeModel<IItem> myOriginal = Manager.ItemData.TreeModel;

            public EditorOnDefaultItems(bool isShownHere = true)
            {
                var theDefault = new StoragebleTreeModel<IItem>(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "item_default.dat")));
                theDefault.Load();
                Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
                foreach (var theElement in theDefault.RootElements.ToArray())
                    Manager.ItemData.TreeModel.Add(theElement);
                Form = (OperationTreeEditorForm)typeof(Manager).GetProperty("OperationTreeEditorForm", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
                View = CommandProvider.TreeEditorDataExportCommand.View;
                if (!isShownHere)
                    return;
                Form.InitializeBy(Manager.ItemData.TreeModel);
                Form.Show();
                View.ExpandAll();
            }

            public OperationTreeEditorForm Form { get; }

            public EnhancedTreeView<IItem> View { get; }

            /// <summary>The node at a path joined with "/", or null.</summary>
            public TreeNode Node(string aPath)
            {
                var theNodes = View.Nodes;
                TreeNode theNode = null;
                foreach (var theName in aPath.Split('/'))
                {
                    theNode = theNodes.Cast<TreeNode>().FirstOrDefault(aNode => aNode.Text == theName);
                    if (theNode == null)
                        return null;
                    theNodes = theNode.Nodes;
                }
                return theNode;
            }

            /// <summary>Raises the view's DragOver over a node (null: below the last node) and gives the effect.</summary>
            public DragDropEffects Drag(IDataObject aData, TreeNode aTarget)
            {
                var theArgs = ArgsAt(aData, aTarget);
                Raise("OnDragOver", theArgs);
                return theArgs.Effect;
            }

            /// <summary>Raises the view's DragDrop on a node (null: below the last node).</summary>
            public void Drop(IDataObject aData, TreeNode aTarget)
            {
                Raise("OnDragDrop", ArgsAt(aData, aTarget));
            }

            DragEventArgs ArgsAt(IDataObject aData, TreeNode aTarget)
            {
                var thePoint = aTarget == null ? new Point(5, View.ClientSize.Height - 5) : new Point(aTarget.Bounds.X + 2, aTarget.Bounds.Y + 2);
                thePoint = View.PointToScreen(thePoint);
                return new DragEventArgs(aData, 0, thePoint.X, thePoint.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            }

            void Raise(string aMethodName, DragEventArgs anArgs)
            {
                typeof(Control).GetMethod(aMethodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(View, new object[] { anArgs });
            }

            public void Dispose()
            {
                Form.Close();
                Form.Dispose();
                Manager.ItemData.TreeModel = myOriginal;
                TreeNodeClipboard.TreeNode = null;
            }
        }
    }
}
