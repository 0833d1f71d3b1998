/*
 * Shows a borderless popup under the search form with the result of evaluating the text it is
 * given as an expression. InitializeBy stores the text, places the popup on its first call, and
 * restarts an asynchronous processor. The processor's Action marshals onto the form's thread to
 * run ExecuteInvoke, which evaluates the text and then either sizes and shows the popup or hides
 * it. CanEvaluate reports whether the last evaluation was shown. The context menu copies the
 * answer, or the expression and answer, by cutting the label prefix off the result text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Windows;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.UI.Handling;

using Velvotec.Applications.Aqulina.UI;
using Velvotec.Applications.Aqulina.Core;

using GDIColor = System.Drawing.Color;

namespace Velvotec.Applications.Aqulina.Operations
{
    /// <summary>
    /// 入力値を計算し、答えを表示するフォームです。
    /// </summary>
    public class CalculateResultForm : ExtendableForm
    {
        /// <summary>
        /// Created on first access by InitializeProcessor and reused by every later InitializeBy
        /// call.
        /// </summary>
        private AsynchronousProcessor _initializeProcessor = null;
        /// <summary>
        /// Pixel width of the result label, set by InitializeBySetting and used to shift the popup
        /// left.
        /// </summary>
        private int _answerLeft = 0;
        private MainSearchForm _mainForm = null;
        /// <summary>
        /// True only after ExecuteInvoke has shown a result; false after any hide.
        /// </summary>
        private bool _canEvaluate = false;
        /// <summary>
        /// Limits handle creation and initial placement to the first InitializeBy call.
        /// </summary>
        private bool _firstContact = true;
        private TextBox myResultTextBox;
        private ContextMenuStrip myContextMenuStrip;
        private ToolStripMenuItem myCopyToolStripMenuItem;
        private IContainer components;
        private ToolStripMenuItem myShikiAndResultCopyToolStripMenuItem;

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        public CalculateResultForm()
        {
            // コントロールの初期化
            InitializeComponent();
            // Mono gives a text box a menu of its own, which would be shown instead of myContextMenuStrip.
            this.myResultTextBox.ContextMenu = null;

            // フォームの設定
            this.FormBorderStyle = FormBorderStyle.None;
            // Manual placement is needed because Location is computed from MainForm rather than
            // chosen by the system.
            this.StartPosition = FormStartPosition.Manual;

            this.IsSupportTransparentBackColor = true;

            // コントロールの自動リサイズの登録
            ControlInnerFittingSizer sizer = new ControlInnerFittingSizer(2, 2);
            sizer.Bind(this);

            // Also sets AnswerLeft, which InitializeBy reads when it first positions the popup.
            InitializeBySetting();
        }

        /// <summary>
        /// 初期化処理を行う非同期プロセッサを取得します。
        /// </summary>
        public AsynchronousProcessor InitializeProcessor
        {
            get
            {
                if (_initializeProcessor == null)
                {
                    _initializeProcessor = new AsynchronousProcessor();
                }
                return _initializeProcessor;
            }
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="aText">初期化する文字列</param>
        public void InitializeBy(string aText)
        {
            this.Text = aText;
            if (_firstContact)
            {
                try
                {
                    // Creates the window on the calling thread, so that the worker can Invoke
                    // the answer onto it. The flag is cleared even if this fails, so it is tried
                    // only once.
                    this.CreateHandle();
                }
                catch
                {
                    _firstContact = false;
                }
                _firstContact = false;
                // Moves the popup left by the label width so the answer starts near the search
                // text box's left edge plus 3, one pixel above the main form's bottom. MainForm
                // must be set before the first call.
                this.Location = new Point(this.MainForm.Left + this.MainForm.TextBox.Left + 3 - this.AnswerLeft, this.MainForm.Bottom - 1);
            }

            // Stops the processor, removes Action before adding it back so it is not subscribed
            // twice, then starts a run for the current Text.
            InitializeProcessor.Cancel();
            InitializeProcessor.Action -= new AsynchronousAction(Action);
            InitializeProcessor.Action += new AsynchronousAction(Action);
            InitializeProcessor.Start();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Action(AsynchronousActionArgument argument)
        {
            // ExecuteInvoke shows and sizes the form, so it runs on the form's own thread; the
            // search form then takes the keyboard back from the shown form.
            this.Invoke(new MethodInvoker(delegate
            {
                ExecuteInvoke();
                // After the popup is shown, keyboard focus goes back to the search form with the
                // caret at the end of its text and nothing selected.
                FormExtender.Active(this.MainForm);
                this.MainForm.TextBox.Select(this.MainForm.TextBox.Text.Length, 0);
            }));
        }

        /// <summary>
        /// フォーム左から答え表示までの長さを取得します。
        /// </summary>
        public int AnswerLeft
        {
            get { return _answerLeft; }
        }

        /// <summary>
        /// 設定に応じた初期化を行います。
        /// </summary>
        public void InitializeBySetting()
        {
            this.AllowTransparency = true;
            FormExtender.SetTransparent(this, Applications.Aqulina.Core.Manager.Settings.FormTransparentLevel);
            // The gradient brush covers the client rectangle as it is when this runs.
            this.Renderer = new ControlRenderer(new LinearGradientBrush(this.ClientRectangle, Applications.Aqulina.Core.Manager.Settings.InputFormBackStartColor, Applications.Aqulina.Core.Manager.Settings.InputFormBackEndColor, LinearGradientMode.Vertical), new Pen(Applications.Aqulina.Core.Manager.Settings.MainSearchFormBorderColor), Applications.Aqulina.Core.Manager.Settings.MainSearchFormRound);

            Font font = Applications.Aqulina.Core.Manager.Settings.InputFormFont;
            this.myResultTextBox.Font = new Font(font.FontFamily, font.Size * 1.5f, font.Style);
            // Eight pixels less than the label width; a label measuring 80 pixels gives 72.
            _answerLeft = TextRenderer.MeasureText(" 計算結果: ", this.myResultTextBox.Font).Width - 8;
        }

        /// <summary>
        /// 計算結果を表示します。
        /// </summary>
        public void ExecuteInvoke()
        {
            // Trimmed text of two characters or fewer is not evaluated, so "1+" hides the popup
            // while "1+2" is evaluated.
            if (this.Text.Trim().IsEmpty() || this.Text.Trim().Length <= 2)
            {
                _canEvaluate = false;
                this.Hide();
                return;
            }
            try
            {
                // 末尾が'='で終わってたら削除
                if (this.Text.Trim().EndsWith("="))
                {
                    // "3*4=" becomes "3*4"; Text now holds the trimmed text without the '='.
                    this.Text = this.Text.Trim().Substring(0, this.Text.Trim().Length - 1);
                }

                // 値を計算し、表示
                string answer = string.Format(" 計算結果: {0}", this.Text.Trim().Evaluate());
                this.myResultTextBox.Text = answer;

                this.TopMost = Applications.Aqulina.Core.Manager.Settings.IsTopMostMainSearchForm;
                // サイズを計算
                this.myResultTextBox.Margin = new Padding(2, 2, 2, 2);
                // The text box is 4 pixels wider than the measured text and the form adds 8 to its
                // width and 4 to its height; text measuring 120 by 18 gives a 124 by 18 box in a
                // 132 by 22 form.
                this.myResultTextBox.Width = TextRenderer.MeasureText(this.myResultTextBox.Text, this.myResultTextBox.Font).Width + 4;
                this.myResultTextBox.Height = TextRenderer.MeasureText(this.myResultTextBox.Text, this.myResultTextBox.Font).Height;
                this.Width = this.myResultTextBox.Width + 8;
                this.Height = this.myResultTextBox.Height + 4;

                _canEvaluate = true;
                // Because TopMost is set to true before and after Show, the popup ends up topmost
                // whatever setting was applied above.
                this.TopMost = true;
                this.Show();
                this.TopMost = true;
                myResultTextBox.Refresh();
            }
            catch
            {
                // 計算に失敗したら非表示
                _canEvaluate = false;
                this.Hide();
            }
        }

        /// <summary>
        /// 計算結果を保持しているテキストボックスのコンテキストメニューを取得します。
        /// </summary>
        public ContextMenu ContextMenu
        {
            get
            {
                // The constructor clears this menu, so this returns null unless a menu is assigned
                // afterwards.
                return this.myResultTextBox.ContextMenu;
            }
        }

        /// <summary>
        /// 結果を表示させる展開元となるフォームを設定します。
        /// </summary>
        public MainSearchForm MainForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                // Returning here for the same form keeps a second Move handler from being
                // attached.
                if (value == _mainForm)
                {
                    return;
                }

                _mainForm = value;
                // Keeps the popup at the same offset below the main form whenever that form moves;
                // value must not be null.
                _mainForm.Move += delegate
                {
                    this.Location = new Point(this.MainForm.Left + this.MainForm.TextBox.Left + 3 - this.AnswerLeft, this.MainForm.Bottom - 1);
                };
            }
        }

        public ContextMenuStrip MenuStrip
        {
            get { return myContextMenuStrip; }
        }

        public bool CanEvaluate
        {
            get { return _canEvaluate; }
        }

        private void myCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The label is seven characters, so the substring starts at its trailing space, which
            // Trim removes: " 計算結果: 12" yields "12".
            Clipboard.SetText(myResultTextBox.Text.Substring(" 計算結果: ".Length-1).Trim());
        }

        private void myShikiAndResultCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An '=' is added only if Text lacks one, so "3*4" with answer 12 is copied as
            // "3*4=12".
            if (this.Text.EndsWith("="))
            {
                Clipboard.SetText(this.Text + myResultTextBox.Text.Substring(" 計算結果: ".Length - 1).Trim());
            }
            else
            {
                Clipboard.SetText(this.Text + "=" + myResultTextBox.Text.Substring(" 計算結果: ".Length - 1).Trim());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Frees the container that owns the context menu strip.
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
            this.components = new System.ComponentModel.Container();
            this.myResultTextBox = new System.Windows.Forms.TextBox();
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myShikiAndResultCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myResultTextBox
            // 
            this.myResultTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.myResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.myResultTextBox.ContextMenuStrip = this.myContextMenuStrip;
            this.myResultTextBox.Location = new System.Drawing.Point(3, 3);
            this.myResultTextBox.Name = "myResultTextBox";
            this.myResultTextBox.ReadOnly = true;
            this.myResultTextBox.Size = new System.Drawing.Size(129, 19);
            this.myResultTextBox.TabIndex = 4;
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myCopyToolStripMenuItem,
            this.myShikiAndResultCopyToolStripMenuItem});
            this.myContextMenuStrip.Name = "myContextMenuStrip";
            this.myContextMenuStrip.Size = new System.Drawing.Size(229, 70);
            // 
            // myCopyToolStripMenuItem
            // 
            this.myCopyToolStripMenuItem.Name = "myCopyToolStripMenuItem";
            this.myCopyToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.myCopyToolStripMenuItem.Text = "答えをコピー(&C)";
            this.myCopyToolStripMenuItem.Click += new System.EventHandler(this.myCopyToolStripMenuItem_Click);
            // 
            // myShikiAndResultCopyToolStripMenuItem
            // 
            this.myShikiAndResultCopyToolStripMenuItem.Name = "myShikiAndResultCopyToolStripMenuItem";
            this.myShikiAndResultCopyToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.myShikiAndResultCopyToolStripMenuItem.Text = "式と答えをコピー(&S)";
            this.myShikiAndResultCopyToolStripMenuItem.Click += new System.EventHandler(this.myShikiAndResultCopyToolStripMenuItem_Click);
            // 
            // CalculateResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(182, 32);
            this.Controls.Add(this.myResultTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalculateResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "計算結果";
            this.TopMost = true;
            this.myContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
