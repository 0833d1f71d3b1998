/*
 * Asks the user for one text-pasting parameter value while showing the text to be pasted for
 * reference. The caller sets ValueName, ValueText and, if wanted, InputText before showing the
 * form modally. It then reads InputText back when the result is OK; Cancel means the paste is
 * abandoned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// テキスト貼り付けの際に、パラメータの値を入力させるフォームです。貼り付けるテキストを
    /// 参考として表示し、OK で入力値を確定、キャンセルで貼り付けを中止します。
    /// </summary>
    public class TextPastingOperationInputForm : Form
    {
        public TextPastingOperationInputForm()
        {
            InitializeComponent();
        }

        #region プロパティ
        /// <summary>
        /// 入力された値を取得または設定します。
        /// </summary>
        public string InputText
        {
            get { return myInputTextBox.Text; }
            set { myInputTextBox.Text = value ?? ""; }
        }

        /// <summary>
        /// 参考として表示する、貼り付けるテキストを設定します。
        /// </summary>
        public string ValueText
        {
            // CRLF is folded to LF before LF is expanded to Environment.NewLine, so "a\r\nb\nc"
            // becomes "a\r\nb\r\nc" on Windows instead of gaining an extra CR; a lone CR is left
            // as it is.
            set { myValueTextBox.Text = (value ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine); }
        }

        /// <summary>
        /// 入力するパラメータの名前を設定します。
        /// </summary>
        public string ValueName
        {
            set
            {
                // A null name gives "$$", the same wrapping that TextPastingParameter.ToString
                // uses.
                myNameLabel.Text = "$" + value + "$ の値を入力してください。";
                Text = "テキスト貼り付け - " + value;
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 表示されたら入力欄を全選択して、すぐに上書きできるようにします。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Activate brings the window forward before the input box takes focus, and SelectAll
            // lets typing replace any preset InputText at once.
            Activate();
            myInputTextBox.Focus();
            myInputTextBox.SelectAll();
        }

        private void myOKButton_Click(object sender, EventArgs e)
        {
            // The input box does not accept Return, so Enter reaches this handler through
            // AcceptButton even though the box is multiline.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void myCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private IContainer components = null;
        private Label myNameLabel;
        private TextBox myInputTextBox;
        private Label myValueLabel;
        private TextBox myValueTextBox;
        private Button myOKButton;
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
            this.myNameLabel = new System.Windows.Forms.Label();
            this.myInputTextBox = new System.Windows.Forms.TextBox();
            this.myValueLabel = new System.Windows.Forms.Label();
            this.myValueTextBox = new System.Windows.Forms.TextBox();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myNameLabel
            // 
            this.myNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNameLabel.AutoEllipsis = true;
            this.myNameLabel.Location = new System.Drawing.Point(12, 9);
            this.myNameLabel.Name = "myNameLabel";
            this.myNameLabel.Size = new System.Drawing.Size(376, 18);
            this.myNameLabel.TabIndex = 0;
            this.myNameLabel.Text = "値を入力してください。";
            this.myNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myInputTextBox
            // 
            this.myInputTextBox.AcceptsReturn = false;
            this.myInputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myInputTextBox.Location = new System.Drawing.Point(12, 30);
            this.myInputTextBox.Multiline = true;
            this.myInputTextBox.Name = "myInputTextBox";
            this.myInputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.myInputTextBox.Size = new System.Drawing.Size(376, 48);
            this.myInputTextBox.TabIndex = 1;
            // 
            // myValueLabel
            // 
            this.myValueLabel.AutoSize = true;
            this.myValueLabel.Location = new System.Drawing.Point(12, 88);
            this.myValueLabel.Name = "myValueLabel";
            this.myValueLabel.Size = new System.Drawing.Size(101, 12);
            this.myValueLabel.TabIndex = 2;
            this.myValueLabel.Text = "貼り付けるテキスト";
            // 
            // myValueTextBox
            // 
            this.myValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myValueTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.myValueTextBox.Location = new System.Drawing.Point(12, 104);
            this.myValueTextBox.Multiline = true;
            this.myValueTextBox.Name = "myValueTextBox";
            this.myValueTextBox.ReadOnly = true;
            this.myValueTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.myValueTextBox.Size = new System.Drawing.Size(376, 110);
            this.myValueTextBox.TabIndex = 5;
            this.myValueTextBox.TabStop = false;
            this.myValueTextBox.WordWrap = false;
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myOKButton.Location = new System.Drawing.Point(232, 224);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 23);
            this.myOKButton.TabIndex = 3;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(313, 224);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 4;
            this.myCancelButton.Text = "キャンセル";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // TextPastingOperationInputForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(400, 259);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.Controls.Add(this.myValueTextBox);
            this.Controls.Add(this.myValueLabel);
            this.Controls.Add(this.myInputTextBox);
            this.Controls.Add(this.myNameLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 220);
            this.Name = "TextPastingOperationInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "テキスト貼り付け";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
