/*
 * Keeps the tree of launchable items in a data file and answers keyword searches over it. Search
 * checks a most-recent-first cache, then either narrows the previous results or scans the whole
 * tree, and records what it returns as the new previous keyword and results. Execute and
 * OpenDirectory find an item by its full path and run its first operation or open the folder it
 * points to; Execute also counts each use in the settings. The append methods build items from a
 * path, URL or text, name them uniquely among their siblings and add them under a folder or at the
 * root. Save takes a backup first, and Load restores from the backup when loading fails or leaves
 * the tree empty.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Searching;
using Velvotec.Assertions;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.IO;
using Shortcut = Velvotec.Libraries.IO.Shortcut;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI;

namespace Velvotec.Applications.Aqulina.Data
{
	public class ItemData : StoragbleDataBase
	{
		/// <summary>
		/// Created on first use by TreeModel from the base class's File.
		/// </summary>
		private StoragebleTreeModel<IItem> _treeModel;
		/// <summary>
		/// Newest search first; its size is bounded by the ItemInserted handler set up in Caches.
		/// </summary>
		private List<SearchCache> _caches;
		private EventHandlerList _eventHandlers;
		private List<TreeElement<IItem>> _previousSearchResults;
		/// <summary>
		/// Starts empty, so a first one-character keyword passes the StartsWith test, but the null
		/// previous results still force a full scan.
		/// </summary>
		private string _previousSearchKeyword = "";
		#region "初期化 & 内部数値を返却するAccesserの定義"
		
		public ItemData(Assembly anAssembly) : base (anAssembly)
		{
		}
		
		
		
		public StoragebleTreeModel<IItem> TreeModel
		{
			get {
				if (_treeModel == null) {
					_treeModel = new StoragebleTreeModel<IItem>(File);
					// Events are turned off on the root collection of the newly built model only.
					_treeModel.RootElements.IsEnabledEvent = false;
				}
				
				return _treeModel;
			}
			set {
				// Null is rejected, so the getter's lazy creation only runs before the first
				// assignment.
				Expects.ForArgument.That(value, "value").InstanceIsCreated();
				
				_treeModel = value;
			}
		}
		
		public List<SearchCache> Caches
		{
			get {
				if (_caches == null) {
					_caches = new List<SearchCache>();
					
					// Inserts go to the front, so the last entry is the oldest. With
					// CacheKeywordCount 3, a fourth insert makes Count 4 and removes the oldest,
					// leaving 3; each insert removes at most one entry.
					_caches.ItemInserted += delegate(object sender, ListEventArgs<SearchCache> e) {
						if (Manager.Settings.CacheKeywordCount < _caches.Count) {
							_caches.RemoveLast();
						}
					};
				}
				
				return _caches;
			}
		}
		
		protected override string DefaultFileName  {
			get {return "item_default.dat";}
		}
		
		protected override string FileName  {
			get {return "item.dat";}
		}
		
		private EventHandlerList EventHandlers
		{
			get {
				if (_eventHandlers == null) {
					_eventHandlers = new EventHandlerList();
				}
				return _eventHandlers;
			}
		}
		#endregion "初期化 & 内部数値を返却するAccesserの定義"
		
		#region "業務機能の定義"
		public List<TreeElement<IItem>> Search(string aKeyword)
		{
			if (Manager.Settings.IsEnabledCache == true) {
				// Keywords are compared case-insensitively, so "Note" reuses the cache entry for
				// "note".
				var theMatchedCacheIndex = Caches.IndexOf((SearchCache cache) => cache.Keyword.ToLower() == aKeyword.ToLower());
				
				//キャッシュにマッチしたものが見つかった場合はそれを返却して終了
				if (theMatchedCacheIndex != -1) {
					// A cache hit also becomes the previous search, so the next one-character
					// extension narrows from these results; the entry keeps its place in the
					// cache.
					_previousSearchKeyword = aKeyword;
					_previousSearchResults = Caches[theMatchedCacheIndex].ResultElements;
					return Caches[theMatchedCacheIndex].ResultElements;
				}
			}
			
			// Narrowing needs all four conditions: the keyword is longer than
			// ShowResultKeywordLength, begins with the previous keyword (case-sensitive), is
			// exactly one character longer, and previous results exist. With the previous keyword
			// "not" and the new one "note" it filters the old results; "notes" after "not" scans
			// the full tree.
			var theMatchedResult = default(List<TreeElement<IItem>>);
			
			//前回のキーワードが含まれる場合はそこから検索を行う
			if (Manager.Settings.ShowResultKeywordLength < aKeyword.Length &&
			    aKeyword.StartsWith(PreviousSearchKeyword) &&
			    aKeyword.Length - PreviousSearchKeyword.Length == 1 && PreviousSearchResults != null) {
				theMatchedResult = PreviousSearchResults.FindAll((TreeElement<IItem> element) =>
				    new MultiPredicator(aKeyword).IsMatch(element));
			
			} else {
				//前回の検索キーワードと一致しないもしくは検索キーワードが少ない場合はすべてのコレクションから検索を行う
				theMatchedResult = TreeModel.FindAll((TreeElement<IItem> element) => new MultiPredicator(aKeyword).IsMatch(element));
			}
			
			// Stored even when caching is off, so a later search with the cache enabled can use
			// it.
			Caches.InsertFirst(new SearchCache(aKeyword, theMatchedResult));
			
			_previousSearchResults = theMatchedResult;
			_previousSearchKeyword = aKeyword;
			return theMatchedResult;
		}
		
		public List<TreeElement<IItem>> PreviousSearchResults
		{
			get {return _previousSearchResults;}
		}
		
		public string PreviousSearchKeyword
		{
			get {return _previousSearchKeyword;}
		}
		
		public void Execute(string anOperationFullName)
		{
			// The path is matched in lower case; the use count is kept under the item's own FullPath,
			// the key Manager sorts the results by.
			anOperationFullName = anOperationFullName.ToLower();
			
			// Folders never match, and the first item whose lower-cased full path equals the
			// argument wins.
			var theMatchedItem = TreeModel.Find((TreeElement<IItem> item) =>
			                                    {
			                                    	if (item.Value.IsFolder == true) {
			                                    		return false;
			                                    	} else if (item.FullPath.ToLower().Is(anOperationFullName) == true) {
			                                    		return true;
			                                    	}
			                                    	return false;
			                                    });
			if (theMatchedItem == null) {
				return;
			}
			
			var theOperationContainerItem = theMatchedItem.Value as OperationContainerItem;
			theOperationContainerItem.Operate();
			anOperationFullName = theMatchedItem.FullPath;
			
			// The first run of an item stores 1; each later run adds 1 to the stored count.
			if (Manager.Settings.RecentUsingDictionary.ContainsKey(anOperationFullName) == true) {
				var theDictionary = Manager.Settings.RecentUsingDictionary;
				var theValue = theDictionary[anOperationFullName];
				
				theDictionary[anOperationFullName] = theValue + 1;
			} else {
				Manager.Settings.RecentUsingDictionary.Add(anOperationFullName, 1);
			}
			
			// Settings are written after every execution, not batched.
			Manager.Settings.Save();
		}
		
		public void OpenDirectory(string anOperationFullName)
		{
			// Unlike Execute, folders are not skipped here.
			var theMatchedItem = TreeModel.Find((TreeElement<IItem> item) =>
			                                    {
			                                    	if (item.FullPath.ToLower().Is(anOperationFullName.ToLower()) == true) {
			                                    		return true;
			                                    	}
			                                    	return false;
			                                    });
			
			if (theMatchedItem == null) {
				return;
			}
			
			var theContainerItem = theMatchedItem.Value as OperationContainerItem;
			// An item with no container value or no operations does nothing.
			if (theContainerItem == null || theContainerItem.Operations.IsEmpty == true) {
				return;
			}
			// Only the first operation is examined, and only a ProcessOperation2 leads anywhere.
			if (theContainerItem.Operations[0] is ProcessOperation2) {
				var theOperation = theContainerItem.Operations[0] as ProcessOperation2;
				var theDirectory = new Directory(theOperation.FilePath);
				
				// A directory path opens that directory; a file path opens its parent; anything
				// else is looked up through GetSystemFileByArrange, and that file's parent is
				// opened.
				if (theDirectory.IsExists == true) {
					var theNewOperation = new ProcessOperation2();
					
					theNewOperation.FilePath = theDirectory.FullName;
					theNewOperation.Operate();
				} else {
					var theFile = new File(theOperation.FilePath);
					
					if (theFile.IsExists == true) {
						if (theFile.ParentDirectory == null) {
							return;
						}
						
						var theNewOperation = new ProcessOperation2();
						
						theNewOperation.FilePath = theFile.ParentDirectory;
						theNewOperation.Operate();
					} else {
						var theSystemFile = Velvotec.Libraries.IO.File.GetSystemFileByArrange(theOperation.FilePath);
						
						if (theSystemFile == null || theSystemFile.ParentDirectory == null) {
							return;
						}
						
						var theNewOperation = new ProcessOperation2();
						
						theNewOperation.FilePath = theSystemFile.ParentDirectory;
						theNewOperation.Operate();
					}
				}
			}
		}
		
		public void AppendProcessOperation(string aTargetFolderPath, string aPath)
		{
			var theOperationContainerItem = default(OperationContainerItem);
			
			try {
				if (aPath.Trim().ToLower().StartsWith("http") == true ||
				    aPath.Trim().ToLower().StartsWith("ftp") == true ||
				    aPath.Trim().ToLower().StartsWith("mailto") == true ||
				    aPath.Trim().ToLower().StartsWith("callto") == true) {
					theOperationContainerItem = createUrlContainerItem(aPath);
				} else {
					// Double quotes are removed before the path is read as a file.
					theOperationContainerItem = createFileContainerItem(aPath.Remove(@"""") as string);
				}
			} catch {
				// Any exception from either builder falls back to a process item that holds the
				// raw text as its path.
				theOperationContainerItem = createProcessOperationContainerItem(aPath);
			}
			
			var theNewElement = new TreeElement<IItem>(theOperationContainerItem, TreeElementKind.Item);
			// The builders made the name unique among root elements; it is made unique again
			// against the actual target collection below.
			theNewElement.Name = theOperationContainerItem.Name;
			
			// A target folder that is not found takes the item at the root, as an empty path does.
			var theElement = SearchFolderElement(aTargetFolderPath);
			if (aTargetFolderPath.IsEmpty() || theElement == null) {
				theNewElement.Name = GetUniqueName(TreeModel.RootElements, theOperationContainerItem.Name);
				TreeModel.Add(theNewElement);
			} else {
				theNewElement.Name = GetUniqueName(theElement.ChildElements, theOperationContainerItem.Name);
				theElement.Add(theNewElement);
			}
			
			// The tree is written, then cached and previous results are dropped because they may
			// not include the new element.
			Save();
			Caches.Clear();
			_previousSearchResults = null;
		}
		
		private OperationContainerItem createProcessOperationContainerItem(string aText)
		{
			var theName = "";
			// Longer texts are cut to 47 characters plus "...", so a 60-character text gives a
			// 50-character name; 50 or fewer are kept whole.
			if (50 < aText.Length) {
				theName = aText.Substring(0, 47) + "...";
			} else {
				theName = aText;
			}
			
			var theContainerItem = new OperationContainerItem();
			theContainerItem.Name = GetUniqueName(TreeModel.RootElements, theName);
			
			var theOperation = new ProcessOperation2();
			theOperation.FilePath = aText;
			theOperation.ArgumentString = "";
			theContainerItem.Operations.Add(theOperation);
			
			return theContainerItem;
		}
		
		private OperationContainerItem createFileContainerItem(string aFilePath)
		{
			var theFile = (IFileElement) new File(aFilePath);
			
			// Internet shortcuts are tested before ordinary shortcuts, and the more specific
			// wrapper replaces the plain File.
			if (theFile.IsInternetShortcut == true) {
				theFile = new InternetShortCut(aFilePath);
			} else if (theFile.IsShortcut == true) {
				theFile = new Shortcut(aFilePath);
			}
			
			var theName = "";
			var thePath = "";
			var theArgumentString = "";
			
			if (theFile is Shortcut) {
				var theShortcut = theFile as Shortcut;
				
				// A target whose full name is three characters, such as "C:\", uses the full name
				// as the item name.
				if (theShortcut.TargetFile.FullName.Length.Is(3)) {
					theName = theShortcut.TargetFile.FullName;
				} else {
					theName = theShortcut.TargetFile.Name;
				}
				
				// When the target path holds a braced segment between backslashes, the item keeps
				// the shortcut's own name and launches the shortcut file itself rather than its
				// target.
				if (theShortcut.TargetFile.FullName.Has(@"\{") &&
				    theShortcut.TargetFile.FullName.Has(@"}\")) {
					theName = theShortcut.Name;
				    thePath = aFilePath;
				} else {
					thePath = theShortcut.TargetFile.FullName;
				}
				
				theArgumentString = theShortcut.Arguments;
			} else if (theFile is InternetShortCut) {
				var theShortCut = theFile as InternetShortCut;
				
				theName = theShortCut.Name;
				thePath = theShortCut.Url;
				theArgumentString = "";
			} else {
				theName = theFile.Name;
				// An empty Name falls back to the full path.
				if (theName.IsEmpty()) {
					theName = theFile.FullName;
				}
				thePath = theFile.FullName;
				theArgumentString = "";
			}
			
			var theContainerItem = new OperationContainerItem();
			theContainerItem.Name = GetUniqueName(TreeModel.RootElements, theName);
			
			var theOperation = new ProcessOperation2();
			theOperation.FilePath = thePath;
			theOperation.ArgumentString = theArgumentString;
			theContainerItem.Operations.Add(theOperation);
			
			return theContainerItem;
		}
		
		private OperationContainerItem createUrlContainerItem(string anUrl)
		{
			// Throws on text that is not a valid absolute URI; AppendProcessOperation catches
			// this.
			var theUri = new Uri(anUrl);
			var theName = "";
			var thePath = "";
			var theArgumentString = "";
			
			theName = theUri.Host;
			// The URL is stored as given, with no normalising by Uri.
			thePath = theUri.OriginalString;
			
			var theContainerItem = new OperationContainerItem();
			theContainerItem.Name = GetUniqueName(TreeModel.RootElements, theName);
			
			var theOperation = new ProcessOperation2();
			theOperation.FilePath = thePath;
			theOperation.ArgumentString = theArgumentString;
			theContainerItem.Operations.Add(theOperation);
			
			return theContainerItem;
		}
		
		private OperationContainerItem createTextPastingOperationContainerItem(string aMessage)
		{
			var theName = "";
			// Same 47-plus-"..." truncation rule as createProcessOperationContainerItem.
			if (50 < aMessage.Length) {
				theName = aMessage.Substring(0, 47) + "...";
			} else {
				theName = aMessage;
			}
			
			var theContainerItem = new OperationContainerItem();
			theContainerItem.Name = GetUniqueName(TreeModel.RootElements, theName);
			
			var theOperation = new TextPastingOperation();
			theOperation.Text = aMessage;
			theContainerItem.Operations.Add(theOperation);
			
			return theContainerItem;
		}
		
		public void AppendTextPastingOperation(string aTargetFolderPath, string aText)
		{
			var theContainerItem = new OperationContainerItem();
			// Every text item starts with this fixed name, so a second one in the same folder
			// becomes "新しいアイテム (1)".
			theContainerItem.Name = "新しいアイテム";
			
			var theOperation = new TextPastingOperation();
			theOperation.Text = aText;
			theContainerItem.Operations.Add(theOperation);
			
			var theNewElement = new TreeElement<IItem>(theContainerItem, TreeElementKind.Item);
			theNewElement.Name = theContainerItem.Name;
			
			// A target folder that is not found takes the item at the root, as an empty path does.
			var theElement = SearchFolderElement(aTargetFolderPath);
			// Here the path is trimmed before the empty test, so a path of only spaces also goes
			// to the root.
			if (aTargetFolderPath.Trim().IsEmpty() || theElement == null) {
				theNewElement.Name = GetUniqueName(TreeModel.RootElements, theContainerItem.Name);
				TreeModel.Add(theNewElement);
			} else {
				theNewElement.Name = GetUniqueName(theElement.ChildElements, theContainerItem.Name);
				theElement.Add(theNewElement);
			}
			
			// Drops cached and previous results so the new element is not left out of later
			// searches.
			Caches.Clear();
			_previousSearchResults = null;
		}
		
		private string GetUniqueName(TreeElementCollection<IItem> someElements, string aName)
		{
			var theName = aName;
			var theIndex = 1;
			
			// Each clash sets i to -1, so the loop restarts at 0 and the new candidate is checked
			// against every sibling. With siblings "A" and "A (1)", "A" becomes "A (1)", then "A
			// (2)", which is returned. Comparison is exact and case-sensitive.
			for (var i = 0;i < someElements.Count; i++) {
			   	var theChildElement = someElements[i];
			    	
			    if (theChildElement.Name == theName) {
			    	theName = aName + " (" + theIndex + ")";
			    	theIndex++;
			    	i = -1;
			    }
			}
			
			return theName;
		}
		#endregion "業務機能の定義"
		
		public TreeElement<IItem> SearchFolderElement(string aFullPath)
		{
			var theFolder = default(TreeElement<IItem>);
			
			// Walks the elements the model enumerates and takes the first with the given path.
			foreach (var element in TreeModel) {
				// The comparison is exact and case-sensitive, and the result is null when nothing
				// matches; the append methods then put the item at the root.
				if (element.FullPath == aFullPath) {
					theFolder = element;
					break;
				}
			}
			
			return theFolder;
		}
		
		public event EventHandler<EventArgs> ElementSearching {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Stored in the keyed handler list; Synchronized locks the instance for each add
				// and remove.
				EventHandlers.AddHandler("ElementSearching", value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				EventHandlers.RemoveHandler("ElementSearching", value);
			}
		}
		
		public event EventHandler<TreeElementEventArgs<IItem>> ElementMatched {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Forwarded straight to the tree model's event, so subscribing creates the model
				// if it does not exist yet.
				TreeModel.ElementMatched += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				TreeModel.ElementMatched -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Delete(string anItemText)
		{
			var theMatchedItem = TreeModel.Find((TreeElement<IItem> item) =>
			                                    {
			                                    	// Unlike Execute and OpenDirectory, the path must
			                                    	// match exactly, including case, and folders can
			                                    	// match.
			                                    	if (item.FullPath.Is(anItemText)) {
			                                    		return true;
			                                    	}
			                                    	return false;
			                                    });
			if (theMatchedItem == null) {
				return;
			}
			
			// The element is removed from its parent before the tree is saved.
			theMatchedItem.Remove();
			
			Save();
			// Cached results, and the previous results a narrowing search starts from, refer to tree
			// elements, so both must be dropped after any change.
			Caches.Clear();
			_previousSearchResults = null;
		}
		
		public override void Backup()
		{
			// No backup is taken while the root has no elements.
			if (TreeModel.RootElements.IsEmpty == true) {
				return;
			}
			
			base.Backup();
		}
		
		public override void Save()
		{
			// The backup is taken before the tree is written.
			Backup();
			TreeModel.Save();
		}
		public override void Load()
		{
			try {
				TreeModel.Load();
				// An empty tree after loading is treated as a failure, so it goes through the same
				// catch as a load error and is restored from the backup.
				if (TreeModel.RootElements.IsEmpty) {
					throw new InvalidOperationException();
				}
			} catch {
				RestoreFromBackupFile();
			}
		}
		
		private void OnElementMatched(EventArgs anEventArgs)
		{
			var theHandler = EventHandlers["ElementMatched"] as EventHandler<EventArgs>;
			if (theHandler != null) {
				// Handlers are invoked with a null sender.
				theHandler(null, anEventArgs);
			}
		}
		
		private void OnElementSearching(EventArgs anEventArgs)
		{
			// Fires whatever handlers were added through the ElementSearching event, again with a
			// null sender.
			var theHandler = EventHandlers["ElementSearching"] as EventHandler<EventArgs>;
			if (theHandler != null) {
				theHandler(null, anEventArgs);
			}
		}
	}
}
