namespace Velvotec.Applications.Aqulina.UI {
	partial class MainSearchResultForm {
		/// <summary>
		/// 必要なデザイナー変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップする。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッド。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSearchResultForm));
			this.myListBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.myListBoxExecuteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.myEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myFolderOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myCopyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.myDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myListBox = new MainSearchResultListBox();
			this.myListBoxContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// myListBoxContextMenuStrip
			// 
			this.myListBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.myListBoxExecuteToolStripMenuItem,
			this.toolStripSeparator1,
			this.myEditToolStripMenuItem,
			this.myFolderOpenToolStripMenuItem,
			this.myCopyPathToolStripMenuItem,
			this.toolStripSeparator2,
			this.myDeleteToolStripMenuItem});
			this.myListBoxContextMenuStrip.Name = "myListBoxContextMenuStrip";
			this.myListBoxContextMenuStrip.Size = new System.Drawing.Size(213, 126);
			// 
			// myListBoxExecuteToolStripMenuItem
			// 
			this.myListBoxExecuteToolStripMenuItem.Name = "myListBoxExecuteToolStripMenuItem";
			this.myListBoxExecuteToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.myListBoxExecuteToolStripMenuItem.Text = "実行(&C)";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(209, 6);
			// 
			// myEditToolStripMenuItem
			// 
			this.myEditToolStripMenuItem.Name = "myEditToolStripMenuItem";
			this.myEditToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.myEditToolStripMenuItem.Text = "編集(&E)";
			this.myEditToolStripMenuItem.Click += new System.EventHandler(this.myEditToolStripMenuItem_Click);
			// 
			// myFolderOpenToolStripMenuItem
			// 
			this.myFolderOpenToolStripMenuItem.Name = "myFolderOpenToolStripMenuItem";
			this.myFolderOpenToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.myFolderOpenToolStripMenuItem.Text = "フォルダを開く(&F)";
			this.myFolderOpenToolStripMenuItem.Click += new System.EventHandler(this.myFolderOpenToolStripMenuItem_Click);
			// 
			// myCopyPathToolStripMenuItem
			// 
			this.myCopyPathToolStripMenuItem.Name = "myCopyPathToolStripMenuItem";
			this.myCopyPathToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.myCopyPathToolStripMenuItem.Text = "パスをコピー(&C)";
			this.myCopyPathToolStripMenuItem.Click += new System.EventHandler(this.myCopyPathToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(209, 6);
			// 
			// myDeleteToolStripMenuItem
			// 
			this.myDeleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myDeleteToolStripMenuItem.Image")));
			this.myDeleteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myDeleteToolStripMenuItem.Name = "myDeleteToolStripMenuItem";
			this.myDeleteToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.myDeleteToolStripMenuItem.Text = "削除(&D)";
			this.myDeleteToolStripMenuItem.Click += new System.EventHandler(this.myDeleteToolStripMenuItem_Click);
			// 
			// myListBox
			// 
			this.myListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.myListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.myListBox.CausesValidation = false;
			this.myListBox.ContextMenuStrip = this.myListBoxContextMenuStrip;
			this.myListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.myListBox.EnabledSizeLock = false;
			this.myListBox.EnableResizeRedraw = false;
			this.myListBox.IsEnableDrawing = true;
			this.myListBox.ItemHeight = 12;
			this.myListBox.Location = new System.Drawing.Point(3, 3);
			this.myListBox.Margin = new System.Windows.Forms.Padding(2);
			this.myListBox.Name = "myListBox";
			this.myListBox.Size = new System.Drawing.Size(146, 86);
			this.myListBox.TabIndex = 0;
			this.myListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myListBox_MouseDoubleClick);
			this.myListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.myListBox_MouseClick);
			// 
			// MainSearchResultForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(150, 100);
			this.ControlBox = false;
			this.Controls.Add(this.myListBox);
			this.ForeColor = System.Drawing.Color.Magenta;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainSearchResultForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MainSearchResultForm";
			this.TransparencyKey = System.Drawing.Color.Magenta;
			this.Load += new System.EventHandler(this.MainSearchResultForm_Load);
			this.myListBoxContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private MainSearchResultListBox myListBox;
		private System.Windows.Forms.ContextMenuStrip myListBoxContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem myListBoxExecuteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem myEditToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem myFolderOpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem myCopyPathToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem myDeleteToolStripMenuItem;
	}
}
