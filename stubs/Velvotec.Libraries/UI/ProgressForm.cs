// Stand-in for the maker's library (Velvotec.Libraries.UI): a small window showing the progress of a long job as a bar, a count and the current step.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class ProgressForm : Form
    {
        private Label myTitleLabel;
        private ProgressBar myProgressBar;
        private Label myCounterLabel;
        private Label myMessageLabel;
        private Button myCancelButton;
        private int myCounter;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>キャンセルボタン (押すと閉じる)。呼び出し側が隠すことがある。</summary>
        public new Button CancelButton
        {
            get { return myCancelButton; }
        }

        /// <summary>いま行っている処理の説明 (見出しの下に出る)。</summary>
        public string Message
        {
            get { return myMessageLabel.Text; }
            set
            {
                myMessageLabel.Text = value;
                refreshNow();
            }
        }

        /// <summary>見出しと全体の件数を決め、数を 0 に戻す。</summary>
        public void Initialize(string aMessage, int aMaximum)
        {
            myTitleLabel.Text = aMessage;
            myCounter = 0;
            myProgressBar.Minimum = 0;
            myProgressBar.Maximum = Math.Max(1, aMaximum);
            myProgressBar.Value = 0;
            updateCounter();
        }

        /// <summary>
        /// Counts one step. The bar stops at its maximum, the count shown goes on.
        /// The window may live on a worker thread without its own message loop, so pending
        /// paint messages are handled right here.
        /// </summary>
        public void IncrementCounter()
        {
            myCounter++;
            myProgressBar.Value = Math.Min(myCounter, myProgressBar.Maximum);
            updateCounter();
            refreshNow();
        }

        /// <summary>
        /// Closes the window. Under Mono a modal dialog entered on another thread disables every
        /// open form, and a disabled form ignores closing; Windows disables only the windows of
        /// the dialog's own thread, so the form is enabled again first.
        /// </summary>
        public new void Close()
        {
            Enabled = true;
            base.Close();
        }

        private void updateCounter()
        {
            myCounterLabel.Text = myCounter + " / " + myProgressBar.Maximum;
        }

        private void refreshNow()
        {
            if (Visible)
            {
                Application.DoEvents();
            }
        }

        private void InitializeComponent()
        {
            myTitleLabel = new Label();
            myProgressBar = new ProgressBar();
            myCounterLabel = new Label();
            myMessageLabel = new Label();
            myCancelButton = new Button();
            SuspendLayout();

            myTitleLabel.Location = new Point(12, 12);
            myTitleLabel.Size = new Size(396, 18);
            myTitleLabel.Text = "処理しています...";

            myProgressBar.Location = new Point(12, 36);
            myProgressBar.Size = new Size(396, 20);

            myCounterLabel.Location = new Point(12, 62);
            myCounterLabel.Size = new Size(396, 18);
            myCounterLabel.TextAlign = ContentAlignment.MiddleRight;

            myMessageLabel.AutoEllipsis = true;
            myMessageLabel.Location = new Point(12, 84);
            myMessageLabel.Size = new Size(396, 36);

            myCancelButton.Location = new Point(333, 126);
            myCancelButton.Size = new Size(75, 23);
            myCancelButton.Text = "キャンセル";
            myCancelButton.Click += (sender, args) => Close();

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 160);
            Controls.Add(myTitleLabel);
            Controls.Add(myProgressBar);
            Controls.Add(myCounterLabel);
            Controls.Add(myMessageLabel);
            Controls.Add(myCancelButton);
            base.CancelButton = myCancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "進行状況";
            ResumeLayout(false);
        }
    }
}
