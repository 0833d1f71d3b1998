/*
 * Shows one level of an item tree as a borderless popup list and chains one more popup for each
 * child level opened. InitializeBy stores the root element, the opening form and an anchor point,
 * then fills the owner-drawn list with either the model's top-level elements or the root's
 * children, sizes the list and places the form on the current screen. Each menu links back to the
 * form that opened it (PreviousForm) and forward to the submenu it opened (NextMenu); closing,
 * Escape, Left and CloseAll follow these links. Keys, mouse and the context menu all act on
 * SelectedElement, which reads the model collection by list index, so list order must match model
 * order. Leaves can be run, edited, deleted, have their folder opened or their path copied;
 * branches mainly open submenus.
 */
namespace Velvotec.Applications.Aqulina.Operations {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Libraries;
    using Libraries.Diagnostics;
    using Libraries.Environments;
    using Libraries.Threading;
    using Libraries.Tree;
    using Libraries.UI;
    using Libraries.UI.Devices;
    using Libraries.UI.Windows;
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Applications.Aqulina.UI;

    using Process = System.Diagnostics.Process;
    using Clipboard = System.Windows.Forms.Clipboard;

    /// <summary>
    /// サブメニューフォーム
    /// </summary>
    public class OperationTreeMenu : ExtendableForm {
        /// <summary>
        /// True until the first InitializeBy call has tried CreateHandle; later calls skip that
        /// step.
        /// </summary>
        private bool _firstContact;
        private AsynchronousProcessor _initializeProcessor;
        private Form _previousForm;
        /// <summary>
        /// Screen point passed to InitializeBy; FitListViewColumn starts from it when it works out
        /// the form's Location.
        /// </summary>
        private Point _topLeftLocation;
        /// <summary>
        /// Set by FitListViewColumn to true when all rows together would be taller than the screen
        /// and the list height was clamped.
        /// </summary>
        private bool _isShowScrollbar;
        /// <summary>
        /// Type-ahead text for myListBox_KeyDown: characters typed within 1000 ms of TimeWatch
        /// being started are appended, and a later character starts new text and restarts the
        /// timer.
        /// </summary>
        private string _matchingText;
        /// <summary>
        /// Submenu opened by ShowSubMenu. It is closed and cleared when the list gets focus again
        /// or when this form closes.
        /// </summary>
        private OperationTreeMenu _nextMenu;
        /// <summary>
        /// Widest measured row text from the last FitListViewColumn pass, capped at half the screen
        /// width; it feeds the list's preferred width.
        /// </summary>
        private int _mostLongNameWidth;
        /// <summary>
        /// Null marks the top-level menu, whose rows are Manager.ItemData.TreeModel.RootElements;
        /// otherwise the rows are this element's ChildElements.
        /// </summary>
        private TreeElement<IItem> _rootElement;

        //--------------------------------------------------
        //バインディング用
        //--------------------------------------------------
        private EventHandlerList _eventHandlers;
        
        /// <summary>
        /// Set to the pointer position on every key press. While the pointer stays at that
        /// position, the MouseMove handler leaves the selection alone, so arrow-key moves are not
        /// overwritten by the row under a still pointer.
        /// </summary>
        private Point _previousMouseLocation = Point.Empty;
        private IContainer components;
        /// <summary>
        /// Owner-drawn list whose items are TreeElement&lt;IItem&gt; objects, painted row by row in
        /// myListBoxOnDrawItem.
        /// </summary>
        private MainSearchResultListBox myListBox;
        private ContextMenuStrip myContextMenuStrip;
        private ToolStripMenuItem myExecuteToolStripMenuItem;
        private ToolStripMenuItem myEditToolStripMenuItem;
        private ToolStripMenuItem myOpenFolderToolStripMenuItem;
        private ToolStripMenuItem myDeleteItemToolStripMenuItem;
        private ToolStripSeparator mySeparator;
        private ToolStripMenuItem myCopyPathToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// OperationTreeMenu クラスの新しいインスタンスを構築します。
        /// </summary>
        public OperationTreeMenu() {
            // Starts as true, so the first InitializeBy creates the window handle.
            _firstContact = true;
            _matchingText = "";

            InitializeComponent();

            // Starts the timer that myListBox_KeyDown reads to decide whether a typed character
            // extends _matchingText or starts new text.
            TimeWatch.Start();
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;

            this.IsSupportTransparentBackColor = false;
            this.IsEnabledBasePainting = false;
            this.VerticalScroll.Enabled = true;
            //アプリケーションが起動している画面
            this.MaximumSize = Manager.Settings.CurrentScreen.Bounds.Size;
            this.Closed += OnClosed;
            this.Shown += OnShown;
            // The list is kept 4 px smaller than the screen in each direction, which matches its 2
            // px offset inside the form and the 4 px the SizeChanged handler adds back.
            var screenSize = Manager.Settings.CurrentScreen.Bounds.Size;
            myListBox.MaximumSize = new Size(screenSize.Width - 4, screenSize.Height - 4);

            // ReSharper disable RedundantDelegateCreation
            this.myListBox.DoubleClick += delegate {
                // ExecuteItem returns at once for a branch, so a double click only runs leaves.
                ExecuteItem();
            };
            this.myListBox.MouseMove += delegate (object sender, MouseEventArgs args) {
                if (_previousMouseLocation == Mouse.Location) {
                    return;
                }
                var indexFromPoint = this.myListBox.IndexFromPoint(this.myListBox.PointToClient(Mouse.Location));
                if (this.myListBox.SelectedIndex != -1) {
                    var selectedRectangle = this.myListBox.GetItemRectangle(this.myListBox.SelectedIndices[0]);
                }
                // A pointer that is over no row (IndexFromPoint gives -1) leaves the selection as
                // it is.
                if (indexFromPoint == -1) {
                    return;
                }

                indexFromPoint = 0;

                var mousePoint = this.myListBox.PointToClient(Mouse.Location);

                indexFromPoint = 0;
                // Linear scan for the row whose rectangle holds the pointer. With ItemHeight 40,
                // the list scrolled to the top and the pointer at client y 95, rows 0 and 1 cover
                // 0–79 and row 2 (80–119) matches.
                for (; indexFromPoint < this.myListBox.Items.Count; indexFromPoint++) {
                    if (this.myListBox.GetItemRectangle(indexFromPoint).Contains(mousePoint)) {
                        break;
                    }
                }

                // Hovering moves the real selection, so mouse, keyboard and SelectedElement all
                // share one selected row.
                myListBox.SelectedIndex = indexFromPoint;
            };
            // Focus coming back to this list closes any submenu opened from it.
            this.myListBox.GotFocus += myListBoxOnGotFocus;
            // Return on a leaf runs it (Shift+Return opens its folder instead). A branch does
            // nothing here; its submenu opens with Right or a left click.
            this.myListBox.KeyDown += delegate (object sender, KeyEventArgs args) {
                if (SelectedElement == null) {
                    return;
                }
                if (SelectedElement.Kind == TreeElementKind.Branch) {
                    return;
                }

                if (args.KeyCode == Keys.Return && !args.Shift) {
                    this.ExecuteItem();
                }
            };

            this.myListBox.DrawItem += myListBoxOnDrawItem;
            // Keeps the form's client area exactly 4 px larger than the list in each direction,
            // for example a 300×200 list gives a 304×204 client area. ClientSize is only assigned
            // when the sizes differ.
            this.myListBox.SizeChanged += delegate {
                var clientSize = this.ClientSize;
                if (clientSize.Width != this.myListBox.Width + 4 ||
                    this.ClientSize.Height != this.myListBox.Height + 4) {
                    this.ClientSize = new Size(this.myListBox.Width + 4, this.myListBox.Height + 4);
                }
            };
            // ReSharper restore RedundantDelegateCreation
            this.Initialize();
        }

        private void OnShown(object sender, System.EventArgs e) {
            // initializeByRootElement turns drawing off while the list is filled, so rows are
            // first painted here, once the form is on screen; Invalidate(false) repaints the list
            // without its child controls.
            this.myListBox.IsEnableDrawing = true;

            myListBox.Invalidate(false);
        }

        /// <summary>
        /// Focus returning to this menu drops the submenu chain that hangs off it, so at most one
        /// submenu is open below each menu.
        /// </summary>
        private void myListBoxOnGotFocus(object sender, System.EventArgs eventArgs) {
            if (NextMenu != null) {
                NextMenu.Close();
                _nextMenu = null;
            }
        }

        /// <summary>
        /// Closing this menu closes its submenu, and that submenu's own OnClosed closes the next
        /// one, so the whole tail of the chain goes.
        /// </summary>
        private void OnClosed(object sender, System.EventArgs eventArgs) {
            if (NextMenu != null) {
                NextMenu.Close();
                _nextMenu = null;
            }
        }

        /// <summary>
        /// Hide closes the form instead of hiding it, so a menu is never kept for reuse;
        /// ShowSubMenu builds a new OperationTreeMenu each time.
        /// </summary>
        public void Hide() {
            this.Close();
        }
        public new void Show() {
            base.Show();
        }

        /// <summary>
        /// WS_EX_TOOLWINDOWを付加して、ツールウィンドウとして表示する
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                // The style bit is ORed in, so the extended styles chosen by the base class are
                // kept.
                var createParams = base.CreateParams;
                // WS_EX_TOOLWINDOW
                createParams.ExStyle = createParams.ExStyle | 0x80;
                return createParams;
            }
        }

        private string MatchingText {
            get { return _matchingText; }
        }

        /// <summary>
        /// 次のサブメニューフォーム
        /// </summary>
        public OperationTreeMenu NextMenu {
            get { return _nextMenu; }
        }
        public MainSearchResultListBox ListBox {
            get { return this.myListBox; }
        }

        /// <summary>
        /// Paints one row: background, optional icon, name and, for leaves, a summary line, plus an
        /// arrow when the element has children. Strings are cut to the same 50-character rule that
        /// FitListViewColumn measures, so drawn text matches the width the form was sized for.
        /// </summary>
        private void myListBoxOnDrawItem(object sender, DrawItemEventArgs anArgument) {
            //-------------------------------------------------
            //初期化処理中であることを確認する
            //-------------------------------------------------
            if (anArgument.Index == -1) {
                // Windows Forms raises DrawItem with Index -1 when there is no item to draw.
                return;
            }
            // IsEnableDrawing is off while initializeByRootElement fills the list and stays off
            // until OnShown, so no row is painted before the form is on screen and placed.
            if (!this.myListBox.IsEnableDrawing) {
                return;
            }
            // Cleared for the rest of this handler, so a DrawItem raised before this one finishes
            // is skipped; the child-marker block at the end sets it again.
            this.myListBox.IsEnableDrawing = false;

            //-------------------------------------------------
            //描画設定
            //-------------------------------------------------
            var graphics = anArgument.Graphics;
            // The settings choose between anti-aliased ClearType output and the faster default
            // rendering for every row.
            if (Manager.Settings.EnabledAntiAlias) {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }
            else {
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            }

            //-------------------------------------------------
            //値の初期化
            //-------------------------------------------------
            var item = (TreeElement<IItem>)this.myListBox.Items[anArgument.Index];
            var nameFont = Manager.Settings.InputFormFont;
            var nameForeColor = Manager.Settings.FilterResultListTextColor;
            var summaryFont = Manager.Settings.SummaryFont;
            var summaryForeColor = Manager.Settings.FilterResultListSummaryColor;

            // ReSharper disable RedundantAssignment
            var backColor = Color.Empty;
            var iconRectangle = Rectangle.Empty;
            var nameRectangle = anArgument.Bounds;
            var summaryRectangle = anArgument.Bounds;
            Bitmap iconBitmap = null;
            // ReSharper restore RedundantAssignment

            //-------------------------------------------------
            //描画文字列のnormalization
            //-------------------------------------------------
            var name = "";
            // The summary is the element value's text, trimmed and passed to Remove with
            // Environment.NewLine, so it is drawn on the single line that SingleLine allows.
            var summary = item.Value.ToString()
                              .Trim()
                              .Remove(Environment.NewLine);
            // Longer than 50 characters gives 47 characters plus "...", so a 60-character summary
            // is drawn as 50.
            if (50 < summary.Length) {
                summary = summary.Substring(0, 47) + "...";
            }

            //-------------------------------------------------
            //色の設定
            //-------------------------------------------------
            var unselected = anArgument.State == DrawItemState.Default ||
                             anArgument.State == DrawItemState.None ||
                             anArgument.State == DrawItemState.Inactive;
            // Only the exact states Default, None and Inactive count as unselected; any other
            // value, including combined flags such as Selected|Focus, gets the selected colours.
            if (unselected) {
                //色（奇数行と偶数行では別なので注意）
                if (anArgument.Index.IsOdd()) {
                    backColor = Manager.Settings.FilterResultListOddBackColor;
                }
                else {
                    backColor = Manager.Settings.FilterResultListEvenBackColor;
                }
            }
            else {
                //色
                backColor = Manager.Settings.FilterResultListSelectedBackColor;
            }

            //-------------------------------------------------
            //アイコンの設定
            //-------------------------------------------------
            if (Manager.Settings.IsEnabledVisibleIcon) {
                // The icon is centred vertically at x = 3: with ItemHeight 40 and a 16 px icon,
                // its top is Bounds.Top + 12.
                iconBitmap = IconProvider.GetIconBitmap(item);
                iconRectangle = new Rectangle(
                    3,
                    anArgument.Bounds.Top + ((this.myListBox.ItemHeight - Manager.Settings.SearchResultIconWidthAndHeight) / 2),
                    Manager.Settings.SearchResultIconWidthAndHeight,
                    Manager.Settings.SearchResultIconWidthAndHeight
                    );
            }
            else {
                iconBitmap = null;
                // Without icons a zero-width rectangle at x = 0 stands in, so the name starts at x
                // = 8 instead of right of an icon.
                iconRectangle = new Rectangle(
                    0,
                    anArgument.Bounds.Top,
                    0,
                    0
                    );
            }

            //-------------------------------------------------
            //フォーカス色の設定（端末として設定してあったらその色使用）
            //-------------------------------------------------
            if (unselected) {
                nameForeColor = Manager.Settings.FilterResultListTextColor;
            }
            else {
                nameForeColor = Manager.Settings.FilterResultListSelectedTextColor;
            }

            //-------------------------------------------------
            //テキスト
            //-------------------------------------------------
            name = item.Name;
            // Names are cut like summaries (more than 50 characters becomes 47 plus "..."), and
            // the cut text is what gets measured for layout.
            if (50 < name.Trim().Length) {
                name = name.Trim().Substring(0, 47) + "...";
            }
            //一つ目の値の描画位置計算
            var firstValueSize = Manager.Settings.TextMeasureCache.GetPathSize(name);

            //二つ目の値の描画位置計算
            var secondValueSize = Manager.Settings.TextMeasureCache.GetSummarySize(summary);

            // Branches have no summary line, so the name is centred vertically: with ItemHeight 41
            // and a 15 px name it sits at Bounds.Top + 13. Leaves put the name 7 px below the top
            // with the summary under it.
            if (item.Kind == TreeElementKind.Branch) {
                nameRectangle = new Rectangle(
                    iconRectangle.Right + 8,
                    anArgument.Bounds.Top + ((this.myListBox.ItemHeight - firstValueSize.Height) / 2),
                    firstValueSize.Width + 24,
                    firstValueSize.Height);
            }
            else {
                nameRectangle = new Rectangle(
                    iconRectangle.Right + 8,
                    anArgument.Bounds.Top + 7,
                    firstValueSize.Width + 24,
                    firstValueSize.Height);
            }
            if (unselected) {
                summaryForeColor = Manager.Settings.FilterResultListSummaryColor;
            }
            else {
                summaryForeColor = Manager.Settings.FilterResultListSelectedTextColor;
            }

            // The summary line is left-aligned with the name and starts 2 px below it, matching
            // the 2 px gap counted in the row height in Initialize.
            summaryRectangle = new Rectangle(nameRectangle.Left,
                                             nameRectangle.Bottom + 2,
                                             secondValueSize.Width,
                                             secondValueSize.Height);

            //-------------------------------------------------
            //項目の描画
            //-------------------------------------------------
            //背景
            using (var backBrush = new SolidBrush(backColor)) {
                // The whole row is filled with the chosen colour before anything is drawn on it.
                graphics.FillRectangle(backBrush,
                                       new Rectangle(anArgument.Bounds.Left, anArgument.Bounds.Top,
                                                     anArgument.Bounds.Width, anArgument.Bounds.Height));
            }

            // Lines in the row's own background colour along its top and bottom edges.
            using (var backPen = new Pen(backColor)) {
                //描画（上線）
                graphics.DrawLine(backPen,
                                  new Point(0, anArgument.Bounds.Top),
                                  new Point(anArgument.Bounds.Width, anArgument.Bounds.Top));
                //描画（下線）
                graphics.DrawLine(backPen,
                                  new Point(0, anArgument.Bounds.Bottom),
                                  new Point(anArgument.Bounds.Width, anArgument.Bounds.Bottom));
            }

            //アイコン
            if (iconBitmap != null) {
                graphics.DrawImage(iconBitmap, iconRectangle);
            }

            //一つ目の値
            TextRenderer.DrawText(graphics, name, nameFont, nameRectangle, nameForeColor,
                                  TextFormatFlags.EndEllipsis |
                                  TextFormatFlags.SingleLine);

            //二つ目の値
            if (item.Kind != TreeElementKind.Branch) {
                // Only leaves draw a summary; branches show just their name.
                TextRenderer.DrawText(graphics, summary, summaryFont, summaryRectangle, summaryForeColor,
                                      TextFormatFlags.EndEllipsis |
                                      TextFormatFlags.SingleLine);
            }

            //-------------------------------------------------
            //子項目がある場合、カーソルで示す
            //-------------------------------------------------
            try {
                // The arrow sits 16 px wide at the right edge, leaving room for a scrollbar: with
                // width 300 and a 17 px scrollbar, left = 265. When the list holds no more than
                // SearchResultItemCount rows the scrollbar width is added back, giving 282.
                if (item.HasChild) {
                    int left = myListBox.Width - 2 - SystemInformation.VerticalScrollBarWidth - 16;
                    if (this.myListBox.Items.Count <= Manager.Settings.SearchResultItemCount) {
                        left += SystemInformation.VerticalScrollBarWidth;
                    }
                    graphics.DrawImage(Manager.Resources.LeftCursorBitmap,
                                       left,
                                       anArgument.Bounds.Y + myListBox.ItemHeight / 2 - 6,
                                       16,
                                       16);
                    // Drawing is turned back on in both paths, which ends the skip started at the
                    // top of this handler.
                    this.myListBox.IsEnableDrawing = true;
                }
                else {
                    this.myListBox.IsEnableDrawing = true;
                    graphics.Flush();
                }
            }
            catch {
                ;
            }
        }

        /// <summary>
        /// The list index is used straight into the model collection, so list items must stay in
        /// the same order as RootElements or RootElement.ChildElements. initializeByRootElement
        /// fills them in that order, and DeleteItem removes an item from both.
        /// </summary>
        public TreeElement<IItem> SelectedElement {
            // Null when nothing is selected. Every caller that dereferences the result relies on a
            // selection existing at that point.
            get {
                if (this.myListBox.SelectedIndex == -1) {
                    return null;
                }
                if (RootElement == null) {
                    return Manager.ItemData.TreeModel.RootElements[this.myListBox.SelectedIndex];
                }
                return RootElement.ChildElements[this.myListBox.SelectedIndex];
            }
        }
        public Point TopLeftLocation {
            get { return _topLeftLocation; }
        }

        private AsynchronousProcessor InitializeProcessor {
            get {
                if (_initializeProcessor == null) {
                    _initializeProcessor = new AsynchronousProcessor();
                }
                return _initializeProcessor;
            }
        }

        /// <summary>
        /// 前のフォーム
        /// </summary>
        public Form PreviousForm {
            get { return _previousForm; }
        }

        public TreeElement<IItem> RootElement {
            get { return _rootElement; }
        }
        private int MostLongNameWidth {
            get { return _mostLongNameWidth; }
        }

        /// <summary>
        /// Closes this menu, then works back through PreviousForm. A main search form ends the walk
        /// and is hidden only when EnabledHideCommandExecutedAfter is set. A previous
        /// OperationTreeMenu is closed and its own CloseAll continues the walk. Any other form is
        /// closed and the walk stops there.
        /// </summary>
        public void CloseAll() {
            Close();
            if (PreviousForm != null) {
                //前のフォームはメインの検索フォームか？
                if (PreviousForm.Type() == typeof(MainSearchForm)) {
                    //～コマンド実行後に検索フォームを隠すオプションが設定されているか？
                    if (!Manager.Settings.EnabledHideCommandExecutedAfter) {
                        return;
                    }
                    MainSearchForm mainSearchForm = (MainSearchForm)PreviousForm;
                    mainSearchForm.Hide();
                    return;
                }

                // Closing the previous form also fires the closeWithPrevious handler that
                // InitializeBy attached to it, which closes this menu again.
                PreviousForm.Close();

                if (PreviousForm.Type() == typeof(OperationTreeMenu)) {
                    OperationTreeMenu previousOperationTreeMenu = (OperationTreeMenu)PreviousForm;
                    // That menu runs the same steps, so the chain is closed back to the form that
                    // opened the first menu.
                    previousOperationTreeMenu.CloseAll();
                }
            }
        }

        /// <summary>
        /// Checks this menu's bounds, then recurses down the NextMenu chain. In a three-level
        /// chain, a point on the third menu makes the first menu return true.
        /// </summary>
        public bool Contains(Point aLocation) {
            if (Bounds.Contains(aLocation)) {
                return true;
            }

            if (NextMenu != null) {
                if (NextMenu.Contains(aLocation)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// No-op on an empty list; otherwise row 0 becomes selected.
        /// </summary>
        public void SelectFirst() {
            if (this.myListBox.Items.Count == 0) {
                return;
            }
            myListBox.SetSelected(0, true);
        }
        /// <summary>
        /// Wraps from the last row to row 0. With nothing selected (-1), the increment selects row
        /// 0.
        /// </summary>
        public void SelectNext() {
            if (this.myListBox.Items.Count == 0) {
                return;
            }
            if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {
                this.myListBox.SelectedIndex = 0;
                return;
            }
            this.myListBox.SelectedIndex++;
        }

        /// <summary>
        /// Moves up by at most SearchResultItemCount rows and stops at row 0 instead of wrapping
        /// the way SelectPrevious does from 0. With a page of 10 and row 4 selected, it stops at
        /// row 0 after 4 steps.
        /// </summary>
        public void PageUp() {
            for (int i = 0; i < Manager.Settings.SearchResultItemCount; i++) {
                if (this.myListBox.SelectedIndex == 0) {
                    return;
                }
                this.SelectPrevious();
                if (this.myListBox.SelectedIndex == 0) {
                    return;
                }
            }
        }
        /// <summary>
        /// Moves down by at most SearchResultItemCount rows and stops at the last row without
        /// wrapping. With 25 rows, a page of 10 and row 20 selected, it stops at row 24.
        /// </summary>
        public void PageDown() {
            for (int i = 0; i < Manager.Settings.SearchResultItemCount; i++) {
                if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {
                    return;
                }
                this.SelectNext();
                if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {
                    return;
                }
            }
        }

        /// <summary>
        /// With nothing selected, row 0 is chosen; from row 0 the selection wraps to the last row.
        /// </summary>
        public void SelectPrevious() {
            if (this.myListBox.Items.Count == 0) {
                return;
            }

            if (this.myListBox.SelectedIndex == -1) {
                this.myListBox.SelectedIndex = 0;
                return;
            }

            if (this.myListBox.SelectedIndex.IsZero()) {
                this.myListBox.SelectedIndex = this.myListBox.Items.Count - 1;
                return;
            }
            this.myListBox.SelectedIndex--;
        }

        //--------------------------------------------------
        //イベントハンドラ
        //--------------------------------------------------
        public System.ComponentModel.EventHandlerList EventHandlers {
            get {
                if (_eventHandlers == null) {
                    _eventHandlers = new System.ComponentModel.EventHandlerList();
                }
                return _eventHandlers;
            }
        }

        /// <summary>
        /// Handlers are stored in EventHandlers under "CompletedInitialize".
        /// MethodImplOptions.Synchronized locks this instance around each add and remove.
        /// </summary>
        public event System.EventHandler CompletedInitialize {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                EventHandlers.AddHandler("CompletedInitialize", value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                EventHandlers.RemoveHandler("CompletedInitialize", value);
            }
        }
        /// <summary>
        /// Looks up the combined delegate under the same key; with no subscribers the lookup yields
        /// null and nothing is called.
        /// </summary>
        protected void OnCompletedInitialize(System.EventArgs anEmptyArgs) {
            System.EventHandler handler = ((System.EventHandler)(this.EventHandlers["CompletedInitialize"]));
            if (handler != null) {
                handler(this, anEmptyArgs);
            }
        }

        /// <summary>
        /// Must run before the menu is shown: it sets the root element, the opener and the anchor
        /// point, then fills, sizes and places the list on the calling thread.
        /// </summary>
        public void InitializeBy(Form aPreviousForm, TreeElement<IItem> aRootElement, Point aTopLeftLocation) {
            _rootElement = aRootElement;
            if (aPreviousForm != null) {
                // Closing the opening form closes this menu too, so closing any menu in a chain
                // also closes every menu after it.
                EventHandler closeWithPrevious = delegate {
                    Close();
                };
                aPreviousForm.Closed += closeWithPrevious;
                // The main search form is only hidden, so the handler goes when this menu closes.
                this.Closed += delegate {
                    aPreviousForm.Closed -= closeWithPrevious;
                };
            }

            // The form stays invisible while the list is filled and the form is moved into place.
            Visible = false;
            _topLeftLocation = aTopLeftLocation;
            _previousForm = aPreviousForm;
            // Creates the window handle before the list is filled, placed and focused.
            // _firstContact ends up false whether or not CreateHandle succeeds, so this is
            // attempted only once.
            if (_firstContact) {
                try {
                    this.CreateHandle();
                }
                catch {
                    _firstContact = false;
                }
                _firstContact = false;
            }
            Action(null);
        }

        /// <summary>
        /// Runs the fill on the calling thread; the argument is not read.
        /// </summary>
        private void Action(AsynchronousActionArgument argument) {
            initializeByRootElement();
        }

        public new void Invalidate(bool isDrawingChildControl) {
            base.Invalidate(isDrawingChildControl);
        }

        private void initializeByRootElement() {
            // Resizing redraws and row painting stay off for the whole fill; OnShown turns row
            // painting back on.
            this.myListBox.EnableResizeRedraw = false;
            this.myListBox.IsEnableDrawing = false;

            this.myListBox.BeginUpdate();
            this.myListBox.Items.Clear();

            // Rows are added in model order, so row i is element i of the same collection that
            // SelectedElement and the type-ahead search index into.
            var itemCollection = new Libraries.Collections.List<TreeElement<IItem>>();
            if (RootElement == null) {
                itemCollection.AddRange(Manager.ItemData.TreeModel.RootElements);
            }
            else {
                itemCollection.AddRange(RootElement.ChildElements);
            }

            foreach (TreeElement<IItem> item in itemCollection) {
                this.myListBox.Items.Add(item);
            }
            // Row 0 is selected before sizing, and FitListViewColumn selects it again when the
            // list has rows.
            SelectFirst();

            // Sizing and placement run before EndUpdate, so the list is shown with its final size.
            FitListViewColumn();
            this.myListBox.EndUpdate();

            //初期化完了イベントを呼ぶ
            OnCompletedInitialize(EventArgs.Empty);
        }

        public void Initialize() {
            this.AllowTransparency = true;
            this.TopMost = Manager.Settings.IsTopMostMainSearchForm;
            this.SetTransparent(Manager.Settings.FormTransparentLevel);
            // The gradient brush covers ClientRectangle as it is at this point and runs vertically
            // from InputFormBackStartColor to InputFormBackEndColor.
            this.Renderer = new ControlRenderer(
                new LinearGradientBrush(this.ClientRectangle,
                                        Manager.Settings.InputFormBackStartColor,
                                        Manager.Settings.InputFormBackEndColor,
                                        LinearGradientMode.Vertical),
                new Pen(Manager.Settings.MainSearchFormBorderColor),
                Manager.Settings.MainSearchFormRound);

            myListBox.Font = Manager.Settings.InputFormFont;

            //行高PT計算
            var itemHeight = 6;
            // Row height is 6 px padding, the name line, a 2 px gap, the summary line and 6 px
            // padding. With 15 px and 12 px lines that gives 41, and the leaf layout in
            // myListBoxOnDrawItem (name at top + 7, summary 2 px below) fits inside it.
            itemHeight += TextRenderer.MeasureText("■", Manager.Settings.InputFormFont).Height;
            itemHeight += 2;
            itemHeight += TextRenderer.MeasureText("■", Manager.Settings.SummaryFont).Height;
            itemHeight += 6;

            // Rows are never lower than the icon plus 8 px: a 32 px icon forces at least 40, so a
            // 41 px row stays as it is.
            if (itemHeight < Manager.Settings.SearchResultIconWidthAndHeight + 8) {
                itemHeight = Manager.Settings.SearchResultIconWidthAndHeight + 8;
            }

            myListBox.ItemHeight = itemHeight;
        }

        /// <summary>
        /// リストボックスの各項目の幅を合わせる
        /// </summary>
        private void FitListViewColumn() {
            //-------------------------------------------------
            //フォームの最大幅を調べる
            //----------------------------------------------
            _mostLongNameWidth = 0;
            string printingName;
            // Each row's text is built as it is printed and measured, and the widest result sets
            // the list width.
            foreach (TreeElement<IItem> item in this.myListBox.Items) {
                printingName = "";
                //親項目が最近使ったフォルダの場合は
                if (item.HasParent && item.Parent.Value.Type() == typeof(RecentFolderItem)) {
                    var recentFolder = (RecentFolderItem)item.Parent.Value;
                    if (50 < recentFolder.PrefixString.Length + " 00/00 00:00:00 ".Length + item.Name.Length) {
                        printingName = recentFolder.PrefixString +
                                       " 00/00 00:00:00 " +
                                       item.Name.Substring(0,
                                                           50 - (recentFolder.PrefixString.Length + " 00/00 00:00:00 ".Length)) +
                                       "...";
                    }
                    else {
                        printingName = recentFolder.PrefixString + "00/00 00:00:00 " + item.Name;
                    }
                }
                else {
                    // Same 50/47 cut that myListBoxOnDrawItem applies to names, so the measured
                    // text matches the drawn text.
                    if (50 < item.Name.Length) {
                        printingName = item.Name.Substring(0, 47) + "...";
                    }
                    else {
                        printingName = item.Name;
                    }
                }

                // Widths come from the shared TextMeasureCache using the same path and summary
                // measures that the drawing code uses.
                var pathSize = Manager.Settings.TextMeasureCache.GetPathSize(printingName);
                var summarySize = new Size();
                // Only leaves have a summary line; for branches the summary size stays zero and
                // cannot widen the row.
                if (item.Kind != TreeElementKind.Branch) {
                    if (50 < item.Value.ToString().Length) {
                        summarySize = Manager.Settings.TextMeasureCache.GetSummarySize(item.Value.ToString().Substring(0, 47) + "...");
                    }
                    else {
                        summarySize = Manager.Settings.TextMeasureCache.GetSummarySize(item.Value.ToString());
                    }
                }

                // A wider summary decides the width, less 16 px: a 120 px name with a 200 px
                // summary counts as 184.
                if (pathSize.Width < summarySize.Width) {
                    pathSize = new Size(summarySize.Width - 16, pathSize.Height);
                }

                // No row counts wider than half the screen: on a 1920 px screen the cap is 960.
                if (Manager.Settings.CurrentScreen.Bounds.Width / 2 < pathSize.Width) {
                    pathSize = new Size(Manager.Settings.CurrentScreen.Bounds.Width / 2, pathSize.Height);
                }

                //最大値の更新
                if (MostLongNameWidth < pathSize.Width) {
                    _mostLongNameWidth = pathSize.Width;
                }
            }

            //-------------------------------------------------
            //表示可能な行数以上の行数が表示されていた場合はウィジョウの高さを固定して、
            //スクロールバーを操作可能とする
            //----------------------------------------------
            var itemHeightTotal = myListBox.ItemHeight*(this.myListBox.Items.Count);

            // Rows taller in total than the screen minus 4 px are clamped to whole rows that fit:
            // a 1080 px screen with 41 px rows gives 1080 / 41 = 26 rows, that is 1066 px.
            if (Manager.Settings.CurrentScreen.Bounds.Height - 4 < itemHeightTotal) {
                itemHeightTotal = Manager.Settings.CurrentScreen.Bounds.Height / myListBox.ItemHeight * myListBox.ItemHeight;
                _isShowScrollbar = true;
            }
            else {
                _isShowScrollbar = false;
            }

            //-------------------------------------------------
            //フォームの広さを最適化する
            //----------------------------------------------
            //取り得る最大の幅を取得
            var preferredSize =
                new Size(
                    3 + Manager.Settings.SearchResultIconWidthAndHeight + MostLongNameWidth + 32 +
                    SystemInformation.VerticalScrollBarWidth, itemHeightTotal);

            //-------------------------------------------------
            //リストボックスの外側のフォームの広さの決定
            //----------------------------------------------
            if (OS.IsGreaterThanOrEqualToWindowsVista) {
                this.myListBox.ClientSize = new Size(preferredSize.Width + 6, preferredSize.Height);
            }
            else {
                this.myListBox.ClientSize = new Size(preferredSize.Width + 4, preferredSize.Height);
            }

            //-------------------------------------------------
            //親フォームの左下に位置していて、この前に開いたフォームの右側に配置する
            //----------------------------------------------
            int top = TopLeftLocation.Y;
            int left = TopLeftLocation.X;
            Rectangle screen = Manager.Settings.CurrentScreen.Bounds;
            var compare = new Rectangle(left, top, Width, Height);
            if (PreviousForm.Type() == typeof(MainSearchForm)) {
                compare.X = PreviousForm.Bounds.X;
            }

            // A menu only partly on screen is pushed back inside it. With the screen's right edge
            // at 1920, a width of 400 and left = 1700, left becomes 1520.
            if (!screen.Contains(compare)) {
                // A menu that runs past the right or bottom edge is moved back inside the screen,
                // and its top and left are kept on the screen.
                if (screen.Right <= compare.Right) {
                    left = screen.Right - Width;
                }
                if (screen.Bottom <= compare.Bottom) {
                    top = screen.Bottom - Height;
                }

                if (top < screen.Top) {
                    top = screen.Top;
                }
                if (left < screen.Left) {
                    left = screen.Left;
                }
            }

            // A visible main search form as opener puts this menu directly at its right edge,
            // which replaces the horizontal adjustment made above.
            if (PreviousForm != null && PreviousForm.Visible && PreviousForm.Type() == typeof(MainSearchForm)) {
                left = PreviousForm.Bounds.Right;
            }

            Location = new Point(left, top);

            // The list takes focus with row 0 selected; DoEvents then processes pending messages
            // before initialization returns.
            if (0 < this.myListBox.Items.Count) {
                this.Focus();
                this.myListBox.Focus();
                this.myListBox.SelectedIndex = 0;
                this.myListBox.SetSelected(0, true);
                Application.DoEvents();
            }
        }

        private void myListBox_MouseDoubleClick(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Branches are ignored. The menus close before the operation runs, and the main window of
        /// the process that WindowUtility reports as active is brought to the foreground first.
        /// </summary>
        private void ExecuteItem() {
            if (SelectedElement.Kind == TreeElementKind.Branch) {
                return;
            }
            CloseAll();

            Process activeProcess = WindowUtility.GetActiveProcess();
            global::Windows.APIs.User32.User32Api.SetForegroundWindow(activeProcess.MainWindowHandle);

            // A leaf's value is cast to OperationContainerItem, and that container's Operate
            // starts the item.
            var operationContainerItem = (OperationContainerItem)SelectedElement.Value;
            operationContainerItem.Operate();
        }

        /// <summary>
        /// Closes the whole menu chain, then passes the element's FullPath to Manager.EditData.
        /// </summary>
        private void EditItem() {
            CloseAll();
            Manager.EditData(SelectedElement.FullPath);
        }

        /// <summary>
        /// After confirmation, removes the item from the stored data by FullPath, from the list and
        /// from the model collection. Removing it from both the list and the model keeps list index
        /// and model index pointing at the same elements. Cancel only reactivates this menu.
        /// </summary>
        private void DeleteItem() {
            DialogResult result = MessageBox.Show(@"選択しているアイテムを削除してもよろしいですか？", @"確認", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel) {
                this.Active();
                return;
            }
            var item = SelectedElement;
            Manager.ItemData.Delete(item.FullPath);
            myListBox.Items.RemoveAt(myListBox.Items.IndexOf(item));
            
            myListBox.EndUpdate();

            if (RootElement == null) {
                Manager.ItemData.TreeModel.RootElements.Remove(item);
            }
            else {
                RootElement.ChildElements.Remove(item);
            }

            if (RootElement != null && RootElement.HasChild) {
                // The list and form are resized for the remaining rows and this menu is activated
                // again.
                FitListViewColumn();
                this.Active();
                return;
            }

            FitListViewColumn();
            this.Active();
        }

        /// <summary>
        /// Keys are checked in a fixed order: edit, delete, open folder, then navigation, where
        /// each arrow or page key also has a Ctrl + configurable key alternative, then Escape,
        /// Right and Left. Only a key matching none of these reaches the type-ahead search.
        /// </summary>
        private void myListBox_KeyDown(object sender, KeyEventArgs e) {
            //-------------------------------------------------
            //キーバインド
            //-------------------------------------------------
            _previousMouseLocation = Mouse.Location;
            try {
                //-------------------------------------------------
                //明示的にキーにフォーカスが合った場合
                //-------------------------------------------------
                //～編集
                if (e.KeyCode == Keys.F2) {
                    e.SuppressKeyPress = true;
                    EditItem();
                    return;
                }
                //～削除
                if (e.KeyCode == Keys.Delete) {
                    e.SuppressKeyPress = true;
                    DeleteItem();
                    return;
                }
                //～同じフォルダを開く
                if (e.KeyCode == Keys.Return && e.Shift) {
                    e.SuppressKeyPress = true;
                    OpenItemFolder();
                    return;
                }

                if (e.KeyCode == Keys.Up || e.Control && e.KeyCode == Manager.Settings.DiamondPreviousKey) {
                    e.SuppressKeyPress = true;
                    SelectPrevious();
                    return;
                }

                //～キーボードのカーソルを１つ下へ移動させて、Nextの行に移動する
                if (e.KeyCode == Keys.Down || e.Control && e.KeyCode == Manager.Settings.DiamondNextKey) {
                    e.SuppressKeyPress = true;
                    SelectNext();
                    return;
                }

                if (e.KeyCode == Keys.Prior || e.Control && e.KeyCode == Manager.Settings.DiamondPageUpKey) {
                    e.SuppressKeyPress = true;
                    PageUp();
                    return;
                }

                if (e.KeyCode == Keys.Next || e.Control && e.KeyCode == Manager.Settings.DiamondPageDownKey) {
                    e.SuppressKeyPress = true;
                    PageDown();
                    return;
                }

                // Escape closes only this menu and activates the menu before it, or the main search
                // form when this is the first menu.
                if (e.KeyCode == Keys.Escape) {
                    Close();
                    (PreviousForm ?? Manager.MainSearchForm).Active();
                    return;
                }

                // Right opens the selected element's submenu; ShowSubMenu does nothing for leaves
                // or when nothing is selected.
                if (e.KeyCode == Keys.Right || e.Control && e.KeyCode == Manager.Settings.DiamondRightKey) {
                    e.SuppressKeyPress = true;
                    this.ShowSubMenu();
                    return;
                }

                // Left closes only this menu and activates the form that opened it, or the main
                // search form when there is none.
                if (e.KeyCode == Keys.Left || e.Control && e.KeyCode == Manager.Settings.DiamondLeftKey) {
                    e.SuppressKeyPress = true;
                    Close();
                    if (PreviousForm != null) {
                        if (PreviousForm.Type() == typeof(MainSearchForm)) {
                            var mainSearchForm = (MainSearchForm)PreviousForm;
                            mainSearchForm.Active();
                        }
                        else {
                            PreviousForm.Active();
                        }
                    }
                    else {
                        Manager.MainSearchForm.Active();
                    }
                    return;
                }


                // Arrange turns the key code into text; only a one-character result counts as a
                // typed character for type-ahead.
                var character = e.KeyCode.Arrange();
                if (character.Length == 1) {
                    //-------------------------------------------------
                    //入力の処理（文字列を入力しきるのを待って検索）
                    //-------------------------------------------------
                    if (TimeWatch.ElapsedMilliseconds < 1000) {
                        _matchingText += character.ToLower();
                    }
                    else {
                        _matchingText = character.ToLower();
                        TimeWatch.Start();
                    }

                    e.SuppressKeyPress = true;
                    //~選択位置～終端
                    for (int i = Math.Max(0, this.myListBox.SelectedIndex); i < this.myListBox.Items.Count; i++) {
                        TreeElement<IItem> element = null;
                        if (RootElement == null) {
                            element = Manager.ItemData.TreeModel.RootElements[i];
                        }
                        else {
                            element = RootElement.ChildElements[i];
                        }
                        if (element.Name.Trim().ToLower().StartsWith(MatchingText.ToLower().Trim())) {
                            this.myListBox.SelectedIndex = i;
                            return;
                        }
                    }

                    //～先頭～終端（部分一致）
                    for (int i = 0; i < this.myListBox.Items.Count; i++) {
                        TreeElement<IItem> element = null;
                        if (RootElement == null) {
                            element = Manager.ItemData.TreeModel.RootElements[i];
                        }
                        else {
                            element = RootElement.ChildElements[i];
                        }
                        if (element.Name.ToLower().Contains(MatchingText.ToLower().Trim())) {
                            this.myListBox.SelectedItem = element;
                            return;
                        }
                    }

                    //先頭～終端
                    for (int i = 0; i < this.myListBox.Items.Count; i++) {
                        TreeElement<IItem> element = null;
                        if (RootElement == null) {
                            element = Manager.ItemData.TreeModel.RootElements[i];
                        }
                        else {
                            element = RootElement.ChildElements[i];
                        }
                        if (element.Name.ToLower().StartsWith(MatchingText.ToLower().Trim())) {
                            this.myListBox.SelectedItem = element;
                            return;
                        }
                    }
                }
            } catch (Exception ex) {
                // Any exception raised by the actions above is reported through
                // Manager.ShowExceptionMessage instead of leaving the key handler.
                Manager.ShowExceptionMessage(ex);
            }
        }

        private void ShowSubMenu() {
            // With nothing selected (a click below the last row, an empty menu) nothing opens.
            if (SelectedElement == null) {
                return;
            }
            // The selected row's rectangle is converted to screen coordinates to anchor the
            // submenu beside that row.
            Rectangle selectedItemRectangle = myListBox.GetItemRectangle(myListBox.SelectedIndices[0]);
            var selectedItemScreenPoint = this.PointToScreen(selectedItemRectangle.Location);

            if (!SelectedElement.HasChild) {
                return;
            }
            // Each opened submenu is a new form, and it is recorded as NextMenu before
            // InitializeBy runs.
            var subMenuForm = new OperationTreeMenu();

            _nextMenu = subMenuForm;
            // The submenu's anchor is the row's screen top, shifted right by the row's width. A
            // 300 px row at screen (500, 282) anchors the submenu at (800, 282), and
            // FitListViewColumn then keeps it on screen.
            subMenuForm.InitializeBy(this,
                                     SelectedElement,
                                     new Point(selectedItemScreenPoint.X
                                               + selectedItemRectangle.Right, selectedItemScreenPoint.Y));
            subMenuForm.CompletedInitialize += delegate {
                subMenuForm.Show();
            };
            subMenuForm.Show();
            subMenuForm.Active();
        }

        private void myListBox_MouseDown(object sender, MouseEventArgs e) {
            // IndexFromPoint gives -1 when the pointer is over no row.
            int indexFromPoint = this.myListBox.IndexFromPoint(this.myListBox.PointToClient(Mouse.Location));
            if (myListBox.SelectedIndex != -1) {
                Rectangle selectedItemRectangle = myListBox.GetItemRectangle(myListBox.SelectedIndices[0]);
                this.myListBox.PointToScreen(selectedItemRectangle.Location);
            }

            //-------------------------------------------------
            //クリックした指定場所がリストボックスが選択している場所に存在していないとき
            //現在選択しているindexをリセット
            //-------------------------------------------------
            if (e.Button == MouseButtons.Right) {
                if (indexFromPoint == -1) {
                    myListBox.ClearSelected();
                }
                else {
                    myListBox.SelectedIndex = indexFromPoint;
                }
            }
            // The clicked row becomes the selection. A click below the last row leaves it empty,
            // and then myContextMenuStrip_Opening cancels the context menu.
            myListBox.SelectedIndex = indexFromPoint;

            // A left click on a row with children opens its submenu straight away.
            if (e.Button == MouseButtons.Left) {
                ShowSubMenu();
            }
        }

        /// <summary>
        /// Cancels when nothing is selected. Branches hide the Execute entry, the Open Folder entry
        /// and the separator below Execute.
        /// </summary>
        private void myContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            if (SelectedElement == null) {
                e.Cancel = true;
                return;
            }
            if (SelectedElement.Kind == TreeElementKind.Branch) {
                myExecuteToolStripMenuItem.Visible = false;
                myOpenFolderToolStripMenuItem.Visible = false;
                mySeparator.Visible = false;
            }
            else {
                myExecuteToolStripMenuItem.Visible = true;
                myOpenFolderToolStripMenuItem.Visible = true;
                mySeparator.Visible = true;
            }

            // The Open Folder and Copy Path entries are then decided only by the item's
            // operations, so they start hidden for every item.
            myOpenFolderToolStripMenuItem.Visible = false;
            myCopyPathToolStripMenuItem.Visible = false;
            if (SelectedElement.Value.GetType().IsInherited(typeof(OperationContainerItem))) {
                var operationContainer = (OperationContainerItem)SelectedElement.Value;
                // Only the first ProcessOperation2 counts: Copy Path is shown for it, and Open
                // Folder only when its FilePath exists as a file or a directory.
                foreach (var operation in operationContainer.Operations) {
                    if (operation.GetType() == typeof(ProcessOperation2)) {
                        var processOperation = (ProcessOperation2)operation;
                        if (Libraries.IO.File.Exists(processOperation.FilePath) || System.IO.Directory.Exists(processOperation.FilePath)) {
                            myOpenFolderToolStripMenuItem.Visible = true;
                        }
                        myCopyPathToolStripMenuItem.Visible = true;
                        break;
                    }
                }
            }
        }

        private void myExecuteToolStripMenuItem_Click(object sender, EventArgs e) {
            ExecuteItem();
        }

        private void myEditToolStripMenuItem_Click(object sender, EventArgs e) {
            EditItem();
        }

        /// <summary>
        /// Closes the menu chain, then passes the element's FullPath to ItemData.OpenDirectory.
        /// </summary>
        private void OpenItemFolder() {
            CloseAll();
            Manager.ItemData.OpenDirectory(SelectedElement.FullPath);
        }

        private void myOpenFolderToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenItemFolder();
        }

        private void myDeleteItemToolStripMenuItem_Click(object sender, EventArgs e) {
            DeleteItem();
        }

        /// <summary>
        /// Closes the menu chain, then copies the FilePath of the element's first ProcessOperation2
        /// to the clipboard. An empty path clears the clipboard instead, and an element without
        /// such an operation leaves the clipboard as it is.
        /// </summary>
        public void CopyPathToClipboard() {
            CloseAll();
            var operationContainer = (OperationContainerItem)SelectedElement.Value;
            foreach (var operation in operationContainer.Operations) {
                if (operation.GetType() == typeof(ProcessOperation2)) {
                    var processOperation = (ProcessOperation2)operation;
                    var text = "";
                    if (0 < processOperation.FilePath.Length) {
                        text = processOperation.FilePath;
                    }
                    if (text.HasCharacter()) {
                        Clipboard.SetText(text);
                    }
                    else {
                        Clipboard.Clear();
                    }
                    break;
                }
            }
        }

        private void myCopyPathToolStripMenuItem_Click(object sender, EventArgs e) {
            CopyPathToClipboard();
        }

        /// <summary>
        /// Disposes the components container, which owns the context menu, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and the list and wires their handlers. The form starts at
        /// (-3000, -3000) until FitListViewColumn moves it. The list sits at (2, 2), is anchored on
        /// all sides and uses OwnerDrawFixed, so every row is painted by myListBoxOnDrawItem at
        /// ItemHeight. With IntegralHeight off, the list height is not snapped to whole rows.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationTreeMenu));
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myExecuteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.myEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myOpenFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myCopyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myDeleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myListBox = new Velvotec.Applications.Aqulina.UI.MainSearchResultListBox();
            this.myContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myExecuteToolStripMenuItem,
            this.mySeparator,
            this.myEditToolStripMenuItem,
            this.myOpenFolderToolStripMenuItem,
            this.myCopyPathToolStripMenuItem,
            this.toolStripSeparator1,
            this.myDeleteItemToolStripMenuItem});
            this.myContextMenuStrip.Name = "myContextMenuStrip";
            this.myContextMenuStrip.Size = new System.Drawing.Size(213, 126);
            this.myContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.myContextMenuStrip_Opening);
            // 
            // myExecuteToolStripMenuItem
            // 
            this.myExecuteToolStripMenuItem.Name = "myExecuteToolStripMenuItem";
            this.myExecuteToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.myExecuteToolStripMenuItem.Text = "実行(&E)";
            this.myExecuteToolStripMenuItem.Click += new System.EventHandler(this.myExecuteToolStripMenuItem_Click);
            // 
            // mySeparator
            // 
            this.mySeparator.Name = "mySeparator";
            this.mySeparator.Size = new System.Drawing.Size(209, 6);
            // 
            // myEditToolStripMenuItem
            // 
            this.myEditToolStripMenuItem.Name = "myEditToolStripMenuItem";
            this.myEditToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.myEditToolStripMenuItem.Text = "編集(&T)";
            this.myEditToolStripMenuItem.Click += new System.EventHandler(this.myEditToolStripMenuItem_Click);
            // 
            // myOpenFolderToolStripMenuItem
            // 
            this.myOpenFolderToolStripMenuItem.Name = "myOpenFolderToolStripMenuItem";
            this.myOpenFolderToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.myOpenFolderToolStripMenuItem.Text = "フォルダを開く(&O)";
            this.myOpenFolderToolStripMenuItem.Click += new System.EventHandler(this.myOpenFolderToolStripMenuItem_Click);
            // 
            // myCopyPathToolStripMenuItem
            // 
            this.myCopyPathToolStripMenuItem.Name = "myCopyPathToolStripMenuItem";
            this.myCopyPathToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.myCopyPathToolStripMenuItem.Text = "パスをコピー(&C)";
            this.myCopyPathToolStripMenuItem.Click += new System.EventHandler(this.myCopyPathToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(209, 6);
            // 
            // myDeleteItemToolStripMenuItem
            // 
            this.myDeleteItemToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myDeleteItemToolStripMenuItem.Image")));
            this.myDeleteItemToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myDeleteItemToolStripMenuItem.Name = "myDeleteItemToolStripMenuItem";
            this.myDeleteItemToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.myDeleteItemToolStripMenuItem.Text = "削除(&D)";
            this.myDeleteItemToolStripMenuItem.Click += new System.EventHandler(this.myDeleteItemToolStripMenuItem_Click);
            // 
            // myListBox
            // 
            this.myListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myListBox.CausesValidation = false;
            this.myListBox.ContextMenuStrip = this.myContextMenuStrip;
            this.myListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.myListBox.EnabledSizeLock = false;
            this.myListBox.EnableResizeRedraw = false;
            this.myListBox.IntegralHeight = false;
            this.myListBox.IsEnableDrawing = true;
            this.myListBox.ItemHeight = 12;
            this.myListBox.Location = new System.Drawing.Point(2, 2);
            this.myListBox.Margin = new System.Windows.Forms.Padding(2);
            this.myListBox.Name = "myListBox";
            this.myListBox.Size = new System.Drawing.Size(88, 80);
            this.myListBox.TabIndex = 0;
            this.myListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myListBox_MouseDoubleClick);
            this.myListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myListBox_MouseDown);
            this.myListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myListBox_KeyDown);
            // 
            // OperationTreeMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(86, 87);
            this.ControlBox = false;
            this.Controls.Add(this.myListBox);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsEnabledBasePainting = false;
            this.IsEnabledResizeRedraw = false;
            this.Location = new System.Drawing.Point(-3000, -3000);
            this.MaximizeBox = false;
            this.Name = "OperationTreeMenu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainSearchResultForm";
            this.myContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
