/*
 * Binds four mirroring settings to controls: three check boxes and a gigabyte count. Initialize
 * copies values from an AqulinaSettingData into the controls, and Apply copies them back. Apply
 * run without a prior Initialize writes the designer defaults: all boxes unchecked and a size of
 * 1. The reset button reuses Initialize with a freshly built settings object.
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
	public class MirroringSettingPanel : UserControl
	{
        private IContainer components;
        private CheckBox myEnabledToUSBCheckBox;
        private CheckBox myEnabledToPCCheckBox;
        private Label label1;
        private CheckBox myEnabledDialogCheckBox;
        private Button myResetButton;
        private Label label2;
        /// <summary>
        /// Starts at 1 with Minimum 1 and Increment 4, so the arrows step 1, 5, 9 and so on, and
        /// stop at the default Maximum of 100.
        /// </summary>
        private NumericUpDown myRemovableGigabyteNumericUpDown;

        public MirroringSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Value throws ArgumentOutOfRangeException outside Minimum 1 and the default Maximum 100.
        /// A stored size of 0 or above 100 therefore fails here.
        /// </summary>
        public void Initialize(AqulinaSettingData aData)
        {
            // Each control takes exactly one field, so the order of these four lines does not
            // matter.
            myEnabledToUSBCheckBox.Checked = aData.EnabledMirroringToUSBMemory;
            // This box is disabled in the designer, so the user cannot change it and Apply writes
            // back the loaded value.
            myEnabledToPCCheckBox.Checked = aData.EnabledMirroringToPC;
            myEnabledDialogCheckBox.Checked = aData.EnabledShowDialogForMirroring;
            myRemovableGigabyteNumericUpDown.Value = aData.MirroringRemovableDriveGigabyte;
        }

        public void Apply(AqulinaSettingData aData)
        {
            aData.EnabledMirroringToUSBMemory = myEnabledToUSBCheckBox.Checked;
            aData.EnabledMirroringToPC = myEnabledToPCCheckBox.Checked;
            aData.EnabledShowDialogForMirroring = myEnabledDialogCheckBox.Checked;
            // DecimalPlaces is the default 0, so the cast keeps the whole number shown.
            aData.MirroringRemovableDriveGigabyte = (int)myRemovableGigabyteNumericUpDown.Value;
        }

        
        /// <summary>
        /// Shows the values of a newly built settings object. Nothing is stored until Apply.
        /// </summary>
        private void myResetButton_Click(object sender, EventArgs e)
        {
            // Only Cancel stops the reset, and OK goes on to rebuild every control's value.
            DialogResult result = MessageBox.Show("このページの値を規定値へ戻します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel) { return; }
            AqulinaSettingData data = new AqulinaSettingData(Manager.CurrentDirectory);
            // Default values pass through the same range check as stored ones, since Initialize
            // sets Value the same way.
            Initialize(data);
        }


        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Components are freed only when disposing is true, and base.Dispose then releases the
            // control itself.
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
            this.myEnabledToUSBCheckBox = new System.Windows.Forms.CheckBox();
            this.myEnabledToPCCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.myEnabledDialogCheckBox = new System.Windows.Forms.CheckBox();
            this.myResetButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.myRemovableGigabyteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.myRemovableGigabyteNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // myEnabledToUSBCheckBox
            // 
            this.myEnabledToUSBCheckBox.Location = new System.Drawing.Point(34, 127);
            this.myEnabledToUSBCheckBox.Name = "myEnabledToUSBCheckBox";
            this.myEnabledToUSBCheckBox.Size = new System.Drawing.Size(415, 43);
            this.myEnabledToUSBCheckBox.TabIndex = 1;
            this.myEnabledToUSBCheckBox.Text = "PC のデータ、または USB メモリのデータに変更があった場合、PC から USB メモリへデータをミラーリングする";
            this.myEnabledToUSBCheckBox.UseVisualStyleBackColor = true;
            // 
            // myEnabledToPCCheckBox
            // 
            this.myEnabledToPCCheckBox.AutoSize = true;
            this.myEnabledToPCCheckBox.Enabled = false;
            this.myEnabledToPCCheckBox.Location = new System.Drawing.Point(34, 176);
            this.myEnabledToPCCheckBox.Name = "myEnabledToPCCheckBox";
            this.myEnabledToPCCheckBox.Size = new System.Drawing.Size(327, 16);
            this.myEnabledToPCCheckBox.TabIndex = 2;
            this.myEnabledToPCCheckBox.Text = "USBメモリのデータが新しい場合、PC へのデータをミラーリングする";
            this.myEnabledToPCCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(396, 96);
            this.label1.TabIndex = 3;
            this.label1.Text = "\r\nUSB メモリを PC へ挿すだけで PC の Aqulina から USBメモリの Aqulina へ" +
                "データを自動的に同期できます。\r\nミラーリングするためには PC 側の Aqulina を起" +
                "動させておく必要があります。\r\n\r\nUSBメモリは Aqulina.exe が存在するフォ" +
                "ルダが USBメモリ側の Aqulina フォルダになります。\r\n\r\n";
            // 
            // myEnabledDialogCheckBox
            // 
            this.myEnabledDialogCheckBox.AutoSize = true;
            this.myEnabledDialogCheckBox.Location = new System.Drawing.Point(34, 210);
            this.myEnabledDialogCheckBox.Name = "myEnabledDialogCheckBox";
            this.myEnabledDialogCheckBox.Size = new System.Drawing.Size(358, 16);
            this.myEnabledDialogCheckBox.TabIndex = 4;
            this.myEnabledDialogCheckBox.Text = "ミラーリングする前にダイアログを表示してミラーリングするかどうか選択する";
            this.myEnabledDialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // myResetButton
            // 
            this.myResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myResetButton.Location = new System.Drawing.Point(461, 500);
            this.myResetButton.Name = "myResetButton";
            this.myResetButton.Size = new System.Drawing.Size(115, 23);
            this.myResetButton.TabIndex = 17;
            this.myResetButton.Text = "規定値へ戻す(&R)";
            this.myResetButton.UseVisualStyleBackColor = true;
            this.myResetButton.Click += new System.EventHandler(this.myResetButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 251);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "GB以下であればミラーリングの対象とする";
            // 
            // myRemovableGigabyteNumericUpDown
            // 
            this.myRemovableGigabyteNumericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.myRemovableGigabyteNumericUpDown.Location = new System.Drawing.Point(34, 244);
            this.myRemovableGigabyteNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myRemovableGigabyteNumericUpDown.Name = "myRemovableGigabyteNumericUpDown";
            this.myRemovableGigabyteNumericUpDown.Size = new System.Drawing.Size(120, 19);
            this.myRemovableGigabyteNumericUpDown.TabIndex = 19;
            this.myRemovableGigabyteNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // MirroringSettingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myRemovableGigabyteNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myEnabledToPCCheckBox);
            this.Controls.Add(this.myResetButton);
            this.Controls.Add(this.myEnabledDialogCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myEnabledToUSBCheckBox);
            this.Name = "MirroringSettingPanel";
            this.Size = new System.Drawing.Size(589, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myRemovableGigabyteNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
        #endregion
	}
}
