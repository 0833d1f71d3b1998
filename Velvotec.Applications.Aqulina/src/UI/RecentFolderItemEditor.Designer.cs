namespace Velvotec.Applications.Aqulina.UI
{
    partial class RecentFolderItemEditor
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.myUpperCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myUpperCountLabel = new System.Windows.Forms.Label();
            this.myPrefixLabel = new System.Windows.Forms.Label();
            this.myPrefixTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.myUpperCountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // myUpperCountNumericUpDown
            // 
            this.myUpperCountNumericUpDown.Location = new System.Drawing.Point(6, 23);
            this.myUpperCountNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.myUpperCountNumericUpDown.Name = "myUpperCountNumericUpDown";
            this.myUpperCountNumericUpDown.Size = new System.Drawing.Size(72, 19);
            this.myUpperCountNumericUpDown.TabIndex = 1;
            this.myUpperCountNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // myUpperCountLabel
            // 
            this.myUpperCountLabel.AutoSize = true;
            this.myUpperCountLabel.Location = new System.Drawing.Point(4, 4);
            this.myUpperCountLabel.Name = "myUpperCountLabel";
            this.myUpperCountLabel.Size = new System.Drawing.Size(105, 12);
            this.myUpperCountLabel.TabIndex = 1;
            this.myUpperCountLabel.Text = "履歴を追加する上限";
            // 
            // myPrefixLabel
            // 
            this.myPrefixLabel.AutoSize = true;
            this.myPrefixLabel.Location = new System.Drawing.Point(4, 45);
            this.myPrefixLabel.Name = "myPrefixLabel";
            this.myPrefixLabel.Size = new System.Drawing.Size(84, 12);
            this.myPrefixLabel.TabIndex = 2;
            this.myPrefixLabel.Text = "追加する頭文字";
            // 
            // myPrefixTextBox
            // 
            this.myPrefixTextBox.Location = new System.Drawing.Point(6, 60);
            this.myPrefixTextBox.Name = "myPrefixTextBox";
            this.myPrefixTextBox.Size = new System.Drawing.Size(101, 19);
            this.myPrefixTextBox.TabIndex = 2;
            this.myPrefixTextBox.Text = "recents";
            // 
            // RecentFolderItemEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myPrefixTextBox);
            this.Controls.Add(this.myUpperCountLabel);
            this.Controls.Add(this.myPrefixLabel);
            this.Controls.Add(this.myUpperCountNumericUpDown);
            this.Name = "RecentFolderItemEditor";
            this.Size = new System.Drawing.Size(283, 241);
            ((System.ComponentModel.ISupportInitialize)(this.myUpperCountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown myUpperCountNumericUpDown;
        private System.Windows.Forms.Label myUpperCountLabel;
        private System.Windows.Forms.Label myPrefixLabel;
        private System.Windows.Forms.TextBox myPrefixTextBox;
    }
}
