/*
 * Implements the command objects used by the item tree editor and the search window.
 * CommandProvider is a static holder where one part of the program stores command instances and
 * another part reads them back. Each Command subclass keeps the view, model, form or list box
 * passed to its constructor and works on it only when Execute runs. The export, import and
 * folder-import commands read or change Manager.ItemData.TreeModel through the file dialogs and
 * Manager.Settings. The other commands save a model, close a form, add a new tree item, or run the
 * operation picked in a list box.
 */
using System;
using System.Windows.Forms;
using Velvotec.Libraries.IO;
using Velvotec.Libraries;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries.UI.Commands;
using Velvotec.Assertions;
using Velvotec.Libraries.UI.Tree;
using Velvotec.Libraries.Data;

namespace Velvotec.Applications.Aqulina.Commands{

	/// <summary>
	/// Static slots for shared command instances; they stay null until something assigns them. Most
	/// setters return early when the same value is assigned again, and the rest assign it directly.
	/// </summary>
	public static class CommandProvider{

		static ItemAppendCommand _treeEditorFolderCreateCommand;
		static OperationAppendCommand _treeEditorKeyStrokeOperationAppendCommand;
		static OperationAppendCommand _treeEditorProcessOperationAppendCommand;
		static ItemAppendCommand _treeEditorOperationContainerAppendCommand;
		static TreeNodeCutCommand _treeEditorCutCommand;
		static ItemAppendCommand _treeEditorRecentFolderCreateCommand;
		static TreeNodeCopyCommand _treeEditorCopyCommand;
		static DataSaveCommand _treeEditorSaveCommand;
		static TreeNodePasteCommand _treeEditorPasteCommand;
		static TreeNodeDeleteCommand _treeEditorDeleteCommand;
		static TreeNodeNameEditCommand _treeEditorNameEditCommand;
		static DataSaveCommand _treeEditorDataSaveCommand;
		static TreeNodeChildClearCommand _treeEditorFolderClearCommand;
		static OperationExecuteCommand _mainSearchResultOperationExecuteCommand;
		static ItemMoveToRootCommand _treeEditorItemMoveToRootCommand;
		static DataImportCommand _treeEditorDataImportCommand;
		static ItemAppendCommand _treeEditorFolderAppendCommand;
		static OperationAppendCommand _treeEditorTextPastingOperationAppendCommand;
		static DataExportCommand _treeEditorDataExportCommand;
		static OperationAppendCommand _treeEditorWaitOperationAppendCommand;
		static FormCloseCommand _mainSearchNotifyIconFormCloseCommand;


		public static DataSaveCommand TreeEditorDataSaveCommand{

			get{
				return _treeEditorDataSaveCommand;
			}set{
		        if ( value == _treeEditorDataSaveCommand ){
					return;
				}
				_treeEditorDataSaveCommand = value;
			}
		}

		public static DataImportCommand TreeEditorDataImportCommand{

			get{
				return _treeEditorDataImportCommand;
			}set{
		        if ( value == _treeEditorDataImportCommand ){
					return;
				}
				_treeEditorDataImportCommand = value;
			}
		}

		public static DataExportCommand TreeEditorDataExportCommand{

			get{
				return _treeEditorDataExportCommand;
			}set{
		        if ( value == _treeEditorDataExportCommand ){
					return;
				}
				_treeEditorDataExportCommand = value;
			}
		}

		public static ItemMoveToRootCommand TreeEditorItemMoveToRootCommand{

			get{
				return _treeEditorItemMoveToRootCommand;
			}set{
				_treeEditorItemMoveToRootCommand = value;
			}
		}

		public static TreeNodeNameEditCommand TreeEditorNameEditCommand{

			get{
				return _treeEditorNameEditCommand;
			}set{
		        if ( value == _treeEditorNameEditCommand ){
					return;
				}
				_treeEditorNameEditCommand = value;
			}
		}

		public static TreeNodeDeleteCommand TreeEditorDeleteCommand{

			get{
				return _treeEditorDeleteCommand;
			}set{
		        if ( value == _treeEditorDeleteCommand ){
					return;
				}
				_treeEditorDeleteCommand = value;
			}
		}

		public static TreeNodeCutCommand TreeEditorCutCommand{

			get{
				return _treeEditorCutCommand;
			}set{
		        if ( value == _treeEditorCutCommand ){
					return;
				}
				_treeEditorCutCommand = value;
			}
		}

		public static TreeNodePasteCommand TreeEditorPasteCommand{

			get{
				return _treeEditorPasteCommand;
			}set{
		        if ( value == _treeEditorPasteCommand ){
					return;
				}
				_treeEditorPasteCommand = value;
			}
		}

		public static TreeNodeCopyCommand TreeEditorCopyCommand{

			get{
				return _treeEditorCopyCommand;
			}set{
		        if ( value == _treeEditorCopyCommand ){
					return;
				}
				_treeEditorCopyCommand = value;
			}
		}

		public static DataSaveCommand TreeEditorSaveCommand{

			get{
				return _treeEditorSaveCommand;
			}set{
		        if ( value == _treeEditorSaveCommand ){
					return;
				}
				_treeEditorSaveCommand = value;
			}
		}

		public static OperationAppendCommand TreeEditorProcessOperationAppendCommand{

			get{
				return _treeEditorProcessOperationAppendCommand;
			}set{
		        if ( value == _treeEditorProcessOperationAppendCommand ){
					return;
				}
				_treeEditorProcessOperationAppendCommand = value;
			}
		}

		public static OperationAppendCommand TreeEditorWaitOperationAppendCommand{

			get{
				return _treeEditorWaitOperationAppendCommand;
			}set{
		        if ( value == _treeEditorWaitOperationAppendCommand ){
					return;
				}
				_treeEditorWaitOperationAppendCommand = value;
			}
		}

		public static OperationAppendCommand TreeEditorKeyStrokeOperationAppendCommand{

			get{
				return _treeEditorKeyStrokeOperationAppendCommand;
			}set{
		        if ( value == _treeEditorKeyStrokeOperationAppendCommand ){
					return;
				}
				_treeEditorKeyStrokeOperationAppendCommand = value;
			}
		}

		public static OperationAppendCommand TreeEditorTextPastingOperationAppendCommand{

			get{
				return _treeEditorTextPastingOperationAppendCommand;
			}set{
		        if ( value == _treeEditorTextPastingOperationAppendCommand ){
					return;
				}
				_treeEditorTextPastingOperationAppendCommand = value;
			}
		}

		/// <summary>
		/// This property is named Create, but its backing field is
		/// _treeEditorOperationContainerAppendCommand.
		/// </summary>
		public static ItemAppendCommand TreeEditorOperationContainerCreateCommand{

			get{
				return _treeEditorOperationContainerAppendCommand;
			}set{
		        if ( value == _treeEditorOperationContainerAppendCommand ){
					return;
				}
				_treeEditorOperationContainerAppendCommand = value;
			}
		}

		public static ItemAppendCommand TreeEditorRecentFolderCreateCommand{

			get{
				return _treeEditorRecentFolderCreateCommand;
			}set{
				_treeEditorRecentFolderCreateCommand = value;
			}
		}

		public static OperationExecuteCommand MainSearchResultOperationExecuteCommand{

			get{
				return _mainSearchResultOperationExecuteCommand;
			}set{
				_mainSearchResultOperationExecuteCommand = value;
			}
		}

		public static FormCloseCommand MainSearchNotifyIconFormCloseCommand{

			get{
				return _mainSearchNotifyIconFormCloseCommand;
			}set{
		        if ( value == _mainSearchNotifyIconFormCloseCommand ){
					return;
				}
				_mainSearchNotifyIconFormCloseCommand = value;
			}
		}

		/// <summary>
		/// Reads and writes the same field as MainSearchNotifyIconFormCloseCommand, so assigning
		/// either property replaces the value the other returns.
		/// </summary>
		public static FormCloseCommand MainSearchFormCloseCommand{

			get{
				return _mainSearchNotifyIconFormCloseCommand;
			}set{
		        if ( value == _mainSearchNotifyIconFormCloseCommand ){
					return;
				}
				_mainSearchNotifyIconFormCloseCommand = value;
			}
		}

		public static TreeNodeChildClearCommand TreeEditorFolderClearCommand{

			get{
				return _treeEditorFolderClearCommand;
			}set{
		        if ( value == _treeEditorFolderClearCommand ){
					return;
				}
				_treeEditorFolderClearCommand = value;
			}
		}

		public static ItemAppendCommand TreeEditorFolderCreateCommand{

			get{
				return _treeEditorFolderCreateCommand;
			}set{
		        if ( value == _treeEditorFolderCreateCommand ){
					return;
				}
				_treeEditorFolderCreateCommand = value;
			}
		}

	}
	
	/// <summary>
	/// Writes tree data to a .dat file that the user picks. It writes the whole item tree when no
	/// node is selected, and only the selected subtree when one is.
	/// </summary>
	public class DataExportCommand: Command{

		readonly EnhancedTreeView<IItem> _view;

		public DataExportCommand(EnhancedTreeView<IItem> aView){

			_view = aView;

		}

		public EnhancedTreeView<IItem> View{

			get{

				return _view;
			}
		}

		public override void Execute(){

			// The selection is read before the dialog opens, so the export scope follows what was
			// selected when the command started.
			bool includeSelectedNode = false;

			if ( View.SelectedNode == null ){
				includeSelectedNode = false;
			}else{
				includeSelectedNode = true;
			}

			var dialog = new SaveFileDialog();

			dialog.Filter = "データファイル(*.dat)|*.dat";
			var result = dialog.ShowDialog();

			// Only Cancel stops the export here; any other dialog result goes on to use
			// dialog.FileName.
			if ( result == DialogResult.Cancel ){
				MessageBox.Show("データのエクスポートを中止しました。","中止しました。",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			var filePath = dialog.FileName;

			if ( includeSelectedNode == false ){

				// No selection: every root element of the shared item tree is added to a new model
				// bound to the chosen file, and that model is saved.
				var model = new StoragebleTreeModel<IItem>(new System.IO.FileInfo(filePath));

				foreach( var element in Manager.ItemData.TreeModel.RootElements ){

					model.Add(element);
				}

				model.Save();

			}else{

				// The selected node's structure is cloned first, so the element that gets detached
				// and saved is the clone's Tag and not the element shown in the view.
				var clonedNode = TreeNodeUtility.CloneStructure(View.SelectedNode);
				var element = ((Libraries.Tree.TreeElement<IItem>)clonedNode.Tag);

				// The cloned element is taken out of its parent before being added, so it is saved
				// as the single root of the new model.
				if ( element.HasParent == true ){

					element.Parent.Remove(element);

				}

				var model = new StoragebleTreeModel<IItem>(new System.IO.FileInfo(filePath));
				model.Add(element);
				model.Save();
			}

		}

	}

	/// <summary>
	/// Reads a tree model from a .dat file and appends it to the tree view, under the selected node
	/// if one exists.
	/// </summary>
	public class DataImportCommand: Command{

		readonly EnhancedTreeView<IItem> _view;

		public DataImportCommand(EnhancedTreeView<IItem> aView){

			_view = aView;
		}

		public Libraries.UI.Tree.EnhancedTreeView<IItem> View{

			get{
				return _view;
			}
		}

		public override void Execute(){

			bool isSelectedNode = true;

			if ( View.SelectedNode == null ){
				isSelectedNode = false;
			}

			var aDialog = new OpenFileDialog();
			aDialog.Filter = "データファイル(*.dat)|*.dat";
			DialogResult result = aDialog.ShowDialog();

			if ( result == DialogResult.Cancel ){
				MessageBox.Show("データのインポートを中止しました。","中止しました。",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			string filePath = aDialog.FileName;

			var file = new Libraries.IO.File(filePath);

			try{

				// Any exception from the cast, the deserialization, updateProcessOperation or the
				// append is caught by the block below and reported as a possible format error.
				var model = (Libraries.Tree.TreeModel<IItem>)file.Deserialize();

				// Manager.updateProcessOperation is run on the loaded model before it is shown in
				// the view.
				Manager.updateProcessOperation(model);

				if ( isSelectedNode == false ){

					View.SelectedNode = null;

				}

				View.AppendToSelectedNode(model);

			}catch{

				MessageBox.Show("データをインポート中にエラーが発生しました。" + "\r\n" +
				                "データのフォーマットが Aqulina のものでない可能性があります。",
				                "エラーが発生しました。",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Error);
			}
		}

	}

	/// <summary>
	/// Imports files, folders and shortcuts picked from configured folders into a root folder named
	/// "imported items". Each one becomes an OperationContainerItem that holds a single
	/// ProcessOperation2.
	/// </summary>
	public class DataImportFromFoldersCommand: Command{

		public override void Execute(){

			using var form = new Libraries.UI.FileElementMultiSelectForm();

			form.Text = "取り込み検索フォーム";
			form.InitilizeTargetFolders(Manager.Settings.DataImportTargetFolderPaths);

			DialogResult dialogResult = form.ShowDialog();

			if ( dialogResult == DialogResult.Cancel ){
				MessageBox.Show("データの取り込みをキャンセルしました。",
				                "確認",
				                MessageBoxButtons.OK);
				return;
			}

			// The folder list in the settings is replaced with the one from the form and saved
			// before any item is imported, so it is kept even when nothing is added.
			Manager.Settings.DataImportTargetFolderPaths.Clear();
			Manager.Settings.DataImportTargetFolderPaths.Apply(form.TargetFolderPaths);
			Manager.Settings.Save();

			// Looks for a root folder item named exactly "imported items". If none exists, one is
			// created and added to the root at once, so it stays even when no item is imported
			// afterwards.
			bool folderExists = Manager.ItemData.TreeModel.RootElements.Contains( (element) => {

				if ( element.Value.IsFolder == true && element.Value.Name == "imported items" ){
					return true;
				}

				return false;

			});

			Libraries.Tree.TreeElement<IItem> importedFolder = null;

			if ( folderExists == true ){

				importedFolder = Manager.ItemData.TreeModel.RootElements.Find( (element) => {

					if ( element.Value.IsFolder == true && element.Value.Name == "imported items" ){
						return true;
					}

					return false;

				});

			}else{
				importedFolder = new Libraries.Tree.TreeElement<IItem>(new FolderItem("imported items"),"imported items");
				Manager.ItemData.TreeModel.RootElements.Add(importedFolder);
			}

			// Gathers the ProcessOperation2 operations already in the tree, for the duplicate
			// check below. Only elements whose value is exactly OperationContainerItem are
			// searched, because GetType is compared for equality and subclasses do not match.
			var existProcessOperations = new Libraries.Collections.List<ProcessOperation2>();

			foreach( Libraries.Tree.TreeElement<IItem> element in Manager.ItemData.TreeModel ){

				if ( element.Value.GetType() == typeof(OperationContainerItem) ){

					var containerItem = (OperationContainerItem)element.Value;

					foreach( IOperation operation in containerItem.Operations ){

						if ( operation.Type() == typeof(ProcessOperation2) ){
							existProcessOperations.Add((ProcessOperation2)operation);
						}
					}
				}
			}

			int addedCount = 0;

			foreach( string path in form.SelectedFileElementFullPaths ){

				Libraries.IO.File file = null;
				bool withErrors = false;

				// A path that is neither an existing file nor an existing directory is skipped.
				if ( System.IO.File.Exists(path) == true ){

					try{
						file = new Libraries.IO.File(path);
					}catch{
						withErrors = true;
					}
				}

				if ( withErrors == true || ( file == null && System.IO.Directory.Exists(path) == false ) ){
					continue;
				}

				var operationContainerItem = new OperationContainerItem();
				var operation = new ProcessOperation2();

				if ( System.IO.Directory.Exists(path) == true ){

					var folder = new Libraries.IO.Directory(path);

					operation.FilePath = folder.FullName;
					operationContainerItem.Name = folder.Name;

				}else{
					// Ordinary shortcuts store their target and arguments. The display name drops
					// its last four characters and adds ".exe", so a shortcut named "Tool.lnk"
					// becomes "Tool.exe". A name shorter than four characters makes Substring
					// throw, and the catch skips that path.
					if ( file.IsShortcut == true && file.IsInternetShortcut == false ){

						try{
							var shortcut = new Libraries.IO.Shortcut(path);

							operation.FilePath = shortcut.TargetFile;
							operation.ArgumentString = shortcut.Arguments;
							operationContainerItem.Name = shortcut.Name.Substring(0,shortcut.Name.Length - 4) + ".exe";
						}catch{
							withErrors = true;
							continue;
						}

					}else if ( file.IsInternetShortcut == true ){

						// Internet shortcuts use their URL as the operation's path and keep the
						// shortcut's own name.
						var internetShortcut = new Libraries.IO.InternetShortCut(path);

						operation.FilePath = internetShortcut.Url;
						operationContainerItem.Name = internetShortcut.Name;

					}else{

						// Any other file, including an executable or document, is stored by its
						// full path.
						operation.FilePath = file.FullName;
						operationContainerItem.Name = file.Name;

					}

				}

				if ( withErrors == false ){

					operationContainerItem.Operations.Add(operation);

					// An item counts as a duplicate when an existing operation has the same
					// FilePath and ArgumentString, compared case-insensitively. Items added in
					// this loop are not put into existProcessOperations, so two identical picks in
					// one selection are both added.
					if ( existProcessOperations.Contains( existOperation => existOperation.FilePath.ToLower() == operation.FilePath.ToLower() && existOperation.ArgumentString.ToLower() == operation.ArgumentString.ToLower()  ) == false ){

						var containerElement = new Libraries.Tree.TreeElement<IItem>(operationContainerItem,Libraries.Tree.TreeElementKind.Information);

						// The name is made unique among the children of the imported folder, and
						// that name is written to both the item and its tree element so the two
						// match.
						string uniqueContainerName = importedFolder.GetUniqueSubElementName(operationContainerItem.Name);

						operationContainerItem.Name = uniqueContainerName;
						containerElement.Name = uniqueContainerName;

						importedFolder.Add(containerElement);

						addedCount++;
					}

				}

			}

			// These checks run after the loop, so the settings have already been saved and the
			// imported folder already created by the time either message appears.
			if ( form.SelectedFileElementFullPaths.IsEmpty == true ){

				MessageBox.Show("追加されたデータはありません。","確認",MessageBoxButtons.OK);
				return;

			}
			if ( addedCount == 0 ){
				MessageBox.Show("既に全てのデータは追加されています。","確認",MessageBoxButtons.OK);
				return;
			}

			MessageBox.Show(
				"ルートフォルダ imported items に " + addedCount  + " 個のアイテムを登録しました。" + "\r\n" +
				"なお既に追加されている重複するアイテムは登録していません。",
				"確認",MessageBoxButtons.OK
			);

			// Item data is saved only when at least one item was added.
			Manager.SaveItemData();

		}
	}

	/// <summary>
	/// Saves the model given to the constructor; the constructor requires an instance.
	/// </summary>
	public class DataSaveCommand: Command{

		readonly Libraries.Data.StoragebleTreeModel<IItem> _model;

		public DataSaveCommand(Libraries.Data.StoragebleTreeModel<IItem> aModel){

			Expects.ForArgument.That(aModel,nameof(aModel)).InstanceIsCreated();

			_model = aModel;
		}

		StoragebleTreeModel<IItem> Model{

			get{
				return _model;
			}
		}

		public override void Execute(){

			Model.Save();
		}
	}

	/// <summary>
	/// Closes the form given to the constructor.
	/// </summary>
	public class FormCloseCommand: Command{

		readonly Form _form;

		public FormCloseCommand(Form aForm){

			Expects.ForArgument.That(aForm,nameof(aForm)).InstanceIsCreated();

			_form = aForm;
		}

		Form Form{

			get{
				return _form;
			}
		}

		public override void Execute(){

			// A disposed or disposing form is skipped, because calling Close on a disposed form
			// throws ObjectDisposedException.
			if ( _form.IsDisposed == true || _form.Disposing == true ){
				return;
			}

			Form.Close();
		}
	}

	/// <summary>
	/// Adds a new folder, history folder or operation container next to the current selection. It
	/// gives the new item a unique default title and opens the label editor so the user can rename
	/// it.
	/// </summary>
	public class ItemAppendCommand: Command{

		readonly Libraries.UI.Tree.EnhancedTreeView<IItem> _view;
		readonly string _itemName;

		public ItemAppendCommand(string anItemName,Libraries.UI.Tree.EnhancedTreeView<IItem> aView){

			Expects.ForArgument.That(anItemName,nameof(anItemName)).InstanceIsCreated();
			Expects.ForArgument.That(aView,nameof(aView)).InstanceIsCreated();

			_itemName = anItemName;
			_view = aView;
		}

		Libraries.UI.Tree.EnhancedTreeView<IItem> View{

			get{
				return _view;
			}
		}

		string ItemName{

			get{
				return _itemName;
			}
		}

		public override void Execute(){

			IItem createdItem = createItem();

			string title = "";

			// No selection: the new node goes at the top level, and its title only has to be
			// unique among the top-level nodes.
			if ( View.SelectedNode == null ){

				var aNode = new TreeNode();

				if ( createdItem.IsFolder ){
					title = "新しいフォルダ";
				}else{
					title = "新しいコンテナ";
				}

				int count = 1;

				string baseTitle = title;

				// The title gets a counter suffix until it is unique. For example, if the base
				// title and "base (1)" both exist, the first check fails, "(1)" fails next, and
				// "base (2)" is used.
				while( isExistName(null,title) ){

					title = baseTitle + " (" + count + ")";

					count += 1;
				}

				aNode.Text = title;

				// Folders get a plain TreeElement. Containers get an Information-kind element and
				// image index 2 for both their normal and selected states.
				if ( createdItem.IsFolder ){

					var element = new Libraries.Tree.TreeElement<IItem>(createdItem);
					element.Name = title;
					aNode.Tag = element;

				}else{
					var element = new Libraries.Tree.TreeElement<IItem>(createdItem,Libraries.Tree.TreeElementKind.Information);
					element.Name = title;
					aNode.Tag = element;
					aNode.ImageIndex = 2;
					aNode.SelectedImageIndex = 2;
				}

				View.Nodes.Add(aNode);
				View.SelectedNode = aNode;
				aNode.BeginEdit();

			}else{

				TreeNode parentNode = View.SelectedNode;

				var node = new TreeNode();

				var selectedElement = (Libraries.Tree.TreeElement<IItem>)parentNode.Tag;

				// An Information element is a leaf, so the new item is added next to it under its
				// parent. For a top-level leaf the parent is null, and the node is then added to
				// View.Nodes below.
				if ( selectedElement.Kind == Libraries.Tree.TreeElementKind.Information ){
					parentNode = parentNode.Parent;
				}

				if ( createdItem.IsFolder ){
					title = "新しいフォルダ";
				}else{
					title = "新しいコンテナ";
				}

				int count = 1;

				string baseTitle = title;

				while( isExistName(parentNode,title) ){

					title = baseTitle + " (" + count + ")";

					count += 1;
				}

				node.Text = title;
				// Unlike the top-level branch above, this branch also sets node.Name to the title.
				node.Name = title;

				if ( createdItem.IsFolder ){

					var element = new Libraries.Tree.TreeElement<IItem>(createdItem);
					element.Name = title;
					node.Tag = element;

				}else{
					var element = new Libraries.Tree.TreeElement<IItem>(createdItem,Libraries.Tree.TreeElementKind.Information);
					element.Name = title;
					node.Tag = element;
					node.ImageIndex = 2;
					node.SelectedImageIndex = 2;
				}


				if ( parentNode == null ){
					View.Nodes.Add(node);
				}else{
					parentNode.Nodes.Add(node);
				}

				View.SelectedNode = node;
				node.BeginEdit();
			}

		}

		/// <summary>
		/// Checks whether any direct child of aParentNode has the given Text, using the Is
		/// extension. A null parent means the view's top-level nodes are checked.
		/// </summary>
		bool isExistName(TreeNode aParentNode,string aName){

			if ( aParentNode == null ){

				foreach( TreeNode node in View.Nodes ){

					if ( node.Text.Is(aName) ){
						return true;
					}
				}

			}else{

				foreach( TreeNode node in aParentNode.Nodes ){

					if ( node.Text.Is(aName) ){
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Maps the name given to the constructor to a new item. The two named cases give
		/// FolderItem and RecentFolderItem, and every other name, including the container name,
		/// gives an OperationContainerItem.
		/// </summary>
		IItem createItem(){

			IItem result = null;

			switch( ItemName ){
				case "オペレーションコンテナ":
				default:
					result = new OperationContainerItem();
					break;
				case "フォルダ":
					result = new FolderItem();
					break;
				case "履歴フォルダ":
					result = new RecentFolderItem();
					break;
			}

			return result;
		}

	}

	/// <summary>
	/// Runs the operation chosen in a list box by passing its text to Manager.ItemData.Execute.
	/// </summary>
	public class OperationExecuteCommand: Command{

		readonly ListBox _listBox;

		public OperationExecuteCommand(ListBox aListBox){

			Expects.ForArgument.That(aListBox,nameof(aListBox)).InstanceIsCreated();

			_listBox = aListBox;
		}

		public string OperationFullName{

			get{
				// This needs a selected item; with none, SelectedItem is null and ToString throws.
				return _listBox.SelectedItem.ToString();
			}
		}

		public override void Execute(){

			// Does nothing while the command is disabled, even when Execute is called directly.
			if ( base.Enabled == false ){
				return;
			}

			Manager.ItemData.Execute(OperationFullName);
		}

	}
}
