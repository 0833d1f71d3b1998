using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.UI
{
    partial class KeyStrokeOperationEditor
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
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
            this.myKeyLabel = new System.Windows.Forms.Label();
            this.myInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.SuspendLayout();
            // 
            // myKeyLabel
            // 
            this.myKeyLabel.AutoSize = true;
            this.myKeyLabel.Location = new System.Drawing.Point(4, 10);
            this.myKeyLabel.Name = "myKeyLabel";
            this.myKeyLabel.Size = new System.Drawing.Size(25, 12);
            this.myKeyLabel.TabIndex = 0;
            this.myKeyLabel.Text = "キー";
            // 
            // myInputBox
            // 
            this.myInputBox.BackColor = System.Drawing.Color.White;
            this.myInputBox.Location = new System.Drawing.Point(35, 7);
            this.myInputBox.Name = "myInputBox";
            this.myInputBox.ReadOnly = true;
            this.myInputBox.Size = new System.Drawing.Size(280, 19);
            this.myInputBox.TabIndex = 0;
            this.myInputBox.TabStop = false;
            // 
            // KeyStrokeOperationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myInputBox);
            this.Controls.Add(this.myKeyLabel);
            this.Name = "KeyStrokeOperationEditor";
            this.Size = new System.Drawing.Size(433, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label myKeyLabel;
        private Velvotec.Libraries.UI.HotKeyInputBox myInputBox;

    }
}
