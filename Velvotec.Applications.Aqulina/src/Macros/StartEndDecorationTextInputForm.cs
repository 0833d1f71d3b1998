/*
 * Collects a prefix and a suffix in a dialog and wraps each line of a stored text with them.
 * InitializeBy stores the text, and Build reads both text boxes when called and passes them to
 * decorateLines. The OK and Cancel handlers only set DialogResult and close the form. Splitting
 * and line-break handling are the same as in the numbering dialog's numberLines.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 文字列行の前後に付ける文字列を入力するフォームです。各行を装飾した結果を
    /// <see cref="Build"/> で返します。
    /// </summary>
    public class StartEndDecorationTextInputForm : Form {
        /// <summary>
        /// 装飾する元の文字列です。
        /// </summary>
        private string _targetText = "";

        public StartEndDecorationTextInputForm() {
            InitializeComponent();
        }

        #region メソッド

        /// <summary>
        /// 装飾する文字列で初期化します。
        /// </summary>
        public void InitializeBy(string aTargetText) {
            // Null is stored as an empty string, so Build without a prior call returns only the
            // prefix followed by the suffix.
            _targetText = aTargetText ?? "";
        }

        /// <summary>
        /// 各行の先頭に行頭の文字列、末尾に行末の文字列を付けた文字列を返します
        /// (例: 行頭 "「"、行末 "」" で "a" と "b" の二行は "「a」" と "「b」")。
        /// </summary>
        public string Build() {
            return decorateLines(_targetText, myStartTextBox.Text, myEndTextBox.Text);
        }

        /// <summary>
        /// 各行の前後を装飾します。改行で終わる文字列の最後の空行は装飾しません。
        /// 改行は元の文字列のもの(CRLF があれば CRLF、なければ LF)を使います。
        /// </summary>
        private static string decorateLines(string aText, string aStart, string anEnd) {
            // Any CRLF in the text makes every break in the result CRLF, lone LFs included.
            string newLine = aText.Contains("\r\n") ? "\r\n" : "\n";
            // Lone CR characters are not split on and stay inside the line content.
            string[] lines = aText.Replace("\r\n", "\n").Split('\n');
            int count = lines.Length;
            // This drops the empty element left by a trailing break, so "a\n" yields one decorated
            // line; empty text keeps its single element and becomes aStart + anEnd.
            if (1 < count && lines[count - 1].Length == 0) {
                count--;
            }

            var builder = new StringBuilder();
            for (int i = 0; i < count; i++) {
                builder.Append(aStart);
                builder.Append(lines[i]);
                builder.Append(anEnd);
                // This uses lines.Length, not count, so a trailing break in the input is kept
                // after the last decorated line, e.g. "a\n" with "[" and "]" gives "[a]\n".
                if (i < lines.Length - 1) {
                    builder.Append(newLine);
                }
            }
            return builder.ToString();
        }

        #endregion

        #region イベントハンドラ

        private void myOKButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void myCancelButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private IContainer components = null;
        private Label myStartLabel;
        private TextBox myStartTextBox;
        private Label myEndLabel;
        private TextBox myEndTextBox;
        private Button myOKButton;
        private Button myCancelButton;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.myStartLabel = new System.Windows.Forms.Label();
            this.myStartTextBox = new System.Windows.Forms.TextBox();
            this.myEndLabel = new System.Windows.Forms.Label();
            this.myEndTextBox = new System.Windows.Forms.TextBox();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myStartLabel
            // 
            this.myStartLabel.AutoSize = true;
            this.myStartLabel.Location = new System.Drawing.Point(12, 15);
            this.myStartLabel.Name = "myStartLabel";
            this.myStartLabel.Size = new System.Drawing.Size(65, 12);
            this.myStartLabel.TabIndex = 0;
            this.myStartLabel.Text = "行頭に付ける";
            // 
            // myStartTextBox
            // 
            this.myStartTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myStartTextBox.Location = new System.Drawing.Point(92, 12);
            this.myStartTextBox.Name = "myStartTextBox";
            this.myStartTextBox.Size = new System.Drawing.Size(298, 19);
            this.myStartTextBox.TabIndex = 1;
            // 
            // myEndLabel
            // 
            this.myEndLabel.AutoSize = true;
            this.myEndLabel.Location = new System.Drawing.Point(12, 40);
            this.myEndLabel.Name = "myEndLabel";
            this.myEndLabel.Size = new System.Drawing.Size(65, 12);
            this.myEndLabel.TabIndex = 2;
            this.myEndLabel.Text = "行末に付ける";
            // 
            // myEndTextBox
            // 
            this.myEndTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myEndTextBox.Location = new System.Drawing.Point(92, 37);
            this.myEndTextBox.Name = "myEndTextBox";
            this.myEndTextBox.Size = new System.Drawing.Size(298, 19);
            this.myEndTextBox.TabIndex = 3;
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myOKButton.Location = new System.Drawing.Point(234, 68);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 23);
            this.myOKButton.TabIndex = 5;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(315, 68);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 6;
            this.myCancelButton.Text = "キャンセル";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // StartEndDecorationTextInputForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(402, 103);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.Controls.Add(this.myEndTextBox);
            this.Controls.Add(this.myEndLabel);
            this.Controls.Add(this.myStartTextBox);
            this.Controls.Add(this.myStartLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 142);
            this.Name = "StartEndDecorationTextInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文字列行の前後を装飾";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
