/*
 * Shows the extension hotkey list in a two-column ListView and lets the user add, edit, delete,
 * clear, reorder and reset its rows. Rows are built from HotKeyItem2 objects. The constructor and
 * Initialize() build them from Manager.Settings, and Initialize(list) from a given list. Each
 * row's Tag keeps the object, cell 0 shows its HotKey text and cell 1 its OperationFullPath. Add
 * and Edit both go through HotKeyItemInputForm as a modal dialog and report exceptions through
 * Manager.ShowExceptionMessage. The handlers change only rows, and Apply is the one method here
 * that writes a settings list, in display order.
 */
using System;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Collections;
using Velvotec.Applications.Aqulina.HotKeys;
using System.ComponentModel;
using System.Drawing;

namespace Velvotec.Applications.Aqulina.Data
{
	/// <summary>
	/// Settings page for the hotkey list. Each row's Tag holds its HotKeyItem2, and Apply reads
	/// rows back from the Tag alone.
	/// </summary>
	public class HotKeyExtensionSettingPanel : UserControl
	{
        private IContainer components;
        private Label label1;
        private Button myAddButton;
        private Button myDeleteButton;
        private Button myClearButton;
        /// <summary>
        /// The designer turns MultiSelect and HideSelection off, and the delete, edit and move
        /// handlers below rely on that.
        /// </summary>
        private ListView myListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button myEditButton;
        private Button myMoveItemPreviousButton;
        private Button myMoveItemNextButton;
        private Button myResetButton;

        /// <summary>
        /// Builds rows straight from Manager.Settings, so a new panel shows the current hotkeys
        /// without a call to Initialize.
        /// </summary>
        public HotKeyExtensionSettingPanel()
        {
            InitializeComponent();

            // Sub-item cells only show as columns in Details view, so without it only cell 0 would
            // appear.
            myListView.View = View.Details;
            myListView.Update();
            // The designer already adds the two columns. Clearing first keeps exactly two, so
            // SubItems[1] lines up with the second column.
            myListView.Columns.Clear();
            // Header texts and widths repeat the designer's 120 and 300.
            myListView.Columns.Add("ホットキー", 120, HorizontalAlignment.Left);
            myListView.Columns.Add("オペレーションアイテム", 300, HorizontalAlignment.Left);
            foreach (HotKeyItem2 item in Manager.Settings.ExtensionHotKeyItems) {
                ListViewItem viewItem = new ListViewItem();
                viewItem.Tag = item;

                // SubItems[0] always exists, because it is the row's own text. Only the second
                // cell has to be appended.
                myListView.Items.Add(viewItem);
                // Replacing cell 0 and setting its Text makes the key the row's own text in the
                // first column.
                viewItem.SubItems[0] = new ListViewItem.ListViewSubItem();
                viewItem.SubItems[0].Text = item.HotKey.ToString();
                viewItem.SubItems.Add(new ListViewItem.ListViewSubItem());
                viewItem.SubItems[1].Text = item.OperationFullPath;
            }
        }

        /// <summary>
        /// Changes only the view. Settings stay as they were until Apply copies the rows back.
        /// </summary>
        private void myClearButton_Click(object sender, EventArgs e)
        {
            // Calling Apply after this empties the stored hotkey list.
            myListView.Items.Clear();
        }

        /// <summary>
        /// A removed row's HotKeyItem2 is no longer among the Tags that Apply reads.
        /// </summary>
        private void myDeleteButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected.
            if (0 < myListView.SelectedItems.Count) {
                myListView.Items.Remove(myListView.SelectedItems[0]);
            }
        }

        private void myAddButton_Click(object sender, EventArgs e)
        {
            try {
                using HotKeyItemInputForm inputForm = new HotKeyItemInputForm();
                // On Cancel no row is added and nothing else changes.
                if (inputForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The row is built only after OK, so its Tag is the form's HotKeyItem as the
                // dialog left it.
                ListViewItem viewItem = new ListViewItem();
                viewItem.Tag = inputForm.HotKeyItem;

                // After Clear, the two Adds create cells 0 and 1, and the two assignments below
                // then replace those same cells with sub-items owned by this row.
                viewItem.SubItems.Clear();

                viewItem.SubItems.Add(inputForm.HotKeyItem.HotKey.ToString());
                viewItem.SubItems.Add(inputForm.HotKeyItem.OperationFullPath);

                viewItem.SubItems[0] = new ListViewItem.ListViewSubItem(viewItem, inputForm.HotKeyItem.HotKey.ToString());
                viewItem.SubItems[1] = new ListViewItem.ListViewSubItem(viewItem, inputForm.HotKeyItem.OperationFullPath);
                // New rows go to the end, so a new hotkey comes last in stored order unless it is
                // moved.
                myListView.Items.Add(viewItem);
            } catch (Exception ex) {
                // Items.Add is the last step in the try, so on any exception the list stays as it
                // was.
                Manager.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Reloads from the current settings and drops any row changes that Apply has not yet
        /// stored.
        /// </summary>
        public void Initialize()
        {
            Initialize(Manager.Settings.ExtensionHotKeyItems);
        }

        /// <summary>
        /// Clears first, so a second call replaces rows rather than doubling them. Rows keep the
        /// list's order, and the list itself is not kept, only its items through each row's Tag.
        /// </summary>
        public void Initialize(List<HotKeyItem2> someItems)
        {
            myListView.Items.Clear();
            foreach (HotKeyItem2 item in someItems)
            {
                ListViewItem viewItem = new ListViewItem();
                viewItem.Tag = item;

                myListView.Items.Add(viewItem);
                viewItem.SubItems[0] = new ListViewItem.ListViewSubItem();
                viewItem.SubItems[0].Text = item.HotKey.ToString();
                viewItem.SubItems.Add(new ListViewItem.ListViewSubItem());
                viewItem.SubItems[1].Text = item.OperationFullPath;
            }
        }
        /// <summary>
        /// Stored order is display order, so the up and down buttons decide hotkey order. Every
        /// row's Tag must be a HotKeyItem2, or the cast throws.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            // Rows are copied one to one into the emptied list, so duplicate keys in the view stay
            // duplicate in settings.
            aData.ExtensionHotKeyItems.Clear();
            foreach (ListViewItem item in myListView.Items) {
                // The stored list receives the same HotKeyItem2 references the rows hold.
                aData.ExtensionHotKeyItems.Add((HotKeyItem2)item.Tag);
            }
        }

        private void myEditButton_Click(object sender, EventArgs e)
        {
            try {
                // Edits only the first selected row, and does nothing when none is selected.
                if (0 == myListView.SelectedItems.Count) { return; }
                ListViewItem selectedItem = myListView.SelectedItems[0];
                using HotKeyItemInputForm inputForm = new HotKeyItemInputForm();
                // The dialog starts from the selected row's item, and on Cancel that row is left
                // untouched.
                inputForm.Initialize((HotKeyItem2)selectedItem.Tag);
                if (inputForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }


                HotKeyItem2 item = inputForm.HotKeyItem;
                // A new row is built rather than changing cells in place, and its cells are filled
                // the same way as in Initialize.
                ListViewItem viewItem = new ListViewItem();
                viewItem.Tag = item;

                viewItem.SubItems[0] = new ListViewItem.ListViewSubItem();
                viewItem.SubItems[0].Text = item.HotKey.ToString();
                viewItem.SubItems.Add(new ListViewItem.ListViewSubItem());
                viewItem.SubItems[1].Text = item.OperationFullPath;

                // Swapping in a new row at the same index keeps the row's place in the list.
                myListView.Items[selectedItem.Index] = viewItem;
            } catch (Exception ex) {
                Manager.ShowExceptionMessage(ex);
            }
        }

        private void myListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does the same as the Edit button.
        /// </summary>
        private void myListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try {
                if (0 == myListView.SelectedItems.Count) { return; }
                ListViewItem selectedItem = myListView.SelectedItems[0];
                using HotKeyItemInputForm inputForm = new HotKeyItemInputForm();
                inputForm.Initialize((HotKeyItem2)selectedItem.Tag);
                if (inputForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }


                HotKeyItem2 item = inputForm.HotKeyItem;
                ListViewItem viewItem = new ListViewItem();
                viewItem.Tag = item;

                viewItem.SubItems[0] = new ListViewItem.ListViewSubItem();
                viewItem.SubItems[0].Text = item.HotKey.ToString();
                viewItem.SubItems.Add(new ListViewItem.ListViewSubItem());
                viewItem.SubItems[1].Text = item.OperationFullPath;

                myListView.Items[selectedItem.Index] = viewItem;
            } catch (Exception ex) {
                Manager.ShowExceptionMessage(ex);
            }
        }

        

        private void myMoveItemPreviousButton_Click(object sender, EventArgs e)
        {
            // Returns with nothing selected, and for the top row, which cannot move up.
            if (myListView.SelectedIndices.Count == 0 || myListView.SelectedIndices[0] == 0) {
                return;
            }

            // Index is read before Remove, because the removed row no longer appears in
            // SelectedIndices. Example: row 3 is removed and reinserted at 2.
            ListViewItem item = myListView.SelectedItems[0];
            int index = myListView.SelectedIndices[0];
            myListView.Items.Remove(item);
            myListView.Items.Insert(index - 1, item);
            
            // Reselecting the moved row lets repeated clicks keep moving it. HideSelection is off,
            // so the row stays highlighted.
            myListView.SelectedItems.Clear();
            myListView.SelectedIndices.Add(index - 1);
        }

        private void myMoveItemNextButton_Click(object sender, EventArgs e)
        {
            // Returns with nothing selected, and for the last row, which cannot move down.
            if (myListView.SelectedIndices.Count == 0 || myListView.SelectedIndices[0] == myListView.Items.Count - 1) {
                return;
            }
            // As with the up button, index is taken before Remove. Example: rows A B C D with B
            // selected at 1; removing B leaves A C D, and inserting at 2 gives A C B D. With a
            // single row, index 0 equals Count - 1, so the guard above returns.
            ListViewItem item = myListView.SelectedItems[0];
            int index = myListView.SelectedIndices[0];
            myListView.Items.Remove(item);
            myListView.Items.Insert(index + 1, item);

            // Reselecting at index + 1 keeps the moved row selected for the next click, as in the
            // up handler.
            myListView.SelectedItems.Clear();
            myListView.SelectedIndices.Add(index + 1);
        }

        private void myResetButton_Click(object sender, EventArgs e)
        {
            // Only Cancel returns. Closing an OKCancel box without choosing also counts as Cancel.
            DialogResult result = MessageBox.Show("このページの値を規定値へ戻します。\r\nよろしいですか？", "確認",  MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel) { return; }
            // A new settings object supplies the default hotkey list. Only the rows change, so
            // Apply must still run for the defaults to be stored.
            AqulinaSettingData data = new AqulinaSettingData(Manager.CurrentDirectory);
            Initialize(data.ExtensionHotKeyItems);
            
        }


        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // The container is disposed only on an explicit Dispose call, and base.Dispose then
            // releases the control along with its child controls.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.myAddButton = new System.Windows.Forms.Button();
            this.myDeleteButton = new System.Windows.Forms.Button();
            this.myClearButton = new System.Windows.Forms.Button();
            this.myListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.myEditButton = new System.Windows.Forms.Button();
            this.myMoveItemPreviousButton = new System.Windows.Forms.Button();
            this.myMoveItemNextButton = new System.Windows.Forms.Button();
            this.myResetButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 48);
            this.label1.TabIndex = 0;
            this.label1.Text = "オペレーションアイテムを実行するホットキーを設定します。\r\n\r\n例えば選択中のテキストをホットキーで検索したり、\r\nアプリケーションを起動できるよ" +
                "うになります。";
            // 
            // myAddButton
            // 
            this.myAddButton.Location = new System.Drawing.Point(28, 101);
            this.myAddButton.Name = "myAddButton";
            this.myAddButton.Size = new System.Drawing.Size(75, 23);
            this.myAddButton.TabIndex = 0;
            this.myAddButton.Text = "追加(&A)";
            this.myAddButton.UseVisualStyleBackColor = true;
            this.myAddButton.Click += new System.EventHandler(this.myAddButton_Click);
            // 
            // myDeleteButton
            // 
            this.myDeleteButton.Location = new System.Drawing.Point(190, 101);
            this.myDeleteButton.Name = "myDeleteButton";
            this.myDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.myDeleteButton.TabIndex = 3;
            this.myDeleteButton.Text = "削除(&D)";
            this.myDeleteButton.UseVisualStyleBackColor = true;
            this.myDeleteButton.Click += new System.EventHandler(this.myDeleteButton_Click);
            // 
            // myClearButton
            // 
            this.myClearButton.Location = new System.Drawing.Point(271, 101);
            this.myClearButton.Name = "myClearButton";
            this.myClearButton.Size = new System.Drawing.Size(93, 23);
            this.myClearButton.TabIndex = 4;
            this.myClearButton.Text = "すべて消去(&C)";
            this.myClearButton.UseVisualStyleBackColor = true;
            this.myClearButton.Click += new System.EventHandler(this.myClearButton_Click);
            // 
            // myListView
            // 
            this.myListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.myListView.FullRowSelect = true;
            this.myListView.GridLines = true;
            this.myListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.myListView.HideSelection = false;
            this.myListView.Location = new System.Drawing.Point(28, 130);
            this.myListView.MultiSelect = false;
            this.myListView.Name = "myListView";
            this.myListView.Size = new System.Drawing.Size(386, 366);
            this.myListView.TabIndex = 5;
            this.myListView.UseCompatibleStateImageBehavior = false;
            this.myListView.View = System.Windows.Forms.View.Details;
            this.myListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myListView_MouseDoubleClick);
            this.myListView.SelectedIndexChanged += new System.EventHandler(this.myListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ホットキー";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "オペレーションアイテム";
            this.columnHeader2.Width = 300;
            // 
            // myEditButton
            // 
            this.myEditButton.Location = new System.Drawing.Point(109, 101);
            this.myEditButton.Name = "myEditButton";
            this.myEditButton.Size = new System.Drawing.Size(75, 23);
            this.myEditButton.TabIndex = 2;
            this.myEditButton.Text = "編集(&E)";
            this.myEditButton.UseVisualStyleBackColor = true;
            this.myEditButton.Click += new System.EventHandler(this.myEditButton_Click);
            // 
            // myMoveItemPreviousButton
            // 
            this.myMoveItemPreviousButton.Location = new System.Drawing.Point(3, 210);
            this.myMoveItemPreviousButton.Name = "myMoveItemPreviousButton";
            this.myMoveItemPreviousButton.Size = new System.Drawing.Size(21, 23);
            this.myMoveItemPreviousButton.TabIndex = 7;
            this.myMoveItemPreviousButton.Text = "▲";
            this.myMoveItemPreviousButton.UseVisualStyleBackColor = true;
            this.myMoveItemPreviousButton.Click += new System.EventHandler(this.myMoveItemPreviousButton_Click);
            // 
            // myMoveItemNextButton
            // 
            this.myMoveItemNextButton.Location = new System.Drawing.Point(3, 253);
            this.myMoveItemNextButton.Name = "myMoveItemNextButton";
            this.myMoveItemNextButton.Size = new System.Drawing.Size(21, 23);
            this.myMoveItemNextButton.TabIndex = 8;
            this.myMoveItemNextButton.Text = "▼";
            this.myMoveItemNextButton.UseVisualStyleBackColor = true;
            this.myMoveItemNextButton.Click += new System.EventHandler(this.myMoveItemNextButton_Click);
            // 
            // myResetButton
            // 
            this.myResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myResetButton.Location = new System.Drawing.Point(305, 502);
            this.myResetButton.Name = "myResetButton";
            this.myResetButton.Size = new System.Drawing.Size(115, 23);
            this.myResetButton.TabIndex = 13;
            this.myResetButton.Text = "規定値へ戻す(&R)";
            this.myResetButton.UseVisualStyleBackColor = true;
            this.myResetButton.Click += new System.EventHandler(this.myResetButton_Click);
            // 
            // HotKeyExtensionSettingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myResetButton);
            this.Controls.Add(this.myMoveItemNextButton);
            this.Controls.Add(this.myMoveItemPreviousButton);
            this.Controls.Add(this.myEditButton);
            this.Controls.Add(this.myListView);
            this.Controls.Add(this.myClearButton);
            this.Controls.Add(this.myDeleteButton);
            this.Controls.Add(this.myAddButton);
            this.Controls.Add(this.label1);
            this.Name = "HotKeyExtensionSettingPanel";
            this.Size = new System.Drawing.Size(434, 537);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
        #endregion
	}
}
