/*
 * Shows general application settings in WinForms controls and moves them to and from an
 * AqulinaSettingData object. A caller fills the controls with InitializeBy, lets the user edit
 * them, and copies them back with Apply. The panel keeps no reference to the data between these
 * calls. The deactivation behaviour travels as combo box text, translated by the two
 * string-mapping methods. The restore button reloads the controls from a newly constructed
 * settings object, so the defaults come from that object's constructor and not from this panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page that edits AqulinaSettingData through InitializeBy and Apply.
    /// </summary>
    public class ZenpanSettingPanel : UserControl
    {

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These controls are created in InitializeComponent. Each settings property has exactly
        /// one control here, which InitializeBy writes and Apply reads.
        /// </summary>
        private System.Windows.Forms.CheckBox myIsEnabledSortTreeDataCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown mySelectionTextSavingWaitMillisecondNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown myTextPastingWaitMillisecondNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown myKeyStrokeOperationWaitMillisecondNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown myFilterResultViewDelayMillisecondNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox myEnableProcessPriorityHighCheckBox;
        private System.Windows.Forms.CheckBox myEnabledExecuteStartUpCheckBox;
        private System.Windows.Forms.Button myRestoreButton;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox myDeactiveFormViewKindComboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown myDeactiveFormTransparentLevelNumericUpDown;
        private System.Windows.Forms.CheckBox myEnabledHidedExecutedItemAfterCheckBox;

        public ZenpanSettingPanel()
        {
            // The control fields stay null until this call, so InitializeBy and Apply cannot run
            // before construction has finished.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same strings the combo box lists, so setting Text selects the matching item.
        /// Unknown kinds show as "そのまま".
        /// </summary>
        private string convertToString(DeactivFormViewKind aKind)
        {
            switch (aKind)
            {
                case DeactivFormViewKind.None:
                    return "そのまま";

                case DeactivFormViewKind.Close:
                    return "閉じる";

                case DeactivFormViewKind.Transparent:
                    return "半透明";

                default:
                    return "そのまま";
            }
        }

        /// <summary>
        /// Reverses convertToString. Any text not listed falls back to None, so the two mappings
        /// and the combo items must stay in step.
        /// </summary>
        private DeactivFormViewKind convertToDeactiveFormViewKind(string aText)
        {
            if (aText == "そのまま")
            {
                return DeactivFormViewKind.None;
            }

            if (aText == "閉じる")
            {
                return DeactivFormViewKind.Close;
            }

            if (aText == "半透明")
            {
                return DeactivFormViewKind.Transparent;
            }
            
            return DeactivFormViewKind.None;
        }

        /// <summary>
        /// Loads the controls from aData. It must cover the same properties as Apply, in the same
        /// mapping, or values are lost on a round trip.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            myEnabledExecuteStartUpCheckBox.Checked = aData.EnabledExecuteStartup;
            myIsEnabledSortTreeDataCheckBox.Checked = aData.IsEnabledTreeDataSort;
            myEnableProcessPriorityHighCheckBox.Checked = aData.EnabledProcessPriorityHigh;
            // convertToString returns one of the three strings in the combo's item list, so this
            // Text assignment selects an existing entry of the DropDownList.
            myDeactiveFormViewKindComboBox.Text = convertToString(aData.DeactivFormViewKind);
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
            // Stored values must fit 10–255 here and 0–5000 for the delays below.
            myDeactiveFormTransparentLevelNumericUpDown.Value = aData.DeactiveFormTransparentLevel;
            myEnabledHidedExecutedItemAfterCheckBox.Checked = aData.EnabledHideCommandExecutedAfter;
            
            // The stored ints convert to decimal implicitly. Each delay box starts at 10 from the
            // designer and is replaced here.
            mySelectionTextSavingWaitMillisecondNumericUpDown.Value   = aData.SelectionTextSavingWaitMillisecond;
            myTextPastingWaitMillisecondNumericUpDown.Value           = aData.TextPastingWaitMillisecond;
            myKeyStrokeOperationWaitMillisecondNumericUpDown.Value    = aData.KeyStrokeOperationWaitMilliseconds;
            myFilterResultViewDelayMillisecondNumericUpDown.Value      = aData.FilterResultViewDelayMillisecond;
        }

        /// <summary>
        /// Writes every control back into aData. It does not validate, because each control already
        /// limits its own range.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.EnabledExecuteStartup = myEnabledExecuteStartUpCheckBox.Checked;
            aData.IsEnabledTreeDataSort = myIsEnabledSortTreeDataCheckBox.Checked;
            aData.EnabledProcessPriorityHigh = myEnableProcessPriorityHighCheckBox.Checked;
            // If nothing is selected (for example, when Apply runs before InitializeBy), Text is
            // empty. The empty string matches no item, so convertToDeactiveFormViewKind returns
            // None.
            aData.DeactivFormViewKind = convertToDeactiveFormViewKind( myDeactiveFormViewKindComboBox.Text);
            // The control's range of 10–255 keeps this conversion within byte. Raising Maximum
            // past 255 would make it throw.
            aData.DeactiveFormTransparentLevel = (byte)myDeactiveFormTransparentLevelNumericUpDown.Value;
            aData.EnabledHideCommandExecutedAfter = myEnabledHidedExecutedItemAfterCheckBox.Checked;

            // The designer leaves DecimalPlaces at its default of zero, so each Value is a whole
            // number from 0 to 5000. These int casts are therefore exact; for example, 1500m
            // becomes 1500.
            aData.SelectionTextSavingWaitMillisecond = (int) mySelectionTextSavingWaitMillisecondNumericUpDown.Value;
            aData.TextPastingWaitMillisecond = (int)myTextPastingWaitMillisecondNumericUpDown.Value;
            aData.KeyStrokeOperationWaitMilliseconds = (int)myKeyStrokeOperationWaitMillisecondNumericUpDown.Value;
            aData.FilterResultViewDelayMillisecond = (int)myFilterResultViewDelayMillisecondNumericUpDown.Value;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            // The prompt says this page's values will be reset to their defaults and asks for
            // confirmation.
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認" , MessageBoxButtons.OKCancel);
            // Only Cancel aborts. With OKCancel, closing the box also returns Cancel.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object serves only as a source of default values. Stored settings
            // stay unchanged until Apply copies the controls back.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // This overwrites every control on the page, including ones the user has not touched.
            // A default outside a control's range throws here, just as it would in InitializeBy.
            this.InitializeBy(lData);
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path. In that case, only the base class runs and
            // managed components are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit pairs on the NumericUpDowns let Minimum, Maximum and Value be
        /// assigned in any order. The combo items are listed in a different order from the enum
        /// values, but this does not matter because mapping goes by text, not by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.myIsEnabledSortTreeDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mySelectionTextSavingWaitMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.myTextPastingWaitMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.myFilterResultViewDelayMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.myEnableProcessPriorityHighCheckBox = new System.Windows.Forms.CheckBox();
            this.myEnabledExecuteStartUpCheckBox = new System.Windows.Forms.CheckBox();
            this.myRestoreButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.myDeactiveFormViewKindComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.myDeactiveFormTransparentLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myEnabledHidedExecutedItemAfterCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mySelectionTextSavingWaitMillisecondNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTextPastingWaitMillisecondNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myKeyStrokeOperationWaitMillisecondNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFilterResultViewDelayMillisecondNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDeactiveFormTransparentLevelNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // myIsEnabledSortTreeDataCheckBox
            this.myIsEnabledSortTreeDataCheckBox.AutoSize = true;
            this.myIsEnabledSortTreeDataCheckBox.Location = new System.Drawing.Point(17, 35);
            this.myIsEnabledSortTreeDataCheckBox.Name = "myIsEnabledSortTreeDataCheckBox";
            this.myIsEnabledSortTreeDataCheckBox.Size = new System.Drawing.Size(178, 16);
            this.myIsEnabledSortTreeDataCheckBox.TabIndex = 0;
            this.myIsEnabledSortTreeDataCheckBox.Text = "ツリーデータを自動的にソートする";
            this.myIsEnabledSortTreeDataCheckBox.UseVisualStyleBackColor = true;
            // label1
            this.label1.Location = new System.Drawing.Point(15, 193);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(484, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "選択したテキストを処理する際に挿入する待ち時間( 選択テキストをうまく処理できない場合、値を大きくしてください )";
            // mySelectionTextSavingWaitMillisecondNumericUpDown
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Location = new System.Drawing.Point(17, 222);
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Name = "mySelectionTextSavingWaitMillisecondNumericUpDown";
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.TabIndex = 3;
            this.mySelectionTextSavingWaitMillisecondNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(112, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "ミリ秒";
            // label3
            this.label3.Location = new System.Drawing.Point(15, 255);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(484, 26);
            this.label3.TabIndex = 5;
            this.label3.Text = "テキスト貼り付け前に挿入する待ち時間( テキストの貼り付けに失敗する場合、値を大きくしてください )";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(112, 277);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "ミリ秒";
            // myTextPastingWaitMillisecondNumericUpDown
            this.myTextPastingWaitMillisecondNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.myTextPastingWaitMillisecondNumericUpDown.Location = new System.Drawing.Point(17, 275);
            this.myTextPastingWaitMillisecondNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.myTextPastingWaitMillisecondNumericUpDown.Name = "myTextPastingWaitMillisecondNumericUpDown";
            this.myTextPastingWaitMillisecondNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.myTextPastingWaitMillisecondNumericUpDown.TabIndex = 6;
            this.myTextPastingWaitMillisecondNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(112, 342);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "ミリ秒";
            // myKeyStrokeOperationWaitMillisecondNumericUpDown
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Location = new System.Drawing.Point(17, 340);
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Name = "myKeyStrokeOperationWaitMillisecondNumericUpDown";
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.TabIndex = 9;
            this.myKeyStrokeOperationWaitMillisecondNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // label6
            this.label6.Location = new System.Drawing.Point(15, 311);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(484, 26);
            this.label6.TabIndex = 8;
            this.label6.Text = "キーストロークオペレーションを実行する際の待ち時間( キーストローク時に問題が発生する場合、値を大きくしてください )";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(112, 403);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "ミリ秒";
            // myFilterResultViewDelayMillisecondNumericUpDown
            this.myFilterResultViewDelayMillisecondNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.myFilterResultViewDelayMillisecondNumericUpDown.Location = new System.Drawing.Point(17, 401);
            this.myFilterResultViewDelayMillisecondNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.myFilterResultViewDelayMillisecondNumericUpDown.Name = "myFilterResultViewDelayMillisecondNumericUpDown";
            this.myFilterResultViewDelayMillisecondNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.myFilterResultViewDelayMillisecondNumericUpDown.TabIndex = 12;
            this.myFilterResultViewDelayMillisecondNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // label8
            this.label8.Location = new System.Drawing.Point(15, 380);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(484, 18);
            this.label8.TabIndex = 11;
            this.label8.Text = "フィルタ結果を表示するまでのディレイ( フィルタ時のちらつきが多い場合、値を大きくしてください )";
            // myEnableProcessPriorityHighCheckBox
            this.myEnableProcessPriorityHighCheckBox.AutoSize = true;
            this.myEnableProcessPriorityHighCheckBox.Location = new System.Drawing.Point(17, 57);
            this.myEnableProcessPriorityHighCheckBox.Name = "myEnableProcessPriorityHighCheckBox";
            this.myEnableProcessPriorityHighCheckBox.Size = new System.Drawing.Size(443, 16);
            this.myEnableProcessPriorityHighCheckBox.TabIndex = 17;
            this.myEnableProcessPriorityHighCheckBox.Text = "CPU優先度を \"高\" にする ( 動作が遅い場合、有効にすると改善される場合があります )";
            this.myEnableProcessPriorityHighCheckBox.UseVisualStyleBackColor = true;
            // myEnabledExecuteStartUpCheckBox
            this.myEnabledExecuteStartUpCheckBox.AutoSize = true;
            this.myEnabledExecuteStartUpCheckBox.Location = new System.Drawing.Point(17, 15);
            this.myEnabledExecuteStartUpCheckBox.Name = "myEnabledExecuteStartUpCheckBox";
            this.myEnabledExecuteStartUpCheckBox.Size = new System.Drawing.Size(165, 16);
            this.myEnabledExecuteStartUpCheckBox.TabIndex = 18;
            this.myEnabledExecuteStartUpCheckBox.Text = "Windowsが起動時、開始する";
            this.myEnabledExecuteStartUpCheckBox.UseVisualStyleBackColor = true;
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 19;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(212, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "入力フォームのフォーカスが外れたときの動作";
            // myDeactiveFormViewKindComboBox
            this.myDeactiveFormViewKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDeactiveFormViewKindComboBox.FormattingEnabled = true;
            this.myDeactiveFormViewKindComboBox.Items.AddRange(new object[] {
            "閉じる",
            "半透明",
            "そのまま"});
            this.myDeactiveFormViewKindComboBox.Location = new System.Drawing.Point(233, 90);
            this.myDeactiveFormViewKindComboBox.Name = "myDeactiveFormViewKindComboBox";
            this.myDeactiveFormViewKindComboBox.Size = new System.Drawing.Size(121, 20);
            this.myDeactiveFormViewKindComboBox.TabIndex = 21;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(294, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "入力フォームのフォーカスが外れたとき半透明の場合の透明度";
            // myDeactiveFormTransparentLevelNumericUpDown
            this.myDeactiveFormTransparentLevelNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.myDeactiveFormTransparentLevelNumericUpDown.Location = new System.Drawing.Point(17, 165);
            this.myDeactiveFormTransparentLevelNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.myDeactiveFormTransparentLevelNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.myDeactiveFormTransparentLevelNumericUpDown.Name = "myDeactiveFormTransparentLevelNumericUpDown";
            this.myDeactiveFormTransparentLevelNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.myDeactiveFormTransparentLevelNumericUpDown.TabIndex = 23;
            this.myDeactiveFormTransparentLevelNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // myEnabledHidedExecutedItemAfterCheckBox
            this.myEnabledHidedExecutedItemAfterCheckBox.AutoSize = true;
            this.myEnabledHidedExecutedItemAfterCheckBox.Location = new System.Drawing.Point(17, 117);
            this.myEnabledHidedExecutedItemAfterCheckBox.Name = "myEnabledHidedExecutedItemAfterCheckBox";
            this.myEnabledHidedExecutedItemAfterCheckBox.Size = new System.Drawing.Size(189, 16);
            this.myEnabledHidedExecutedItemAfterCheckBox.TabIndex = 24;
            this.myEnabledHidedExecutedItemAfterCheckBox.Text = "アイテムを実行後、フォームを閉じる";
            this.myEnabledHidedExecutedItemAfterCheckBox.UseVisualStyleBackColor = true;
            // ZenpanSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myEnabledHidedExecutedItemAfterCheckBox);
            this.Controls.Add(this.myDeactiveFormTransparentLevelNumericUpDown);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.myDeactiveFormViewKindComboBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.myRestoreButton);
            this.Controls.Add(this.myEnabledExecuteStartUpCheckBox);
            this.Controls.Add(this.myEnableProcessPriorityHighCheckBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.myFilterResultViewDelayMillisecondNumericUpDown);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.myKeyStrokeOperationWaitMillisecondNumericUpDown);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.myTextPastingWaitMillisecondNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mySelectionTextSavingWaitMillisecondNumericUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myIsEnabledSortTreeDataCheckBox);
            this.Name = "ZenpanSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.mySelectionTextSavingWaitMillisecondNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTextPastingWaitMillisecondNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myKeyStrokeOperationWaitMillisecondNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFilterResultViewDelayMillisecondNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDeactiveFormTransparentLevelNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
