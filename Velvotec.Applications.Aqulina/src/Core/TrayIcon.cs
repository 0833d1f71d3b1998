/*
 * Hosts the tray icon and its context menu. Some menu items raise request events for other code to
 * handle, while others act directly: folder import, mirroring, theme import and export, and the
 * donation and registration dialogs. Each public event keeps its handlers in the base
 * EventHandlers list through custom accessors, and the matching protected raiser reads the same
 * key and invokes the delegate with this as sender. A left-button release on the icon raises
 * RequestedToggleSearchForm. The _mouseClicking flag, readable as MouseClicking, is set when a
 * button is pressed and cleared on release and before the About, donation and registration items
 * run.
 */
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Assertions;
using System;
using System.Windows.Forms;
using Velvotec.Libraries.UI;
using Velvotec.Applications.Aqulina.UI;
using Windows.APIs;
using User32 = Windows.APIs.User32;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// Tray-resident host for the notify icon and its context menu. Menu choices are raised as
    /// events kept in the base EventHandlers list under string keys, so each raiser's key must
    /// match the key its event accessor uses, character for character.
    /// </summary>
    public class TrayIcon : TrayIconBase
    {
        /// <summary>Ｈｏｔｋｅｙが呼ばれたときの動作の種類</summary>
        private User32.ModufuerKind _hotKeyModifierKind;
        /// <summary>Ｈｏｔｋｅｙ</summary>
        private Keys _hotKey;
        /// <summary>
        /// True from MouseDown until the next MouseUp, or until About, donation or registration
        /// clears it first. No other code in this class sets it.
        /// </summary>
        private bool _mouseClicking;

        public TrayIcon()
            : base()
        {
            // This must run before the removable-drive check, because the mirroring menu item is
            // only created inside InitializeComponent.
            this.InitializeComponent();

            // The "data sync" submenu is disabled when the application itself runs from a
            // removable drive, so mirroring between the PC and a removable disk is only offered
            // from a fixed disk.
            if (Manager.CurrentDirectory.Drive.DriveType == System.IO.DriveType.Removable)
            {
                // Disabling the parent item is enough to block both mirroring directions, since
                // the two mirroring items are its drop-down children.
                this.myMirroringToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Overridden only to pass every message on to the base unchanged.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            base.WndProc(ref aMessage);
        }

        /// <summary>
        /// Read-only from outside; this class exposes no setter for it.
        /// </summary>
        public User32.ModufuerKind HotKeyModifierKind
        {
            get
            {

                return _hotKeyModifierKind;
            }
        }


        public Keys HotKey
        {
            get
            {

                return _hotKey;
            }
        }

        /// <summary>
        /// Goes through this class's Close so the tray icon is hidden before the base close runs.
        /// </summary>
        private void myCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Hides the icon first so it does not linger in the notification area after the host
        /// closes.
        /// </summary>
        public void Close()
        {
            this.HideIcon();
            base.Close();
        }


        /// <summary>
        /// Clearing Icon as well as Visible removes the image from the tray right away, without
        /// waiting for a mouse-over.
        /// </summary>
        public void HideIcon()
        {
            this.NotifyIcon.Visible = false;
            this.NotifyIcon.Icon = null;
        }

        private void myDataEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The click's own EventArgs is not forwarded; handlers always receive EventArgs.Empty
            // from this item.
            this.OnRequestDataEdit(EventArgs.Empty);
        }

        /// <summary>
        /// Raises RequestedEditData. Nothing happens when no handler is attached.
        /// </summary>
        protected void OnRequestDataEdit(EventArgs anEventArgs)
        {
            // The as cast yields null when the stored delegate is not an EventHandler<EventArgs>,
            // and that case is treated the same as having no handler.
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedEditData"] as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                // Every subscriber in the stored delegate runs in turn on the calling thread, with
                // this TrayIcon as sender.
                aHandler(this, anEventArgs);
            }
        }
        /// <summary>
        /// Clears the click flag before the about form is requested, so a click that opened the
        /// menu does not still count as an icon click.
        /// </summary>
        private void myAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mouseClicking = false;
            this.OnRequestedShowAboutForm(e);
        }

        /// <summary>
        /// Raises the request to append a process operation from the clipboard.
        /// </summary>
        private void myProcessOperationAppendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnRequestedAppendProcessOperationFromClipboard(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the event under the key "RequestedAppendTextPastingOperationFromClipboard", the
        /// key under which the public event below stores its handlers.
        /// </summary>
        private void myTextPastingOperationAppendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnRequestedAppendTextPastingFromClipboardOperation(EventArgs.Empty);
        }

        /// <summary>トレイアイコンがクリックされたか</summary>
        public bool MouseClicking
        {
            get { return _mouseClicking; }
        }

        private void mySettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnRequestEditSetting(EventArgs.Empty);
        }

        /// <summary>
        /// Raised on a left-button release over the icon. Nothing happens when no handler is
        /// attached.
        /// </summary>
        protected void OnRequestedToggleSearchForm(EventArgs anEventArgs)
        {
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedToggleSearchForm"] as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }
        protected void OnRequestEditSetting(EventArgs anEventArgs)
        {
            // The key is "RequestedShowSettingForm", which matches the event declared below, even
            // though this raiser is named OnRequestEditSetting.
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedShowSettingForm"] as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }

        protected void OnRequestedReBoot(EventArgs anEventArgs)
        {
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedReBoot"] as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }

        private void myReBootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike most menu items, this one forwards the click's own EventArgs rather than
            // EventArgs.Empty.
            this.OnRequestedReBoot(e);
        }

        /// <summary>
        /// Wired to MouseDown, not MouseClick, so the flag is set as soon as the button is pressed.
        /// MouseUp clears it again.
        /// </summary>
        private void myNotifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            _mouseClicking = true;
        }


        protected void OnRequestedShowAboutForm(EventArgs anEventArgs)
        {
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedShowAboutForm"]
            as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }

        protected void OnRequestedAppendTextPastingFromClipboardOperation(EventArgs anEventArgs)
        {
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedAppendTextPastingOperationFromClipboard"]
            as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }

        /// <summary>
        /// The key matches the RequestedAppendProcessOperationFromClipboard event. The only caller
        /// in this class is the process-operation append item.
        /// </summary>
        protected void OnRequestedAppendProcessOperationFromClipboard(EventArgs anEventArgs)
        {
            EventHandler<EventArgs> aHandler
            = base.EventHandlers["RequestedAppendProcessOperationFromClipboard"]
            as EventHandler<EventArgs>;
            if (aHandler != null)
            {
                aHandler(this, anEventArgs);
            }
        }


        /// <summary>
        /// The custom accessors mean no delegate field exists per event; the handlers live only in
        /// the base list. OnRequestedShowAboutForm reads this key, and the About item is its only
        /// caller here.
        /// </summary>
        public event EventHandler<EventArgs> RequestedShowAboutForm
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedShowAboutForm", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedShowAboutForm", value);
            }
        }

        /// <summary>
        /// Raised only through OnRequestEditSetting, from the settings menu item.
        /// </summary>
        public event EventHandler<EventArgs> RequestedShowSettingForm
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedShowSettingForm", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedShowSettingForm", value);
            }
        }

        /// <summary>
        /// Raised from the process-operation append item, always with EventArgs.Empty.
        /// </summary>
        public event EventHandler<EventArgs> RequestedAppendProcessOperationFromClipboard
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedAppendProcessOperationFromClipboard", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedAppendProcessOperationFromClipboard", value);
            }
        }

        /// <summary>
        /// Raised from the text-pasting append item. The key ends in "OperationFromClipboard",
        /// while the raiser's name ends in "FromClipboardOperation"; only the key has to match.
        /// </summary>
        public event EventHandler<EventArgs> RequestedAppendTextPastingOperationFromClipboard
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedAppendTextPastingOperationFromClipboard", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedAppendTextPastingOperationFromClipboard", value);
            }
        }

        /// <summary>
        /// Raised from the data edit item through OnRequestDataEdit.
        /// </summary>
        public event EventHandler<EventArgs> RequestedEditData
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedEditData", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedEditData", value);
            }
        }
        /// <summary>
        /// Not tied to any menu item: only a left-button release on the icon raises it. Handlers
        /// receive the MouseEventArgs, typed as EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> RequestedToggleSearchForm
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedToggleSearchForm", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedToggleSearchForm", value);
            }
        }


        /// <summary>
        /// Raised from the reboot item with the click's EventArgs passed on.
        /// </summary>
        public event EventHandler<EventArgs> RequestedReBoot
        {
            add
            {

                base.EventHandlers.AddHandler("RequestedReBoot", value);
            }

            remove
            {

                base.EventHandlers.RemoveHandler("RequestedReBoot", value);
            }
        }

        /// <summary>
        /// The donation dialog is modal and blocks the tray host until it is closed. The flag is
        /// cleared first so the click does not still count as an icon click.
        /// </summary>
        private void myDonateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._mouseClicking = false;
            // The returned DialogResult is discarded, so nothing here depends on how the dialog
            // was closed.
            Manager.DonationInfoForm.ShowDialog();
        }

        /// <summary>
        /// Like donation, this clears the click flag and then shows a modal dialog.
        /// </summary>
        private void myRegistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._mouseClicking = false;
            Manager.RegistForm.ShowDialog();
        }

        /// <summary>
        /// Bound to MouseClick and left empty. Click state is tracked through MouseDown and MouseUp
        /// instead.
        /// </summary>
        private void myNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Only a left-button release toggles the search form. The flag is cleared after the
        /// request is raised, so handlers can still see MouseClicking as true while they run.
        /// </summary>
        private void myNotifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            // Right and middle releases do not toggle the search form; the right button instead
            // opens the context menu attached to the icon.
            if (e.Button == MouseButtons.Left)
            {
                this.OnRequestedToggleSearchForm(e);
            }
            // This runs for every button, so the flag is false after any release.
            this._mouseClicking = false;

        }

        private void myDataImportFromFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A fresh command is built for each click and is not kept after Execute returns.
            var aCommand = new DataImportFromFoldersCommand();
            aCommand.Execute();
        }

        /// <summary>
        /// The item labelled "to removable disk" calls MirroringFromPC, so the copy runs from the
        /// PC to the disk.
        /// </summary>
        private void myMirroringToRemovableDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Manager.MirroringManager.MirroringFromPC();
        }


        /// <summary>
        /// The reverse direction: the copy runs from the removable disk into this installation.
        /// </summary>
        private void myMirroringToPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both mirroring handlers are reachable only while the parent item is enabled, which
            // the constructor prevents when running from a removable drive.
            Manager.MirroringManager.MirroringFromRemovableDisk();

        }

        /// <summary>
        /// A new Theme instance is created for each import and each export, so no theme state is
        /// kept between menu uses.
        /// </summary>
        private void myImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UI.Theme().Import();
        }

        private void myExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Export also builds its own Theme, so it shares no state with an earlier import.
            new UI.Theme().Export();
        }

        /// <summary>
        /// The components container owns the context menu strip, because the strip was created with
        /// it. Disposing the container here releases the menu before the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is null only if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// myNotifyIcon is not created in this method; it only receives its icon, its text, the
        /// context menu and the three mouse handlers. The Setting, DataEdit, theme submenu, ReBoot
        /// and Close items load their images from the resource manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrayIcon));
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mySettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.myDataEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myDataImportFromFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myMirroringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myMirroringToRemovableDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myMirroringToPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.myImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.myDonateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myRegistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.myReBootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myNotifyIcon
            // 
            this.myNotifyIcon.BalloonTipText = "Aqulina";
            this.myNotifyIcon.ContextMenuStrip = this.myContextMenuStrip;
            this.myNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("myNotifyIcon.Icon")));
            this.myNotifyIcon.Text = "Aqulina";
            this.myNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.myNotifyIcon_MouseClick);
            this.myNotifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myNotifyIcon_MouseDown);
            this.myNotifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myNotifyIcon_MouseUp);
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mySettingToolStripMenuItem,
            this.toolStripSeparator4,
            this.myDataEditToolStripMenuItem,
            this.myDataImportFromFolderToolStripMenuItem,
            this.myMirroringToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem1,
            this.toolStripSeparator5,
            this.myDonateToolStripMenuItem,
            this.myRegistToolStripMenuItem,
            this.toolStripSeparator1,
            this.myAboutToolStripMenuItem,
            this.toolStripSeparator3,
            this.myReBootToolStripMenuItem,
            this.myCloseToolStripMenuItem});
            this.myContextMenuStrip.Name = "myContextMenuStrip";
            this.myContextMenuStrip.Size = new System.Drawing.Size(185, 276);
            // 
            // mySettingToolStripMenuItem
            // 
            this.mySettingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mySettingToolStripMenuItem.Image")));
            this.mySettingToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mySettingToolStripMenuItem.Name = "mySettingToolStripMenuItem";
            this.mySettingToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.mySettingToolStripMenuItem.Text = "設定(&S)";
            this.mySettingToolStripMenuItem.Click += new System.EventHandler(this.mySettingToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            // 
            // myDataEditToolStripMenuItem
            // 
            this.myDataEditToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myDataEditToolStripMenuItem.Image")));
            this.myDataEditToolStripMenuItem.Name = "myDataEditToolStripMenuItem";
            this.myDataEditToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myDataEditToolStripMenuItem.Text = "データ編集(&E)";
            this.myDataEditToolStripMenuItem.Click += new System.EventHandler(this.myDataEditToolStripMenuItem_Click);
            // 
            // myDataImportFromFolderToolStripMenuItem
            // 
            this.myDataImportFromFolderToolStripMenuItem.Name = "myDataImportFromFolderToolStripMenuItem";
            this.myDataImportFromFolderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myDataImportFromFolderToolStripMenuItem.Text = "データ取り込み(&I)";
            this.myDataImportFromFolderToolStripMenuItem.Click += new System.EventHandler(this.myDataImportFromFolderToolStripMenuItem_Click);
            // 
            // myMirroringToolStripMenuItem
            // 
            this.myMirroringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myMirroringToRemovableDiskToolStripMenuItem,
            this.myMirroringToPCToolStripMenuItem});
            this.myMirroringToolStripMenuItem.Name = "myMirroringToolStripMenuItem";
            this.myMirroringToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myMirroringToolStripMenuItem.Text = "データ同期(&M)";
            // 
            // myMirroringToRemovableDiskToolStripMenuItem
            // 
            this.myMirroringToRemovableDiskToolStripMenuItem.Name = "myMirroringToRemovableDiskToolStripMenuItem";
            this.myMirroringToRemovableDiskToolStripMenuItem.Size = new System.Drawing.Size(388, 22);
            this.myMirroringToRemovableDiskToolStripMenuItem.Text = "このAqulinaをリムーバブルディスクへミラーリング(&P)";
            this.myMirroringToRemovableDiskToolStripMenuItem.Click += new System.EventHandler(this.myMirroringToRemovableDiskToolStripMenuItem_Click);
            // 
            // myMirroringToPCToolStripMenuItem
            // 
            this.myMirroringToPCToolStripMenuItem.Name = "myMirroringToPCToolStripMenuItem";
            this.myMirroringToPCToolStripMenuItem.Size = new System.Drawing.Size(388, 22);
            this.myMirroringToPCToolStripMenuItem.Text = "リムーバブルディスクからこのAqulinaへミラーリング(&R)";
            this.myMirroringToPCToolStripMenuItem.Click += new System.EventHandler(this.myMirroringToPCToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myImportToolStripMenuItem,
            this.myExportToolStripMenuItem});
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItem1.Text = "テーマ";
            // 
            // myImportToolStripMenuItem
            // 
            this.myImportToolStripMenuItem.Name = "myImportToolStripMenuItem";
            this.myImportToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.myImportToolStripMenuItem.Text = "インポート(&I)";
            this.myImportToolStripMenuItem.Click += new System.EventHandler(this.myImportToolStripMenuItem_Click);
            // 
            // myExportToolStripMenuItem
            // 
            this.myExportToolStripMenuItem.Name = "myExportToolStripMenuItem";
            this.myExportToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.myExportToolStripMenuItem.Text = "エクスポート(&E)";
            this.myExportToolStripMenuItem.Click += new System.EventHandler(this.myExportToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(181, 6);
            // 
            // myDonateToolStripMenuItem
            // 
            this.myDonateToolStripMenuItem.Name = "myDonateToolStripMenuItem";
            this.myDonateToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myDonateToolStripMenuItem.Text = "寄付する(&D)";
            this.myDonateToolStripMenuItem.Click += new System.EventHandler(this.myDonateToolStripMenuItem_Click);
            // 
            // myRegistToolStripMenuItem
            // 
            this.myRegistToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myRegistToolStripMenuItem.Name = "myRegistToolStripMenuItem";
            this.myRegistToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myRegistToolStripMenuItem.Text = "ユーザ登録(&U)";
            this.myRegistToolStripMenuItem.Click += new System.EventHandler(this.myRegistToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // myAboutToolStripMenuItem
            // 
            this.myAboutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myAboutToolStripMenuItem.Name = "myAboutToolStripMenuItem";
            this.myAboutToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myAboutToolStripMenuItem.Text = "Aqulinaについて(&A)";
            this.myAboutToolStripMenuItem.Click += new System.EventHandler(this.myAboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // myReBootToolStripMenuItem
            // 
            this.myReBootToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myReBootToolStripMenuItem.Image")));
            this.myReBootToolStripMenuItem.Name = "myReBootToolStripMenuItem";
            this.myReBootToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myReBootToolStripMenuItem.Text = "再起動(R)";
            this.myReBootToolStripMenuItem.Click += new System.EventHandler(this.myReBootToolStripMenuItem_Click);
            // 
            // myCloseToolStripMenuItem
            // 
            this.myCloseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myCloseToolStripMenuItem.Image")));
            this.myCloseToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.myCloseToolStripMenuItem.Name = "myCloseToolStripMenuItem";
            this.myCloseToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.myCloseToolStripMenuItem.Text = "終了(&C)";
            this.myCloseToolStripMenuItem.Click += new System.EventHandler(this.myCloseToolStripMenuItem_Click);
            // 
            // TrayIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(73, 63);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TrayIcon";
            this.Text = "Aqulina";
            this.myContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the context menu strip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem myCloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mySettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myDataEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem myAboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem myReBootToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myDonateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myRegistToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem myDataImportFromFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Parent of the two mirroring items; the constructor disables it on a removable drive.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem myMirroringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myMirroringToRemovableDiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myMirroringToPCToolStripMenuItem;
        /// <summary>
        /// The theme submenu, holding the Import and Export items; it has no click handler of its
        /// own.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem myImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    }
}
