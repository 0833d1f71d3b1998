/*
 * Runs the borderless search box window: a text box on a custom-painted, optionally transparent
 * form whose look and position come from Manager.Settings. Keystrokes, file drops, moves and
 * context-menu clicks in the text box are turned into named events such as RequestedExecuteItem,
 * RequestedUpItem or DropFile, and other code subscribes to them and acts on them. The form itself
 * mostly hides, shows and focuses. All these events share one lazily created EventHandlerList
 * keyed by strings, so each add/remove accessor and its On... raiser must use the same key and
 * delegate type. The constructor wires the handlers and then calls Initialize, which styles and
 * positions the form from the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Handling;
using Velvotec.Libraries.UI.Windows;
using Velvotec.Libraries.UI.ExplorerContextMenu;

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// Main検索フォームクラス。
    /// </summary>
    public partial class MainSearchForm : ExtendableForm
    {
        // Fields ------------------------------

        /// <summary>
        ///汎用イベントハンドラリスト
        /// </summary>
        private EventHandlerList _eventHandlers = null;

        // ------------------------------
        // Constructors
        // ------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainSearchForm() {
            // Creates the controls and the menu wiring; every later step in the constructor
            // touches myTextBox or the menu items and would hit null before this call.
            InitializeComponent();

            // Disabling the parent item blocks both mirroring submenu items, so neither mirroring
            // handler at the end of the class can be reached from the menu while the program's
            // current directory is on a removable drive.
            if( Manager.CurrentDirectory.Drive.DriveType == DriveType.Removable ) myMirroringToolStripMenuItem.Enabled = false; // リムーバブルならミラーリング禁止

            new ControlInnerFittingSizer( 2, 2 ).Bind( this );
            new ControlDraggingLocater().Bind( this );

            // Base painting stays off for the rest of the constructor and is switched back on by
            // Initialize, after the renderer has been assigned.
            IsSupportTransparentBackColor = true;
            IsEnabledBasePainting = false;

            // Replaces the 150×30 minimum from InitializeComponent, so the form can shrink to
            // 50×10, the same floor given to the text box below.
            MinimumSize = new Size( 50, 10 );

            // The same settings position is applied again in Initialize and in both branches of
            // Show, so the form reappears there.
            Location = Manager.Settings.ShowLocation;

            // The command is kept on CommandProvider rather than in this form and is bound to the
            // minimize item, which also keeps the designer's Click handler that hides the form.
            CommandProvider.MainSearchFormCloseCommand = new FormCloseCommand( this );
            CommandProvider.MainSearchFormCloseCommand.Bind( myMinimumToolStripMenuItem );

            // A move and a resize both raise the single Moved event with the current size and
            // location; a change that alters both raises it twice.
            LocationChanged += ( sender, e ) => OnMoved( new MovingEventArgs( Size, Location ) );
            SizeChanged += ( sender, e ) => OnMoved( new MovingEventArgs( Size, Location ) );
            myTextBox.MinimumSize = new Size( 50, 10 );
            // Handlers fire in the order they were added, so this one runs first: for Return, Up
            // and Down it suppresses the key press so the text box never receives it, and forwards
            // the event to the form's own KeyDown listeners.
            myTextBox.KeyDown += ( sender, args ) => {
                if( args.KeyCode == Keys.Return || args.KeyCode == Keys.Up || args.KeyCode == Keys.Down ) {
                    args.SuppressKeyPress = true;
                    OnKeyDown( args );
                }
            };
            // Only the first matching branch runs, so order matters: Shift+Return opens the path
            // and Ctrl+Return edits the item before the plain Return branch is reached, as long as
            // no configured key is Return. Up reaches OnKeyDown here as well as in the handler
            // above.
            myTextBox.KeyDown += ( sender, args ) => {
                // args.Control is true for any combination that holds Ctrl, such as Ctrl+Shift
                // plus the configured previous key. The Ctrl branches further down instead require
                // Modifiers to be exactly Control.
                if( args.KeyCode == Manager.Settings.DiamondPreviousKey && args.Control && Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp ) {
                    this.OnRequestedUpItem( EventArgs.Empty );
                    args.SuppressKeyPress = true;
                    OnKeyDown( args );
                }
                else if( args.KeyCode == Keys.Up ) {
                    OnRequestedUpItem( EventArgs.Empty );
                    args.SuppressKeyPress = true;
                    this.OnKeyDown( args );
                }
                else if( args.KeyCode == Keys.D && args.Modifiers == Keys.Control ) {
                    // Needs Ctrl as the only modifier and the delete setting to be on; unlike the
                    // navigation branches, the key press is not suppressed.
                    if( Manager.Settings.IsEnabledDeleteItemByControlPlusDKey ) OnRequestedItemDelete( EventArgs.Empty );
                }
                else if( args.KeyCode == Keys.Down ) {
                    this.OnRequestedDownItem( EventArgs.Empty );
                    args.SuppressKeyPress = true;
                    OnKeyDown( args );
                }
                else if( args.Modifiers == Keys.Control && args.KeyCode == Manager.Settings.DiamondPreviousKey ) {
                    if( Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp ) {
                        OnRequestedUpItem( EventArgs.Empty );
                        args.SuppressKeyPress = true;
                        OnKeyDown( args );
                    }
                }
                else if( args.Modifiers == Keys.Control && args.KeyCode == Manager.Settings.DiamondNextKey ) {
                    // No earlier branch handles the configured next key, so Ctrl plus that key
                    // moves down here, again only when the binding setting is on.
                    if( Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp ) {
                        this.OnRequestedDownItem( EventArgs.Empty );
                        args.SuppressKeyPress = true;
                        this.OnKeyDown( args );
                    }
                }
                else if( args.KeyCode == Keys.Prior || args.Control && args.KeyCode == Manager.Settings.DiamondPageUpKey ) {
                    // && binds tighter than ||, so PageUp alone always pages, while the configured
                    // page-up key pages only with Ctrl held; other modifiers may be held as well.
                    OnPushPageUp( EventArgs.Empty );
                }
                else if( args.KeyCode == Keys.Next || args.Control && args.KeyCode == Manager.Settings.DiamondPageDownKey ) {
                    // Same grouping for PageDown or Ctrl plus the configured page-down key;
                    // neither page branch suppresses the key press.
                    OnPushPageDown( EventArgs.Empty );
                }
                else if( args.KeyCode == Keys.F2 ) {
                    // F2 and Ctrl+Return (next branch) both raise RequestedEditItem, as does the
                    // data-edit menu item.
                    OnRequestItemEdit( EventArgs.Empty );
                }
                else if( args.Modifiers == Keys.Control && args.KeyCode == Keys.Return ) {
                    OnRequestItemEdit( EventArgs.Empty );
                }
                else if( args.KeyCode == Keys.Escape ) {
                    // Escape only raises PushESCKey; nothing else happens to the form or the text
                    // here.
                    OnPushESCKey( EventArgs.Empty );
                }
                else if( args.Modifiers == Keys.Shift && args.KeyCode == Keys.Return ) {
                    // Shift must be the only modifier, so Ctrl+Shift+Return matches neither this
                    // branch nor the Ctrl+Return branch and ends up in the plain Return branch
                    // below.
                    OnRequestOpenPath( EventArgs.Empty );
                }
                else if( args.KeyCode == Keys.Return ) {
                    // Text made only of spaces, such as "   ", trims to empty and executes
                    // nothing; the first handler has already suppressed the key press either way.
                    if( myTextBox.Text.Trim().IsEmpty() ) return;
                    OnRequestExecute( EventArgs.Empty );
                }
            };
            // Re-raised through this class's own TextChanged event, so the form's subscribers see
            // edits made in the text box.
            myTextBox.TextChanged += ( sender, args ) => OnTextChanged( args );
            // Hands the drop to the form's inherited drag-drop handling, in addition to the
            // designer-wired myTextBox_DragDrop that raises DropFile for each file.
            myTextBox.DragDrop += ( sender, args ) => OnDragDrop( args );
            // Accepts every drag with every effect without checking the data format;
            // myTextBox_DragDrop then ignores drops that carry no file list.
            myTextBox.DragEnter += ( sender, args ) => {
                args.Effect = DragDropEffects.All;
            };
            myTextBox.AllowDrop = true;
            new ControlTextFittingSizer().Bind( myTextBox );

            // Runs last, once every handler is in place. It reads Manager.Settings on each call,
            // so calling it again reapplies the current values.
            this.Initialize();
        }

        // ------------------------------
        // Properties
        // ------------------------------

        /// <summary>
        /// インスタンス生成に必要な情報
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams param = base.CreateParams;
                // The OR keeps every extended style the base class already set and adds only this
                // bit, alongside ShowInTaskbar = false from the designer.
                param.ExStyle |= 0x80;                          //タスクバーに表示しない
                return param;
            }
        }

        /// <summary>
        /// フォームが乗っかっているスクリーン
        /// </summary>
        public Screen Screen {
            // Inside the getter, Screen names the System.Windows.Forms.Screen type, not this
            // property; FromControl returns the display that holds the largest part of the form.
            get { return Screen.FromControl( this ); }
        }

        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        public ContextMenuStrip MenuStrip {
            get { return myFormMenuStrip; }
        }

        /// <summary>
        /// テキストボックス。
        /// </summary>
        public TextBox TextBox {
            get { return myTextBox; }
        }

        /// <summary>
        /// フォーム位置
        /// </summary>
        public new Point Location {
            get { return base.Location; }
            set { base.Location = value; }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        public new string Text {
            // Hides Form.Text without virtual dispatch: any access through this type, including
            // the assignment in InitializeComponent, reads or writes the text box. Code that holds
            // the form as a Form or Control still reaches the window caption.
            get { return myTextBox.Text; }
            set { myTextBox.Text = value; }
        }

        /// <summary>
        /// テキストボックス位置
        /// </summary>
        public Point TextBoxLocation {
            // Converts the text box position, which is relative to the form's client area, to
            // screen coordinates. With the client origin at screen (100, 200) and the designer's
            // (12, 12), the result is (112, 212).
            get { return PointToScreen( myTextBox.Location ); }
        }

        /// <summary>
        /// 汎用イベントハンドラリスト
        /// </summary>
        private EventHandlerList EventHandlers {
            // Created on the first add, remove or raise, so a form with no subscribers never
            // allocates it; every event in this class shares this one list.
            get { return _eventHandlers ?? ( _eventHandlers = new EventHandlerList() ); }
        }

        // ------------------------------
        // Methods
        // ------------------------------

        public void Initialize() {
            AllowTransparency = true;
            // TopMost now comes from the settings, replacing the designer's fixed true.
            TopMost = Manager.Settings.IsTopMostMainSearchForm;
            this.Font = Manager.Settings.InputFormFont;
            Location = Manager.Settings.ShowLocation;
            IsEnabledBasePainting = true;
            IsEnabledDoubleBuffered = true;
            IsEnabledResizeRedraw = true;

            myTextBox.ForeColor = Manager.Settings.InputFormTextForeColor;
            myTextBox.BackColor = Manager.Settings.InputFormTextBackColor;

            // Applies the configured level on every Initialize call, whereas ToTransparent applies
            // it only when IsEnabledInputFormTransparent is set.
            FormExtender.SetTransparent( this, Manager.Settings.FormTransparentLevel );

            // The gradient is laid out over ClientRectangle as it is at this call; a later resize
            // does not rebuild it here, only another Initialize call does. Each call creates a new
            // brush and pen.
            Renderer = new ControlRenderer(
                new LinearGradientBrush(
                    ClientRectangle,
                    Manager.Settings.InputFormBackStartColor,
                    Manager.Settings.InputFormBackEndColor,
                    LinearGradientMode.Vertical
                ) { GammaCorrection = true },
                new Pen( Manager.Settings.MainSearchFormBorderColor ),
                Manager.Settings.MainSearchFormRound
            ) { SmoothingMode = SmoothingMode.HighSpeed };

            myTextBox.Font = Manager.Settings.InputFormFont;
            myTextBox.Margin = new Padding( 40, 2, 2, 2 );
        }

        /// <summary>
        /// フォーカス
        /// </summary>
        /// <returns>フォーカス成否</returns>
        public new bool Focus() {
            // The text box gets focus first. The return value comes only from the form's own
            // Focus, so a failure to focus the text box is not reported.
            myTextBox.Focus();
            return base.Focus();
        }

        /// <summary>
        /// 表示
        /// </summary>
        public new void Show() {
            // Both branches move the form back to the settings position, so a position reached by
            // dragging is not kept across Show unless ShowLocation has changed.
            if( Visible ) {
                Location = Manager.Settings.ShowLocation;
                Activate();
                myTextBox.Focus();
            }
            else {
                Location = Manager.Settings.ShowLocation;
                Activate();
                Focus();
                myTextBox.Focus();
                base.Show();
                // Focused again after base.Show because a control on a hidden form cannot take
                // focus, so the focus calls made before showing may have no effect.
                myTextBox.Focus();
            }
        }

        /// <summary>
        /// 透過。
        /// </summary>
        public void ToTransparent() {
            // Does nothing when the setting is off; it never restores full opacity.
            if( Manager.Settings.IsEnabledInputFormTransparent ) FormExtender.SetTransparent( this, Manager.Settings.FormTransparentLevel );
        }

        // ------------------------------
        // Event
        // ------------------------------

        /// <summary>
        /// アイテム削除を要求したイベント
        /// </summary>
        public event EventHandler RequestedItemDelete {
            // This event and its raiser use the non-generic EventHandler, unlike every other event
            // here; the cast in OnRequestedItemDelete must stay EventHandler, or the lookup
            // returns null and nothing is raised.
            add { EventHandlers.AddHandler( "RequestedItemDelete", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedItemDelete", value ); }
        }

        /// <summary>
        /// テキストを上げる
        /// </summary>
        protected void OnRequestedUpItem( EventArgs anEventArgs ) {
            // Each raiser looks up its key and casts to the delegate type its accessor stored; a
            // mismatched key or type yields null and the raise is skipped without error. For
            // example, OnRequestExecute reads "RequestedExecuteItem", the key used by the
            // RequestedExecuteItem accessors.
            var p = EventHandlers["RequestedUpItem"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// テキストを下げる
        /// </summary>
        protected void OnRequestedDownItem( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedDownItem"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// ドラッグ
        /// </summary>
        protected void OnMoved( MovingEventArgs anEventArgs ) {
            // Called from the constructor's LocationChanged and SizeChanged handlers with the size
            // and location read at that moment.
            var p = EventHandlers["Moved"] as EventHandler<MovingEventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// テキストが変化した
        /// </summary>
        protected void OnTextChanged( EventArgs anEventArgs ) {
            var p = EventHandlers["TextChanged"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// 前ページ送り
        /// </summary>
        protected void OnPushPageUp( EventArgs anEventArgs ) {
            var p = EventHandlers["PushPageUp"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// 次ページ送り
        /// </summary>
        protected void OnPushPageDown( EventArgs anEventArgs ) {
            var p = EventHandlers["PushPageDown"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// テキストを実行する
        /// </summary>
        protected void OnRequestExecute( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedExecuteItem"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        protected void OnRequestedItemDelete( EventArgs anEmptyArgs ) {
            var p = EventHandlers["RequestedItemDelete"] as EventHandler;
            if( p != null ) p( this, anEmptyArgs );
        }

        /// <summary>
        /// テキストを編集する
        /// </summary>
        protected void OnRequestItemEdit( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedEditItem"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// ファイルをドロップした
        /// </summary>
        private void myTextBox_DragDrop( object sender, DragEventArgs e ) {
            // Only file-list drops are handled. Each path raises its own DropFile, so dropping
            // three files gives three events in the array's order.
            if( e.Data.GetDataPresent( DataFormats.FileDrop ) ) {
                foreach( string fileName in (string[])e.Data.GetData( DataFormats.FileDrop ) ) {
                    OnDropFile( new FileDropEventArgs( fileName ) );
                }
            }
        }

        /// <summary>
        /// ESCキーが押された
        /// </summary>
        protected void OnPushESCKey( EventArgs anEventArgs ) {
            var p = EventHandlers["PushESCKey"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// アプリケーション終了を要求する
        /// </summary>
        protected void OnRequestClose( EventArgs anEventArgs ) {
            // Raised by the Close menu item; the form does not close itself here.
            var p = EventHandlers["RequestedCloseApplication"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// ユーザ操作を定義でハンドルしてみる
        /// </summary>
        protected override void WndProc( ref Message aMessage ) {
            // 0x104 is WM_SYSKEYDOWN, and F4 is the key in WParam. Alt+F4 is swallowed here, so
            // the form can only be closed through the menu events.
            if( aMessage.Msg == 0x104 ) {
                if( aMessage.WParam.ToInt32() == (int)Keys.F4 ) {
                    aMessage.Result = IntPtr.Zero;
                    return;
                }
            }
            // WM_SYSKEYDOWN with any other key, and every other message, goes on to the base
            // handler.
            base.WndProc( ref aMessage );
        }

        /// <summary>
        /// プロセスオペレーションを追加したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedAppendProcessOperationFromClipboard {
            add { EventHandlers.AddHandler( "RequestedAppendProcessOperationFromClipboard", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedAppendProcessOperationFromClipboard", value ); }
        }

        /// <summary>
        /// テキスト貼り付けオペレーションを追加したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedAppendTextPastingOperationFromClipboard {
            add { EventHandlers.AddHandler( "RequestedAppendTextPastingOperationFromClipboard", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedAppendTextPastingOperationFromClipboard", value ); }
        }

        /// <summary>
        /// テキスト貼り付けオペレーションの追加を要求する
        /// </summary>
        protected void OnRequestedTextPastingOperationFromClipboard( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedAppendTextPastingOperationFromClipboard"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// プロセスオペレーションの追加を要求する
        /// </summary>
        /// <param name="anEventArgs">イベント引数</param>
        protected void OnRequestedAppendProcessOperationFromClipboard( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedAppendProcessOperationFromClipboard"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// データ編集
        /// </summary>
        private void myDataEditToolStripMenuItem_Click( object sender, EventArgs e ) {
            // The data-edit menu item takes the same path as F2 and Ctrl+Return.
            OnRequestItemEdit( EventArgs.Empty );
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void myCloseToolStripMenuItem_Click( object sender, EventArgs e ) {
            OnRequestClose( EventArgs.Empty );
        }

        /// <summary>
        /// フォームを隠す
        /// </summary>
        private void myFormHideToolStripMenuItem_Click( object sender, EventArgs e ) {
            // Only hides the form. The minimize item reaches this through the designer's Click
            // wiring, alongside the close command bound to it in the constructor.
            this.Hide();
        }

        /// <summary>
        /// このアプリケーションについて
        /// </summary>
        private void myAboutToolStripMenuItem_Click( object sender, EventArgs e ) {
            // Passes the menu click's own EventArgs through, unlike the settings and edit
            // handlers, which send EventArgs.Empty.
            OnRequestedShowAboutForm( e );
        }

        /// <summary>
        /// 設定
        /// </summary>
        private void mySettingToolStripMenuItem_Click( object sender, EventArgs e ) {
            OnRequestedShowSettingForm( EventArgs.Empty );
        }

        /// <summary>
        /// イベント
        /// </summary>
        private void MainSearchForm_Load( object sender, EventArgs e ) {

        }

        /// <summary>
        /// ドロップファイル
        /// </summary>
        protected void OnDropFile( FileDropEventArgs anEventArgs ) {
            var p = EventHandlers["DropFile"] as EventHandler<FileDropEventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// 設定画面表示
        /// </summary>
        protected void OnRequestedShowSettingForm( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedShowSettingForm"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// aboutフォーム表示
        /// </summary>
        protected void OnRequestedShowAboutForm( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedShowAboutForm"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// テキストの変化イベント
        /// </summary>
        public event EventHandler<EventArgs> TextChanged {
            // Hides the inherited TextChanged. Subscribers reached through this type get text box
            // edits, not changes to the window caption.
            add { EventHandlers.AddHandler( "TextChanged", value ); }
            remove { EventHandlers.RemoveHandler( "TextChanged", value ); }
        }

        /// <summary>
        /// ドロップファイルイベント
        /// </summary>
        public event EventHandler<FileDropEventArgs> DropFile {
            add { EventHandlers.AddHandler( "DropFile", value ); }
            remove { EventHandlers.RemoveHandler( "DropFile", value ); }
        }

        /// <summary>
        /// アイテム編集を要求したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedEditItem {
            add { EventHandlers.AddHandler( "RequestedEditItem", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedEditItem", value ); }
        }

        /// <summary>
        /// 設定を要求したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedShowSettingForm {
            add { EventHandlers.AddHandler( "RequestedShowSettingForm", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedShowSettingForm", value ); }
        }

        /// <summary>
        /// aboutを要求したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedShowAboutForm {
            add { EventHandlers.AddHandler( "RequestedShowAboutForm", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedShowAboutForm", value ); }
        }

        /// <summary>
        /// アイテム実行を要求したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedExecuteItem {
            add { EventHandlers.AddHandler( "RequestedExecuteItem", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedExecuteItem", value ); }
        }

        /// <summary>
        /// アプリケーション終了を要求したイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedCloseApplication {
            add { EventHandlers.AddHandler( "RequestedCloseApplication", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedCloseApplication", value ); }
        }

        /// <summary>
        /// 次ページ送りを押下したイベント
        /// </summary>
        public event EventHandler<EventArgs> PushPageDown {
            add { EventHandlers.AddHandler( "PushPageDown", value ); }
            remove { EventHandlers.RemoveHandler( "PushPageDown", value ); }
        }

        /// <summary>
        /// 前ページ送りを押下したイベント
        /// </summary>
        public event EventHandler<EventArgs> PushPageUp {
            add { EventHandlers.AddHandler( "PushPageUp", value ); }
            remove { EventHandlers.RemoveHandler( "PushPageUp", value ); }
        }

        /// <summary>
        /// ESCを押下したイベント
        /// </summary>
        public event EventHandler<EventArgs> PushESCKey {
            add { EventHandlers.AddHandler( "PushESCKey", value ); }
            remove { EventHandlers.RemoveHandler( "PushESCKey", value ); }
        }

        /// <summary>
        /// テキストを上げたイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedUpItem {
            add { EventHandlers.AddHandler( "RequestedUpItem", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedUpItem", value ); }
        }

        /// <summary>
        /// Raised by Down, and by Ctrl plus the configured next key when that binding is on.
        /// </summary>
        public event EventHandler<EventArgs> RequestedDownItem {
            add { EventHandlers.AddHandler( "RequestedDownItem", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedDownItem", value ); }
        }

        /// <summary>
        /// ドラッグイベント
        /// </summary>
        public event EventHandler<MovingEventArgs> Moved {
            add { EventHandlers.AddHandler( "Moved", value ); }
            remove { EventHandlers.RemoveHandler( "Moved", value ); }
        }

        /// <summary>
        /// 再起動を要求されたイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedReBoot {
            add { EventHandlers.AddHandler( "RequestedReBoot", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedReBoot", value ); }
        }

        /// <summary>
        /// 再起動を要求された
        /// </summary>
        protected void OnRequestedReBoot( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedReBoot"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// テキストのパスを開くのイベント
        /// </summary>
        public event EventHandler<EventArgs> RequestedOpenPath {
            add { EventHandlers.AddHandler( "RequestedOpenPath", value ); }
            remove { EventHandlers.RemoveHandler( "RequestedOpenPath", value ); }
        }

        /// <summary>
        /// テキストのパスを開くイベント
        /// </summary>
        protected void OnRequestOpenPath( EventArgs anEventArgs ) {
            var p = EventHandlers["RequestedOpenPath"] as EventHandler<EventArgs>;
            if( p != null ) p( this, anEventArgs );
        }

        /// <summary>
        /// 再起動
        /// </summary>
        private void myReBootToolStripMenuItem_Click( object sender, EventArgs e ) {
            // Like the About item, this forwards the click's own EventArgs.
            OnRequestedReBoot( e );
        }

        /// <summary>
        /// プロセスオペレーションの追加
        /// </summary>
        private void myProcessOperationAppendToolStripMenuItem_Click( object sender, EventArgs e ) {
            OnRequestedAppendProcessOperationFromClipboard( EventArgs.Empty );
        }

        /// <summary>
        /// テキスト貼り付けオペレーションの追加
        /// </summary>
        private void myTextPastingOperationAppendToolStripMenuItem_Click( object sender, EventArgs e ) {
            OnRequestedTextPastingOperationFromClipboard( EventArgs.Empty );
        }

        private void myTextBox_Enter( object sender, EventArgs e ) {
            // The IME is switched off each time the box gets focus, so typing starts in direct
            // input even if the IME was turned on earlier.
            myTextBox.ImeMode = ImeMode.Off;
        }

        private void myTextBox_VisibleChanged( object sender, EventArgs e ) {
            // The same reset runs whenever the box's visibility changes, for example when the form
            // is shown again.
            myTextBox.ImeMode = ImeMode.Off;
        }

        private void myDataImportFromFolderToolStripMenuItem_Click( object sender, EventArgs e ) {
            // The form is hidden before the import command is created and executed.
            this.Hide();
            var command = new DataImportFromFoldersCommand();
            command.Execute();
        }

        private void myMirroringToRemovableDiskToolStripMenuItem_Click( object sender, EventArgs e ) {
            // This item calls MirroringFromPC, and the next item calls MirroringFromRemovableDisk.
            Manager.MirroringManager.MirroringFromPC();
        }

        private void myMirroringToPCToolStripMenuItem_Click( object sender, EventArgs e ) {
            Manager.MirroringManager.MirroringFromRemovableDisk();
        }
    }
}
