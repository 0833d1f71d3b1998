/*
 * Copies ten clipboard-related settings between AqulinaSettingData and this page. InitializeBy
 * loads them into the controls, and Apply writes the same ten back, building Point and Size values
 * from the paired number boxes and taking the font from the font label's Tag. Font display and
 * selection go through HyojiSettingPanel's helpers. The sound path can be picked with a file
 * dialog, and the restore button refills the page from a new default settings object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page クリップボード: the clipboard-change notice, the change sound, and whether text
    /// pasting leaves its text on the clipboard.
    /// </summary>
    public class ClipboardSettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox myClipboardNotifyEnabledCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown myMouseOffsetXNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown myMouseOffsetYNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown myMaxWidthNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown myMaxHeightNumericUpDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label myFontLabel;
        private System.Windows.Forms.Button myFontButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown myTransparentLevelNumericUpDown;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown myAutoCloseMillisecondNumericUpDown;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox myEnabledFadeoutCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledClipboardChangedSoundCheckBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox mySoundFilePathTextBox;
        private System.Windows.Forms.Button mySoundFileBrowseButton;
        private System.Windows.Forms.CheckBox myIsEnabledTextPastingTextSaveClipboardCheckBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button myRestoreButton;

        public ClipboardSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            myClipboardNotifyEnabledCheckBox.Checked = aData.ClipboardNotifyEnabled;
            // Each Value assignment throws ArgumentOutOfRangeException if the stored setting lies
            // outside the box's designer range: offsets −1000 to 1000, width and height 50 to
            // 2000, transparency 10 to 255, and auto-close 0 to 60000 ms.
            myMouseOffsetXNumericUpDown.Value = aData.ClipboardNotifyMouseOffset.X;
            myMouseOffsetYNumericUpDown.Value = aData.ClipboardNotifyMouseOffset.Y;
            myMaxWidthNumericUpDown.Value = aData.ClipboardNotifyMaxSize.Width;
            myMaxHeightNumericUpDown.Value = aData.ClipboardNotifyMaxSize.Height;
            // The font is shown through HyojiSettingPanel's shared helper; Apply later reads it
            // from myFontLabel.Tag, not from the label text.
            HyojiSettingPanel.showFont(myFontLabel, aData.ClipboardNotifyFont);
            myTransparentLevelNumericUpDown.Value = aData.ClipboardNotifyTransparentLevel;
            // The page's own label tells the user that 0 here means the notice is never closed
            // automatically.
            myAutoCloseMillisecondNumericUpDown.Value = aData.ClipboardNotifyAutoCloseMillisecond;
            myEnabledFadeoutCheckBox.Checked = aData.ClipboardNotifyEnabledFadeout;

            myIsEnabledClipboardChangedSoundCheckBox.Checked = aData.IsEnabledClipboardChangedSound;
            mySoundFilePathTextBox.Text = aData.ClipboardChangedSoundFilePath;
            myIsEnabledTextPastingTextSaveClipboardCheckBox.Checked = aData.IsEnabledTextPastingTextSaveClipboard;
        }

        /// <summary>
        /// Writes every control back into aData. The transparency box's range of 10–255 keeps the
        /// byte conversion valid.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.ClipboardNotifyEnabled = myClipboardNotifyEnabledCheckBox.Checked;
            // X and Y, and width and height, come from separate boxes and are recombined here into
            // a Point and a Size.
            aData.ClipboardNotifyMouseOffset = new Point((int)myMouseOffsetXNumericUpDown.Value, (int)myMouseOffsetYNumericUpDown.Value);
            aData.ClipboardNotifyMaxSize = new Size((int)myMaxWidthNumericUpDown.Value, (int)myMaxHeightNumericUpDown.Value);
            // Tag must hold a Font or null; any other object makes this cast throw
            // InvalidCastException.
            aData.ClipboardNotifyFont = (Font)myFontLabel.Tag;
            aData.ClipboardNotifyTransparentLevel = (byte)myTransparentLevelNumericUpDown.Value;
            aData.ClipboardNotifyAutoCloseMillisecond = (int)myAutoCloseMillisecondNumericUpDown.Value;
            aData.ClipboardNotifyEnabledFadeout = myEnabledFadeoutCheckBox.Checked;

            aData.IsEnabledClipboardChangedSound = myIsEnabledClipboardChangedSoundCheckBox.Checked;
            aData.ClipboardChangedSoundFilePath = mySoundFilePathTextBox.Text;
            aData.IsEnabledTextPastingTextSaveClipboard = myIsEnabledTextPastingTextSaveClipboardCheckBox.Checked;
        }

        private void myFontButton_Click(object sender, EventArgs e)
        {
            // Nothing is written to the settings here; Apply reads the font later from
            // myFontLabel.Tag.
            HyojiSettingPanel.selectFont(this, myFontLabel);
        }

        private void mySoundFileBrowseButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog whether or not a file is picked.
            using (OpenFileDialog lDialog = new OpenFileDialog())
            {
                lDialog.Filter = "WAVE ファイル (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
                // Starts from the current path so the dialog opens on the file already chosen; the
                // filter lists WAVE files first, with an all-files fallback.
                lDialog.FileName = mySoundFilePathTextBox.Text;
                // On Cancel the text box keeps its old path.
                if (lDialog.ShowDialog(this) != DialogResult.OK) { return; }
                mySoundFilePathTextBox.Text = lDialog.FileName;
            }
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Reloads through InitializeBy so the reset covers the same ten settings that Apply
            // writes, including the font and the sound path.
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
        /// Designer layout: the number boxes are wrapped in BeginInit/EndInit so that each Minimum,
        /// Maximum and starting Value is applied together. The width, height and transparency boxes
        /// start at their minimums.
        /// </summary>
        private void InitializeComponent()
        {
            this.myClipboardNotifyEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.myMouseOffsetXNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.myMouseOffsetYNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.myMaxWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.myMaxHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.myFontLabel = new System.Windows.Forms.Label();
            this.myFontButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.myTransparentLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.myAutoCloseMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.myEnabledFadeoutCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledClipboardChangedSoundCheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mySoundFilePathTextBox = new System.Windows.Forms.TextBox();
            this.mySoundFileBrowseButton = new System.Windows.Forms.Button();
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.myRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myMouseOffsetXNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMouseOffsetYNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMaxWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMaxHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparentLevelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myAutoCloseMillisecondNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // myClipboardNotifyEnabledCheckBox
            this.myClipboardNotifyEnabledCheckBox.AutoSize = true;
            this.myClipboardNotifyEnabledCheckBox.Location = new System.Drawing.Point(17, 15);
            this.myClipboardNotifyEnabledCheckBox.Name = "myClipboardNotifyEnabledCheckBox";
            this.myClipboardNotifyEnabledCheckBox.TabIndex = 0;
            this.myClipboardNotifyEnabledCheckBox.Text = "クリップボードの内容が変わったとき、通知を表示する";
            this.myClipboardNotifyEnabledCheckBox.UseVisualStyleBackColor = true;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 45);
            this.label1.Name = "label1";
            this.label1.Text = "通知の位置 ( マウスからのずれ )";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(225, 45);
            this.label2.Name = "label2";
            this.label2.Text = "X";
            // myMouseOffsetXNumericUpDown
            this.myMouseOffsetXNumericUpDown.Location = new System.Drawing.Point(248, 43);
            this.myMouseOffsetXNumericUpDown.Maximum = 1000;
            this.myMouseOffsetXNumericUpDown.Minimum = -1000;
            this.myMouseOffsetXNumericUpDown.Name = "myMouseOffsetXNumericUpDown";
            this.myMouseOffsetXNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myMouseOffsetXNumericUpDown.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(325, 45);
            this.label3.Name = "label3";
            this.label3.Text = "Y";
            // myMouseOffsetYNumericUpDown
            this.myMouseOffsetYNumericUpDown.Location = new System.Drawing.Point(348, 43);
            this.myMouseOffsetYNumericUpDown.Maximum = 1000;
            this.myMouseOffsetYNumericUpDown.Minimum = -1000;
            this.myMouseOffsetYNumericUpDown.Name = "myMouseOffsetYNumericUpDown";
            this.myMouseOffsetYNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myMouseOffsetYNumericUpDown.TabIndex = 2;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 71);
            this.label4.Name = "label4";
            this.label4.Text = "通知の最大の大きさ";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(225, 71);
            this.label5.Name = "label5";
            this.label5.Text = "幅";
            // myMaxWidthNumericUpDown
            this.myMaxWidthNumericUpDown.Increment = 10;
            this.myMaxWidthNumericUpDown.Location = new System.Drawing.Point(248, 69);
            this.myMaxWidthNumericUpDown.Maximum = 2000;
            this.myMaxWidthNumericUpDown.Minimum = 50;
            this.myMaxWidthNumericUpDown.Name = "myMaxWidthNumericUpDown";
            this.myMaxWidthNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myMaxWidthNumericUpDown.TabIndex = 3;
            this.myMaxWidthNumericUpDown.Value = 50;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(314, 71);
            this.label6.Name = "label6";
            this.label6.Text = "高さ";
            // myMaxHeightNumericUpDown
            this.myMaxHeightNumericUpDown.Increment = 10;
            this.myMaxHeightNumericUpDown.Location = new System.Drawing.Point(348, 69);
            this.myMaxHeightNumericUpDown.Maximum = 2000;
            this.myMaxHeightNumericUpDown.Minimum = 50;
            this.myMaxHeightNumericUpDown.Name = "myMaxHeightNumericUpDown";
            this.myMaxHeightNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myMaxHeightNumericUpDown.TabIndex = 4;
            this.myMaxHeightNumericUpDown.Value = 50;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 99);
            this.label7.Name = "label7";
            this.label7.Text = "通知のフォント";
            // myFontLabel
            this.myFontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myFontLabel.Location = new System.Drawing.Point(225, 96);
            this.myFontLabel.Name = "myFontLabel";
            this.myFontLabel.Size = new System.Drawing.Size(200, 19);
            this.myFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // myFontButton
            this.myFontButton.Location = new System.Drawing.Point(431, 94);
            this.myFontButton.Name = "myFontButton";
            this.myFontButton.Size = new System.Drawing.Size(75, 23);
            this.myFontButton.TabIndex = 5;
            this.myFontButton.Text = "変更(&F)...";
            this.myFontButton.UseVisualStyleBackColor = true;
            this.myFontButton.Click += new System.EventHandler(this.myFontButton_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(35, 127);
            this.label8.Name = "label8";
            this.label8.Text = "通知の透明度 ( 10～255 )";
            // myTransparentLevelNumericUpDown
            this.myTransparentLevelNumericUpDown.Increment = 10;
            this.myTransparentLevelNumericUpDown.Location = new System.Drawing.Point(248, 125);
            this.myTransparentLevelNumericUpDown.Maximum = 255;
            this.myTransparentLevelNumericUpDown.Minimum = 10;
            this.myTransparentLevelNumericUpDown.Name = "myTransparentLevelNumericUpDown";
            this.myTransparentLevelNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myTransparentLevelNumericUpDown.TabIndex = 6;
            this.myTransparentLevelNumericUpDown.Value = 10;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(35, 153);
            this.label9.Name = "label9";
            this.label9.Text = "通知を自動で消すまでの時間";
            // myAutoCloseMillisecondNumericUpDown
            this.myAutoCloseMillisecondNumericUpDown.Increment = 100;
            this.myAutoCloseMillisecondNumericUpDown.Location = new System.Drawing.Point(248, 151);
            this.myAutoCloseMillisecondNumericUpDown.Maximum = 60000;
            this.myAutoCloseMillisecondNumericUpDown.Name = "myAutoCloseMillisecondNumericUpDown";
            this.myAutoCloseMillisecondNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myAutoCloseMillisecondNumericUpDown.TabIndex = 7;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(314, 153);
            this.label10.Name = "label10";
            this.label10.Text = "ミリ秒 ( 0 の場合は消さない )";
            // myEnabledFadeoutCheckBox
            this.myEnabledFadeoutCheckBox.AutoSize = true;
            this.myEnabledFadeoutCheckBox.Location = new System.Drawing.Point(37, 177);
            this.myEnabledFadeoutCheckBox.Name = "myEnabledFadeoutCheckBox";
            this.myEnabledFadeoutCheckBox.TabIndex = 8;
            this.myEnabledFadeoutCheckBox.Text = "通知を消すとき、フェードアウトする";
            this.myEnabledFadeoutCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledClipboardChangedSoundCheckBox
            this.myIsEnabledClipboardChangedSoundCheckBox.AutoSize = true;
            this.myIsEnabledClipboardChangedSoundCheckBox.Location = new System.Drawing.Point(17, 215);
            this.myIsEnabledClipboardChangedSoundCheckBox.Name = "myIsEnabledClipboardChangedSoundCheckBox";
            this.myIsEnabledClipboardChangedSoundCheckBox.TabIndex = 9;
            this.myIsEnabledClipboardChangedSoundCheckBox.Text = "クリップボードの内容が変わったとき、音を鳴らす";
            this.myIsEnabledClipboardChangedSoundCheckBox.UseVisualStyleBackColor = true;
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(35, 241);
            this.label11.Name = "label11";
            this.label11.Text = "音声ファイル ( WAVE 形式 )";
            // mySoundFilePathTextBox
            this.mySoundFilePathTextBox.Location = new System.Drawing.Point(37, 258);
            this.mySoundFilePathTextBox.Name = "mySoundFilePathTextBox";
            this.mySoundFilePathTextBox.Size = new System.Drawing.Size(388, 19);
            this.mySoundFilePathTextBox.TabIndex = 10;
            // mySoundFileBrowseButton
            this.mySoundFileBrowseButton.Location = new System.Drawing.Point(431, 256);
            this.mySoundFileBrowseButton.Name = "mySoundFileBrowseButton";
            this.mySoundFileBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.mySoundFileBrowseButton.TabIndex = 11;
            this.mySoundFileBrowseButton.Text = "参照(&B)...";
            this.mySoundFileBrowseButton.UseVisualStyleBackColor = true;
            this.mySoundFileBrowseButton.Click += new System.EventHandler(this.mySoundFileBrowseButton_Click);
            // myIsEnabledTextPastingTextSaveClipboardCheckBox
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.AutoSize = true;
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.Location = new System.Drawing.Point(17, 299);
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.Name = "myIsEnabledTextPastingTextSaveClipboardCheckBox";
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.TabIndex = 12;
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.Text = "テキスト貼り付けの後、貼り付けたテキストをクリップボードに残す";
            this.myIsEnabledTextPastingTextSaveClipboardCheckBox.UseVisualStyleBackColor = true;
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(35, 320);
            this.label12.Name = "label12";
            this.label12.Text = "( チェックしない場合は、貼り付け前のクリップボードの内容に戻します )";
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 13;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // ClipboardSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myClipboardNotifyEnabledCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myMouseOffsetXNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.myMouseOffsetYNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.myMaxWidthNumericUpDown);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.myMaxHeightNumericUpDown);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.myFontLabel);
            this.Controls.Add(this.myFontButton);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.myTransparentLevelNumericUpDown);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.myAutoCloseMillisecondNumericUpDown);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.myEnabledFadeoutCheckBox);
            this.Controls.Add(this.myIsEnabledClipboardChangedSoundCheckBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.mySoundFilePathTextBox);
            this.Controls.Add(this.mySoundFileBrowseButton);
            this.Controls.Add(this.myIsEnabledTextPastingTextSaveClipboardCheckBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "ClipboardSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myMouseOffsetXNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMouseOffsetYNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMaxWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMaxHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparentLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myAutoCloseMillisecondNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
