/*
 * Acts as the application's static hub. It lazily builds and caches the application's windows, the
 * tray icon, the settings and the item data, and wires their events to each other. ShowTrayIcon is
 * the start-up path: it loads settings and items, migrates old process operations, installs global
 * keyboard, mouse and clipboard hooks, and shows the tray icon last. Typed text flows through
 * MainSearchFormOnTextChanged, which splits out arguments, searches ItemData and shows either the
 * result list or the calculation form. Executing an item first moves the typed arguments into
 * ArgumentTexts; edits from the tree editor replace ItemData.TreeModel and are saved.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Applications.Aqulina.HotKeys;
using Velvotec.Applications.Aqulina.Operations;
using Velvotec.Applications.Aqulina.Resources;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Cryptography.Activations;
using Velvotec.Libraries.Diagnostics;
using Velvotec.Libraries.Environments;
using Velvotec.Libraries.IO;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Libraries.UI.Windows;
using Windows.APIs.User32;
using File = Velvotec.Libraries.IO.File;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// アプリケーションのコアクラスです。
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// Each field below backs a lazily initialised property. Most form getters rebuild their
        /// form once it is disposed; the exceptions are noted at their properties.
        /// </summary>
        private static ResourceProvider _resource = null;
        private static MainSearchResultForm _mainSearchResultForm = null;
        private static OperationTreeMenu _operationTreeMenu = null;
        private static Directory _currentDirectory = null;
        private static List<string> _argumentTexts = null;
        private static OperationTreeEditorForm _operationTreeEditorForm = null;
        private static DonationInfoForm _donationInfoForm = null;
        private static bool _isDragDropping = false;
        private static MirroringManager _mirroringManager = null;
        private static TrayIcon _trayIcon = null;
        private static ClipboardNotify _clipboardNotify = null;
        private static bool _isProcessingClipboard = false;
        private static bool _isDebugging = false;
        private static RegistForm _registForm = null;
        private static SettingForm _settingForm = null;
        private static AqulinaSettingData _settingData = null;
        private static AboutForm _aboutForm = null;
        private static ExceptionMessageForm _exceptionMessageForm = null;
        private static ItemData _itemData = null;
        private static CalculateResultForm _calculateResultForm = null;
        /// <summary>
        /// _hotKeyItems also works as a one-time flag: ShowTrayIcon installs the keyboard hook only
        /// while this is still null.
        /// </summary>
        private static List<HotKeyItem> _hotKeyItems = null;
        private static MainSearchForm _mainSearchForm = null;
        private static ProgressForm _progressForm = null;
        /// <summary>
        /// The last keyword and result list let MainSearchFormOnTextChanged skip redrawing when a
        /// keystroke yields the same results. The list starts empty, so the first count comparison
        /// has something to compare against.
        /// </summary>
        private static string _previousKeyword = "";
        private static List<TreeElement<IItem>> _previousResults = new List<TreeElement<IItem>>();
        /// <summary>
        /// Set when a mouse chord opens the operation menu in setupMouseEvent, and cleared once
        /// every button of that chord has been released.
        /// </summary>
        private static bool _isOperationSubMenuShowing = false;
        private static System.Collections.Generic.Dictionary<string, string> _operationVariableDictionary = null;
        private static readonly object _asyncObjectForMouseEvent = new object();
        /// <summary>
        /// A single background processor used for item saves; _saveAsyncObject serialises
        /// SaveItemData's reconfiguration of it.
        /// </summary>
        private static Velvotec.Libraries.Threading.AsynchronousProcessor _saveItemProcessor = null;
        private static readonly object _saveAsyncObject = new object();
        /// <summary>
        /// Names of the mouse buttons in the chord that opened the operation menu, space separated,
        /// e.g. "Middle". Mouse.Up strips each released button's name and swallows those releases
        /// until the text is empty.
        /// </summary>
        private static string _pushedKeyText = "";
        private static string _filePath = null;
        private static Version _version = null;
        private static Assembly _assembly = null;
        private static File _file = null;
        public static Version Version
        {
            get
            {
                // Read once from the executable's file version resource. new Version throws if
                // FileVersion is null or not in a.b[.c[.d]] form.
                if (_version == null)
                {
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(File.FullName);
                    _version = new Version(fileVersionInfo.FileVersion);
                }
                return _version;
            }
        }

        public static string FilePath
        {
            get
            {
                // Location of the executing assembly, cached after the first read. File,
                // CurrentDirectory and the online version check all derive from it.
                if (_filePath == null)
                    _filePath = Assembly.Location;
                return _filePath;
            }
        }

        public static string ApplicationName
        {
            get { return "Aqulina"; }
        }

        public static string ApplicationUrl
        {
            get { return "http://www.vendor.example/softwares/aqulina/"; }
        }

        internal static File File
        {
            get
            {
                if (_file == null)
                    _file = new File(FilePath);
                return _file;
            }
        }

        internal static Assembly Assembly
        {
            get
            {
                if (_assembly == null)
                    _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                return _assembly;
            }
        }

        internal static DonationInfoForm DonationInfoForm
        {
            get
            {
                // Built once and not rebuilt if disposed, unlike the dialog properties further
                // down.
                if (_donationInfoForm == null)
                    _donationInfoForm = new DonationInfoForm(ApplicationName);
                return _donationInfoForm;
            }
        }

        public static ClipboardNotify ClipboardNotify
        {
            get
            {
                // Created once; ShowSettingForm re-initialises this same instance after the
                // settings change.
                if (_clipboardNotify == null)
                    _clipboardNotify = new ClipboardNotify();
                return _clipboardNotify;
            }
        }

        public static RegistForm RegistForm
        {
            get
            {
                if (_registForm == null || _registForm.IsDisposed)
                    _registForm = new RegistForm();
                return _registForm;
            }
        }

        public static OperationTreeMenu OperationTreeMenu
        {
            get
            {
                // Rebuilt once the previous menu is disposed, so a caller that closes the menu and
                // then reads this property may get a fresh, hidden instance.
                if (_operationTreeMenu == null || _operationTreeMenu.IsDisposed) 
                    _operationTreeMenu = new OperationTreeMenu();
                return _operationTreeMenu;
            }
        }
        public static Directory CurrentDirectory
        {
            get
            {
                // The folder containing the executable: the File wrapper is cast to string and its
                // parent taken. Settings are built over this folder, and ShowTrayIcon checks its
                // drive before starting mirroring.
                if (_currentDirectory == null)
                    _currentDirectory = new Directory(System.IO.Directory.GetParent((string)File));
                return _currentDirectory;
            }
        }

        public static MirroringManager MirroringManager
        {
            get
            {
                // Created on first use; ShowSettingForm and ShowTrayIcon start and stop it.
                if (_mirroringManager == null)
                    _mirroringManager = new MirroringManager();
                return _mirroringManager;
            }
        }

        public static bool IsDebugging
        {
            get
            {
                return _isDebugging;
            }
            set
            {
                if (value == _isDebugging)
                    return;
                _isDebugging = value;    
            }
        }

        public static List<string> ArgumentTexts
        {
            get
            {
                // Arguments typed after Settings.ArgumentStartText. MainSearchFormOnTextChanged
                // refills them on each keystroke, and the execute handlers replace them just
                // before ItemData.Execute.
                if (_argumentTexts == null)
                    _argumentTexts = new List<string>();
                return _argumentTexts;
            }
        }
        
        static List<HotKeyItem> HotKeyItems
        {
            get
            {
                // Keeps whatever list object the first read of Settings.HotKeyItems returned.
                if (_hotKeyItems == null)
                    _hotKeyItems = Manager.Settings.HotKeyItems;
                return _hotKeyItems;
            }
        }

        internal static ProgressForm ProgressForm
        {
            get
            {
                if (_progressForm == null || _progressForm.IsDisposed)
                    _progressForm = new ProgressForm();
                return _progressForm;
            }
        }

        public static bool IsDragDropping
        {
            get { return _isDragDropping; }
            set { _isDragDropping = value; }
        }

        public static bool IsProcessingClipboard
        {
            get { return _isProcessingClipboard; }
            set { _isProcessingClipboard = value; }
        }

        public static string PreviousKeyword
        {
            get { return _previousKeyword; }
        }

        public static bool IsOperationSubMenuShowing
        {
            get { return _isOperationSubMenuShowing; }
        }

        public static System.Collections.Generic.Dictionary<string, string> OperationVariableDictionary
        {
            get
            {
                if (_operationVariableDictionary == null)
                    _operationVariableDictionary = new System.Collections.Generic.Dictionary<string, string>();
                return _operationVariableDictionary;
            }
        }

        /// <summary>
        /// 設定情報を格納したクラスのインスタンスです。
        /// </summary>
        public static AqulinaSettingData Settings
        {
            get
            {
                // Built over CurrentDirectory. Values come from storage only after ShowTrayIcon
                // has called Settings.Load.
                if (_settingData == null)
                    _settingData = new AqulinaSettingData(CurrentDirectory);
                return _settingData;
            }
        }

        /// <summary>
        /// アイテムデータを格納したクラスのインスタンスです。
        /// </summary>
        public static ItemData ItemData
        {
            get
            {
                // Built from the executing assembly. Its tree is filled by ItemData.Load during
                // ShowTrayIcon and replaced whole by the editor paths.
                if (_itemData == null)
                    _itemData = new ItemData(System.Reflection.Assembly.GetExecutingAssembly());
                return _itemData;
            }
        }

        /// <summary>
        /// アプリケーションのリソースを格納したクラスのインスンタンスです。
        /// </summary>
        public static ResourceProvider Resources
        {
            get
            {
                if (_resource == null)
                    _resource = new ResourceProvider(System.Reflection.Assembly.GetExecutingAssembly());
                return _resource;
            }
        }

        internal static MainSearchForm MainSearchForm
        {
            get
            {

                // A new search form gets all its handlers wired here, once per instance. The
                // handlers read the MainSearchForm property again; by then it returns this same
                // instance, because the field is assigned before any event can fire.
                if (_mainSearchForm == null || _mainSearchForm.IsDisposed)
                {
                    _mainSearchForm = new MainSearchForm();
                    // Focusing the search box dismisses the file sub-menu and the operation menu.
                    // In transparent deactivation mode it also restores the opacity that Mouse.Up
                    // lowered.
                    _mainSearchForm.TextBox.GotFocus += (sender, e) =>
                    {
                        if (MainSearchResultForm.FileElementSubMenuForm != null)
                        {
                            MainSearchResultForm.FileElementSubMenuForm.Close();
                        }
                        if (OperationTreeMenu.Visible)
                        {
                            OperationTreeMenu.Close();
                        }
                        if (Settings.DeactivFormViewKind == DeactivFormViewKind.Transparent)
                        {
                            FormExtender.CancelTransparent(MainSearchForm);
                        }
                    };
                    _mainSearchForm.TextChanged += MainSearchFormOnTextChanged;
                    _mainSearchForm.RequestedShowAboutForm += OnRequestedShowAboutForm;
                    _mainSearchForm.RequestedReBoot += OnRequestedReBoot;
                    _mainSearchForm.TextBox.KeyDown += (sender, args) =>
                    {
                        // A Right arrow pressed at the end of the text, while no results are
                        // shown, opens a freshly created operation tree menu; the one it replaces
                        // is disposed. Replacing _operationTreeMenu here means the handlers
                        // subscribed below apply only to this instance.
                        if (MainSearchForm.TextBox.SelectionStart == MainSearchForm.TextBox.Text.Length && args.KeyCode == Keys.Right && !MainSearchResultForm.Visible)
                        {
                            if (_operationTreeMenu != null)
                            {
                                _operationTreeMenu.Dispose();
                            }
                            _operationTreeMenu = new OperationTreeMenu();
                            OperationTreeMenu.CompletedInitialize += (s, e) =>
                            {
                                OperationTreeMenu.Show();
                                FormExtender.Active(OperationTreeMenu);
                            };

                            OperationTreeMenu.InitializeBy(MainSearchForm, null, Settings.ShowLocation);
                        }
                        else if (!MainSearchResultForm.Visible && MainSearchForm.TextBox.SelectionStart == MainSearchForm.TextBox.Text.Length && args.KeyCode == Settings.DiamondRightKey && args.Control)
                        {
                            // Control plus the configured DiamondRightKey, under the same caret
                            // and no-results conditions, shows the current menu instance rather
                            // than replacing it. The getter supplies a new menu only if the old
                            // one was disposed.
                            OperationTreeMenu.CompletedInitialize += (s, e) =>
                            {
                                OperationTreeMenu.Show();
                                FormExtender.Active(OperationTreeMenu);
                            };
                            OperationTreeMenu.InitializeBy(MainSearchForm, null, Settings.ShowLocation);
                        }
                        else if (Settings.IsVisibleShortcutCharacter)
                        {
                            // Alt plus a single letter key, only when shortcut characters are
                            // displayed. The letter picks the result tagged with that shortcut and
                            // executes its full path, after the same hiding as a normal execute.
                            // While no results are visible the key does nothing.
                            if (args.Alt && (args.KeyCode != Keys.None) && KeysUtility.Arrange(args.KeyCode).Length == 1 && StringExtender.IsAlphabetOnly(KeysUtility.Arrange(args.KeyCode)))
                            {
                                if (!MainSearchResultForm.Visible)
                                {
                                    return;
                                }
                                var element = MainSearchResultForm.GetItemByShortcut(Convert.ToChar(KeysUtility.Arrange(args.KeyCode)));
                                if (element != null)
                                {
                                    if (Settings.EnabledHideCommandExecutedAfter)
                                    {
                                        MainSearchForm.Hide();
                                    }
                                    MainSearchResultForm.Hide();
                                    ItemData.Execute(element.FullPath);
                                }
                            }
                        }
                    };
                    _mainSearchForm.Moved += (sender, args) =>
                    {
                        // Keeps the result list under the search form as the form moves. With the
                        // form at X 100 and NameStartX 30, the list goes to X 100 + 40 − 30 − 9 −
                        // 16 = 85. Y is the search form's bottom edge.
                        MainSearchResultForm.Location = new Point(args.Location.X + 40 - MainSearchResultForm.NameStartX - 9 - 16, args.Location.Y + MainSearchForm.Size.Height);
                    };
                    // Navigation keys pressed in the search box are forwarded to the result list,
                    // which owns the selection.
                    _mainSearchForm.RequestedDownItem += (sender, e) =>
                    {
                        MainSearchResultForm.SelectNext();
                    };
                    _mainSearchForm.RequestedUpItem += (sender, e) =>
                    {
                        MainSearchResultForm.SelectPrevious();
                    };
                    _mainSearchForm.PushPageUp += (sender, e) =>
                    {
                        MainSearchResultForm.PageUp();
                    };
                    _mainSearchForm.PushPageDown += (sender, e) =>
                    {
                        MainSearchResultForm.PageDown();
                    };
                    _mainSearchForm.PushESCKey += (sender, e) =>
                    {
                        // Esc only hides the form; the first VisibleChanged handler below then
                        // hides the dependent forms.
                        if (MainSearchForm.Visible)
                        {
                            MainSearchForm.Hide();
                        }
                    };
                    _mainSearchForm.RequestedItemDelete += (sender, e) =>
                    {
                        // Deletion needs a selected result and OK in the confirmation box. The
                        // text is cleared and the list hidden before ItemData.Delete, and the
                        // selection text is still read after the list is hidden.
                        if (MainSearchResultForm.SelectedItemText.HasCharacter())
                        {
                            DialogResult result = MessageBox.Show("選択項目" + Environment.NewLine + Environment.NewLine + MainSearchResultForm.SelectedItemText + 
                                                                  Environment.NewLine + Environment.NewLine + "を削除してよろしいですか？", "選択項目の削除", MessageBoxButtons.OKCancel);
                            if (result == DialogResult.Cancel)
                            {
                                return;
                            }
                            if (Settings.EnabledHideCommandExecutedAfter)
                            {
                                MainSearchForm.Hide();
                            }
                            MainSearchForm.TextBox.Text = "";
                            MainSearchResultForm.Hide();
                            ItemData.Delete(MainSearchResultForm.SelectedItemText);
                        }
                    };
                    _mainSearchForm.RequestedExecuteItem += (sender, e) =>
                    {
                        // With no result list or calculation shown and non-blank text, Enter runs
                        // the fallback item Settings.NoResultExecuteItemPath. When that setting
                        // holds the literal "無効", the fallback is off.
                        if (!MainSearchResultForm.Visible && !CalculateResultForm.Visible && 0 < MainSearchForm.TextBox.Text.Trim().Length)
                        {
                            if (Settings.NoResultExecuteItemPath == "無効")
                            {
                                return;
                            }
                            if (Settings.EnabledHideCommandExecutedAfter)
                            {
                                MainSearchForm.Hide();
                            }
                            MainSearchResultForm.Hide();

                            // Unlike the selected-item branch below, the first piece is kept here,
                            // so all of the typed text reaches the fallback item as arguments.
                            // With no pieces, the whole trimmed text becomes the single argument.
                            var arguments = MainSearchForm.Text.Trim().Split(Settings.ArgumentStartText);
                            if (arguments.IsEmpty)
                            {
                                arguments.Add(MainSearchForm.TextBox.Text.Trim());
                            }
                            // The pieces, in the order typed, replace the arguments queued while typing.
                            ArgumentTexts.Clear();
                            ArgumentTexts.AddRange(arguments);

                            // ArgumentTexts is filled before this call, so the fallback run sees
                            // this text's arguments; the text box is cleared only afterwards.
                            operateItemForNoResult();
                            MainSearchForm.TextBox.Text = "";
                            return;
                        }

                        // With results visible, Enter executes the selected result. Nothing
                        // happens when the selection text is empty.
                        if (!MainSearchResultForm.Visible)
                        {
                            return;
                        }
                        if (MainSearchResultForm.SelectedItemText.HasCharacter())
                        {
                            if (Settings.EnabledHideCommandExecutedAfter)
                            {
                                MainSearchForm.Hide();
                            }

                            // When the text holds the keyword, the separator and one argument, two
                            // pieces come back; the keyword piece is removed below and one
                            // argument remains.
                            var arguments = MainSearchForm.Text.Trim().Split(Settings.ArgumentStartText);

                            if (arguments.IsEmpty)
                            {
                                arguments.Add(MainSearchForm.TextBox.Text.Trim());
                            }
                            else
                            {
                                // The first piece is the search keyword and is removed; the
                                // remaining pieces, in the order typed, replace the arguments
                                // queued while typing.
                                arguments.RemoveFirst();
                            }
                            ArgumentTexts.Clear();
                            ArgumentTexts.AddRange(arguments);

                            // The text is cleared and the list hidden before Execute, yet
                            // SelectedItemText is read after that to name the item to run.
                            MainSearchForm.TextBox.Text = "";
                            MainSearchResultForm.Hide();
                            ItemData.Execute(MainSearchResultForm.SelectedItemText);
                        }
                    };
                    _mainSearchForm.RequestedOpenPath += (sender, e) =>
                    {
                        // Opens the folder of the selected item after the same hide-and-clear
                        // steps as execution.
                        if (MainSearchResultForm.SelectedItemText.HasCharacter())
                        {
                            if (Settings.EnabledHideCommandExecutedAfter)
                            {
                                MainSearchForm.Hide();
                            }
                            MainSearchForm.TextBox.Text = "";
                            MainSearchResultForm.Hide();

                            ItemData.OpenDirectory(MainSearchResultForm.SelectedItemText);
                        }
                    };
                    _mainSearchForm.RequestedEditItem += OnRequestedEditData;
                    // Closing the search form also closes its two companion forms.
                    _mainSearchForm.Closed += (sender, e) =>
                    {
                        MainSearchResultForm.Close();
                        CalculateResultForm.Close();
                    };
                    // Any path that hides the search form also hides the result list, the
                    // calculation form and the operation menu, and closes the file sub-menu.
                    _mainSearchForm.VisibleChanged += (sender, e) =>
                    {
                        if (!MainSearchForm.Visible)
                        {
                            MainSearchResultForm.Hide();
                            CalculateResultForm.Hide();
                            OperationTreeMenu.Hide();
                            if (MainSearchResultForm.FileElementSubMenuForm != null)
                            {
                                MainSearchResultForm.FileElementSubMenuForm.Close();
                            }
                        }
                    };
                    _mainSearchForm.RequestedCloseApplication += OnRequestedApplicationClose;
                    _mainSearchForm.DropFile += (sender, args) =>
                    {
                        // A file dropped on the search form is added to the item data through
                        // AppendProcessOperation, using its full path.
                        ItemData.AppendProcessOperation("", args.File.FullName);
                    };
                    // When the form is shown, it is centred on Settings.ShowLocation. With
                    // ShowLocation (800, 400) and a 600×40 form, it lands at (500, 380).
                    _mainSearchForm.VisibleChanged += (sender, e) =>
                    {
                        if (!_mainSearchForm.Visible)
                        {
                            return;
                        }
                        _mainSearchForm.Location = new Point(Settings.ShowLocation.X - MainSearchForm.Width/2, Settings.ShowLocation.Y - MainSearchForm.Height/2);
                    };
                    _mainSearchForm.RequestedShowSettingForm += OnRequestedShowSettingForm;
                }
                return _mainSearchForm;
            }
        }

        private static TrayIcon TrayIcon
        {
            get
            {

                if (_trayIcon == null)
                {
                    // Built once. Its events go to the same handlers as the search form's menu, so
                    // the tray and the form share the About, reboot, settings, edit and close
                    // behaviour.
                    _trayIcon = new TrayIcon();
                    _trayIcon.Shown += (sender, e) =>
                    {
                        // The start sound and the Started event are skipped while debugging.
                        if (IsDebugging)
                        {
                            return;
                        }
                        Resources.ShownSound.PlayAsynchronous();
                        Startup.OnStarted(EventArgs.Empty);
                    };
                    _trayIcon.RequestedShowAboutForm += OnRequestedShowAboutForm;
                    _trayIcon.RequestedReBoot += OnRequestedReBoot;
                    _trayIcon.RequestedToggleSearchForm += (sender, e) =>
                    {
                        ToggleMainForm();
                    };
                    // Closing the tray icon shuts the whole application down through
                    // CloseApplication.
                    _trayIcon.Closed += OnRequestedApplicationClose;
                    _trayIcon.RequestedEditData += OnRequestedEditData;
                    _trayIcon.RequestedShowSettingForm += OnRequestedShowSettingForm;
                }
                return _trayIcon;
            }
        }

        static ExceptionMessageForm ExceptionMessageForm
        {
            get
            {
                // Created once and not rebuilt, even if disposed, unlike the About and setting
                // forms.
                if (_exceptionMessageForm == null)
                {
                    _exceptionMessageForm = new ExceptionMessageForm(ApplicationName, Version.ToString(), "support@vendor.example", Resources.Aqulina48X48SizeBitmap);
                }
                return _exceptionMessageForm;
            }
        }

        static SettingForm SettingForm
        {
            get
            {
                if (_settingForm == null || _settingForm.IsDisposed)
                {
                    _settingForm = new SettingForm();
                }
                return _settingForm;
            }
        }

        public static MainSearchResultForm MainSearchResultForm
        {
            get
            {

                // A new result form is tied to the current search form as its MainForm and gets
                // its own execute and open-folder handlers.
                if (_mainSearchResultForm == null || _mainSearchResultForm.IsDisposed)
                {
                    _mainSearchResultForm = new MainSearchResultForm();
                    _mainSearchResultForm.MainForm = MainSearchForm;
                    _mainSearchResultForm.RequestEdit += OnRequestedEditData;
                    // Execution from the list itself goes through OperationExecuteCommand over the
                    // list box, not ItemData.Execute, and leaves ArgumentTexts as the last
                    // keystroke set them.
                    _mainSearchResultForm.RequestExecuteItem += (sender, e) =>
                    {
                        if (Settings.EnabledHideCommandExecutedAfter)
                        {
                            MainSearchForm.Hide();
                        }
                        MainSearchForm.TextBox.Text = "";
                        MainSearchResultForm.Hide();
                        var command = new OperationExecuteCommand(MainSearchResultForm.ListBox);
                        command.Execute();
                    };
                    // Unlike RequestedOpenPath on the search form, this hides the search form
                    // regardless of EnabledHideCommandExecutedAfter and does not clear its text.
                    _mainSearchResultForm.RequestOpenFolder += (sender, e) =>
                    {
                        if (MainSearchResultForm.SelectedItemText.HasCharacter())
                        {
                            MainSearchForm.Hide();
                            MainSearchResultForm.Hide();
                            ItemData.OpenDirectory(MainSearchResultForm.SelectedItemText);
                        }
                    };
                }
                return _mainSearchResultForm;
            }
        }
     
        public static CalculateResultForm CalculateResultForm
        {
            get
            {
                // Rebuilt after disposal and tied to the current search form. ShowSettingForm
                // calls InitializeBySetting on it after the settings change.
                if (_calculateResultForm == null || _calculateResultForm.IsDisposed)
                {
                    _calculateResultForm = new CalculateResultForm();
                    _calculateResultForm.MainForm = MainSearchForm;
                }
                return _calculateResultForm;
            }
        }

        internal static OperationTreeEditorForm OperationTreeEditorForm
        {
            get
            {
                if (_operationTreeEditorForm == null || _operationTreeEditorForm.IsDisposed)
                {
                    _operationTreeEditorForm = new OperationTreeEditorForm();
                    _operationTreeEditorForm.DropFile += (sender, args) =>
                    {
                        // The tree as edited so far becomes the item data, so the reload in
                        // AppendNewProcessOperation keeps the edits.
                        ItemData.TreeModel = _operationTreeEditorForm.BuildData();
                        _operationTreeEditorForm.AppendNewProcessOperation(ItemData.TreeModel, args.File);
                    };
                }
                return _operationTreeEditorForm;
            }
        }

        static AboutForm AboutForm
        {
            get
            {
                // Rebuilt after disposal; it is given the application name, version and URL.
                if (_aboutForm == null || _aboutForm.IsDisposed)
                {
                    _aboutForm = new AboutForm(ApplicationName, Version.ToString(), ApplicationUrl,
                                                  System.Reflection.Assembly.GetExecutingAssembly(),
                                                  Resources.Aqulina48X48SizeBitmap);
                }
                return _aboutForm;
            }
        }

        /// <summary>
        /// Called from ShowTrayIcon during start-up; each call adds another subscription.
        /// </summary>
        static void setupClipboardChangedEvent()
        {
            Velvotec.Libraries.Environments.Clipboard.Changed += clipboardOnChanged;
        }

        /// <summary>
        /// Records each clipboard change as a text-pasting item under the first RecentFolderItem in
        /// the tree. The Synchronized attribute locks on the Manager type, so overlapping
        /// notifications are handled one at a time. Changes are ignored while IsProcessingClipboard
        /// is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [STAThread]
        static void clipboardOnChanged(object sender, EventArgs eventArgs)
        {

            if (IsProcessingClipboard)
            {
                return;
            }

            // The notification and sound fire for every change that gets past the check above.
            // They fire even if no history folder exists or the text is later rejected as a
            // duplicate.
            if (Settings.ClipboardNotifyEnabled)
            {
                ClipboardNotify.Show();
            }

            if (Settings.IsEnabledClipboardChangedSound)
            {
                // A missing or unplayable sound file is ignored, and the history update below
                // still runs.
                try
                {
                    var player = new System.Media.SoundPlayer(Settings.ClipboardChangedSoundFilePath);
                    player.Play();
                }
                catch
                {}
            }


            // Only the first RecentFolderItem found receives the entry, since every path inside
            // the if block ends in return. An exception for one element is swallowed and the loop
            // moves on to the next.
            foreach (var element in ItemData.TreeModel)
            {
                try
                {
                    if (element.Value.Type() == typeof (RecentFolderItem))
                    {
                        var recent = (RecentFolderItem)element.Value;

                        if (IsProcessingClipboard)
                        {
                            return;
                        }
                        // Nothing is recorded when the clipboard text equals
                        // Clipboard.PreviousText or is blank after trimming.
                        if (Velvotec.Libraries.Environments.Clipboard.PreviousText == System.Windows.Forms.Clipboard.GetText())
                        {
                            return;
                        }
                        var text = System.Windows.Forms.Clipboard.GetText();
                        if (text.IsEmptyByTrimmed())
                        {
                            return;
                        }
                        var operation = new TextPastingOperation();
                        operation.Text = text;
                        // The entry is an OperationContainerItem holding a single
                        // TextPastingOperation with the copied text.
                        var newElement = new TreeElement<IItem>(new OperationContainerItem() { Operations = { operation } }, TreeElementKind.Item);
                        // The display name joins the prefix, timestamp and text on one line,
                        // trimmed and with newlines removed, capped at 50 characters. A
                        // 70-character name keeps its first 47 characters and gains "...", giving
                        // 50.
                        string name = recent.PrefixString + " " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + operation.Text;
                        name = name.Trim().Remove(Environment.NewLine);
                        if (50 < name.Length)
                        {
                            newElement.Name = name.Substring(0, 47) + "...";
                        }
                        else
                        {
                            newElement.Name = name;
                        }
                        // Width of the prefix plus the timestamp block; with a prefix "clip" the
                        // length is 4 + 21 = 25, so Substring(25, …) is the text after the time.
                        var length = recent.PrefixString.Length + " 0000/00/00 00:00:00 ".Length;
                        // The duplicate check compares only the text after the timestamp, and only
                        // against the newest child. Copying the same text twice in a row records
                        // it once, while A, B, A records three entries. Because the tail comes
                        // from the possibly truncated name, two long texts that agree up to the
                        // cut count as duplicates.
                        var existsName = element.HasChild ? element.FirstChild.Name.Substring(length, element.FirstChild.Name.Length - length) : "";
                        var currentName = newElement.Name.Substring(length, newElement.Name.Length - length);
                        if (element.HasChild && existsName == currentName)
                        {
                            return;
                        }
                        // Trims the history from the end until there is room for one more entry,
                        // so after the insert below the child count never exceeds
                        // RecentUpperCount. A duplicate has returned above, so nothing is lost
                        // for it.
                        while(element.HasChild && recent.RecentUpperCount <= element.ChildElements.Count)
                        {
                            element.ChildElements.RemoveAt(element.ChildElements.LastIndex);
                        }
                        // The newest entry goes first, so the history reads from newest to oldest.
                        element.ChildElements.InsertFirst(newElement);

                        return;
                    }
                }
                catch
                {
                    
                }
            }
        }

        static void setupKeyboardEvent()
        {
            // The global key hook checks in a fixed order: the search-form hot key, then the
            // operation-menu hot key, then each extension hot key in list order. The first match
            // sets Handled and ends the scan.
            Keyboard.KeyDown += (sender, args) =>
            {
                // アプリ呼出し
                if (Settings.HotKey.IsMatch(args))
                {
                    args.Handled = true;
                    Velvotec.Applications.Aqulina.Core.Manager.ToggleMainForm();
                    return;
                }

                // メニュー呼出し
                if (Settings.OperationTreeMenuHotKey.IsMatch(args))
                {
                    args.Handled = true;
                    Manager.ToggleOperationTreeMenu();
                    return;
                }

                foreach (var item in Settings.ExtensionHotKeyItems)
                {
                    if (item.IsMatch(args))
                    {
                        args.Handled = true;
                        item.Execute();
                        return;
                    }
                }
            };
        }

        /// <summary>
        /// Opens the tree editor modally; a visible editor is only brought forward. With a result
        /// selected, the editor opens on that item, otherwise on the whole tree. On OK the edited
        /// tree replaces ItemData.TreeModel, the caches are cleared and SaveItemData saves in the
        /// background. Any other result leaves the tree unchanged.
        /// </summary>
        public static void EditData()
        {
            if (OperationTreeEditorForm.Visible)
            {
                FormExtender.Active(OperationTreeEditorForm);
                return;
            }
            MainSearchForm.Hide();
            MainSearchResultForm.Hide();
            // Created and a non-empty selection decide between editing one item and editing the
            // whole tree.
            if (MainSearchResultForm != null && MainSearchResultForm.ListBox != null && MainSearchResultForm.Created && MainSearchResultForm.SelectedItemText.HasCharacter())
            {
                OperationTreeEditorForm.Edit(ItemData.TreeModel, MainSearchResultForm.SelectedItemText);
                DialogResult result = OperationTreeEditorForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    OperationTreeEditorForm.Hide();
                    // BuildData is read before Close and Dispose release the form. The next read
                    // of OperationTreeEditorForm then builds a new editor.
                    var model = OperationTreeEditorForm.BuildData();
                    OperationTreeEditorForm.Close();
                    OperationTreeEditorForm.Dispose();
                    ItemData.TreeModel = model;
                    ItemData.Caches.Clear();
                    SaveItemData();
                    return;
                }
            }
            else
            {
                OperationTreeEditorForm.InitializeBy(ItemData.TreeModel);
                DialogResult result = OperationTreeEditorForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    var model = OperationTreeEditorForm.BuildData();
                    OperationTreeEditorForm.Close();
                    OperationTreeEditorForm.Dispose();
                    ItemData.TreeModel = model;
                    ItemData.Caches.Clear();
                    SaveItemData();
                }
            }
        }

        /// <summary>
        /// Variant for a known item path. A visible editor is brought to front; otherwise the
        /// editor opens on that path. On OK the tree is saved synchronously with a backup, not
        /// through the background processor used by EditData().
        /// </summary>
        public static void EditData(string anItemFullPath)
        {
            if (OperationTreeEditorForm.Visible)
            {
                OperationTreeEditorForm.BringToFront();
                return;
            }
            MainSearchForm.Hide();
            MainSearchResultForm.Hide();
            OperationTreeEditorForm.Edit(ItemData.TreeModel, anItemFullPath);
            DialogResult result = OperationTreeEditorForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                var model = OperationTreeEditorForm.BuildData();
                OperationTreeEditorForm.Close();
                OperationTreeEditorForm.Dispose();
                ItemData.TreeModel = model;
                ItemData.TreeModel.Save();
                ItemData.Backup();
                ItemData.Caches.Clear();
            }
        }

        /// <summary>
        /// Shutdown order: the channel is unregistered and the settings and items are saved.
        /// DoEvents lets pending messages run, then the tray icon is hidden before
        /// Application.Exit.
        /// </summary>
        public static void CloseApplication()
        {
            Startup.UnregisterChannel();
            Settings.Save();
            ItemData.Save();
            Application.DoEvents();
            TrayIcon.HideIcon();
            Application.Exit();
        }

        /// <summary>
        /// Hides the search UI, then shows the settings dialog modally, or raises an open one. On
        /// OK the settings are applied and saved, then acted on: process priority, startup
        /// shortcut, mirroring, icon and measurement caches. The search, result, calculation and
        /// clipboard-notify forms then re-read their settings.
        /// </summary>
        public static void ShowSettingForm()
        {
            if (Settings.EnabledHideCommandExecutedAfter)
            {
                MainSearchForm.Hide();
            }
            MainSearchForm.TextBox.Text = "";
            MainSearchResultForm.Hide();
            if (SettingForm.Visible)
            {
                FormExtender.SetForegroundWindow(SettingForm);
                return;
            }
            SettingForm.InitializeBy(Settings);
            DialogResult result = SettingForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Captured before Apply, so mirroring is started or stopped only when that setting
                // actually changed.
                bool previousMirroring = Settings.EnabledMirroring;
                SettingForm.Apply(Settings);
                SettingForm.Close();
                SettingForm.Dispose();
                Settings.Save();
                Process process = Process.GetCurrentProcess();
                if (Settings.EnabledProcessPriorityHigh)
                {
                    process.PriorityClass = ProcessPriorityClass.High;
                }
                else
                {
                    process.PriorityClass = ProcessPriorityClass.Normal;
                }
                // The settings were saved above. If creating the shortcut fails and clears
                // EnabledExecuteStartup, that change is written only by a later save such as the
                // one in CloseApplication.
                if (Settings.EnabledExecuteStartup)
                {
                    createShortcutToStartupFolder();
                }
                if (previousMirroring != Settings.EnabledMirroring)
                {
                    if (Settings.EnabledMirroring)
                    {
                        MirroringManager.Start();
                    }
                    else
                    {
                        MirroringManager.Stop();
                    }
                }
                if (!Settings.EnabledIconCache)
                {
                    // Icons cached so far are dropped when the icon cache is turned off.
                    IconProvider.Clear();
                }
                Settings.TextMeasureCache.Clear();
                ItemData.Caches.Clear();
                MainSearchForm.Initialize();
                MainSearchResultForm.Initialize();
                CalculateResultForm.InitializeBySetting();
                ClipboardNotify.Initialize();
            }
        }

        public static void ShowAboutForm()
        {
            // An open About box is raised with the Win32 SetForegroundWindow call on its handle;
            // otherwise the box is shown modally.
            if (AboutForm.Visible)
            {
                User32Api.SetForegroundWindow(AboutForm.Handle);
                return;
            }
            AboutForm.ShowDialog();
        }

        /// <summary>
        /// Migrates stored items. Each ProcessOperation of that exact type inside an
        /// OperationContainerItem is replaced at the same index by a ProcessOperation2. The new
        /// operation gets the old path, arguments, window style and encoding flag, with an empty
        /// working directory. RemoveAt plus Insert at index i keeps the count and order, so the
        /// loop index stays valid.
        /// </summary>
        internal static void updateProcessOperation(TreeModel<IItem> aModel)
        {
            foreach (var element in aModel)
            {
                if (element.Value.GetType() == typeof(OperationContainerItem))
                {
                    var container = (OperationContainerItem)element.Value;
                    for (int i = 0; i < container.Operations.Count; i++)
                    {
                        var operation = container.Operations[i];
                        if (operation.GetType() == typeof(ProcessOperation))
                        {
                            var oldOperation = (ProcessOperation)operation;
                            container.Operations.RemoveAt(i);
                            var newOperation = new ProcessOperation2();
                            newOperation.FilePath = oldOperation.FilePath;
                            newOperation.ArgumentString = oldOperation.ArgumentString;
                            newOperation.WindowStyle = oldOperation.WindowStyle;
                            newOperation.WorkDirectoryPath = "";
                            newOperation.IsValiableUrlEncode = oldOperation.IsValiableUrlEncode;
                            container.Operations.Insert(i, newOperation);
                        }
                    }
                }
            }
        }

        static void updateHotKey()
        {
        }

        /// <summary>
        /// Start-up sequence on the calling thread: load settings, stamp the first start time, show
        /// the donation notice and check online for a newer version. Then refresh the startup
        /// shortcut and priority, load and migrate items, offer the first-run import, install the
        /// global hooks, start mirroring, and show the tray icon last. An exception in any step
        /// goes to the exception dialog.
        /// </summary>
        [STAThread]
        public static void ShowTrayIcon()
        {
            try
            {
                Settings.Load();
                // DateTime.MinValue marks a start time that was never stored.
                if (Settings.StartDateTime == DateTime.MinValue)
                {
                    Settings.StartDateTime = DateTime.Now;
                }
                var donationNotifyForm = new DonationNotifyForm(ApplicationName, Settings.StartDateTime);
                donationNotifyForm.ShowDialog();
                var versionChecker = new OnlineVersionChecker(FilePath, ApplicationName, Version, ApplicationUrl);
                versionChecker.Check();
                if (Settings.EnabledExecuteStartup)
                {
                    createShortcutToStartupFolder();
                }
                Process process = Process.GetCurrentProcess();
                if (Settings.EnabledProcessPriorityHigh)
                {
                    process.PriorityClass = ProcessPriorityClass.High;
                }
                ItemData.Load();
                Settings.TextMeasureCache.Clear();
                updateProcessOperation(ItemData.TreeModel);
                updateHotKey();
                // First-run import prompt, skipped while debugging. ShownDataImportForm is set
                // whichever button is pressed, so the prompt appears once; StartDateTime is also
                // reset here.
                if (!IsDebugging && !Settings.ShownDataImportForm)
                {
                    Settings.StartDateTime = DateTime.Now;
                    DialogResult result = MessageBox.Show("Aqulina をご利用いただきありがとうございます。" + Environment.NewLine + Environment.NewLine + "指定したフォルダをスキャンしてファイルをアイテムとして取り込みますか？", "確認", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        var command = new DataImportFromFoldersCommand();
                        command.Execute();
                    }
                    else
                    {
                        MessageBox.Show("データの取り込みをキャンセルしました。" + Environment.NewLine + Environment.NewLine + "データの取り込みはトレイアイコン \"データ取り込み\" からいつでも行うことが出来ます。", "確認", MessageBoxButtons.OK);
                    }
                    Settings.ShownDataImportForm = true;
                }
                setupMouseEvent();
                // _hotKeyItems being null is what limits the keyboard hook to a single
                // installation.
                if (_hotKeyItems == null)
                {
                    _hotKeyItems = Settings.HotKeyItems;
                    setupKeyboardEvent();
                }
                // The clipboard handler writes into ItemData.TreeModel, and it is attached after
                // ItemData.Load.
                setupClipboardChangedEvent();
                // Mirroring is not started when the executable's folder is on a removable drive.
                if (Settings.EnabledMirroring && CurrentDirectory.Drive.DriveType != System.IO.DriveType.Removable)
                {
                    MirroringManager.Start();
                }
                TrayIcon.ShowDialog();
            }
            catch (Exception exception)
            {
                ShowExceptionMessage(exception);
            }
        }

        /// <summary>
        /// Installs the global mouse hooks. Down opens the operation menu on the configured chord
        /// and records that chord's buttons in _pushedKeyText: right while left is held, left while
        /// right is held, or middle. Up ignores clicks inside the application's own windows and
        /// swallows the releases of the chord. Any other release counts as a click away from the
        /// search form.
        /// </summary>
        static void setupMouseEvent()
        {
            Velvotec.Libraries.UI.Devices.Mouse.Down += (sender, args) =>
            {
                _pushedKeyText = ""; 
                switch (Settings.OperationSubMenuShowMouseKind)
                {
                    case OperationSubMenuShowMouseKind.None:
                        break;
                    case OperationSubMenuShowMouseKind.LeftToRight:
                        if (args.Button == MouseButtons.Right && Mouse.IsPushingLeftButton)
                        {
                            Mouse.HandleEventOnce();
                            _isOperationSubMenuShowing = true;
                            _pushedKeyText = "Left Right";
                            ToggleOperationTreeMenu();
                        }
                        break;
                    case OperationSubMenuShowMouseKind.RightToLeft:
                        if (args.Button == MouseButtons.Left && Mouse.IsPushingRightButton)
                        {
                            Mouse.HandleEventOnce();
                            _isOperationSubMenuShowing = true;
                            _pushedKeyText = "Left Right";
                            ToggleOperationTreeMenu();
                        }
                        break;
                    case OperationSubMenuShowMouseKind.Middle:
                        if (args.Button == MouseButtons.Middle)
                        {
                            Mouse.HandleEventOnce();
                            _isOperationSubMenuShowing = true;
                            _pushedKeyText = "Middle";
                            ToggleOperationTreeMenu();
                        }
                        break;
                }
            };
            Velvotec.Libraries.UI.Devices.Mouse.Up += (sender, args) =>
            {
                if (TrayIcon.MouseClicking)
                    return;
                // Releases inside the search form, its result list, its menu strip, the operation
                // menu or the calculation form count as clicks within the application. The fields
                // are tested before the properties, so this hook does not create a form just to
                // test it.
                if (_mainSearchForm != null && _mainSearchForm.Visible)
                {
                    var bounds = MainSearchForm.Bounds;
                    if (bounds.Contains(args.Location))
                    {
                        return;
                    }
                }
                if (_mainSearchResultForm != null && _mainSearchResultForm.Visible)
                {
                    if (Manager.MainSearchResultForm.Contains(args.Location))
                    {
                        return;
                    }
                }


                if (_mainSearchForm != null && _mainSearchForm.Visible && MainSearchForm.MenuStrip.Visible)
                {
                    var menuBounds = MainSearchForm.MenuStrip.Bounds;
                    if (menuBounds.Contains(args.Location))
                    {
                        return;
                    }
                }
                if (_operationTreeMenu != null && _operationTreeMenu.Visible)
                {
                    if (OperationTreeMenu.Contains(args.Location))
                    {
                        return;
                    }
                }
                if (_calculateResultForm != null && _calculateResultForm.Visible)
                {
                    if (CalculateResultForm.Bounds.Contains(args.Location))
                    {
                        return;
                    }
                }

                // For the left-then-right chord the text is "Left Right". Releasing Right strips
                // "Right" and leaves "Left"; releasing Left empties the text and clears
                // _isOperationSubMenuShowing. Both releases return here, so they do not close the
                // menu the chord just opened.
                if (_pushedKeyText.Trim().HasCharacter())
                {
                    _pushedKeyText = _pushedKeyText.Trim().Remove(args.Button.ToString()).Trim();
                    if (_pushedKeyText.Trim().IsEmpty())
                    {
                        _isOperationSubMenuShowing = false;
                    }
                    return;
                }
                // A click outside the application's windows closes the operation menu. Then, per
                // DeactivFormViewKind, the search form is hidden, made partly transparent (undone
                // when its text box regains focus), or left alone.
                if (_operationTreeMenu != null && _operationTreeMenu.Visible)
                {
                    OperationTreeMenu.Close();
                }
                switch (Settings.DeactivFormViewKind)
                {
                    case DeactivFormViewKind.Close:
                        if (MainSearchForm.Visible)
                        {
                            MainSearchForm.Hide();
                        }
                        break;
                    case DeactivFormViewKind.Transparent:
                        FormExtender.SetTransparent(MainSearchForm, Settings.DeactiveFormTransparentLevel);
                        Application.DoEvents();
                        break;
                    case DeactivFormViewKind.None:
                        break;

                }
            };
        }

        /// <summary>
        /// Places a shortcut to the executable in the user's Startup folder; it does nothing while
        /// EnabledExecuteStartup is off. On failure a message is shown and the setting is switched
        /// off in memory.
        /// </summary>
        static void createShortcutToStartupFolder()
        {
            if (!Settings.EnabledExecuteStartup)
            {
                return;
            }
            try
            {
                var file = new File(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var shortcut = file.CreateShortcut();
                shortcut.Attribute = System.IO.FileAttributes.Normal;
                shortcut.MoveTo(Environment.GetFolderPath(Environment.SpecialFolder.Startup), true);
            }
            catch
            {
                MessageBox.Show("スタートアップフォルダにショートカットを登録する際、エラーが発生しました。" + Environment.NewLine + "アクセス権などが正しく設定されているかご確認ください。", "確認", MessageBoxButtons.OK);
                Settings.EnabledExecuteStartup = false;
            }
        }

        /// <summary>
        /// Clears the search text first. If the form is visible, it is hidden with its companions
        /// and the process priority drops back to High or Normal per the settings. Otherwise the
        /// form is shown and activated, and the priority rises to RealTime while it is up.
        /// </summary>
        public static void ToggleMainForm()
        {
            Process process = Process.GetCurrentProcess();
            MainSearchForm.TextBox.Clear();
            Application.DoEvents();
            if (MainSearchForm.Visible)
            {
                MainSearchForm.Hide();
                MainSearchResultForm.Hide();
                OperationTreeMenu.Hide();
                if (Settings.EnabledProcessPriorityHigh)
                {
                    process.PriorityClass = ProcessPriorityClass.High;
                    return;
                }
                process.PriorityClass = ProcessPriorityClass.Normal;
                return;
            }
            MainSearchResultForm.Hide();
            MainSearchForm.Show();
            FormExtender.Active(MainSearchForm);
            Application.DoEvents();
            process.PriorityClass = ProcessPriorityClass.RealTime;
        }

        /// <summary>
        /// If the search form is up, it and its result list are hidden and the menu closed; the
        /// menu's Visible is then false, so the toggle goes on to show the menu rather than
        /// returning. A visible menu on its own is simply closed.
        /// </summary>
        public static void ToggleOperationTreeMenu()
        {
            if (MainSearchForm.Visible)
            {
                MainSearchForm.Hide();
                MainSearchResultForm.Hide();
                OperationTreeMenu.Close();
            }
            if (OperationTreeMenu.Visible)
            {
                OperationTreeMenu.Close();
                return;
            }
            // The menu is shown straight away and again when its initialisation completes.
            OperationTreeMenu.InitializeBy(MainSearchForm, null, Settings.ShowLocation);
            OperationTreeMenu.CompletedInitialize += (sender, e) =>
            {
                OperationTreeMenu.Show();
            };
            OperationTreeMenu.Show();
            FormExtender.Active(OperationTreeMenu);
        }

        /// <summary>
        /// Saves state like CloseApplication but hides the icon first, then has WinForms start a
        /// new instance.
        /// </summary>
        public static void ReBoot()
        {
            TrayIcon.HideIcon();
            Settings.Save();
            ItemData.Save();
            Startup.UnregisterChannel();
            Application.Restart();
            // Under Mono, Exit ends only the innermost dialog loop, so with a dialog open the tray's
            // loop would go on for good.
            Environment.Exit(0);
        }

        /// <summary>
        /// Hides the search and result forms and closes the operation menu and setting form when
        /// shown. Reading these properties builds any form not yet created, which is then left
        /// hidden.
        /// </summary>
        public static void HideAll()
        {
            if (MainSearchForm != null && !MainSearchForm.IsDisposed && MainSearchForm.Visible)
            {
                MainSearchForm.Hide();
            }
            if (MainSearchResultForm != null && !MainSearchResultForm.IsDisposed && MainSearchResultForm.Visible)
            {
                MainSearchResultForm.Hide();
            }
            if (OperationTreeMenu != null && !OperationTreeMenu.IsDisposed && OperationTreeMenu.Visible)
            {
                OperationTreeMenu.Close();
            }
            if (SettingForm != null && !SettingForm.IsDisposed && SettingForm.Visible)
            {
                SettingForm.Close();
            }
        }

        /// <summary>
        /// The application's windows are cleared away before the error details are shown modally;
        /// the same dialog instance is re-initialised for each exception.
        /// </summary>
        public static void ShowExceptionMessage(Exception anException)
        {
            HideAll();
            ExceptionMessageForm.InitializeBy(anException);
            ExceptionMessageForm.ShowDialog();
        }

        /// <summary>
        /// The On… handlers adapt the event signature to the parameterless actions so the tray icon
        /// and the forms can subscribe to them.
        /// </summary>
        static void OnRequestedApplicationClose(object sender, EventArgs args)
        {
            CloseApplication();
        }

        static void OnRequestedReBoot(object sender, EventArgs args)
        {
            ReBoot();
        }

        static void OnRequestedShowAboutForm(object sender, EventArgs args)
        {
            ShowAboutForm();
        }

        static void OnRequestedShowSettingForm(object sender, EventArgs args)
        {
            ShowSettingForm();
        }

        static void OnRequestedEditData(object sender, EventArgs args)
        {
            EditData();
        }

        /// <summary>
        /// Runs on every change of the search text. A background processor puts focus back in the
        /// text box. Text shorter than ShowResultKeywordLength resets the remembered keyword and
        /// results and hides both result views. Otherwise the keyword is prepared, searched,
        /// compared with the last results and optionally reordered by use. It is then shown in the
        /// list or, with no results, passed to the calculation form.
        /// </summary>
        static void MainSearchFormOnTextChanged(object sender, EventArgs args)
        {
            var focusProcessor = new Velvotec.Libraries.Threading.AsynchronousProcessor();
            focusProcessor.Action += argument =>
            {
                MainSearchForm.TextBox.Focus();
            };
            focusProcessor.Start();

            string keyword = MainSearchForm.Text;
            if (keyword.Length < Settings.ShowResultKeywordLength)
            {
                _previousKeyword = keyword;
                _previousResults = new List<TreeElement<IItem>>();
                MainSearchResultForm.Hide();
                CalculateResultForm.Hide();
                return;
            }
            ArgumentTexts.Clear();
            // Spaces become "*" only when no argument separator is in play, so "mail bob" searches
            // "mail*bob". With the separator enabled and present, spaces are kept: the first
            // piece, trimmed, is the keyword and the rest become ArgumentTexts.
            if (!Settings.EnabledArgumentStartText || !keyword.Contains(Settings.ArgumentStartText))
            {
                keyword = keyword.Replace(" ", "*");
            }
            if (Settings.EnabledArgumentStartText && keyword.Contains(Settings.ArgumentStartText))
            {
                var texts = keyword.Split(Settings.ArgumentStartText);
                keyword = texts[0].Trim();
                texts.RemoveFirst();
                foreach (var text in texts)
                {
                    ArgumentTexts.Add(text);
                }
                // If only the argument part changed, the keyword matches the last one. The shown
                // results are kept and the search is skipped, while the arguments above are
                // already updated.
                if (PreviousKeyword == keyword)
                {
                    _previousKeyword = keyword;
                    return;
                }
            }

            var results = ItemData.Search(keyword);
            // When the counts match, the loop decides isChanged, which ends false only if no
            // position differs under !=. Two empty lists leave it true, so an empty result still
            // reaches the display code below.
            if (results.Count == _previousResults.Count)
            {
                bool isChanged = true;
                for (int i = 0; i < results.Count; i++)
                {
                    if (_previousResults[i] != results[i])
                    {
                        isChanged = true;
                        break;
                    }
                    isChanged = false;
                }
                if (!isChanged)
                {
                    _previousKeyword = keyword;
                    return;
                }
            }

            // Results found in RecentUsingDictionary move to the front, highest count first; the
            // others keep their search order after them. With counts A=3 and B=7, the comparator
            // gives 7 − 3 > 0 for (A, B), so B comes before A.
            if (Settings.IsEnabledSortByRecentCount)
            {
                var recents = new List<TreeElement<IItem>>();
                for (int i = 0; i < results.Count; i++)
                {
                    var element = results[i];
                    if (Settings.RecentUsingDictionary.ContainsKey(element.FullPath))
                    {
                        recents.Add(element);
                    }
                }
                recents.Sort((first, second) => Settings.RecentUsingDictionary[second.FullPath] - Settings.RecentUsingDictionary[first.FullPath]);
                foreach (var recent in recents)
                {
                    if (results.Contains(recent))
                    {
                        results.Remove(recent);
                    }
                }
                results.InsertRange(0, recents);
            }

            if (results.HasItem)
            {
                CalculateResultForm.Hide();
                MainSearchResultForm.InitializeBy(results, keyword);
                MainSearchResultForm.Show();
                MainSearchResultForm.SelectFirst();
            }
            else
            {
                MainSearchResultForm.Hide();
                // The calculation form gets the raw form text, not the keyword with "*" in place
                // of spaces.
                if (results.IsEmpty && 0 < keyword.Length)
                {
                    CalculateResultForm.InitializeBy(MainSearchForm.Text);
                }
            }
            // After the views are updated, the search form is activated again and the Control and
            // Alt keys are sent as released.
            FormExtender.Active(MainSearchForm);
            Keyboard.Up(Keys.Control);
            Keyboard.Up(Keys.ControlKey);
            Keyboard.Up(Keys.LControlKey);
            Keyboard.Up(Keys.RControlKey);
            Keyboard.Up(Keys.Alt);
            Keyboard.Up(Keys.LMenu);
            Keyboard.Up(Keys.RMenu);
            // The short-text return resets both remembered values, while the other early returns
            // keep the previous result list.
            _previousKeyword = keyword;
            _previousResults = results;
        }

        static void operateItemForNoResult()
        {
            // Runs the configured fallback item when Enter finds no result; the caller has already
            // filled ArgumentTexts.
            ItemData.Execute(Settings.NoResultExecuteItemPath);
        }

        public static void Show()
        {
            // Shows and activates the search form only while it is hidden. Unlike ToggleMainForm,
            // it leaves the text and the process priority alone.
            if (!MainSearchForm.Visible)
            {
                MainSearchForm.Show();
                MainSearchForm.Activate();
            }
        }

        static Velvotec.Libraries.Threading.AsynchronousProcessor saveItemProcessor
        {
            get
            {
                // One processor is shared by all saves, so a new request can cancel the one in
                // flight.
                if (_saveItemProcessor == null)
                {
                    _saveItemProcessor = new Velvotec.Libraries.Threading.AsynchronousProcessor();
                }
                return _saveItemProcessor;
            }
        }


        /// <summary>
        /// Requests a background save. Under the lock, any running save is cancelled, then the
        /// action is removed and re-added, so one SaveItemAction stays subscribed however often
        /// this is called. The processor is then started.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [STAThread]
        public static void SaveItemData()
        {
            lock (_saveAsyncObject)
            {
                saveItemProcessor.Cancel();
                saveItemProcessor.Action -= SaveItemAction;
                saveItemProcessor.Action += SaveItemAction;

                saveItemProcessor.Start();
            }
        }

        private static void SaveItemAction(Velvotec.Libraries.Threading.AsynchronousActionArgument anArgument)
        {
            // Runs on the processor: saves the item data, then clears ItemData's caches.
            ItemData.Save();
            ItemData.Caches.Clear();
        }
    }
}
