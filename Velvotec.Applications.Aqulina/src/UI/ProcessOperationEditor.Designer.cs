using System;
using System.Drawing;

namespace Velvotec.Applications.Aqulina.UI
{
    partial class ProcessOperationEditor
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.myFilePathLabel = new System.Windows.Forms.Label();
            this.myFilePathTextBox = new System.Windows.Forms.TextBox();
            this.myArgumentLabel = new System.Windows.Forms.Label();
            this.myArgumentTextBox = new System.Windows.Forms.TextBox();
            this.myFilePathButton = new System.Windows.Forms.Button();
            this.myWindowStyleComboBox = new System.Windows.Forms.ComboBox();
            this.myWindowStyleLabel = new System.Windows.Forms.Label();
            this.myUrlEncodeCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // myFilePathLabel
            // 
            this.myFilePathLabel.AutoSize = true;
            this.myFilePathLabel.Location = new System.Drawing.Point(4, 4);
            this.myFilePathLabel.Name = "myFilePathLabel";
            this.myFilePathLabel.Size = new System.Drawing.Size(24, 12);
            this.myFilePathLabel.TabIndex = 0;
            this.myFilePathLabel.Text = "パス";
            // 
            // myFilePathTextBox
            // 
            this.myFilePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myFilePathTextBox.Location = new System.Drawing.Point(6, 20);
            this.myFilePathTextBox.Name = "myFilePathTextBox";
            this.myFilePathTextBox.Size = new System.Drawing.Size(504, 19);
            this.myFilePathTextBox.TabIndex = 1;
            // 
            // myArgumentLabel
            // 
            this.myArgumentLabel.AutoSize = true;
            this.myArgumentLabel.Location = new System.Drawing.Point(6, 46);
            this.myArgumentLabel.Name = "myArgumentLabel";
            this.myArgumentLabel.Size = new System.Drawing.Size(29, 12);
            this.myArgumentLabel.TabIndex = 2;
            this.myArgumentLabel.Text = "引数";
            // 
            // myArgumentTextBox
            // 
            this.myArgumentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myArgumentTextBox.Location = new System.Drawing.Point(8, 62);
            this.myArgumentTextBox.Name = "myArgumentTextBox";
            this.myArgumentTextBox.Size = new System.Drawing.Size(502, 19);
            this.myArgumentTextBox.TabIndex = 3;
            // 
            // myFilePathButton
            // 
            this.myFilePathButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.myFilePathButton.Location = new System.Drawing.Point(517, 15);
            this.myFilePathButton.Name = "myFilePathButton";
            this.myFilePathButton.Size = new System.Drawing.Size(35, 23);
            this.myFilePathButton.TabIndex = 2;
            this.myFilePathButton.Text = "...";
            this.myFilePathButton.UseVisualStyleBackColor = true;
            this.myFilePathButton.Click += new System.EventHandler(this.myFilePathButton_Click);
            // 
            // myWindowStyleComboBox
            // 
            this.myWindowStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myWindowStyleComboBox.FormattingEnabled = true;
            this.myWindowStyleComboBox.Location = new System.Drawing.Point(10, 103);
            this.myWindowStyleComboBox.Name = "myWindowStyleComboBox";
            this.myWindowStyleComboBox.Size = new System.Drawing.Size(121, 20);
            this.myWindowStyleComboBox.TabIndex = 4;
            // 
            // myWindowStyleLabel
            // 
            this.myWindowStyleLabel.AutoSize = true;
            this.myWindowStyleLabel.Location = new System.Drawing.Point(6, 88);
            this.myWindowStyleLabel.Name = "myWindowStyleLabel";
            this.myWindowStyleLabel.Size = new System.Drawing.Size(41, 12);
            this.myWindowStyleLabel.TabIndex = 8;
            this.myWindowStyleLabel.Text = "スタイル";
            // 
            // myUrlEncodeCheckBox
            // 
            this.myUrlEncodeCheckBox.AutoSize = true;
            this.myUrlEncodeCheckBox.Location = new System.Drawing.Point(137, 107);
            this.myUrlEncodeCheckBox.Name = "myUrlEncodeCheckBox";
            this.myUrlEncodeCheckBox.Size = new System.Drawing.Size(140, 16);
            this.myUrlEncodeCheckBox.TabIndex = 5;
            this.myUrlEncodeCheckBox.Text = "変数をURLエンコード(&U)";
            this.myUrlEncodeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ProcessOperationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myWindowStyleComboBox);
            this.Controls.Add(this.myUrlEncodeCheckBox);
            this.Controls.Add(this.myWindowStyleLabel);
            this.Controls.Add(this.myFilePathButton);
            this.Controls.Add(this.myArgumentTextBox);
            this.Controls.Add(this.myArgumentLabel);
            this.Controls.Add(this.myFilePathTextBox);
            this.Controls.Add(this.myFilePathLabel);
            this.Name = "ProcessOperationEditor";
            this.Size = new System.Drawing.Size(578, 146);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label myFilePathLabel;
        private System.Windows.Forms.TextBox myFilePathTextBox;
        private System.Windows.Forms.Label myArgumentLabel;
        private System.Windows.Forms.TextBox myArgumentTextBox;
        private System.Windows.Forms.Button myFilePathButton;
        private System.Windows.Forms.ComboBox myWindowStyleComboBox;
        private System.Windows.Forms.Label myWindowStyleLabel;
        private System.Windows.Forms.CheckBox myUrlEncodeCheckBox;
    }
}
