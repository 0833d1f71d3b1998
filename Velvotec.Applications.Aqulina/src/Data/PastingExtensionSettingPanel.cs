/*
 * Edits the three pasting hotkeys of an AqulinaSettingData through read-only hotkey boxes.
 * InitializeBy copies each hotkey into its box, and Apply reads the boxes back into the given
 * object. The restore button asks for confirmation, then reloads the boxes from a newly
 * constructed settings object.
 */
using System;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page 貼り付け拡張: the three hotkeys of the editing-action pasting.
    /// </summary>
    public class PastingExtensionSettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private Velvotec.Libraries.UI.HotKeyInputBox myShortcutPastingHotKeyInputBox;
        private System.Windows.Forms.Label label2;
        private Velvotec.Libraries.UI.HotKeyInputBox myDirectPastingHotKeyInputBox;
        private System.Windows.Forms.Label label3;
        private Velvotec.Libraries.UI.HotKeyInputBox myReplacableDirectPastingHotKeyInputBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button myRestoreButton;

        public PastingExtensionSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            myShortcutPastingHotKeyInputBox.Initialize(aData.ShortcutPastingHotKey);
            myDirectPastingHotKeyInputBox.Initialize(aData.DirectPastingHotKey);
            myReplacableDirectPastingHotKeyInputBox.Initialize(aData.ReplacableDirectPastingHotKey);
        }

        /// <summary>
        /// Writes every box back into aData.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            // Reads whatever each box holds now, whether it came from InitializeBy, the user or
            // the restore button.
            aData.ShortcutPastingHotKey = myShortcutPastingHotKeyInputBox.HotKey;
            aData.DirectPastingHotKey = myDirectPastingHotKeyInputBox.HotKey;
            aData.ReplacableDirectPastingHotKey = myReplacableDirectPastingHotKeyInputBox.HotKey;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            // Closing the prompt without a choice also returns Cancel, so only OK resets the
            // boxes.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Only these three boxes change; other settings pages keep what they show.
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
        /// Lays out the three label-and-box rows 28 pixels apart, at y = 15, 43 and 71, with the
        /// restore button anchored to the bottom-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.myShortcutPastingHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.label2 = new System.Windows.Forms.Label();
            this.myDirectPastingHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.label3 = new System.Windows.Forms.Label();
            this.myReplacableDirectPastingHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.label4 = new System.Windows.Forms.Label();
            this.myRestoreButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "ショートカット貼り付けのホットキー";
            // myShortcutPastingHotKeyInputBox
            this.myShortcutPastingHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myShortcutPastingHotKeyInputBox.Location = new System.Drawing.Point(233, 15);
            this.myShortcutPastingHotKeyInputBox.Name = "myShortcutPastingHotKeyInputBox";
            this.myShortcutPastingHotKeyInputBox.ReadOnly = true;
            this.myShortcutPastingHotKeyInputBox.Size = new System.Drawing.Size(200, 19);
            this.myShortcutPastingHotKeyInputBox.TabIndex = 0;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 46);
            this.label2.Name = "label2";
            this.label2.Text = "直接貼り付けのホットキー";
            // myDirectPastingHotKeyInputBox
            this.myDirectPastingHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myDirectPastingHotKeyInputBox.Location = new System.Drawing.Point(233, 43);
            this.myDirectPastingHotKeyInputBox.Name = "myDirectPastingHotKeyInputBox";
            this.myDirectPastingHotKeyInputBox.ReadOnly = true;
            this.myDirectPastingHotKeyInputBox.Size = new System.Drawing.Size(200, 19);
            this.myDirectPastingHotKeyInputBox.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Text = "置き換え直接貼り付けのホットキー";
            // myReplacableDirectPastingHotKeyInputBox
            this.myReplacableDirectPastingHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myReplacableDirectPastingHotKeyInputBox.Location = new System.Drawing.Point(233, 71);
            this.myReplacableDirectPastingHotKeyInputBox.Name = "myReplacableDirectPastingHotKeyInputBox";
            this.myReplacableDirectPastingHotKeyInputBox.ReadOnly = true;
            this.myReplacableDirectPastingHotKeyInputBox.Size = new System.Drawing.Size(200, 19);
            this.myReplacableDirectPastingHotKeyInputBox.TabIndex = 2;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 104);
            this.label4.Name = "label4";
            this.label4.Text = "入力欄をクリックしてから、割り当てるキーの組み合わせを押してください。";
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 3;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // PastingExtensionSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myShortcutPastingHotKeyInputBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myDirectPastingHotKeyInputBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.myReplacableDirectPastingHotKeyInputBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "PastingExtensionSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
