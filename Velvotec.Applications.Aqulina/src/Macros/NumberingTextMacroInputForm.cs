/*
 * Collects a format string, a start number and a step in a dialog, and puts a formatted number in
 * front of each line of a stored text. The caller stores the text with InitializeBy. Build later
 * reads the three controls and passes them with the text to numberLines, which splits the text and
 * formats one number per line. The OK and Cancel handlers only set DialogResult and close the
 * form. An invalid format makes Build throw FormatException from string.Format.
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// ナンバリングの書式を入力するフォームです。各行の先頭に、書式に従って連番を挿入した
    /// 結果を <see cref="Build"/> で返します。
    /// </summary>
    public class NumberingTextMacroInputForm : Form {
        /// <summary>
        /// ナンバリングする元の文字列です。
        /// </summary>
        private string _targetText = "";

        public NumberingTextMacroInputForm() {
            InitializeComponent();
        }

        #region メソッド

        /// <summary>
        /// ナンバリングする文字列で初期化します。
        /// </summary>
        public void InitializeBy(string aTargetText) {
            // Null is stored as an empty string; if this is never called, Build numbers empty text
            // and returns just the first number, e.g. "1. ".
            _targetText = aTargetText ?? "";
        }

        /// <summary>
        /// 各行の先頭に連番を挿入した文字列を返します。番号は開始番号から増分ずつ増え、
        /// 書式の {0} の位置に入ります(例: 書式 "{0}. "、開始 1 で "1. a"、"2. b")。
        /// </summary>
        /// <exception cref="FormatException">書式が正しくありません。</exception>
        public string Build() {
            // The spin boxes are limited to ±999,999,999 and ±999,999, so their decimal values fit
            // in long.
            return numberLines(_targetText, myFormatTextBox.Text, (long)myStartNumericUpDown.Value, (long)myStepNumericUpDown.Value);
        }

        /// <summary>
        /// 各行の先頭に連番を挿入します。改行で終わる文字列の最後の空行には番号を付けません。
        /// 改行は元の文字列のもの(CRLF があれば CRLF、なければ LF)を使います。
        /// </summary>
        private static string numberLines(string aText, string aFormat, long aStart, long aStep) {
            // If any CRLF appears, every line break in the result becomes CRLF, so "a\nb\r\nc"
            // comes back with all three lines joined by CRLF.
            string newLine = aText.Contains("\r\n") ? "\r\n" : "\n";
            // Lone CR characters are not split on and stay inside the line text.
            string[] lines = aText.Replace("\r\n", "\n").Split('\n');
            int count = lines.Length;
            // A trailing line break leaves an empty last element, e.g. "a\nb\n" splits to "a",
            // "b", "" and count drops to 2; the 1 < count test keeps the single element of empty
            // text numbered.
            if (1 < count && lines[count - 1].Length == 0) {
                count--;
            }

            var builder = new StringBuilder();
            for (int i = 0; i < count; i++) {
                // The i-th number is aStart + aStep * i, so start 10 and step -2 give 10, 8, 6;
                // the current culture formats it, and "{0:000}" turns 1 into "001".
                builder.Append(string.Format(CultureInfo.CurrentCulture, aFormat, aStart + aStep * i));
                builder.Append(lines[i]);
                // This compares against lines.Length rather than count, so the break after the
                // last numbered line is kept when the empty tail was dropped: "a\nb\n" becomes "1.
                // a\n2. b\n".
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
        private Label myFormatLabel;
        private TextBox myFormatTextBox;
        private Label myFormatHelpLabel;
        private Label myStartLabel;
        private NumericUpDown myStartNumericUpDown;
        private Label myStepLabel;
        private NumericUpDown myStepNumericUpDown;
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
            this.myFormatLabel = new System.Windows.Forms.Label();
            this.myFormatTextBox = new System.Windows.Forms.TextBox();
            this.myFormatHelpLabel = new System.Windows.Forms.Label();
            this.myStartLabel = new System.Windows.Forms.Label();
            this.myStartNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myStepLabel = new System.Windows.Forms.Label();
            this.myStepNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myStartNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStepNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // myFormatLabel
            // 
            this.myFormatLabel.AutoSize = true;
            this.myFormatLabel.Location = new System.Drawing.Point(12, 15);
            this.myFormatLabel.Name = "myFormatLabel";
            this.myFormatLabel.Size = new System.Drawing.Size(29, 12);
            this.myFormatLabel.TabIndex = 0;
            this.myFormatLabel.Text = "書式";
            // 
            // myFormatTextBox
            // 
            this.myFormatTextBox.Location = new System.Drawing.Point(80, 12);
            this.myFormatTextBox.Name = "myFormatTextBox";
            this.myFormatTextBox.Size = new System.Drawing.Size(120, 19);
            this.myFormatTextBox.TabIndex = 1;
            this.myFormatTextBox.Text = "{0}. ";
            // 
            // myFormatHelpLabel
            // 
            this.myFormatHelpLabel.AutoSize = true;
            this.myFormatHelpLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.myFormatHelpLabel.Location = new System.Drawing.Point(206, 9);
            this.myFormatHelpLabel.Name = "myFormatHelpLabel";
            this.myFormatHelpLabel.Size = new System.Drawing.Size(185, 24);
            this.myFormatHelpLabel.TabIndex = 2;
            this.myFormatHelpLabel.Text = "{0} が番号になります。\r\n例: {0:000} で 001、({0}) で (1)";
            // 
            // myStartLabel
            // 
            this.myStartLabel.AutoSize = true;
            this.myStartLabel.Location = new System.Drawing.Point(12, 44);
            this.myStartLabel.Name = "myStartLabel";
            this.myStartLabel.Size = new System.Drawing.Size(53, 12);
            this.myStartLabel.TabIndex = 3;
            this.myStartLabel.Text = "開始番号";
            // 
            // myStartNumericUpDown
            // 
            this.myStartNumericUpDown.Location = new System.Drawing.Point(80, 41);
            this.myStartNumericUpDown.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.myStartNumericUpDown.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.myStartNumericUpDown.Name = "myStartNumericUpDown";
            this.myStartNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.myStartNumericUpDown.TabIndex = 4;
            this.myStartNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // myStepLabel
            // 
            this.myStepLabel.AutoSize = true;
            this.myStepLabel.Location = new System.Drawing.Point(180, 44);
            this.myStepLabel.Name = "myStepLabel";
            this.myStepLabel.Size = new System.Drawing.Size(29, 12);
            this.myStepLabel.TabIndex = 5;
            this.myStepLabel.Text = "増分";
            // 
            // myStepNumericUpDown
            // 
            this.myStepNumericUpDown.Location = new System.Drawing.Point(215, 41);
            this.myStepNumericUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.myStepNumericUpDown.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.myStepNumericUpDown.Name = "myStepNumericUpDown";
            this.myStepNumericUpDown.Size = new System.Drawing.Size(70, 19);
            this.myStepNumericUpDown.TabIndex = 6;
            this.myStepNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myOKButton.Location = new System.Drawing.Point(234, 72);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 23);
            this.myOKButton.TabIndex = 8;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(315, 72);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 9;
            this.myCancelButton.Text = "キャンセル";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // NumberingTextMacroInputForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(402, 107);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.Controls.Add(this.myStepNumericUpDown);
            this.Controls.Add(this.myStepLabel);
            this.Controls.Add(this.myStartNumericUpDown);
            this.Controls.Add(this.myStartLabel);
            this.Controls.Add(this.myFormatHelpLabel);
            this.Controls.Add(this.myFormatTextBox);
            this.Controls.Add(this.myFormatLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(418, 146);
            this.Name = "NumberingTextMacroInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ナンバリング";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.myStartNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStepNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
