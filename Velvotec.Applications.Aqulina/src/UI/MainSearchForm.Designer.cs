using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.UI
{
    partial class MainSearchForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースを破棄する
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄するかどうか</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナで生成されるコントロールの初期化
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            var resources = new ComponentResourceManager( typeof( MainSearchForm ) );
            this.myTextBox = new TextBox();
            this.myFormMenuStrip = new ContextMenuStrip( this.components );
            this.myMinimumToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mySettingToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.myDataEditToolStripMenuItem = new ToolStripMenuItem();
            this.myDataImportFromFolderToolStripMenuItem = new ToolStripMenuItem();
            this.myMirroringToolStripMenuItem = new ToolStripMenuItem();
            this.myMirroringToRemovableDiskToolStripMenuItem = new ToolStripMenuItem();
            this.myMirroringToPCToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.myAboutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.myReBootToolStripMenuItem = new ToolStripMenuItem();
            this.myCloseToolStripMenuItem = new ToolStripMenuItem();
            this.myFormMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // myTextBox
            //
            this.myTextBox.AllowDrop = true;
            this.myTextBox.Anchor = AnchorStyles.None;
            this.myTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.myTextBox.ContextMenuStrip = this.myFormMenuStrip;
            this.myTextBox.ImeMode = ImeMode.Off;
            this.myTextBox.Location = new Point( 12, 12 );
            this.myTextBox.Name = "myTextBox";
            this.myTextBox.Size = new Size( 100, 19 );
            this.myTextBox.TabIndex = 0;
            this.myTextBox.VisibleChanged += new System.EventHandler( this.myTextBox_VisibleChanged );
            this.myTextBox.DragDrop += new DragEventHandler( this.myTextBox_DragDrop );
            this.myTextBox.Enter += new System.EventHandler( this.myTextBox_Enter );
            //
            // myFormMenuStrip
            //
            this.myFormMenuStrip.Items.AddRange( new ToolStripItem[] {
                this.myMinimumToolStripMenuItem,
                this.toolStripSeparator1,
                this.mySettingToolStripMenuItem,
                this.toolStripSeparator2,
                this.myDataEditToolStripMenuItem,
                this.myDataImportFromFolderToolStripMenuItem,
                this.myMirroringToolStripMenuItem,
                this.toolStripSeparator3,
                this.myAboutToolStripMenuItem,
                this.toolStripSeparator4,
                this.myReBootToolStripMenuItem,
                this.myCloseToolStripMenuItem } );
            this.myFormMenuStrip.Name = "myFormMenuStrip";
            this.myFormMenuStrip.Size = new Size( 221, 204 );
            //
            // myMinimumToolStripMenuItem
            //
            this.myMinimumToolStripMenuItem.Name = "myMinimumToolStripMenuItem";
            this.myMinimumToolStripMenuItem.Size = new Size( 220, 22 );
            this.myMinimumToolStripMenuItem.Text = "最小化(&M)";
            this.myMinimumToolStripMenuItem.Click += new System.EventHandler( this.myFormHideToolStripMenuItem_Click );
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size( 217, 6 );
            //
            // mySettingToolStripMenuItem
            //
            this.mySettingToolStripMenuItem.Name = "mySettingToolStripMenuItem";
            this.mySettingToolStripMenuItem.Size = new Size( 220, 22 );
            this.mySettingToolStripMenuItem.Text = "設定(&S)";
            this.mySettingToolStripMenuItem.Click += new System.EventHandler( this.mySettingToolStripMenuItem_Click );
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size( 217, 6 );
            //
            // myDataEditToolStripMenuItem
            //
            this.myDataEditToolStripMenuItem.Name = "myDataEditToolStripMenuItem";
            this.myDataEditToolStripMenuItem.Size = new Size( 220, 22 );
            this.myDataEditToolStripMenuItem.Text = "データ編集(&E)";
            this.myDataEditToolStripMenuItem.Click += new System.EventHandler( this.myDataEditToolStripMenuItem_Click );
            //
            // myDataImportFromFolderToolStripMenuItem
            //
            this.myDataImportFromFolderToolStripMenuItem.Name = "myDataImportFromFolderToolStripMenuItem";
            this.myDataImportFromFolderToolStripMenuItem.Size = new Size( 220, 22 );
            this.myDataImportFromFolderToolStripMenuItem.Text = "データ取り込み(&I)";
            this.myDataImportFromFolderToolStripMenuItem.Click += new System.EventHandler( this.myDataImportFromFolderToolStripMenuItem_Click );
            //
            // myMirroringToolStripMenuItem
            //
            this.myMirroringToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] {
                this.myMirroringToRemovableDiskToolStripMenuItem,
                this.myMirroringToPCToolStripMenuItem } );
            this.myMirroringToolStripMenuItem.Name = "myMirroringToolStripMenuItem";
            this.myMirroringToolStripMenuItem.Size = new Size( 220, 22 );
            this.myMirroringToolStripMenuItem.Text = "データ同期(&D)";
            //
            // myMirroringToRemovableDiskToolStripMenuItem
            //
            this.myMirroringToRemovableDiskToolStripMenuItem.Name = "myMirroringToRemovableDiskToolStripMenuItem";
            this.myMirroringToRemovableDiskToolStripMenuItem.Size = new Size( 492, 22 );
            this.myMirroringToRemovableDiskToolStripMenuItem.Text = "このAqulinaからリムーバブルディスクへミラーリング(&P)";
            this.myMirroringToRemovableDiskToolStripMenuItem.Click += new System.EventHandler( this.myMirroringToRemovableDiskToolStripMenuItem_Click );
            //
            // myMirroringToPCToolStripMenuItem
            //
            this.myMirroringToPCToolStripMenuItem.Name = "myMirroringToPCToolStripMenuItem";
            this.myMirroringToPCToolStripMenuItem.Size = new Size( 492, 22 );
            this.myMirroringToPCToolStripMenuItem.Text = "リムーバブルディスクからこのAqulinaへミラーリング(&R)";
            this.myMirroringToPCToolStripMenuItem.Click += new System.EventHandler( this.myMirroringToPCToolStripMenuItem_Click );
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size( 217, 6 );
            //
            // myAboutToolStripMenuItem
            //
            this.myAboutToolStripMenuItem.Name = "myAboutToolStripMenuItem";
            this.myAboutToolStripMenuItem.Size = new Size( 220, 22 );
            this.myAboutToolStripMenuItem.Text = "Aqulinaについて(&A)";
            this.myAboutToolStripMenuItem.Click += new System.EventHandler( this.myAboutToolStripMenuItem_Click );
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size( 217, 6 );
            //
            // myReBootToolStripMenuItem
            //
            this.myReBootToolStripMenuItem.Name = "myReBootToolStripMenuItem";
            this.myReBootToolStripMenuItem.Size = new Size( 220, 22 );
            this.myReBootToolStripMenuItem.Text = "再起動(&R)";
            this.myReBootToolStripMenuItem.Click += new System.EventHandler( this.myReBootToolStripMenuItem_Click );
            //
            // myCloseToolStripMenuItem
            //
            this.myCloseToolStripMenuItem.Name = "myCloseToolStripMenuItem";
            this.myCloseToolStripMenuItem.Size = new Size( 220, 22 );
            this.myCloseToolStripMenuItem.Text = "終了(&C)";
            this.myCloseToolStripMenuItem.Click += new System.EventHandler( this.myCloseToolStripMenuItem_Click );
            //
            // MainSearchForm
            //
            this.AutoScaleDimensions = new SizeF( 6F, 12F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 293, 254 );
            this.ContextMenuStrip = this.myFormMenuStrip;
            this.ControlBox = false;
            this.Controls.Add( this.myTextBox );
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject( "$this.Icon" );
            this.MinimumSize = new Size( 150, 30 );
            this.Name = "MainSearchForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Aqulina";
            this.TopMost = true;
            this.TransparencyKey = Color.Magenta;
            this.Load += new System.EventHandler( this.MainSearchForm_Load );
            this.myFormMenuStrip.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private TextBox myTextBox;
        private ToolStripMenuItem myMinimumToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mySettingToolStripMenuItem;
        private ToolStripMenuItem myDataEditToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem myAboutToolStripMenuItem;
        private ToolStripMenuItem myReBootToolStripMenuItem;
        private ToolStripMenuItem myCloseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ContextMenuStrip myFormMenuStrip;
        private ToolStripMenuItem myDataImportFromFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem myMirroringToolStripMenuItem;
        private ToolStripMenuItem myMirroringToRemovableDiskToolStripMenuItem;
        private ToolStripMenuItem myMirroringToPCToolStripMenuItem;
    }
}
