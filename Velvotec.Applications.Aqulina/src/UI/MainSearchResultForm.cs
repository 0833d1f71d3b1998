/*
 * Shows search hits as a borderless, owner-drawn list under the main search form and turns list
 * input into events and actions. InitializeBy stores the hits and keyword, then starts a processor
 * whose action spawns a thread that waits the configured delay and marshals initializeFromItems
 * onto the UI thread. That method drops folder items, refills or narrows the list, calls
 * FitListViewColumn to size the columns and the list, and places the form below MainForm inside
 * the target screen. myListBoxOnDrawItem paints each row from the widths FitListViewColumn stored.
 * The MainForm setter hooks the search box so the Right key opens a file submenu for the selected
 * row's folder.
 */
namespace Velvotec.Applications.Aqulina.UI {
	using System;
	using System.IO;
	using System.Threading;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using Velvotec.Applications.Aqulina.Commands;
	using Velvotec.Applications.Aqulina.Core;
	using Velvotec.Libraries;
	using Velvotec.Libraries.Collections;
	using Velvotec.Libraries.Environments;
	using Clipboard = System.Windows.Forms.Clipboard;
	using Velvotec.Libraries.Tree;
	using Velvotec.Libraries.Threading;
	using Velvotec.Libraries.UI;
	using Velvotec.Libraries.UI.Windows;


	/// <summary>
	/// 検索結果を表示するフォーム。
	/// </summary>
	public partial class MainSearchResultForm : ExtendableForm {

		/// <summary>
		/// 初期化終了後に発行されるイベント。
		/// </summary>
		public event EventHandler CompletedInitialize {
			// Handlers live in the lazily created EventHandlerList under a string key.
			// OnCompletedInitialize reads back the same key, so the two spellings must stay
			// identical.
			add { this.EventHandlers.AddHandler("CompletedInitialize", value);}
			remove { this.EventHandlers.RemoveHandler("CompletedInitialize", value);}
		}

		/// <summary>
		/// アイテムの実行を要求した場合に発生するイベント。
		/// </summary>
		public event EventHandler<EventArgs> RequestExecuteItem {
			// Stored as EventHandler<EventArgs>. OnRequestExecuteItem casts with that same type,
			// and a delegate of another type under this key would come back as null and be
			// skipped.
			add { this.EventHandlers.AddHandler("RequestExecuteItem", value);}
			remove { this.EventHandlers.RemoveHandler("RequestExecuteItem", value);}
		}

		/// <summary>
		/// フォルダを開きたい要求を行ったときに発生するイベント。
		/// </summary>
		public event EventHandler RequestOpenFolder {
			// Raised only through OnRequestOpenFolder, which the folder-open menu item calls with
			// its own click arguments.
			add { this.EventHandlers.AddHandler("RequestOpenFolder", value);}
			remove { this.EventHandlers.RemoveHandler("RequestOpenFolder", value);}
		}

		/// <summary>
		/// 編集したい要求
		/// </summary>
		public event EventHandler<EventArgs> RequestEdit {
			// Raised by the edit menu item through OnRequestEdit with EventArgs.Empty.
			add { this.EventHandlers.AddHandler("RequestEdit", value);}
			remove { this.EventHandlers.RemoveHandler("RequestEdit", value);}
		}

		/// <summary>
		/// ショートカットマークのサイズ。
		/// </summary>
		private Size ShortCutNumberSize {
			// Stays empty until Initialize measures "X" in a bold, underlined font two points
			// smaller than the input font. FitListViewColumn adds its width to NameStartX when
			// letters are shown.
			get { return _shortCutNumberSize;}
		}

		/// <summary>
		/// ショートカットマークのフォント。
		/// </summary>
		private Font ShortCutNumberFont {
			// Null until Initialize runs. The draw handler uses it for the row letters.
			get { return _shortCutNumberFont;}
		}

		/// <summary>
		/// ショートカットマークのサイズ。
		/// </summary>
		private Size _shortCutNumberSize = Size.Empty;

		/// <summary>
		/// ショートカットマークのフォント。
		/// </summary>
		private Font _shortCutNumberFont;

		/// <summary>
		/// 初めての出会いかどうか。
		/// </summary>
		private bool _firstContact = true;

		/// <summary>
		/// 作業を行うプロセッサ。
		/// </summary>
		private AsynchronousProcessor _actionProcessor;

		/// <summary>
		/// 描画が有効な場合は true。 
		/// </summary>
		private bool _isEnableDrawing = true;

		/// <summary>
		/// イベント ハンドラのコレクション。
		/// </summary>
		private EventHandlerList _eventHandlers;

		/// <summary>
		/// ファイル要素サブメニュー フォーム。
		/// </summary>
		private FileElementSubMenuForm _fileElementSubMenuForm;

		/// <summary>
		/// キーワード。
		/// </summary>
		private String _keyword = "";

		/// <summary>
		/// 項目。
		/// </summary>
		private List<TreeElement<IItem>> _items;

		/// <summary>
		/// メインフォーム。
		/// </summary>
		private MainSearchForm _mainForm;

		/// <summary>
		/// もっとも長い名称の幅。
		/// </summary>
		private Int32 _mostLongNameWidth;

		/// <summary>
		/// もっとも長いパスの幅。
		/// </summary>
		private Int32 _mostLongPathWidth;

		/// <summary>
		/// Name の表示開始X。
		/// </summary>
		private Int32 _nameStartX;

		/// <summary>
		/// サイズロックの設定有無。
		/// </summary>
		private Boolean _enabledSizeLock;

		/// <summary>
		/// リストの外形。
		/// </summary>
		private Size _listBoxSize = Size.Empty;

		/// <summary>
		/// 初期処理をするプロセッサ。
		/// </summary>
		private AsynchronousProcessor _initializeProcessor;

		/// <summary>
		/// 前回のキーワード。
		/// </summary>
		private String _previousKeyword = "";

		/// <summary>
		/// 前回の要素。
		/// </summary>
		private List<TreeElement<IItem>> _previousItems;

		/// <summary>
		/// サマリーのフォント。
		/// </summary>
		private Font _summaryFont;

		/// <summary>
		/// 新しい MainSearchResultForm クラスのインスタンスを作成する。
		/// </summary>
		public MainSearchResultForm() {
			// The designer code must run first so myListBox exists before the handlers below
			// attach to it.
			this.InitializeComponent();
			base.FormBorderStyle = FormBorderStyle.None;
			base.StartPosition = FormStartPosition.Manual;
			base.IsSupportTransparentBackColor = false;
			base.IsEnabledBasePainting = false;
			base.IsEnabledDoubleBuffered = true;
			base.IsEnabledResizeRedraw = false;

			base.VerticalScroll.Enabled = true;

			this.MinimumSize = new Size(0, 0);
			// The form starts at 1x1 with no minimum size, so it is effectively invisible until
			// initializeFromItems assigns real Bounds.
			this.Size = new Size(1, 1);

			//// ダブルバッファリング
			this.SetStyle(ControlStyles.UserPaint,true);
			// With AllPaintingInWmPaint, background erasing is folded into WM_PAINT. Because
			// OnPaintBackground below paints nothing, no separate erase pass happens.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.ContainerControl, false);
			
			// Focusing the list closes the file submenu if one was opened from the search box.
			this.myListBox.GotFocus += delegate {if (this.FileElementSubMenuForm != null) {this.FileElementSubMenuForm.Close();}};
			
			// Row letters are relative to the top visible row, so after a selection change only
			// the letter column is invalidated, at x = MostLongPathWidth + 12. The loop covers
			// TopIndex through TopIndex + SearchResultItemCount inclusive, which is one more row
			// than the visible count, and stops at the last item.
			this.myListBox.SelectedIndexChanged += delegate {
				if (Manager.Settings.IsVisibleShortcutCharacter == false) {return;}
				if (this.myListBox.SelectedIndex < 0) {return;}
				
				for (Int32 i = this.myListBox.TopIndex; i <= (this.myListBox.TopIndex + Manager.Settings.SearchResultItemCount); i ++) {
					if (this.myListBox.Items.Count <= i) {return;}
					Rectangle inRect = this.myListBox.GetItemRectangle(i);
					Size inSize = Manager.Settings.TextMeasureCache.GetPathSize("X");
					this.myListBox.Invalidate(new Rectangle(this.MostLongPathWidth + 12, inRect.Top + (this.myListBox.ItemHeight - inSize.Height) / 2, inSize.Width, inSize.Height + 4), false);
				}
			};
			// Applies the same letter-column invalidation on the mouse wheel, since scrolling
			// changes TopIndex and with it every visible letter.
			this.myListBox.MouseWheel += delegate {
				if (Manager.Settings.IsVisibleShortcutCharacter == false) {return;}
				if (this.myListBox.SelectedIndex < 0) {return;}
				
				for (Int32 i = this.myListBox.TopIndex; i <= (this.myListBox.TopIndex + Manager.Settings.SearchResultItemCount); i ++) {
					if (this.myListBox.Items.Count <= i) {return;}
					Rectangle inRect = this.myListBox.GetItemRectangle(i);
					Size inSize = Manager.Settings.TextMeasureCache.GetPathSize("X");
					this.myListBox.Invalidate(new Rectangle(this.MostLongPathWidth + 12, inRect.Top + (this.myListBox.ItemHeight - inSize.Height) / 2, inSize.Width, inSize.Height + 4), false);
				}
			};

			this.myListBox.DrawItem += new DrawItemEventHandler(this.myListBoxOnDrawItem);

			// Both left and right clicks select the row under the cursor before the context menu
			// or the double-click handler reads SelectedItem. Over empty space IndexFromPoint
			// returns -1, which clears the selection.
			this.myListBox.MouseDown += delegate (object sender, MouseEventArgs args) {
				if (args.Button == MouseButtons.Left) {
					this.myListBox.SelectedIndex = this.myListBox.IndexFromPoint(args.Location);
				}
				if (args.Button == MouseButtons.Right) {
					this.myListBox.SelectedIndex = this.myListBox.IndexFromPoint(args.Location);
				}
			};

			// コマンドを紐付け。
			CommandProvider.MainSearchResultOperationExecuteCommand = new OperationExecuteCommand(this.myListBox);
			// The command is stored on CommandProvider, so constructing another instance of this
			// form replaces the one tied to this list box. Bind attaches the Execute menu item to
			// it.
			CommandProvider.MainSearchResultOperationExecuteCommand.Bind(this.myListBoxExecuteToolStripMenuItem);
			
			// Initialize sets the item height and shortcut font that drawing and FitListViewColumn
			// depend on, so it must run before any rows are added.
			this.Initialize();
			this.myListBox.Refresh();
			this.Refresh();
		}

		/// <summary>
		/// Paints one row from left to right: the parent element's path, a gray divider, the
		/// optional shortcut letter, the optional icon, then the name with the summary beneath it.
		/// At the right edge it draws a folder arrow or a no-access image. Each x position is taken
		/// from the previous rectangle's Right, so changing one offset shifts everything after it.
		/// </summary>
		private void myListBoxOnDrawItem(Object sender, DrawItemEventArgs anArgument) {
			// The ListBox raises DrawItem with index -1 when there is nothing to draw, and
			// indexing Items with it would throw.
			if (anArgument.Index == -1) { return;}
			if (this.myListBox.IsEnableDrawing == false || IsEnableDrawing == false) {return; }
			
			// Works as a reentrancy guard. Both the try and the catch branch at the end set it
			// back to true.
			this.myListBox.IsEnableDrawing = false;
			
			Graphics graphics = anArgument.Graphics;

			if (Manager.Settings.EnabledAntiAlias == true) {
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			} else {
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}

			TreeElement<IItem> item = (TreeElement<IItem>)this.myListBox.Items[anArgument.Index];
			
			Font fileElementFont = Manager.Settings.InputFormFont;
			Color backColor = Color.Empty;
			
			// パス文字列描画設定。
			Font fontFileElementPath = fileElementFont;
			Color colorFileElementPath = Color.Empty;
			
			// ショートカット文字描画設定。
			Font fontShortCutNumber = this.ShortCutNumberFont;
			Color colorShortCutNumber = Color.Empty;
			
			// 名称描画設定。
			Font fontName = Manager.Settings.InputFormFont;
			Color colorName = Manager.Settings.FilterResultListTextColor;

			// サマリー描画設定。
			Font fontSummary = Manager.Settings.SummaryFont;
			Color colorSummary = Manager.Settings.FilterResultListSummaryColor;
			
			Rectangle rectangleFileElementPath = Rectangle.Empty;
			Point dot1 = Point.Empty;
			Point dot2 = Point.Empty;
			
			Rectangle shortCutRectangle = anArgument.Bounds;
			Rectangle iconRectangle = Rectangle.Empty;
			Rectangle titleNameRectangle = anArgument.Bounds;
			Rectangle titleSummaryRectangle = anArgument.Bounds;
			
			String fileElementPath = "";
			Bitmap iconImage = null;
			String name = "";

			// The summary is the value's text with newlines removed. Above 50 characters it is cut
			// to 47 plus "...", so a 60-character summary becomes 50 characters.
			String summary = StringExtender.Remove(item.Value.ToString().Trim(), Environment.NewLine);
			if (50 < summary.Length) {summary = summary.Substring(0, 47) + "...";}
			 
			// 背景色を設定
			if (anArgument.State == DrawItemState.Default || anArgument.State == DrawItemState.None || anArgument.State == DrawItemState.Inactive) {
				// This branch is reached only when the state equals exactly Default, None or
				// Inactive. Any other value, including combined flags such as Selected with Focus,
				// takes the selected colors. Unselected rows alternate odd and even background
				// colors.
				if (Int32Extender.IsOdd(anArgument.Index) == true) {
					backColor = Manager.Settings.FilterResultListOddBackColor;
				} else {
					backColor = Manager.Settings.FilterResultListEvenBackColor;
				}
			} else {
				backColor = Manager.Settings.FilterResultListSelectedBackColor;
			}

			// パスの描画設定の作成
			fontFileElementPath = Manager.Settings.InputFormFont;
			if (anArgument.State == DrawItemState.Default || anArgument.State == DrawItemState.None || anArgument.State == DrawItemState.Inactive) {
				colorFileElementPath = Manager.Settings.FilterResultListPathTextColor;
			} else {
				colorFileElementPath = Manager.Settings.FilterResultListSelectedTextColor;
			}
			// Rows without a parent draw no path, and their path rectangle gets zero height.
			if (item.HasParent == true) {
				fileElementPath = item.Parent.FullPath;
			} else {
				fileElementPath = "";
			}
			
			Size filePathSize = Manager.Settings.TextMeasureCache.GetPathSize(fileElementPath);
			if (item.HasParent == true) {
				// The path box starts at x = 3, is centred vertically in the row and is 3 +
				// MostLongPathWidth wide, so every row's divider lands in the same column.
				rectangleFileElementPath = new Rectangle(3, anArgument.Bounds.Top + (this.myListBox.ItemHeight - filePathSize.Height) / 2, 3 + this.MostLongPathWidth, filePathSize.Height);
			} else {
				fileElementPath = "";
				rectangleFileElementPath = new Rectangle(3, anArgument.Bounds.Top, 3 + this.MostLongPathWidth, 0);
			}
			// 区切り線の描画色の作成
			Pen linePen = new Pen(Color.Gray);
			
			// 各表示域の Point を求める。
			// ショートカット文字の長方形の設定。
			dot1 = new Point(rectangleFileElementPath.Right + 3, anArgument.Bounds.Top);
			// The divider sits 3 px right of the path box. For example, MostLongPathWidth 100
			// gives a box right edge of 106 and a divider at x 109.
			dot2 = new Point(rectangleFileElementPath.Right + 3, anArgument.Bounds.Bottom);
			
			fontShortCutNumber = this.ShortCutNumberFont;

			// ショートカットマークの描画設定の作成。
			Int32 inIndex = this.myListBox.IndexFromPoint(4, 4);
			String shortcut = "";
			try {
				// The letter is 'a' plus the row's offset from the row at (4,4), which is the top
				// visible one: offset 0 gives 'a' and offset 2 gives 'c'. A code that
				// Convert.ToChar rejects throws and leaves the letter empty.
				shortcut = Convert.ToChar(97 + (anArgument.Index - inIndex)).ToString();
			} catch {
			}
			
			// ショートカット文字の描画設定を作成
			if (anArgument.State == DrawItemState.Default || anArgument.State == DrawItemState.None || anArgument.State == DrawItemState.Inactive) {
				colorShortCutNumber = Manager.Settings.FilterResultListTextColor;
			} else {
				colorShortCutNumber = Manager.Settings.FilterResultListSelectedTextColor;
			}
			
			Size numberSize = Size.Empty;
			if (Manager.Settings.IsVisibleShortcutCharacter == true) {
				// With letters shown, their box starts 6 px past the divider and uses the size of
				// "■". Otherwise it is a zero-size box at the divider, so the icon follows
				// straight after it.
				numberSize = Manager.Settings.TextMeasureCache.GetPathSize("■");
				
				shortCutRectangle = new Rectangle(dot1.X + 6, anArgument.Bounds.Top + (this.myListBox.ItemHeight - numberSize.Height) / 2, numberSize.Width, numberSize.Height + 4);
			} else {
				shortCutRectangle = new Rectangle(dot1.X, anArgument.Bounds.Top, 0, 0);
			}

			// アイコンの長方形を設定。
			if (Manager.Settings.IsEnabledVisibleIcon == true) {
				// The icon box is square at the configured icon size, centred vertically and
				// placed 2 px after the letter box. With icons off, a zero-size box 3 px after the
				// letter box keeps the name position chained.
				iconImage = IconProvider.GetIconBitmap(item);
				iconRectangle = new Rectangle(shortCutRectangle.Right + 2, anArgument.Bounds.Top + (this.myListBox.ItemHeight - Manager.Settings.SearchResultIconWidthAndHeight) / 2, Manager.Settings.SearchResultIconWidthAndHeight, Manager.Settings.SearchResultIconWidthAndHeight);
			} else {
				iconImage = null;
				iconRectangle = new Rectangle(shortCutRectangle.Right + 3, anArgument.Bounds.Top, 0, 0);
			}

			if (anArgument.State == DrawItemState.Default || anArgument.State == DrawItemState.None || anArgument.State == DrawItemState.Inactive) {
				colorName = Manager.Settings.FilterResultListTextColor;
			} else {
				colorName = Manager.Settings.FilterResultListSelectedTextColor;
			}
			name = item.Name;
			// Applies the same 50-character cut as the summary, to the trimmed name.
			if (50 < name.Trim().Length) {name = name.Trim().Substring(0, 47) + "...";}
			Size nameSize = Manager.Settings.TextMeasureCache.GetPathSize(name);
			
			Size summarySize = Manager.Settings.TextMeasureCache.GetSummarySize(summary);
			
			// The name box begins 8 px after the icon and 7 px below the row top, and its width
			// adds 24 px to the measured text. The summary box starts 2 px below it at the same
			// left edge.
			titleNameRectangle = new Rectangle(iconRectangle.Right + 8, anArgument.Bounds.Top + 7, nameSize.Width + 24, nameSize.Height);

			// 説明の描画設定の作成
			if (anArgument.State == DrawItemState.Default || anArgument.State == DrawItemState.None || anArgument.State == DrawItemState.Inactive) {
				colorSummary = Manager.Settings.FilterResultListSummaryColor;
			} else {
				colorSummary = Manager.Settings.FilterResultListSelectedTextColor;
			}

			titleSummaryRectangle = new Rectangle(titleNameRectangle.Left, titleNameRectangle.Bottom + 2, summarySize.Width, summarySize.Height);

			// 背景色
			using (SolidBrush inBrush = new SolidBrush(backColor)) {graphics.FillRectangle(inBrush, new Rectangle(anArgument.Bounds.Left, anArgument.Bounds.Top, anArgument.Bounds.Width, anArgument.Bounds.Height));}

			// パスの描画
			using (SolidBrush inBrush = new SolidBrush(colorFileElementPath)) {graphics.DrawString(fileElementPath, fontFileElementPath, inBrush, rectangleFileElementPath);}
			// Overpaints a line along the row's top edge and another along its bottom edge in the
			// row's background color.
			using (Pen inBackPen = new Pen(backColor)) {
				// オーバーライン
				graphics.DrawLine(inBackPen, new Point(0, anArgument.Bounds.Top), new Point(anArgument.Bounds.Width, anArgument.Bounds.Top));
				// アンダーライン
				graphics.DrawLine(inBackPen, new Point(0, anArgument.Bounds.Bottom), new Point(anArgument.Bounds.Width, anArgument.Bounds.Bottom));
			}
			// 区切り線の描画
			graphics.DrawLine(linePen, dot1, dot2);
			linePen.Dispose();

			// ショートカット文字の描画
			if (Manager.Settings.IsVisibleShortcutCharacter == true) {
				using (SolidBrush inBrush = new SolidBrush(colorShortCutNumber)) {graphics.DrawString(shortcut, fontShortCutNumber, inBrush, shortCutRectangle);}
			}
			// アイコンの描画
			if (iconImage != null) {
				graphics.DrawImage(iconImage, iconRectangle);
			}

			// Name の描画
			TextRenderer.DrawText(graphics, name, fontName, titleNameRectangle, colorName, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			// サマリーの描画
			TextRenderer.DrawText(graphics, summary, fontSummary, titleSummaryRectangle, colorSummary, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);

			// Any failure in this block, such as item.Value not being an OperationContainerItem,
			// lands in the catch, which draws the no-access image in the same slot.
			try {
				OperationContainerItem container = (OperationContainerItem)item.Value;
				// Only rows whose first operation is exactly ProcessOperation2 get the arrow, the
				// same test the Right-key handler applies before opening a submenu.
				if (container.Operations.HasItem == true && container.Operations[0].Type() == typeof(ProcessOperation2)) {
					
					// The 16 px slot sits 2 px plus one scroll-bar width in from the list's right
					// edge. When all items fit without scrolling, the bar width is added back. For
					// example, width 400 and bar 17 give 365, or 382 with no scrolling.
					Int32 inOpenFolderButtonLeft = this.myListBox.Width - 2 - SystemInformation.VerticalScrollBarWidth - 16;
					if (this.myListBox.Items.Count <= Manager.Settings.SearchResultItemCount) {
						inOpenFolderButtonLeft += SystemInformation.VerticalScrollBarWidth;
					}
					// フォルダー開くボタン画像の描画
					graphics.DrawImage(Manager.Resources.LeftCursorBitmap, inOpenFolderButtonLeft, anArgument.Bounds.Y + this.myListBox.ItemHeight / 2 - 6, 16, 16);
				}
				this.myListBox.IsEnableDrawing = true;
			} catch {
				Int32 inOpenFolderButtonLeft = this.myListBox.Width - 2 - SystemInformation.VerticalScrollBarWidth - 16;
				if (this.myListBox.Items.Count <= Manager.Settings.SearchResultItemCount) {
					inOpenFolderButtonLeft += SystemInformation.VerticalScrollBarWidth;
				}
				// アクセス不可画像の描画
				graphics.DrawImage(Manager.Resources.NotAccessBitmap, inOpenFolderButtonLeft, anArgument.Bounds.Y + this.myListBox.ItemHeight / 2 - 6, 16, 16);

				this.myListBox.IsEnableDrawing = true;
			}
		}

		#region アクセサー

		/// <summary>
		/// _fileElementSubMenuForm を取得する。
		/// </summary>
		public FileElementSubMenuForm FileElementSubMenuForm {
			// Null until the first submenu is opened from the search-box key handler. Each later
			// opening replaces it.
			get {return _fileElementSubMenuForm;}
		}

		/// <summary>
		/// _mainForm を取得、設定する。
		/// </summary>
		public MainSearchForm MainForm {
			get { return _mainForm;}
			set {

				// Assigning the same form again does nothing. Each different form that is assigned
				// gets its own KeyDown handler, and that handler reads MainForm at the time of the
				// key press.
				if (value == _mainForm) {return;}
				_mainForm = value;
				this.MainForm.TextBox.KeyDown += delegate (Object sender, KeyEventArgs args) {
					// Only reacts while this form is visible. After that it handles Right, or Ctrl
					// with DiamondRightKey, when the caret is at the end of the search text; other
					// keys pass through.
					if (this.Visible == false) {return;}

					Boolean shouldOpenSubMenu = false;
					// 右方向または Ctrl + Right(Num6)の場合
					if (args.KeyCode == Keys.Right || (args.Control == true && args.KeyCode == Manager.Settings.DiamondRightKey)) {
						shouldOpenSubMenu = true;
					}

					if (shouldOpenSubMenu == true && MainForm.TextBox.Text.Length <= MainForm.TextBox.SelectionStart) {
						// The key press is suppressed and the caret pinned to the end before any
						// lookup, so the caret stays put even when no submenu opens.
						args.SuppressKeyPress = true;
						MainForm.TextBox.SelectionStart = MainForm.TextBox.Text.Length;
						
						TreeElement<IItem> item = (TreeElement<IItem>)this.myListBox.SelectedItem;
						OperationContainerItem container = item == null ? null : item.Value as OperationContainerItem;

						// Needs a selected row whose value is an OperationContainerItem with
						// ProcessOperation2 as its first operation; otherwise nothing more
						// happens.
						if (container != null && container.Operations.HasItem == true && container.Operations[0].Type() == typeof(ProcessOperation2)) {
							ProcessOperation2 process = (ProcessOperation2)container.Operations[0];

							String filePath = process.FilePath;

							// This one special name is swapped for a fixed shell identifier
							// string, which the later existence checks accept without touching the
							// file system.
							if (filePath.Trim().ToLower() == "shell:drivefolder") {
								filePath = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
							}
							
							String windowsPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\";
							String systemPath = windowsPath + @"system\";
							String system32Path = windowsPath + @"system32\";
							
							// A path that does not exist as given is tried as a bare name. It is
							// tried first as-is under the Windows, system and system32 folders,
							// then with ".exe" under those three, then with ".cpl" and ".msc"
							// under system32 only, and the first hit wins. For "notepad",
							// Windows\notepad is tried before Windows\notepad.exe. With no match,
							// filePath keeps its original value.
							if (File.Exists(filePath) == false && Directory.Exists(filePath) == false) {
								if (File.Exists(windowsPath + filePath) == true || Directory.Exists(windowsPath + filePath) == true) {
									filePath = windowsPath + filePath;
								} else if (File.Exists(systemPath + filePath) == true || Directory.Exists(systemPath + filePath) == true) {
									filePath = systemPath + filePath;
								} else if (File.Exists(system32Path + filePath) == true || Directory.Exists(system32Path + filePath) == true) {
									filePath = system32Path + filePath;
								} else if (File.Exists(windowsPath + filePath + ".exe") == true) {
									filePath = windowsPath + filePath + ".exe";
								} else if (File.Exists(systemPath + filePath + ".exe") == true) {
									filePath = systemPath + filePath + ".exe";
								} else if (File.Exists(system32Path + filePath + ".exe") == true) {
									filePath = system32Path + filePath + ".exe";
								} else if (File.Exists(system32Path + filePath + ".cpl") == true) {
									filePath = system32Path + filePath + ".cpl";
								} else if (File.Exists(system32Path + filePath + ".msc") == true) {
									filePath = system32Path + filePath + ".msc";
								}
							}

							try {
								if (filePath == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}" || File.Exists(filePath) == true || Directory.Exists(filePath) == true) {
									// A file is replaced by its parent directory, so the submenu
									// is always built from a folder.
									if (File.Exists(filePath) == true) {
										filePath = Directory.GetParent(filePath).FullName;
									}
									// A folder with no entries opens no submenu.
									if (filePath == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}" || 0 < Directory.GetFileSystemEntries(filePath).Length) {
										
										_fileElementSubMenuForm = new FileElementSubMenuForm();
										
										Rectangle backRect = this.myListBox.GetItemRectangle(this.myListBox.SelectedIndex);
										Point shouldPoint = this.PointToScreen(backRect.Location);
										
										// The submenu is placed at this form's right edge, at the
										// screen Y of the selected row.
										shouldPoint = new Point(this.Right, shouldPoint.Y); 
										
										this.FileElementSubMenuForm.InitializeBy(this, filePath, shouldPoint);
										this.FileElementSubMenuForm.Show();
									}
								}
							} catch(Exception ex) {
								// File-system errors, such as a folder that cannot be listed, are
								// reported here instead of escaping the key handler.
								Manager.ShowExceptionMessage(ex);
							}
						}
					}
				};
			}
		}
		
		/// <summary>
		/// メインリスト ボックスを取得する。
		/// </summary>
		public MainSearchResultListBox ListBox {
			get {return myListBox;}
		}

		/// <summary>
		/// 選択アイテムの text。
		/// </summary>
		public String SelectedItemText {
			get { 
				// Returns "" when no row is selected; otherwise returns the element's ToString.
				// The delete handler passes this text to the item store.
				if (this.myListBox.SelectedIndex < 0) {return "";}
				return this.myListBox.SelectedItem.ToString();
			}
		}
		
		/// <summary>
		/// 初期処理をするプロセッサを取得する。
		/// </summary>
		private AsynchronousProcessor InitializeProcessor {
			get {
				if (_initializeProcessor == null) {
					_initializeProcessor = new AsynchronousProcessor();
				}
				return _initializeProcessor;
			}
		}

		/// <summary>
		/// パス描画の始点 X 座標。
		/// </summary>
		private Int32 PathLeft {
			get { return 4;}
		}

		/// <summary>
		/// Previous検索キーワード。
		/// </summary>
		public String PreviousKeyword {
			get { return _previousKeyword;}
		}
		
		/// <summary>
		/// 検索キーワードを取得する。
		/// </summary>
		public String Keyword {
			get { return _keyword; }
		}
	
		/// <summary>
		/// 前回のアイテムのコレクション。
		/// </summary>
		public List<TreeElement<IItem>> PreviousItems {
			get {return _previousItems;}
		}

		/// <summary>
		/// 作業を行うプロセッサを取得する。
		/// </summary>
		private AsynchronousProcessor ActionProcessor {
			// Created on first access. Its Action handler starts a new thread running
			// ExecuteInvoke each time the processor fires, so the delay's sleep does not run on
			// the UI thread.
			get {
				if (_actionProcessor == null) {
					_actionProcessor = new AsynchronousProcessor();
					_actionProcessor.Action += delegate {
						Thread thread = new Thread(new ThreadStart(this.ExecuteInvoke));
						thread.Start();
					};
				}
				return _actionProcessor;
			}
		}

		/// <summary>
		/// アイコンの高さ
		/// </summary>
		public Int32 IconY {
			// The top offset that centres the icon vertically, plus 1 px. For example, ItemHeight
			// 40 and icon 32 give 5.
			get { return (this.myListBox.ItemHeight - Manager.Settings.SearchResultIconWidthAndHeight) / 2 + 1;}
		}

		/// <summary>
		/// サマリーの高さ
		/// </summary>
		public Int32 SummaryHeight {
			// Two thirds of OperationNameHeight using integer division, so 15 gives 10.
			get { return this.OperationNameHeight / 3 * 2;}
		}

		/// <summary>
		/// 操作名の下の線のY座標。
		/// </summary>
		public Int32 OperationNameY {
			// Always evaluates to 3, since 3 / 3 * 1 is 1 in integer arithmetic.
			get { return 2 + (3 / 3 * 1);}
		}
		
		/// <summary>
		/// サマリーの下の線のY座標。
		/// </summary>
		public Int32 SummaryY {
			// Adds a 2 px margin, the name height, a 2 px gap and 1 px. For example, 2 + 15 + 2 +
			// 1 = 20.
			get { return 2 + this.OperationNameHeight + 2 + 1;}
		}
		
		/// <summary>
		/// 外形を取得、設定する。
		/// </summary>
		public new Size Size {
			get { return base.Size;}
			// This property hides the base one with new, so it applies only to calls made through
			// a MainSearchResultForm reference; the same holds for ClientSize, Bounds and
			// Location. Assigning an unchanged value returns early without a resize.
			set {
				if (this.EnabledSizeLock == true) {return;}
				if (value == this.Size) {return;}
				base.Size = value;
			}
		}
		
		/// <summary>
		/// クライアント領域のサイズを取得、設定する。
		/// </summary>
		public new Size ClientSize {
			get { return base.ClientSize;}
			set {
				if (this.EnabledSizeLock == true) {return;}
				if (value == this.ClientSize) {return;}
				base.ClientSize = value;
			}
		}

		/// <summary>
		/// 外形を取得、設定する。
		/// </summary>
		public new Rectangle Bounds {
			get { return base.Bounds;}
			set {
				if (this.EnabledSizeLock == true) {return;}
				if (value == this.Bounds) {return;}
				base.Bounds = value;
			}
		}

		/// <summary>
		/// コントロールの始点。
		/// </summary>
		public new Point Location {
			get { return base.Location; }
			set {
				if (this.EnabledSizeLock == true) {return;}
				if (value == this.Location) {return;}
				base.Location = value;
			}
		}

		/// <summary>
		/// サイズロックの設定有無を取得、設定する。
		/// </summary>
		public Boolean EnabledSizeLock {
			get {return false;}
			set {
				// Also pushes the flag to the list box, so both keep the same lock state.
				if (value == _enabledSizeLock) {return;}
				_enabledSizeLock = value;
				this.myListBox.EnabledSizeLock = value;
			}
		}
		
		/// <summary>
		/// IsEnableDrawing を取得、設定する。
		/// </summary>
		public Boolean IsEnableDrawing {
			get {return _isEnableDrawing;}
			set {
				if (value == _isEnableDrawing) {return;}
				_isEnableDrawing = value;
			}
		}
		
		/// <summary>
		/// 操作名の高さ。
		/// </summary>
		public Int32 OperationNameHeight {
			get {
				// Subtracts three 2 px margins, then takes half using / 6 * 3 with integer
				// division. For example, ItemHeight 40 gives 34 / 6 * 3 = 15.
				Int32 result = this.myListBox.ItemHeight - 2 - 2 - 2;
				
				return result / (1 + 1 + 1 + 1 + 1 + 1) * 3;
			}
		}

		/// <summary>
		/// 最も長いパスの幅を取得する。
		/// </summary>
		public Int32 MostLongPathWidth {
			get { return _mostLongPathWidth;}
		}

		/// <summary>
		/// Name の表示開始X。
		/// </summary>
		public Int32 NameStartX {
			// Set by FitListViewColumn. initializeFromItems subtracts it when placing the form
			// relative to MainForm.
			get { return _nameStartX;}
		}

		/// <summary>
		/// 最も長い名称の幅を取得する。
		/// </summary>
		public Int32 MostLongNameWidth {
			get { return _mostLongNameWidth;}
		}

		/// <summary>
		/// イベント ハンドラのコレクションを取得する。
		/// </summary>
		private EventHandlerList EventHandlers {
			get {
				if (_eventHandlers == null) {
					_eventHandlers = new EventHandlerList();
				}
				return _eventHandlers;
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 指定した位置の画面上にフォームかサブメニューがあるかを判定する。
		/// </summary>
		/// <param name="aLocation">判定位置</param>
		/// <returns>指定した位置の画面上にフォームかサブメニューがある場合は true、ない場合は false。</returns>
		public Boolean Contains(Point aLocation) {
			
			// Bounds here is this form's screen rectangle. The submenu is checked too, so a point
			// over it counts as inside.
			if (this.Bounds.Contains(aLocation) == true) {
				return true;
			}
			if (this.FileElementSubMenuForm != null && this.FileElementSubMenuForm.Contains(aLocation) == true) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// 全てのフォームを閉じる。
		/// </summary>
		public void CloseAll() {
			// MainForm must already be set, since it is dereferenced without a null check.
			this.Hide();
			this.MainForm.Hide();
		}

		/// <summary>
		/// 最初の項目を選択する。
		/// </summary>
		public void SelectFirst() {
			// Does nothing when the list is empty or the first row is already selected.
			if (this.myListBox.Items.Count == 0) {return;}
			if (this.myListBox.SelectedIndex == 0) {return;}

			this.myListBox.SetSelected(0, true);
		}

		/// <summary>
		/// 次の項目を選択する。
		/// </summary>
		public void SelectNext() {
			if (this.myListBox.Items.Count == 0) {return;}
			// From the last row the selection wraps to 0. From no selection (-1), the += 1 also
			// gives 0.
			if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {
				this.myListBox.SelectedIndex = 0;
				return;
			}
			this.myListBox.SelectedIndex += 1;
		}

		/// <summary>
		/// ひとつ前のアイテムを選択するのを表示件数分繰り返す。
		/// <para>0 番目の項目で止まる。</para>
		/// </summary>
		public void PageUp() {
			// Steps back at most SearchResultItemCount rows and stops at row 0 instead of
			// wrapping, as SelectPrevious alone would. For example, with a count of 5 starting at
			// row 3 it visits rows 2, 1 and 0, then stops.
			for (Int32 i = 0; i < Manager.Settings.SearchResultItemCount; i ++) {
				if (0 == this.myListBox.SelectedIndex) {break;}
				this.SelectPrevious();
				if (0 == this.myListBox.SelectedIndex) {break;}
			}

			this.myListBox.Invalidate();
		}

		/// <summary>
		/// 次のアイテムを選択するのを表示件数分繰り返す。
		/// <para>最後の項目で止まる。</para>
		/// </summary>
		public void PageDown() {
			// Mirrors PageUp but stops on the last row instead of wrapping. With no selection, the
			// first SelectNext selects row 0.
			for (Int32 i = 0; i < Manager.Settings.SearchResultItemCount; i ++) {
				if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {return;}
				this.SelectNext();
				if (this.myListBox.SelectedIndex == this.myListBox.Items.Count - 1) {return;}
			}
		}

		/// <summary>
		/// ひとつ前のアイテムを選択する。
		/// </summary>
		public void SelectPrevious() {
			if (this.myListBox.Items.Count == 0) {return;}
			// With no selection, the first row is selected rather than the last.
			if (this.myListBox.SelectedIndex == -1) {
				this.myListBox.SelectedIndex = 0;
				return;
			}
			if (this.myListBox.SelectedIndex == 0) {
				this.myListBox.SelectedIndex = this.myListBox.Items.Count - 1;
				return;
			}
			this.myListBox.SelectedIndex -= 1;
		}

		/// <summary>
		/// 項目をクリアーする。
		/// </summary>
		public void Clear() {
			this.myListBox.Items.Clear();
		}
		
		/// <summary>
		/// 指定した項目を追加する。
		/// </summary>
		/// <param name="anElement">追加するアイテムのコレクション</param>
		public void Add(TreeElement<IItem> anElement) {
			// Recomputes the column widths and the list size after every single add.
			this.myListBox.Items.Add(anElement);
			this.FitListViewColumn();
		}

		/// <summary>
		/// 指定した検索結果一覧を使用して初期化する。
		/// </summary>
		/// <param name="someItems">検索結果一覧</param>
		/// <param name="aKeyword">検索キーワード</param>
		public void InitializeBy(List<TreeElement<IItem>> someItems, String aKeyword) {
			// _items is kept by reference, and initializeFromItems removes folder entries from it
			// in place, so the caller's list changes too.
			_keyword = aKeyword;
			_items = someItems;

			// The first call forces the window handle to exist, because ExecuteInvoke's
			// BeginInvoke needs one. The flag ends up false whether or not creation throws.
			if (_firstContact == true) { try { this.CreateHandle(); } catch { _firstContact = false;}}
			_firstContact = false;

			// Cancel is called before Start on every call, including the first.
			this.ActionProcessor.Cancel();
			this.ActionProcessor.Start();
		}

		/// <summary>
		/// 検索結果一覧の初期化デリゲート。
		/// </summary>
		private delegate void InitializeHandler();

		
		/// <summary>
		/// 検索結果一覧を初期化する。
		/// </summary>
		/// <param name="argument"></param>
		private void Action(AsynchronousActionArgument argument) {
			// Runs ExecuteInvoke on the calling thread, so the caller sleeps for the configured
			// delay.
			this.ExecuteInvoke(); 
		}

		/// <summary>
		/// _items から初期化する。
		/// </summary>
		private void initializeFromItems() {
			// List updates stay suspended for the whole rebuild and resume at the EndUpdate near
			// the end.
			this.myListBox.BeginUpdate();
			this.myListBox.SuspendLayout();
			this.SuspendLayout();
			
			// フォルダーは除去する。
			for (Int32 i = 0; i < _items.Count; i ++) {
				TreeElement<IItem> item = _items[i];
				// Removes each item whose value type inherits from FolderItem. The i-- stops the
				// loop from skipping the element that shifts into slot i.
				if (TypeExtender.IsInherited(item.Value.Type(), (typeof(FolderItem))) == true) {
					_items.RemoveAt(i);
					i --;
				}
			}
			
			// キーワードが設定文字数より長く、前回のキーワードに一文字足したものである場合は、
			// 前回の結果から得られなくなったアイテムだけを除外する。
			if (Manager.Settings.ShowResultKeywordLength < this.Keyword.Length && this.Keyword.ToLower().StartsWith(this.PreviousKeyword.ToLower()) == true && this.Keyword.Length - this.PreviousKeyword.Length == 1 && 0 < this.myListBox.Items.Count && this.PreviousItems != null) { 
				// This incremental branch runs when the keyword is longer than
				// ShowResultKeywordLength, extends the previous keyword by exactly one character
				// (ignoring case), the list is not empty and previous items exist. For example,
				// previous "ab" and keyword "abc" with a setting of 2 qualify. Only rows missing
				// from the new _items are removed, and items new to _items are not added here.
				List<TreeElement<IItem>> inRemoveItems = new List<TreeElement<IItem>>();
				// 今回のキーワードでは得られなかったアイテムを集める。
				foreach (TreeElement<IItem> item in this.PreviousItems) {
					if (_items.HasNot(item) == true) {
						inRemoveItems.Add(item);
					}
				}
				// 集めたアイテムをリストから除外する。
				for (Int32 i = 0; i < this.myListBox.Items.Count; i ++) {
					TreeElement<IItem> item = ((TreeElement<IItem>)this.myListBox.Items[i]);
					if (inRemoveItems.Has(item) == true) {
						this.myListBox.Items.Remove(item);
						// The index steps back after each removal so the row that moves into slot
						// i is still checked.
						i --;
					}
				}
			} else {
				// Otherwise the list is cleared and refilled with one AddRange, in _items order.
				this.myListBox.Items.Clear();

				// リストボックスに追加する。
				Object[] inObjects = new Object[_items.Count];
				for (Int32 i = 0; i < _items.Count; i ++) {
					inObjects[i] = _items[i];
				}
				this.myListBox.Items.AddRange(inObjects);
			}

			FitListViewColumn();
			
			// With no items the form is hidden instead of moved.
			if (_items.HasItem == true) {

				// 検索フォームの位置に合わせて座標を移動する。
				Rectangle inLocationRect = new Rectangle(new Point(this.MainForm.Location.X + 40 - this.NameStartX - 9 - 16, this.MainForm.Bottom), new Size(this.myListBox.Width + 6, this.myListBox.Height + 6));
				// The proposed rectangle starts at MainForm.X + 40 - NameStartX - 25 and
				// MainForm.Bottom, and is 6 px larger than the list both ways. For example, X 500
				// and NameStartX 100 give 415. The screen comes from the ShowLocation setting, not
				// from MainForm.
				Screen inShouldShownScreen = Screen.FromPoint(Manager.Settings.ShowLocation);

				// 表示位置のモニター内に収める。
				if (Manager.Settings.EnabledAdjustMainSearchFormByResultList == true) {
					Rectangle inLocationBounds = inShouldShownScreen.Bounds;
					// When the top-left corner is off that screen and lies left of its edge, the
					// rectangle shifts right by the overshoot.
					if (inLocationBounds.Contains(new Point(inLocationRect.Left, inLocationRect.Top)) == false) {
						Int32 inLeft = inLocationRect.X;
						Point inNextSearchResultPoint = inLocationRect.Location;
						Point inNextPoint = this.MainForm.Location;
						if (inLeft - inShouldShownScreen.Bounds.Left < 0) {
							inNextSearchResultPoint.X = inNextSearchResultPoint.X - (inLeft - inShouldShownScreen.Bounds.Left);
							inNextPoint.X = inNextPoint.X - (inLeft - inShouldShownScreen.Bounds.Left);
						}
						inLocationRect.Location = inNextSearchResultPoint;
					}
				}
				// 表示位置のモニター内に収める。
				if (Manager.Settings.EnabledAdjustMainSearchFormByResultList == true) {
					Rectangle inLocationBounds = inShouldShownScreen.Bounds;
					// When the bottom-right corner is off the screen, the rectangle moves left by
					// how far Right exceeds the screen edge and up by how far Bottom does. For
					// example, Right 2000 on a screen ending at 1920 moves it 80 px left.
					if (inLocationBounds.Contains(new Point(inLocationRect.Right, inLocationRect.Bottom)) == false) {
						Int32 inRight = inLocationRect.Right;
						Int32 inBottom = inLocationRect.Bottom;
						Point inNextSearchResultPoint = inLocationRect.Location;
						Point inNextPoint = this.MainForm.Location;
						if (0 < inRight - inLocationBounds.Right) {
							inNextSearchResultPoint.X = inNextSearchResultPoint.X - (inRight - inLocationBounds.Right);
							inNextPoint.X = inNextPoint.X - (inRight - inLocationBounds.Right);
						}
						if (0 < inBottom - inLocationBounds.Bottom) {
							inNextSearchResultPoint.Y = inNextSearchResultPoint.Y - (inBottom - inLocationBounds.Bottom);
							inNextPoint.Y = inNextPoint.Y - (inBottom - inLocationBounds.Bottom);
						}
						inLocationRect.Location = inNextSearchResultPoint;
					}
				}

				// Both locks are cleared before Bounds is assigned so the hiding setter accepts
				// the new rectangle.
				this.EnabledSizeLock = false;
				this.myListBox.EnabledSizeLock = false;
				this.Bounds = inLocationRect;
			} else {
				this.Hide();
			}

			// Collapses any text selection in the search box.
			if (StringExtender.HasCharacter(Manager.MainSearchForm.TextBox.SelectedText) == true) {
				Manager.MainSearchForm.TextBox.SelectionLength = 0;
				Manager.MainSearchForm.TextBox.SelectionStart = Manager.MainSearchForm.Text.Length;
			}
			// Saved after the rebuild so the next call compares against this keyword and list.
			// _previousItems and _items then share one list object.
			_previousKeyword = this.Keyword;
			_previousItems = _items;
			
			// The first row is selected after every rebuild.
			this.SelectFirst();
			this.myListBox.IsEnableDrawing = true;
			this.myListBox.EndUpdate();
			
			// ちょっとした処理。
			if (OS.IsGreaterThanOrEqualTo(WindowsKind.WindowsServer2012R2)) {this.Refresh();}
		}
		
		/// <summary>
		/// 検索結果一覧の初期化遅延処理。
		/// </summary>
		private void ExecuteInvoke() { 
			// Runs on the worker thread. BeginInvoke queues initializeFromItems on the UI thread
			// and returns without waiting for it.
			Thread.Sleep(Manager.Settings.FilterResultViewDelayMillisecond); 
			this.BeginInvoke(new InitializeHandler(this.initializeFromItems));
		}
		
		/// <summary>
		/// 初期化する。
		/// </summary>
		public void Initialize() {
			// Every value is read from Manager.Settings at call time. The constructor calls this
			// once.
			this.AllowTransparency = true;
			
			this.TopMost = Manager.Settings.IsTopMostMainSearchForm;
			this.SetTransparent(Manager.Settings.FormTransparentLevel);

			ControlRenderer inRenderer = new ControlRenderer(new LinearGradientBrush(this.ClientRectangle, Manager.Settings.InputFormBackStartColor, Manager.Settings.InputFormBackEndColor, LinearGradientMode.Vertical), new Pen(Manager.Settings.MainSearchFormBorderColor), Manager.Settings.MainSearchFormRound);
			inRenderer.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
			this.Renderer = inRenderer;
			
			this.myListBox.Font = Manager.Settings.InputFormFont;

			// Row height is 6 + the height of "■" in the input font + 2 + its height in the
			// summary font + 6, raised to icon size + 8 if smaller. For example, heights of 12 and
			// 12 give 38, which becomes 40 with 32 px icons.
			Int32 inListboxItemHeight = 6 + TextRenderer.MeasureText("■", Manager.Settings.InputFormFont).Height;
			inListboxItemHeight += 2;
			inListboxItemHeight += TextRenderer.MeasureText("■", Manager.Settings.SummaryFont).Height;
			inListboxItemHeight += 6;
			if (inListboxItemHeight < Manager.Settings.SearchResultIconWidthAndHeight + 8) {inListboxItemHeight = Manager.Settings.SearchResultIconWidthAndHeight + 8;}
			
			this.myListBox.ItemHeight = inListboxItemHeight;
			
			// ショートカットマークのフォントを作成する。
			_shortCutNumberSize = TextRenderer.MeasureText("X", new Font(Manager.Settings.InputFormFont.FontFamily, Manager.Settings.InputFormFont.Size - 2, FontStyle.Bold | FontStyle.Underline));
			// The letters are drawn in an underlined font one point smaller than the input font,
			// while the stored letter width is measured in a bold font two points smaller.
			_shortCutNumberFont = new Font(Manager.Settings.InputFormFont.FontFamily, Manager.Settings.InputFormFont.Size - 1, FontStyle.Underline);
		}

		/// <summary>
		/// 指定したキーの検索結果一覧のアイテムを取得する。
		/// </summary>
		/// <param name="aShortcutCharacter">キー</param>
		/// <returns>アイテム</returns>
		public TreeElement<IItem> GetItemByShortcut(Char aShortcutCharacter) {
			// Maps 'A' to the top visible row (TopIndex) and 'C' to the row two below it, as the
			// letters are drawn. Characters below 'A', or past the last item, return null.
			Int32 inCharacterCode = aShortcutCharacter;
			Int32 inIndex = this.myListBox.TopIndex + inCharacterCode - 65;
			if (inIndex < this.myListBox.TopIndex || this.myListBox.Items.Count <= inIndex) {
				return null;
			} else {
				return this.myListBox.Items[inIndex] as TreeElement<IItem>;
			}
			
		}
		
		/// <summary>
		/// 検索結果一覧のカラムを合わせる。
		/// </summary>
		public void FitListViewColumn() {
			// Resets both maxima, then measures each row's displayed name, parent path and summary
			// using the same 50-character cut as the draw handler.
			_mostLongNameWidth = 0;
			_mostLongPathWidth = 0;
			String name;
			foreach (TreeElement<IItem> element in this.myListBox.Items) {
				name = "";
				// For children of a RecentFolderItem, the measured label includes the prefix and a
				// fixed date-time placeholder. When the label would exceed 50 characters, the
				// element name is cut so that prefix, placeholder and name total 50 before "..."
				// is appended.
				if (element.HasParent == true && element.Parent.Value.Type() == typeof(RecentFolderItem)) {
					RecentFolderItem inRecentFolderItem = (RecentFolderItem)element.Parent.Value;
					if (50 < inRecentFolderItem.PrefixString.Length + " 00/00 00:00:00 ".Length + element.Name.Length) {
						name = inRecentFolderItem.PrefixString + " 00/00 00:00:00 " + element.Name.Substring(0, 50 - (inRecentFolderItem.PrefixString.Length + " 00/00 00:00:00 ".Length)) + "...";
					} else {
						name = inRecentFolderItem.PrefixString + "00/00 00:00:00 " + element.Name;
					}
				} else if (50 < element.Name.Length) {
					name = element.Name.Substring(0, 47) + "...";
				} else {
					name = element.Name;
				}
				Size inPathSize = Size.Empty;
				Size inNameSize = Manager.Settings.TextMeasureCache.GetPathSize(name);
				if (element.HasParent == true) {
					inPathSize = Manager.Settings.TextMeasureCache.GetPathSize(element.Parent.FullPath);
				}
				Size inRemarksSize = Size.Empty;
				if (50 < element.Value.ToString().Length) {
					inRemarksSize = Manager.Settings.TextMeasureCache.GetSummarySize(element.Value.ToString().Substring(0, 47) + "...");
				} else {
					inRemarksSize = Manager.Settings.TextMeasureCache.GetSummarySize(element.Value.ToString());
				}
				// A summary wider than the name sets the name width to the summary width minus 16.
				if (inNameSize.Width < inRemarksSize.Width) {inNameSize = new Size(inRemarksSize.Width - 16, inNameSize.Height);}
				
				Rectangle inShouldShownScreenBounds = Manager.Settings.CurrentScreen.Bounds;
				// Caps the name width at half the current screen width.
				if (inShouldShownScreenBounds.Width / 2 < inNameSize.Width) {
					inNameSize = new Size(Manager.Settings.CurrentScreen.Bounds.Width / 2, inNameSize.Height);
				}

				if (_mostLongPathWidth < inPathSize.Width + 3) {
					_mostLongPathWidth = inPathSize.Width + 3;
				} 
				if (this.MostLongNameWidth < inNameSize.Width) {
					_mostLongNameWidth = inNameSize.Width;
				}
				
				// Scanning stops after the first element whose trimmed name exceeds 50 characters,
				// so later rows do not count toward the maxima.
				if (50 < element.Name.Trim().Length) { break;}
				
			}
			
			// 高さ
			Int32 inHeight = 0;
			// The height fits at most SearchResultItemCount rows plus 2 px. For example,
			// ItemHeight 40 with 12 items and a limit of 8 gives 322.
			if (Manager.Settings.SearchResultItemCount < this.myListBox.Items.Count) {
				inHeight = (this.myListBox.ItemHeight) * Manager.Settings.SearchResultItemCount + 2;
			} else {
				inHeight = (this.myListBox.ItemHeight) * (this.myListBox.Items.Count) + 2;
			}
			// The width sums the path, icon, name and scroll-bar widths with fixed gaps. For
			// example, path 100, icon 32, name 200 and bar 17 give 368, and the list is then set
			// to 416 after 48 is added.
			Size inResult = new Size(
				this.MostLongPathWidth + 3 + Manager.Settings.SearchResultIconWidthAndHeight + 4 + this.MostLongNameWidth + 12 + SystemInformation.VerticalScrollBarWidth 
				,
				inHeight
			);

			// The list is resized only when its size would change, and its lock is cleared first
			// so the new size takes effect.
			if (inResult.Width + 48 != this.myListBox.Size.Width || inResult.Height != this.myListBox.Size.Height) {
				
				this.myListBox.EnabledSizeLock = false;
				this.myListBox.Size = new Size(inResult.Width + 48, inResult.Height);
			}

			// NameStartX is the path width + 2, plus the letter width when letters are shown, plus
			// the icon size minus 10 when icons are shown.
			this._nameStartX = this.MostLongPathWidth  + 2;
			if (Manager.Settings.IsVisibleShortcutCharacter == true) {
				this._nameStartX += this.ShortCutNumberSize.Width;
			}
			if (Manager.Settings.IsEnabledVisibleIcon == true) {
				this._nameStartX += Manager.Settings.SearchResultIconWidthAndHeight - 10;
			}
		}
		#endregion

		#region イベント
		void myEditToolStripMenuItem_Click(object sender, EventArgs e) {
			this.OnRequestEdit(EventArgs.Empty);
		}
		
		void MainSearchResultForm_Load(object sender, EventArgs e) {
		}
		
		/// <summary>
		/// 初期化終了を通知する。
		/// </summary>
		/// <param name="anEmptyArgs">空オブジェクト。</param>
		protected void OnCompletedInitialize(EventArgs anEmptyArgs) {
			// Returns quietly when nothing is subscribed or when the stored delegate is not an
			// EventHandler.
			EventHandler inCompleted = this.EventHandlers["CompletedInitialize"] as EventHandler;
			if (inCompleted != null) {inCompleted(this, anEmptyArgs);}
		}
		
		/// <summary>
		/// Edit を紹介する。
		/// </summary>
		/// <param name="anEventArgs">Edit 自体</param>
		protected void OnRequestEdit(EventArgs anEventArgs) {
			EventHandler<EventArgs> inRequestEdit = EventHandlers["RequestEdit"] as EventHandler<EventArgs>;
			if (inRequestEdit != null) {inRequestEdit(this, anEventArgs);}
		}
		
		/// <summary>
		/// 空イベントを発生させる。
		/// </summary>
		/// <param name="anEmptyArgs">空オブジェクト。</param>
		protected void OnRequestOpenFolder(EventArgs anEmptyArgs) {
			EventHandler inRequestOpenFolder = this.EventHandlers["RequestOpenFolder"] as EventHandler;
			if (inRequestOpenFolder != null) {inRequestOpenFolder(this, anEmptyArgs);}
		}

		void myFolderOpenToolStripMenuItem_Click(object sender, EventArgs e) {
			this.OnRequestOpenFolder(e);
		}

		void myListBox_MouseDoubleClick(Object sender, MouseEventArgs e) {
			// The arguments carry no item, so the row selected by the MouseDown handler is the one
			// being executed.
			this.OnRequestExecuteItem(EventArgs.Empty);
		}

		/// <summary>
		/// アイテムを実行することを要求する。
		/// </summary>
		/// <param name="anEventArgs">アイテム</param>
		protected void OnRequestExecuteItem(EventArgs anEventArgs) {
			EventHandler<EventArgs> inRequestExecuteItem = this.EventHandlers["RequestExecuteItem"] as EventHandler<EventArgs>;
			if (inRequestExecuteItem != null) {inRequestExecuteItem(this, anEventArgs);}
		}
		#endregion イベント

		#region オーバーライド
		
		/// <summary>
		/// ペイントカレントの描写設定
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
		}

		/// <summary>
		/// Paints nothing, so no background is erased before OnPaint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pe) {
		}
		
		// CS0419 警告を抑止する。
		#pragma warning disable 419
		
		/// <summary>
		/// ウィンドウ作成時に必要となる追加情報に関する情報をオペレーティング システムに渡す。
		/// CreateParams プロパティをオーバーライドするクラスは、
		/// CreateParams クラスの CreateParams プロパティを既定のオーバーライドに呼び出して、戻り値に必要な要素を格納する。
		/// </summary>
		/// <returns>
		/// コントロール作成情報の CreateParams が格納されたオブジェクト。
		/// </returns>
		protected override CreateParams CreateParams {
			get {
				// ウィンドウ作成時に必要となる追加情報に関する情報をオペレーティング システムに渡す。
				CreateParams result = base.CreateParams;
				// WS_EX_TOOLWINDOW keeps the window out of the taskbar and the Alt+Tab list.
				result.ExStyle |= 0x0080/*WS_EX_TOOLWINDOW*/;
				return result;
			}
		}
		#pragma warning restore 419
		#endregion
		
		void myListBox_MouseClick(object sender, MouseEventArgs e) {
			// Clicking the list activates the search form again. MainForm must already be set.
			this.MainForm.Activate();
		}
		
		void myCopyPathToolStripMenuItem_Click(object sender, EventArgs e) {
			// Both forms are hidden first, so even a row without a container closes them.
			this.Hide();
			this.MainForm.Hide();
			
			TreeElement<IItem> item = (TreeElement<IItem>)this.myListBox.SelectedItem;
			OperationContainerItem container = item == null ? null : item.Value as OperationContainerItem;
			if (container == null) {return;}
			
			// Only the first ProcessOperation2 is used. An empty FilePath clears the clipboard
			// instead of copying empty text.
			foreach (IOperation operation in container.Operations) {
				if (operation.Type() == typeof(ProcessOperation2)) {
					ProcessOperation2 process = (ProcessOperation2)operation;

					String filePath = "";
					if (0 < process.FilePath.Length) {
						filePath = process.FilePath;
					}
					
					if (StringExtender.HasCharacter(filePath) == true) {
						Clipboard.SetText(filePath);
					} else {
						Clipboard.Clear();
					}
					
					return;
				}
			}
		}
		/// <summary>
		/// The database deletion has to run before initializeFromItems. The rebuild clears and
		/// refills the list, which changes the selection and therefore SelectedItemText. The selected
		/// row's element is removed from _items; with no row selected nothing is removed.
		/// </summary>
		void myDeleteToolStripMenuItem_Click(object sender, EventArgs e) {
			// This pair nests around initializeFromItems' own BeginUpdate and EndUpdate, so the
			// list repaints only after this outer EndUpdate.
			this.myListBox.BeginUpdate();
			TreeElement<IItem> selectedItem = (TreeElement<IItem>)this.myListBox.SelectedItem;
			this._items.Remove(selectedItem);
			Manager.ItemData.Delete(this.SelectedItemText);
			// Keyword and PreviousKeyword are equal at this point, so the one-character test fails
			// and the list is fully refilled from _items.
			this.initializeFromItems();
			this.myListBox.EndUpdate();
		}
	}
}
