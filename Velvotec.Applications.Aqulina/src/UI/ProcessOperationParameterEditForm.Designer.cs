using System;
using System.Windows.Forms;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Windows;
using System.Drawing;

namespace Velvotec.Applications.Aqulina.UI
{
    partial class ProcessOperationParameterEditForm
    {
        private System.ComponentModel.IContainer components;


        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.myLabel = new System.Windows.Forms.Label();
            this.myTextBox = new System.Windows.Forms.TextBox();
            this.myCheckBox = new System.Windows.Forms.CheckBox();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myButtonPanel = new System.Windows.Forms.Panel();
            this.myButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabel
            // 
            this.myLabel.BackColor = System.Drawing.Color.Transparent;
            this.myLabel.Location = new System.Drawing.Point(14, 9);
            this.myLabel.Name = "myLabel";
            this.myLabel.Size = new System.Drawing.Size(297, 18);
            this.myLabel.TabIndex = 0;
            this.myLabel.Text = " Value を入力してください。";
            this.myLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTextBox
            // 
            this.myTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.myTextBox.Location = new System.Drawing.Point(12, 30);
            this.myTextBox.Name = "myTextBox";
            this.myTextBox.Size = new System.Drawing.Size(299, 19);
            this.myTextBox.TabIndex = 1;
            this.myTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myTextBox_KeyDown);
            // 
            // myCheckBox
            // 
            this.myCheckBox.AutoSize = true;
            this.myCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.myCheckBox.Location = new System.Drawing.Point(12, 7);
            this.myCheckBox.Name = "myCheckBox";
            this.myCheckBox.Size = new System.Drawing.Size(91, 16);
            this.myCheckBox.TabIndex = 2;
            this.myCheckBox.Text = "&URLエンコード";
            this.myCheckBox.UseVisualStyleBackColor = false;
            // 
            // myCancelButton
            // 
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(232, 2);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(65, 21);
            this.myCancelButton.TabIndex = 4;
            this.myCancelButton.Text = "&Cancel";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // myOKButton
            // 
            this.myOKButton.Location = new System.Drawing.Point(161, 4);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(65, 20);
            this.myOKButton.TabIndex = 3;
            this.myOKButton.Text = "&OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myButtonPanel
            // 
            this.myButtonPanel.Controls.Add(this.myCheckBox);
            this.myButtonPanel.Controls.Add(this.myOKButton);
            this.myButtonPanel.Controls.Add(this.myCancelButton);
            this.myButtonPanel.Location = new System.Drawing.Point(14, 55);
            this.myButtonPanel.Name = "myButtonPanel";
            this.myButtonPanel.Size = new System.Drawing.Size(300, 26);
            this.myButtonPanel.TabIndex = 7;
            // 
            // ProcessOperationParameterEditForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(323, 96);
            this.Controls.Add(this.myTextBox);
            this.Controls.Add(this.myLabel);
            this.Controls.Add(this.myButtonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessOperationParameterEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProcessOperationParameterEditForm";
            this.Load += new System.EventHandler(this.ProcessOperationParameterEditForm_Load);
            this.myButtonPanel.ResumeLayout(false);
            this.myButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label myLabel;
        private System.Windows.Forms.TextBox myTextBox;
        private System.Windows.Forms.CheckBox myCheckBox;
        private System.Windows.Forms.Button myCancelButton;
        private System.Windows.Forms.Button myOKButton;
        private System.Windows.Forms.Panel myButtonPanel;
    }
}
