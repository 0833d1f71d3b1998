/*
 * Handles drag and drop for an item tree view, accepting either tree nodes dragged inside the view
 * or files dropped from outside. OnDragOver picks the effect and selects the group node under the
 * cursor. OnDragDrop either moves a dragged node under a group, or turns each dropped file, .lnk
 * shortcut or .url shortcut into an OperationContainerItem holding one ProcessOperation2, added
 * under the group. Paths dropped outside any node are only passed on through the DropFile event,
 * whose handlers live in a lazily created EventHandlerList. Node tags are expected to be
 * TreeElement objects whose Kind tells groups from items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Tree;
using Velvotec.Libraries.UI.Commands;
using Velvotec.Libraries.Text;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.IO;
using Shortcut = Velvotec.Libraries.IO.Shortcut;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.UI
{
    public class ExternalDragDropSuppoter<TValue> : TreeViewDragDropSuppoter<TValue>
    {
        /// <summary>
        /// Stays null until EventHandlers is first read, either by adding or removing a DropFile
        /// handler or by a drop over empty space.
        /// </summary>
        private EventHandlerList _eventHandlers;

        public ExternalDragDropSuppoter(EnhancedTreeView<TValue> aView) : base(aView)
        {

        }

        /// <summary>
        /// Gives Move only when the data is a tree node or a file list and the node under the
        /// cursor is a group, which is then selected to show the target; every other case over a
        /// node gets None.
        /// </summary>
        protected override void OnDragOver(object sender, DragEventArgs args)
        {
            // Drag coordinates arrive in screen space, so they are converted to client coordinates
            // before hit-testing.
            Point Pt = (this.View as Control).PointToClient(new Point(args.X, args.Y));
            TreeNode Node = (this.View as TreeView).GetNodeAt(Pt);
            // Outside any node only files can be dropped; they are added at the root through DropFile.
            if (Node == null)
            {
                args.Effect = args.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
                return;
            }
            Node.EnsureVisible();

            if (this.IsEventArgumentDataTreeNode(args))
            {
                args.Effect = DragDropEffects.Move;
            }
            else if (args.Data.GetDataPresent(DataFormats.FileDrop))
            {
                args.Effect = DragDropEffects.Move;
            }
            else
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            // Only group nodes accept drops; an item node gets None even when the data itself
            // would qualify.
            if (this.IsFolder(Node))
            {
                (this.View as TreeView).SelectedNode = Node;
                (this.View as TreeView).SelectedNode.EnsureVisible();
                args.Effect = DragDropEffects.Move;
            }
            else
            {
                args.Effect = DragDropEffects.None;
                return;
            }
            (this.View as TreeView).SelectedNode = Node;

        }

        /// <summary>
        /// Internal tree node moves are checked first, then file drops; any other data is ignored.
        /// </summary>
        protected override void OnDragDrop(object sender, DragEventArgs args)
        {
            if (this.IsEventArgumentDataTreeNode(args))
            {
                TreeNode CurrentNode = (TreeNode)args.Data.GetData(typeof(TreeNode));
                TreeNode TargetNode = (this.View as TreeView).GetNodeAt((this.View as Control).PointToClient(new Point(args.X, args.Y)));

                if (this.IsDraggable(CurrentNode, TargetNode))
                {
                    // The original is removed and a clone takes its place under the target; Clone
                    // copies the child nodes, Text and Tag, and the clone is what ends up
                    // selected.
                    TreeNode ClonedNode = (TreeNode)CurrentNode.Clone();
                    CurrentNode.Remove();
                    TargetNode.Nodes.Add(ClonedNode);

                    TargetNode.Expand();
                    (this.View as TreeView).SelectedNode = ClonedNode;
                }
                else if (IsEnableShowErrorMessage)
                {
                    // Shown only when IsEnableShowErrorMessage is on, and for any refusal by
                    // IsDraggable, not just a name clash.
                    MessageBox.Show("移動先に同名の項目が存在するため移動できません。", "エラー", MessageBoxButtons.OK);
                }
                return;
            }

            if (args.Data.GetDataPresent(DataFormats.FileDrop))
            {
                TreeNode Node = (this.View as TreeView).GetNodeAt((this.View as Control).PointToClient(new Point(args.X, args.Y)));
                if (Node == null)
                {
                    // The handler is read once and raised once per dropped path; with no
                    // subscriber the paths are dropped without effect.
                    var TheHandler = EventHandlers["DropFile"] as EventHandler<FileDropEventArgs>;
                    foreach (string FilePath in (string[])args.Data.GetData(DataFormats.FileDrop))
                    {
                        if (TheHandler != null) TheHandler(this, new FileDropEventArgs(FilePath));
                    }
                    return;
                }
                (this.View as TreeView).SelectedNode = Node;
                // A drop onto an item node adds nothing; only group nodes receive new items.
                TreeElement<IItem> Item = (TreeElement<IItem>)Node.Tag;
                if (Item.Kind == TreeElementKind.Item)
                {
                    return;
                }

                foreach (string FilePath in (string[])args.Data.GetData(DataFormats.FileDrop))
                {
                    // Each path starts as a plain File and is replaced by a Shortcut or
                    // InternetShortCut wrapper according to its extension, compared in lower case.
                    IFileElement aFile = new File(FilePath );
                    if (aFile.Extension.ToLower() == "lnk")
                    {
                        aFile = new Shortcut(FilePath);
                    }
                    else if (aFile.Extension.ToLower() == "url")
                    {
                        aFile = new InternetShortCut(FilePath);
                    }

                    string TheName = "";
                    string TheFilePath = "";
                    string TheArgumentString = "";

                    if ( aFile is Shortcut)
                    {
                        Shortcut TheShortcut = (Shortcut)aFile;
                        // A target path of three characters, as a drive root such as C:\ has, is
                        // used whole as the name instead of the target's Name.
                        if( TheShortcut.TargetFile.FullName.Length.Is(3) )
                        {
                            TheName = TheShortcut.TargetFile.FullName;
                        }
                        else
                        {
                            TheName = TheShortcut.TargetFile.Name;
                        }

                        // 厄介なパス「ショートカット名.lnk;"\\{275C23E2-3747-11D0-9FEA-00AA003F8646}\\/0//2"」が取れてしまう
                        if (TheShortcut.TargetFile.FullName.Has("\\{") && TheShortcut.TargetFile.FullName.Has("}\\"))
                        {
                            // In that case the shortcut's own name and the .lnk path itself are
                            // kept, rather than that target path.
                            TheName = TheShortcut.Name;
                            TheFilePath = FilePath;
                        }
                        else
                        {
                            TheFilePath = TheShortcut.TargetFile.FullName;
                        }
                        
                        TheArgumentString = TheShortcut.Arguments;
                    }
                    else if ( aFile is InternetShortCut)
                    {
                        InternetShortCut TheShortcut = (InternetShortCut)aFile;
                        TheName = TheShortcut.Name;
                        // The URL becomes the operation's FilePath, with no arguments.
                        TheFilePath = TheShortcut.Url;
                        TheArgumentString = "";
                    }
                    else
                    {
                        TheName = aFile.Name;
                        TheFilePath = aFile.FullName;
                        TheArgumentString = "";
                    }
                    
                    
                    
                    ProcessOperation2 TheProcessOperation = new ProcessOperation2();
                    TheProcessOperation.FilePath = TheFilePath;
                    TheProcessOperation.ArgumentString = TheArgumentString;

                    OperationContainerItem TheOperationContainerItem = new OperationContainerItem();
                    TheOperationContainerItem.Operations.Add(TheProcessOperation);
                    TheOperationContainerItem.Name = TheName;
                    // The same three-character rule is applied to the final path, so a plain drive
                    // dropped directly is also named by its full path.
                    if (TheProcessOperation.FilePath.Length.Is(3))
                    {
                        TheOperationContainerItem.Name = TheProcessOperation.FilePath;
                    }

                    TreeElement<IItem> aTreeElement = new TreeElement<IItem>(TheOperationContainerItem, TreeElementKind.Item);
                    aTreeElement.Name = TheOperationContainerItem.Name;

                    // Image index 2 is used for both the normal and the selected image; the Tag
                    // links the node to its TreeElement.
                    TreeNode TheTreeNode = new TreeNode(TheOperationContainerItem.Name, 2, 2);
                    TheTreeNode.Tag = aTreeElement;

                    // A file whose name matches an existing child of the target group is skipped
                    // without a message, comparing Text exactly.
                    bool IsDuplicate = false;
                    for (int Index = 0; Index < Node.Nodes.Count; Index++)
                    {
                        TreeNode aNode = Node.Nodes[Index];
                        if (aNode.Text == TheTreeNode.Text)
                        {
                            IsDuplicate = true;
                            break;
                        }
                    }
                    if (IsDuplicate == false)
                    {
                        Node.Nodes.Add(TheTreeNode);
                        Node.Expand();
                        (this.View as TreeView).SelectedNode = TheTreeNode;
                        (this.View as TreeView).SelectedNode.EnsureVisible();
                    }

                }
            }
        }

        private bool IsEventArgumentDataTreeNode(DragEventArgs anArgs)
        {
            if (anArgs.Data.GetDataPresent(typeof(TreeNode)))
            {
                return true;
            }
            return false;
        }
        private bool IsFolder(TreeNode aNode)
        {
            // The Tag is cast directly, so every node reached here must carry a
            // TreeElement<TValue>.
            TreeElement<TValue> aTreeElement = (TreeElement<TValue>)aNode.Tag;
            return aTreeElement.Kind == TreeElementKind.Group;
        }

        /// <summary>
        /// A move is allowed only when the target is a group, is not the source itself or a node
        /// below it, and holds no other child with the same text as the source.
        /// </summary>
        private bool IsDraggable(TreeNode aSourceNode, TreeNode aTargetFolderNode)
        {
            TreeElement<IItem> TheTreeElement = (TreeElement<IItem>)aTargetFolderNode.Tag;
            if (TheTreeElement.Kind == TreeElementKind.Item)
            {
                return false;
            }
            if (aSourceNode.FullPath == aTargetFolderNode.FullPath)
            {
                return false;
            }
            // Refuses a target anywhere below the source, so a folder cannot be moved into itself.
            foreach (TreeNode aNode in aSourceNode.Nodes)
            {
                if (aNode.FullPath == aTargetFolderNode.FullPath)
                {
                    return false;
                }
                if (aNode.Nodes.Count > 0)
                {
                    // For a child with its own children, a target whose path starts with that
                    // child's path plus the separator lies deeper below it; for example, with
                    // source A, child A\B and target A\B\C, the move is refused.
                    if (aTargetFolderNode.FullPath.StartsWith(aNode.FullPath + (this.View as TreeView).PathSeparator))
                    {
                        return false;
                    }
                }
            }
            foreach (TreeNode aNode in aTargetFolderNode.Nodes)
            {
                // The source is skipped so that dropping a node onto its current parent does not
                // count it as its own duplicate.
                if (aNode == aSourceNode)
                {
                    continue;
                }
                if (aSourceNode.Text == aNode.Text)
                {
                    return false;
                }
            }
            return true;
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                if (_eventHandlers == null)
                {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }

        /// <summary>
        /// Raised from OnDragDrop once for each file path dropped outside any node; add and remove
        /// lock on the instance and store handlers under the DropFile key.
        /// </summary>
        public event EventHandler<FileDropEventArgs> DropFile
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandlers.AddHandler("DropFile", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandlers.RemoveHandler("DropFile", value);
            }
        }
    }
}
