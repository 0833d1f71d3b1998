/*
 * Lets the user edit the keyboard and mouse part of an AqulinaSettingData. The constructor builds
 * the controls and fills each of the six movement-key lists with the letters A to Z. InitializeBy
 * then copies a settings object into the controls, and Apply copies the controls back into a given
 * object, so InitializeBy must run before Apply or the key lists have no selection. The restore
 * button asks for confirmation, then reloads the controls from a newly constructed settings
 * object.
 */
using System;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page キーボードとマウス: the two hotkeys, the mouse gesture of the operation menu,
    /// the keys used with Control to move the selection, and the key switches.
    /// </summary>
    public class KeyboardSettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only boxes; label11 tells the user to click one and then press the key combination,
        /// and Apply reads the result back through HotKey.
        /// </summary>
        private Velvotec.Libraries.UI.HotKeyInputBox myHotKeyInputBox;
        private System.Windows.Forms.Label label2;
        private Velvotec.Libraries.UI.HotKeyInputBox myOperationTreeMenuHotKeyInputBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox myOperationSubMenuShowMouseKindComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// All six movement lists use DropDownList style, so the user can only pick an item already
        /// in the list; besides the constructor, selectKey is the only shown code that adds items.
        /// </summary>
        private System.Windows.Forms.ComboBox myDiamondPreviousKeyComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox myDiamondNextKeyComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox myDiamondLeftKeyComboBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox myDiamondRightKeyComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox myDiamondPageUpKeyComboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox myDiamondPageDownKeyComboBox;
        private System.Windows.Forms.CheckBox myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledDeleteItemByControlPlusDKeyCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledOpenPathByKeyCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledEditSelectionItemByKeyCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledMoveSelectionByKeyCheckBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button myRestoreButton;

        public KeyboardSettingPanel()
        {
            // Must run first: the combo boxes are created there, and the array below would
            // otherwise hold nulls.
            InitializeComponent();

            // The movement keys are chosen from the letters A to Z; the items are Keys values.
            foreach (ComboBox lComboBox in new ComboBox[] { myDiamondPreviousKeyComboBox, myDiamondNextKeyComboBox, myDiamondLeftKeyComboBox, myDiamondRightKeyComboBox, myDiamondPageUpKeyComboBox, myDiamondPageDownKeyComboBox })
            {
                // Keys.A through Keys.Z are consecutive enum values, so the increment adds 26
                // items to each list, and each list gets its own set.
                for (Keys lKey = Keys.A; lKey <= Keys.Z; lKey++)
                {
                    lComboBox.Items.Add(lKey);
                }
            }
        }

        /// <summary>
        /// Selects aKey, adding it first when the stored key is not a letter.
        /// </summary>
        private static void selectKey(ComboBox aComboBox, Keys aKey)
        {
            // Boxed Keys values compare by value, so a stored letter is selected without adding a
            // duplicate. A non-letter key such as Keys.F1 is appended after Z and stays in the
            // list for later reloads.
            if (!aComboBox.Items.Contains(aKey))
            {
                aComboBox.Items.Add(aKey);
            }
            aComboBox.SelectedItem = aKey;
        }

        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply. The combo items
        /// follow the declaration order of OperationSubMenuShowMouseKind, so the index is the value.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            myHotKeyInputBox.Initialize(aData.HotKey);
            myOperationTreeMenuHotKeyInputBox.Initialize(aData.OperationTreeMenuHotKey);
            // A stored value outside 0–3 makes SelectedIndex throw ArgumentOutOfRangeException.
            myOperationSubMenuShowMouseKindComboBox.SelectedIndex = (int)aData.OperationSubMenuShowMouseKind;

            selectKey(myDiamondPreviousKeyComboBox, aData.DiamondPreviousKey);
            selectKey(myDiamondNextKeyComboBox, aData.DiamondNextKey);
            selectKey(myDiamondLeftKeyComboBox, aData.DiamondLeftKey);
            selectKey(myDiamondRightKeyComboBox, aData.DiamondRightKey);
            selectKey(myDiamondPageUpKeyComboBox, aData.DiamondPageUpKey);
            selectKey(myDiamondPageDownKeyComboBox, aData.DiamondPageDownKey);

            myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.Checked = aData.IsEnabledControlKeyAndIAndKKeyBindItemDownUp;
            myIsEnabledDeleteItemByControlPlusDKeyCheckBox.Checked = aData.IsEnabledDeleteItemByControlPlusDKey;
            myIsEnabledOpenPathByKeyCheckBox.Checked = aData.IsEnabledOpenPathByKey;
            myIsEnabledEditSelectionItemByKeyCheckBox.Checked = aData.IsEnabledEditSelectionItemByKey;
            myIsEnabledMoveSelectionByKeyCheckBox.Checked = aData.IsEnabledMoveSelectionByKey;
        }

        /// <summary>
        /// Writes every control back into aData.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.HotKey = myHotKeyInputBox.HotKey;
            aData.OperationTreeMenuHotKey = myOperationTreeMenuHotKeyInputBox.HotKey;
            // Reverses the mapping used in InitializeBy: the third item, at index 2, becomes the
            // enum member whose value is 2.
            aData.OperationSubMenuShowMouseKind = (HotKeys.OperationSubMenuShowMouseKind)myOperationSubMenuShowMouseKindComboBox.SelectedIndex;

            // SelectedItem is null until InitializeBy has selected a key, and unboxing null to
            // Keys throws NullReferenceException.
            aData.DiamondPreviousKey = (Keys)myDiamondPreviousKeyComboBox.SelectedItem;
            aData.DiamondNextKey = (Keys)myDiamondNextKeyComboBox.SelectedItem;
            aData.DiamondLeftKey = (Keys)myDiamondLeftKeyComboBox.SelectedItem;
            aData.DiamondRightKey = (Keys)myDiamondRightKeyComboBox.SelectedItem;
            aData.DiamondPageUpKey = (Keys)myDiamondPageUpKeyComboBox.SelectedItem;
            aData.DiamondPageDownKey = (Keys)myDiamondPageDownKeyComboBox.SelectedItem;

            aData.IsEnabledControlKeyAndIAndKKeyBindItemDownUp = myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.Checked;
            aData.IsEnabledDeleteItemByControlPlusDKey = myIsEnabledDeleteItemByControlPlusDKeyCheckBox.Checked;
            aData.IsEnabledOpenPathByKey = myIsEnabledOpenPathByKeyCheckBox.Checked;
            aData.IsEnabledEditSelectionItemByKey = myIsEnabledEditSelectionItemByKeyCheckBox.Checked;
            aData.IsEnabledMoveSelectionByKey = myIsEnabledMoveSelectionByKeyCheckBox.Checked;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            // Closing the box without choosing also returns Cancel, so only OK goes on.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Only this page's controls are reset; other settings pages keep what they show.
            this.InitializeBy(lData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control while layout is suspended. TabIndex runs from top to
        /// bottom, and the restore button is anchored to the bottom-right corner so it follows the
        /// panel when it is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.myHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.label2 = new System.Windows.Forms.Label();
            this.myOperationTreeMenuHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.label3 = new System.Windows.Forms.Label();
            this.myOperationSubMenuShowMouseKindComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.myDiamondPreviousKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.myDiamondNextKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.myDiamondLeftKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.myDiamondRightKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.myDiamondPageUpKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.myDiamondPageDownKeyComboBox = new System.Windows.Forms.ComboBox();
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledOpenPathByKeyCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledEditSelectionItemByKeyCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledMoveSelectionByKeyCheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.myRestoreButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "入力フォームを表示するホットキー";
            // myHotKeyInputBox
            this.myHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myHotKeyInputBox.Location = new System.Drawing.Point(253, 15);
            this.myHotKeyInputBox.Name = "myHotKeyInputBox";
            this.myHotKeyInputBox.ReadOnly = true;
            this.myHotKeyInputBox.Size = new System.Drawing.Size(220, 19);
            this.myHotKeyInputBox.TabIndex = 0;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 46);
            this.label2.Name = "label2";
            this.label2.Text = "操作ツリーメニューを表示するホットキー";
            // myOperationTreeMenuHotKeyInputBox
            this.myOperationTreeMenuHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myOperationTreeMenuHotKeyInputBox.Location = new System.Drawing.Point(253, 43);
            this.myOperationTreeMenuHotKeyInputBox.Name = "myOperationTreeMenuHotKeyInputBox";
            this.myOperationTreeMenuHotKeyInputBox.ReadOnly = true;
            this.myOperationTreeMenuHotKeyInputBox.Size = new System.Drawing.Size(220, 19);
            this.myOperationTreeMenuHotKeyInputBox.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Text = "操作ツリーメニューを表示するマウス操作";
            // myOperationSubMenuShowMouseKindComboBox
            this.myOperationSubMenuShowMouseKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myOperationSubMenuShowMouseKindComboBox.Items.AddRange(new object[] {
            "使わない",
            "左ボタンを押したまま右ボタンを押す",
            "右ボタンを押したまま左ボタンを押す",
            "中ボタンを押す"});
            this.myOperationSubMenuShowMouseKindComboBox.Location = new System.Drawing.Point(253, 71);
            this.myOperationSubMenuShowMouseKindComboBox.Name = "myOperationSubMenuShowMouseKindComboBox";
            this.myOperationSubMenuShowMouseKindComboBox.Size = new System.Drawing.Size(220, 20);
            this.myOperationSubMenuShowMouseKindComboBox.TabIndex = 2;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 108);
            this.label4.Name = "label4";
            this.label4.Text = "Control キーと組み合わせて選択を移動するキー";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 133);
            this.label5.Name = "label5";
            this.label5.Text = "上へ";
            // myDiamondPreviousKeyComboBox
            this.myDiamondPreviousKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondPreviousKeyComboBox.Location = new System.Drawing.Point(150, 130);
            this.myDiamondPreviousKeyComboBox.Name = "myDiamondPreviousKeyComboBox";
            this.myDiamondPreviousKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondPreviousKeyComboBox.TabIndex = 3;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(250, 133);
            this.label6.Name = "label6";
            this.label6.Text = "下へ";
            // myDiamondNextKeyComboBox
            this.myDiamondNextKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondNextKeyComboBox.Location = new System.Drawing.Point(365, 130);
            this.myDiamondNextKeyComboBox.Name = "myDiamondNextKeyComboBox";
            this.myDiamondNextKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondNextKeyComboBox.TabIndex = 4;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 159);
            this.label7.Name = "label7";
            this.label7.Text = "左へ";
            // myDiamondLeftKeyComboBox
            this.myDiamondLeftKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondLeftKeyComboBox.Location = new System.Drawing.Point(150, 156);
            this.myDiamondLeftKeyComboBox.Name = "myDiamondLeftKeyComboBox";
            this.myDiamondLeftKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondLeftKeyComboBox.TabIndex = 5;
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(250, 159);
            this.label8.Name = "label8";
            this.label8.Text = "右へ";
            // myDiamondRightKeyComboBox
            this.myDiamondRightKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondRightKeyComboBox.Location = new System.Drawing.Point(365, 156);
            this.myDiamondRightKeyComboBox.Name = "myDiamondRightKeyComboBox";
            this.myDiamondRightKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondRightKeyComboBox.TabIndex = 6;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(35, 185);
            this.label9.Name = "label9";
            this.label9.Text = "ページアップ";
            // myDiamondPageUpKeyComboBox
            this.myDiamondPageUpKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondPageUpKeyComboBox.Location = new System.Drawing.Point(150, 182);
            this.myDiamondPageUpKeyComboBox.Name = "myDiamondPageUpKeyComboBox";
            this.myDiamondPageUpKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondPageUpKeyComboBox.TabIndex = 7;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(250, 185);
            this.label10.Name = "label10";
            this.label10.Text = "ページダウン";
            // myDiamondPageDownKeyComboBox
            this.myDiamondPageDownKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDiamondPageDownKeyComboBox.Location = new System.Drawing.Point(365, 182);
            this.myDiamondPageDownKeyComboBox.Name = "myDiamondPageDownKeyComboBox";
            this.myDiamondPageDownKeyComboBox.Size = new System.Drawing.Size(60, 20);
            this.myDiamondPageDownKeyComboBox.TabIndex = 8;
            // myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.AutoSize = true;
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.Location = new System.Drawing.Point(17, 220);
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.Name = "myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox";
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.TabIndex = 9;
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.Text = "Control + 上へ / 下へのキーで選択項目を上下に移動する";
            this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledDeleteItemByControlPlusDKeyCheckBox
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.AutoSize = true;
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.Location = new System.Drawing.Point(17, 244);
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.Name = "myIsEnabledDeleteItemByControlPlusDKeyCheckBox";
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.TabIndex = 10;
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.Text = "Control + D キーで選択項目を削除する";
            this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledOpenPathByKeyCheckBox
            this.myIsEnabledOpenPathByKeyCheckBox.AutoSize = true;
            this.myIsEnabledOpenPathByKeyCheckBox.Location = new System.Drawing.Point(17, 268);
            this.myIsEnabledOpenPathByKeyCheckBox.Name = "myIsEnabledOpenPathByKeyCheckBox";
            this.myIsEnabledOpenPathByKeyCheckBox.TabIndex = 11;
            this.myIsEnabledOpenPathByKeyCheckBox.Text = "キー入力でパスを開く";
            this.myIsEnabledOpenPathByKeyCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledEditSelectionItemByKeyCheckBox
            this.myIsEnabledEditSelectionItemByKeyCheckBox.AutoSize = true;
            this.myIsEnabledEditSelectionItemByKeyCheckBox.Location = new System.Drawing.Point(17, 292);
            this.myIsEnabledEditSelectionItemByKeyCheckBox.Name = "myIsEnabledEditSelectionItemByKeyCheckBox";
            this.myIsEnabledEditSelectionItemByKeyCheckBox.TabIndex = 12;
            this.myIsEnabledEditSelectionItemByKeyCheckBox.Text = "キー入力で選択項目を編集する";
            this.myIsEnabledEditSelectionItemByKeyCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledMoveSelectionByKeyCheckBox
            this.myIsEnabledMoveSelectionByKeyCheckBox.AutoSize = true;
            this.myIsEnabledMoveSelectionByKeyCheckBox.Location = new System.Drawing.Point(17, 316);
            this.myIsEnabledMoveSelectionByKeyCheckBox.Name = "myIsEnabledMoveSelectionByKeyCheckBox";
            this.myIsEnabledMoveSelectionByKeyCheckBox.TabIndex = 13;
            this.myIsEnabledMoveSelectionByKeyCheckBox.Text = "キー入力で選択を移動する";
            this.myIsEnabledMoveSelectionByKeyCheckBox.UseVisualStyleBackColor = true;
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 350);
            this.label11.Name = "label11";
            this.label11.Text = "ホットキーは入力欄をクリックしてから、割り当てるキーの組み合わせを押してください。";
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 14;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // KeyboardSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myHotKeyInputBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myOperationTreeMenuHotKeyInputBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.myOperationSubMenuShowMouseKindComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.myDiamondPreviousKeyComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.myDiamondNextKeyComboBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.myDiamondLeftKeyComboBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.myDiamondRightKeyComboBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.myDiamondPageUpKeyComboBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.myDiamondPageDownKeyComboBox);
            this.Controls.Add(this.myIsEnabledControlKeyAndIAndKKeyBindItemDownUpCheckBox);
            this.Controls.Add(this.myIsEnabledDeleteItemByControlPlusDKeyCheckBox);
            this.Controls.Add(this.myIsEnabledOpenPathByKeyCheckBox);
            this.Controls.Add(this.myIsEnabledEditSelectionItemByKeyCheckBox);
            this.Controls.Add(this.myIsEnabledMoveSelectionByKeyCheckBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "KeyboardSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
