/*
 * A settings page copies display options between an AqulinaSettingData and its controls.
 * InitializeBy fills the controls, Apply writes them back, and the restore button refills them
 * from a newly constructed settings object. The location-kind index and the enum value are cast to
 * each other in both directions, so the combo items must keep the enum's order. Changing the
 * selected kind enables the X/Y boxes only for the manual kind. Because InitializeBy sets
 * SelectedIndex, loading settings can run that handler as well.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page 表示2: where the input form appears, whether it stays on top and follows the
    /// result list, and the transparency of the forms.
    /// </summary>
    public class Hyoji2SettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox myWindowShowLocationKindComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown myShowLocationXNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown myShowLocationYNumericUpDown;
        private System.Windows.Forms.CheckBox myIsShowScreenByMouseLocationCheckBox;
        private System.Windows.Forms.CheckBox myIsTopMostMainSearchFormCheckBox;
        private System.Windows.Forms.CheckBox myEnabledAdjustMainSearchFormByResultListCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledInputFormTransparentCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown myFormTransparentLevelNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown myTextInputFormTransparentLevelNumericUpDown;
        private System.Windows.Forms.Button myRestoreButton;

        public Hyoji2SettingPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply. The location combo
        /// lists WindowShowLocationKind in declaration order, so the index is the value.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            // Setting SelectedIndex raises SelectedIndexChanged only when the index actually
            // changes. A stored kind outside 0–2 makes this setter throw
            // ArgumentOutOfRangeException.
            myWindowShowLocationKindComboBox.SelectedIndex = (int)aData.WindowShowLocationKind;
            // For the kinds other than Manual this is the point worked out now (screen centre or
            // cursor), which those kinds ignore anyway.
            Point lLocation = aData.ShowLocation;
            // NumericUpDown.Value throws outside Minimum–Maximum, so each coordinate must lie
            // between -10000 and 10000.
            myShowLocationXNumericUpDown.Value = lLocation.X;
            myShowLocationYNumericUpDown.Value = lLocation.Y;
            myIsShowScreenByMouseLocationCheckBox.Checked = aData.IsShowScreenByMouseLocation;
            myIsTopMostMainSearchFormCheckBox.Checked = aData.IsTopMostMainSearchForm;
            myEnabledAdjustMainSearchFormByResultListCheckBox.Checked = aData.EnabledAdjustMainSearchFormByResultList;
            myIsEnabledInputFormTransparentCheckBox.Checked = aData.IsEnabledInputFormTransparent;
            // Both levels must be at least 10, the boxes' Minimum, or these setters throw.
            myFormTransparentLevelNumericUpDown.Value = aData.FormTransparentLevel;
            myTextInputFormTransparentLevelNumericUpDown.Value = aData.TextInputFormTransparentLevel;
        }

        /// <summary>
        /// Writes every control back into aData. ShowLocation is always stored; its getter uses it
        /// for the manual kind only.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.WindowShowLocationKind = (UI.WindowShowLocationKind)myWindowShowLocationKindComboBox.SelectedIndex;
            // Example: with the mouse kind selected, the disabled boxes still hold the point
            // InitializeBy read, so that computed point is what gets stored here.
            aData.ShowLocation = new Point((int)myShowLocationXNumericUpDown.Value, (int)myShowLocationYNumericUpDown.Value);
            aData.IsShowScreenByMouseLocation = myIsShowScreenByMouseLocationCheckBox.Checked;
            aData.IsTopMostMainSearchForm = myIsTopMostMainSearchFormCheckBox.Checked;
            aData.EnabledAdjustMainSearchFormByResultList = myEnabledAdjustMainSearchFormByResultListCheckBox.Checked;
            aData.IsEnabledInputFormTransparent = myIsEnabledInputFormTransparentCheckBox.Checked;
            // The ranges of 10–255 keep these conversions within byte.
            aData.FormTransparentLevel = (byte)myFormTransparentLevelNumericUpDown.Value;
            aData.TextInputFormTransparentLevel = (byte)myTextInputFormTransparentLevelNumericUpDown.Value;
        }

        /// <summary>
        /// The point can be edited only for 指定した位置 (Manual).
        /// </summary>
        private void myWindowShowLocationKindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Manual is index 0 (指定した位置), so choosing index 0 enables both boxes and index 1 or 2
            // greys them out.
            bool lIsManual = myWindowShowLocationKindComboBox.SelectedIndex == (int)UI.WindowShowLocationKind.Manual;
            myShowLocationXNumericUpDown.Enabled = lIsManual;
            myShowLocationYNumericUpDown.Enabled = lIsManual;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            // Closing the message box also returns Cancel, so only OK goes on to reset the page.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Only this page's controls change here. If the kind index differs from the current
            // one, the handler also updates the X/Y enabled state.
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
        /// BeginInit and EndInit on the four number boxes defer their range checks until Minimum,
        /// Maximum and Value are all set. Negative coordinates are allowed so that a point on a
        /// screen left of or above the primary one can be entered. The transparency boxes start at
        /// their minimum of 10 and step by 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.myWindowShowLocationKindComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.myShowLocationXNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.myShowLocationYNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myIsShowScreenByMouseLocationCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsTopMostMainSearchFormCheckBox = new System.Windows.Forms.CheckBox();
            this.myEnabledAdjustMainSearchFormByResultListCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledInputFormTransparentCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.myFormTransparentLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.myTextInputFormTransparentLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myShowLocationXNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myShowLocationYNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormTransparentLevelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTextInputFormTransparentLevelNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "入力フォームを表示する位置";
            // myWindowShowLocationKindComboBox
            this.myWindowShowLocationKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myWindowShowLocationKindComboBox.Items.AddRange(new object[] {
            "指定した位置",
            "マウスの位置",
            "画面の中央"});
            this.myWindowShowLocationKindComboBox.Location = new System.Drawing.Point(233, 15);
            this.myWindowShowLocationKindComboBox.Name = "myWindowShowLocationKindComboBox";
            this.myWindowShowLocationKindComboBox.Size = new System.Drawing.Size(160, 20);
            this.myWindowShowLocationKindComboBox.TabIndex = 0;
            this.myWindowShowLocationKindComboBox.SelectedIndexChanged += new System.EventHandler(this.myWindowShowLocationKindComboBox_SelectedIndexChanged);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 45);
            this.label2.Name = "label2";
            this.label2.Text = "指定した位置の座標";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(215, 45);
            this.label3.Name = "label3";
            this.label3.Text = "X";
            // myShowLocationXNumericUpDown
            this.myShowLocationXNumericUpDown.Location = new System.Drawing.Point(233, 43);
            this.myShowLocationXNumericUpDown.Maximum = 10000;
            this.myShowLocationXNumericUpDown.Minimum = -10000;
            this.myShowLocationXNumericUpDown.Name = "myShowLocationXNumericUpDown";
            this.myShowLocationXNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myShowLocationXNumericUpDown.TabIndex = 1;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(315, 45);
            this.label4.Name = "label4";
            this.label4.Text = "Y";
            // myShowLocationYNumericUpDown
            this.myShowLocationYNumericUpDown.Location = new System.Drawing.Point(333, 43);
            this.myShowLocationYNumericUpDown.Maximum = 10000;
            this.myShowLocationYNumericUpDown.Minimum = -10000;
            this.myShowLocationYNumericUpDown.Name = "myShowLocationYNumericUpDown";
            this.myShowLocationYNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myShowLocationYNumericUpDown.TabIndex = 2;
            // myIsShowScreenByMouseLocationCheckBox
            this.myIsShowScreenByMouseLocationCheckBox.AutoSize = true;
            this.myIsShowScreenByMouseLocationCheckBox.Location = new System.Drawing.Point(17, 75);
            this.myIsShowScreenByMouseLocationCheckBox.Name = "myIsShowScreenByMouseLocationCheckBox";
            this.myIsShowScreenByMouseLocationCheckBox.TabIndex = 3;
            this.myIsShowScreenByMouseLocationCheckBox.Text = "画面の中央に表示するとき、マウスのある画面に表示する ( しない場合はプライマリ画面 )";
            this.myIsShowScreenByMouseLocationCheckBox.UseVisualStyleBackColor = true;
            // myIsTopMostMainSearchFormCheckBox
            this.myIsTopMostMainSearchFormCheckBox.AutoSize = true;
            this.myIsTopMostMainSearchFormCheckBox.Location = new System.Drawing.Point(17, 99);
            this.myIsTopMostMainSearchFormCheckBox.Name = "myIsTopMostMainSearchFormCheckBox";
            this.myIsTopMostMainSearchFormCheckBox.TabIndex = 4;
            this.myIsTopMostMainSearchFormCheckBox.Text = "入力フォームを常に手前に表示する";
            this.myIsTopMostMainSearchFormCheckBox.UseVisualStyleBackColor = true;
            // myEnabledAdjustMainSearchFormByResultListCheckBox
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.AutoSize = true;
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.Location = new System.Drawing.Point(17, 123);
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.Name = "myEnabledAdjustMainSearchFormByResultListCheckBox";
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.TabIndex = 5;
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.Text = "検索結果の一覧に合わせて入力フォームの大きさを変える";
            this.myEnabledAdjustMainSearchFormByResultListCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledInputFormTransparentCheckBox
            this.myIsEnabledInputFormTransparentCheckBox.AutoSize = true;
            this.myIsEnabledInputFormTransparentCheckBox.Location = new System.Drawing.Point(17, 159);
            this.myIsEnabledInputFormTransparentCheckBox.Name = "myIsEnabledInputFormTransparentCheckBox";
            this.myIsEnabledInputFormTransparentCheckBox.TabIndex = 6;
            this.myIsEnabledInputFormTransparentCheckBox.Text = "入力フォームを半透明にする";
            this.myIsEnabledInputFormTransparentCheckBox.UseVisualStyleBackColor = true;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 187);
            this.label5.Name = "label5";
            this.label5.Text = "背景と境界線の透明度 ( 10～255 )";
            // myFormTransparentLevelNumericUpDown
            this.myFormTransparentLevelNumericUpDown.Increment = 10;
            this.myFormTransparentLevelNumericUpDown.Location = new System.Drawing.Point(233, 185);
            this.myFormTransparentLevelNumericUpDown.Maximum = 255;
            this.myFormTransparentLevelNumericUpDown.Minimum = 10;
            this.myFormTransparentLevelNumericUpDown.Name = "myFormTransparentLevelNumericUpDown";
            this.myFormTransparentLevelNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myFormTransparentLevelNumericUpDown.TabIndex = 7;
            this.myFormTransparentLevelNumericUpDown.Value = 10;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 213);
            this.label6.Name = "label6";
            this.label6.Text = "入力領域の透明度 ( 10～255 )";
            // myTextInputFormTransparentLevelNumericUpDown
            this.myTextInputFormTransparentLevelNumericUpDown.Increment = 10;
            this.myTextInputFormTransparentLevelNumericUpDown.Location = new System.Drawing.Point(233, 211);
            this.myTextInputFormTransparentLevelNumericUpDown.Maximum = 255;
            this.myTextInputFormTransparentLevelNumericUpDown.Minimum = 10;
            this.myTextInputFormTransparentLevelNumericUpDown.Name = "myTextInputFormTransparentLevelNumericUpDown";
            this.myTextInputFormTransparentLevelNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myTextInputFormTransparentLevelNumericUpDown.TabIndex = 8;
            this.myTextInputFormTransparentLevelNumericUpDown.Value = 10;
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 9;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // Hyoji2SettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myWindowShowLocationKindComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.myShowLocationXNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.myShowLocationYNumericUpDown);
            this.Controls.Add(this.myIsShowScreenByMouseLocationCheckBox);
            this.Controls.Add(this.myIsTopMostMainSearchFormCheckBox);
            this.Controls.Add(this.myEnabledAdjustMainSearchFormByResultListCheckBox);
            this.Controls.Add(this.myIsEnabledInputFormTransparentCheckBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.myFormTransparentLevelNumericUpDown);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.myTextInputFormTransparentLevelNumericUpDown);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "Hyoji2SettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myShowLocationXNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myShowLocationYNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormTransparentLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTextInputFormTransparentLevelNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
