/*
 * Copies the cache options between AqulinaSettingData and this page's controls. InitializeBy fills
 * the controls and Apply writes them back. The restore button refills the controls from a new
 * default settings object without touching the stored data.
 */
using System;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page キャッシュ: the search-result cache, the icon cache and the rendering-info cache.
    /// </summary>
    public class CacheSettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox myIsEnabledCacheCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown myCacheKeywordCountNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox myEnabledIconCacheCheckBox;
        private System.Windows.Forms.CheckBox myEnabledRenderingInfoCacheCheckBox;
        private System.Windows.Forms.Button myRestoreButton;

        public CacheSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            myIsEnabledCacheCheckBox.Checked = aData.IsEnabledCache;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside 0–10000, so a stored
            // keyword count must stay within that range.
            myCacheKeywordCountNumericUpDown.Value = aData.CacheKeywordCount;
            myEnabledIconCacheCheckBox.Checked = aData.EnabledIconCache;
            myEnabledRenderingInfoCacheCheckBox.Checked = aData.EnabledRenderingInfoCache;
        }

        /// <summary>
        /// Writes every control back into aData.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.IsEnabledCache = myIsEnabledCacheCheckBox.Checked;
            aData.CacheKeywordCount = (int)myCacheKeywordCountNumericUpDown.Value;
            aData.EnabledIconCache = myEnabledIconCacheCheckBox.Checked;
            aData.EnabledRenderingInfoCache = myEnabledRenderingInfoCacheCheckBox.Checked;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            // The message box offers only OK and Cancel, so any result other than Cancel goes on
            // to the reset.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Reuses InitializeBy so the reset covers exactly the four properties that Apply
            // writes.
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
        /// Designer layout: the count box steps by 10 up to 10000, and BeginInit/EndInit wrap its
        /// setup so its range and value are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.myIsEnabledCacheCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.myCacheKeywordCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.myEnabledIconCacheCheckBox = new System.Windows.Forms.CheckBox();
            this.myEnabledRenderingInfoCacheCheckBox = new System.Windows.Forms.CheckBox();
            this.myRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myCacheKeywordCountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // myIsEnabledCacheCheckBox
            this.myIsEnabledCacheCheckBox.AutoSize = true;
            this.myIsEnabledCacheCheckBox.Location = new System.Drawing.Point(17, 15);
            this.myIsEnabledCacheCheckBox.Name = "myIsEnabledCacheCheckBox";
            this.myIsEnabledCacheCheckBox.TabIndex = 0;
            this.myIsEnabledCacheCheckBox.Text = "検索結果のキャッシュを有効にする";
            this.myIsEnabledCacheCheckBox.UseVisualStyleBackColor = true;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 42);
            this.label1.Name = "label1";
            this.label1.Text = "キャッシュするキーワードの数";
            // myCacheKeywordCountNumericUpDown
            this.myCacheKeywordCountNumericUpDown.Increment = 10;
            this.myCacheKeywordCountNumericUpDown.Location = new System.Drawing.Point(37, 60);
            this.myCacheKeywordCountNumericUpDown.Maximum = 10000;
            this.myCacheKeywordCountNumericUpDown.Name = "myCacheKeywordCountNumericUpDown";
            this.myCacheKeywordCountNumericUpDown.Size = new System.Drawing.Size(89, 19);
            this.myCacheKeywordCountNumericUpDown.TabIndex = 1;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(132, 62);
            this.label2.Name = "label2";
            this.label2.Text = "個";
            // myEnabledIconCacheCheckBox
            this.myEnabledIconCacheCheckBox.AutoSize = true;
            this.myEnabledIconCacheCheckBox.Location = new System.Drawing.Point(17, 100);
            this.myEnabledIconCacheCheckBox.Name = "myEnabledIconCacheCheckBox";
            this.myEnabledIconCacheCheckBox.TabIndex = 2;
            this.myEnabledIconCacheCheckBox.Text = "アイコンのキャッシュを有効にする";
            this.myEnabledIconCacheCheckBox.UseVisualStyleBackColor = true;
            // myEnabledRenderingInfoCacheCheckBox
            this.myEnabledRenderingInfoCacheCheckBox.AutoSize = true;
            this.myEnabledRenderingInfoCacheCheckBox.Location = new System.Drawing.Point(17, 124);
            this.myEnabledRenderingInfoCacheCheckBox.Name = "myEnabledRenderingInfoCacheCheckBox";
            this.myEnabledRenderingInfoCacheCheckBox.TabIndex = 3;
            this.myEnabledRenderingInfoCacheCheckBox.Text = "描画情報 ( 文字列の大きさ ) のキャッシュを有効にする";
            this.myEnabledRenderingInfoCacheCheckBox.UseVisualStyleBackColor = true;
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 4;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // CacheSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myIsEnabledCacheCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myCacheKeywordCountNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myEnabledIconCacheCheckBox);
            this.Controls.Add(this.myEnabledRenderingInfoCacheCheckBox);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "CacheSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myCacheKeywordCountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
