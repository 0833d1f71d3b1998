/*
 * Shows why a process operation failed to start and lets the user choose cancel, delete or edit
 * for that item. The caller uses ShowDialog(operation, exception), which fills the two read-only
 * boxes, blocks until the form closes and returns the choice held in _selectedResult. Each of the
 * three buttons sets that field before closing, and the IsSelected properties read the same field
 * afterwards. Delete maps to Abort and edit to Retry; anything else, including the close box,
 * stays Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// プロセス操作の起動に失敗したときに、失敗した操作と例外を示して、
    /// キャンセル・アイテムの削除・アイテムの編集のどれを行うかを選ばせるフォームです。
    /// </summary>
    public class ProcessOperationProcessingSelectForm : Form
    {
        /// <summary>
        /// 選ばれた処理です。閉じるボタンや Esc で閉じた場合はキャンセルのままです。
        /// </summary>
        private DialogResult _selectedResult = DialogResult.Cancel;

        public ProcessOperationProcessingSelectForm()
        {
            InitializeComponent();
        }

        #region プロパティ
        /// <summary>
        /// キャンセルが選ばれたかどうかを取得します。
        /// </summary>
        public bool IsSelectedCancel
        {
            get { return _selectedResult == DialogResult.Cancel; }
        }

        /// <summary>
        /// 削除が選ばれたかどうかを取得します。
        /// </summary>
        public bool IsSelectedDelete
        {
            // Delete is stored as Abort and edit as Retry, so these properties and the button
            // handlers must keep the same mapping.
            get { return _selectedResult == DialogResult.Abort; }
        }

        /// <summary>
        /// 編集が選ばれたかどうかを取得します。
        /// </summary>
        public bool IsSelectedEdit
        {
            get { return _selectedResult == DialogResult.Retry; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 失敗した操作と例外を表示し、選択されるまで待ちます。
        /// </summary>
        /// <param name="anOperation">起動に失敗した操作です。</param>
        /// <param name="anException">起動時に発生した例外です。</param>
        /// <returns>削除は Abort、編集は Retry、それ以外は Cancel を返します。</returns>
        public DialogResult ShowDialog(ProcessOperation2 anOperation, Exception anException)
        {
            // Reset before each showing so that a reused instance closed with the close box
            // reports Cancel rather than the previous choice.
            _selectedResult = DialogResult.Cancel;
            myOperationTextBox.Text = anOperation == null ? "" : anOperation.ToString();
            // Only the exception's short type name and its Message are shown. CRLF is first folded
            // to LF and then expanded to Environment.NewLine, so existing CRLF pairs don't pick up
            // a stray CR.
            myExceptionTextBox.Text = anException == null
                ? ""
                : anException.GetType().Name + ": " + anException.Message.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            // Blocks until the form closes; the base result is ignored because _selectedResult
            // already holds the choice.
            base.ShowDialog();
            return _selectedResult;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// AcceptButton and CancelButton both point at this button, so Enter and Esc also end up
        /// here.
        /// </summary>
        private void myCancelButton_Click(object sender, EventArgs e)
        {
            _selectedResult = DialogResult.Cancel;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void myDeleteButton_Click(object sender, EventArgs e)
        {
            _selectedResult = DialogResult.Abort;
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void myEditButton_Click(object sender, EventArgs e)
        {
            _selectedResult = DialogResult.Retry;
            DialogResult = DialogResult.Retry;
            Close();
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private IContainer components = null;
        private Label myMessageLabel;
        private Label myOperationLabel;
        private TextBox myOperationTextBox;
        private Label myExceptionLabel;
        private TextBox myExceptionTextBox;
        private Button myEditButton;
        private Button myDeleteButton;
        private Button myCancelButton;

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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.myMessageLabel = new System.Windows.Forms.Label();
            this.myOperationLabel = new System.Windows.Forms.Label();
            this.myOperationTextBox = new System.Windows.Forms.TextBox();
            this.myExceptionLabel = new System.Windows.Forms.Label();
            this.myExceptionTextBox = new System.Windows.Forms.TextBox();
            this.myEditButton = new System.Windows.Forms.Button();
            this.myDeleteButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myMessageLabel
            // 
            this.myMessageLabel.AutoSize = true;
            this.myMessageLabel.Location = new System.Drawing.Point(12, 12);
            this.myMessageLabel.Name = "myMessageLabel";
            this.myMessageLabel.Size = new System.Drawing.Size(330, 24);
            this.myMessageLabel.TabIndex = 0;
            this.myMessageLabel.Text = "オペレーションの実行に失敗しました。\r\nこのアイテムを編集または削除できます。";
            // 
            // myOperationLabel
            // 
            this.myOperationLabel.AutoSize = true;
            this.myOperationLabel.Location = new System.Drawing.Point(12, 46);
            this.myOperationLabel.Name = "myOperationLabel";
            this.myOperationLabel.Size = new System.Drawing.Size(65, 12);
            this.myOperationLabel.TabIndex = 1;
            this.myOperationLabel.Text = "オペレーション";
            // 
            // myOperationTextBox
            // 
            this.myOperationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myOperationTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.myOperationTextBox.Location = new System.Drawing.Point(14, 62);
            this.myOperationTextBox.Name = "myOperationTextBox";
            this.myOperationTextBox.ReadOnly = true;
            this.myOperationTextBox.Size = new System.Drawing.Size(386, 19);
            this.myOperationTextBox.TabIndex = 5;
            this.myOperationTextBox.TabStop = false;
            // 
            // myExceptionLabel
            // 
            this.myExceptionLabel.AutoSize = true;
            this.myExceptionLabel.Location = new System.Drawing.Point(12, 92);
            this.myExceptionLabel.Name = "myExceptionLabel";
            this.myExceptionLabel.Size = new System.Drawing.Size(53, 12);
            this.myExceptionLabel.TabIndex = 2;
            this.myExceptionLabel.Text = "エラー内容";
            // 
            // myExceptionTextBox
            // 
            this.myExceptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myExceptionTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.myExceptionTextBox.Location = new System.Drawing.Point(14, 108);
            this.myExceptionTextBox.Multiline = true;
            this.myExceptionTextBox.Name = "myExceptionTextBox";
            this.myExceptionTextBox.ReadOnly = true;
            this.myExceptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.myExceptionTextBox.Size = new System.Drawing.Size(386, 80);
            this.myExceptionTextBox.TabIndex = 6;
            this.myExceptionTextBox.TabStop = false;
            // 
            // myEditButton
            // 
            this.myEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myEditButton.Location = new System.Drawing.Point(163, 198);
            this.myEditButton.Name = "myEditButton";
            this.myEditButton.Size = new System.Drawing.Size(75, 23);
            this.myEditButton.TabIndex = 2;
            this.myEditButton.Text = "編集(&E)";
            this.myEditButton.UseVisualStyleBackColor = true;
            this.myEditButton.Click += new System.EventHandler(this.myEditButton_Click);
            // 
            // myDeleteButton
            // 
            this.myDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myDeleteButton.Location = new System.Drawing.Point(244, 198);
            this.myDeleteButton.Name = "myDeleteButton";
            this.myDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.myDeleteButton.TabIndex = 3;
            this.myDeleteButton.Text = "削除(&D)";
            this.myDeleteButton.UseVisualStyleBackColor = true;
            this.myDeleteButton.Click += new System.EventHandler(this.myDeleteButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(325, 198);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 1;
            this.myCancelButton.Text = "キャンセル";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // ProcessOperationProcessingSelectForm
            // 
            this.AcceptButton = this.myCancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(412, 233);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myDeleteButton);
            this.Controls.Add(this.myEditButton);
            this.Controls.Add(this.myExceptionTextBox);
            this.Controls.Add(this.myExceptionLabel);
            this.Controls.Add(this.myOperationTextBox);
            this.Controls.Add(this.myOperationLabel);
            this.Controls.Add(this.myMessageLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 220);
            this.Name = "ProcessOperationProcessingSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "実行エラー";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
