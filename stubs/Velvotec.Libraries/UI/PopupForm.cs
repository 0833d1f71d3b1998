// Stand-in for the maker's library (Velvotec.Libraries.UI): a notice that pops up at the lower right of the screen and can close by itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class PopupForm : Form
    {
        private const int theTextWidth = 300;
        private PictureBox myPictureBox;
        private Label myTitleLabel;
        private Label myTextLabel;
        private Button myCloseButton;
        private Timer myAutoCloseTimer;

        public PopupForm()
        {
            AutoCloseMillisecond = 5000;
            InitializeComponent();
        }

        /// <summary>表示してから AutoCloseMillisecond 後に自動で閉じるかどうか。</summary>
        public bool EnabledAutoClose { get; set; }

        /// <summary>自動で閉じるまでの時間 (ミリ秒)。</summary>
        public int AutoCloseMillisecond { get; set; }

        /// <summary>画像、題名、本文を決めて大きさを合わせる。</summary>
        public void Initialze(Bitmap aBitmap, string aTitle, string aText)
        {
            Text = aTitle;
            myPictureBox.Image = aBitmap;
            myTitleLabel.Text = aTitle;
            myTextLabel.Text = aText;

            int left = aBitmap == null ? 12 : 12 + Math.Min(aBitmap.Width, 64) + 12;
            myPictureBox.Size = aBitmap == null ? Size.Empty : new Size(Math.Min(aBitmap.Width, 64), Math.Min(aBitmap.Height, 64));
            myTitleLabel.Location = new Point(left, 12);
            myTitleLabel.Size = new Size(theTextWidth, myTitleLabel.PreferredHeight);
            Size textSize = myTextLabel.GetPreferredSize(new Size(theTextWidth, 0));
            myTextLabel.Location = new Point(left, myTitleLabel.Bottom + 8);
            myTextLabel.Size = new Size(theTextWidth, textSize.Height);
            int contentBottom = Math.Max(myTextLabel.Bottom, myPictureBox.Bottom);
            myCloseButton.Location = new Point(left + theTextWidth - myCloseButton.Width, contentBottom + 12);
            ClientSize = new Size(left + theTextWidth + 12, myCloseButton.Bottom + 12);
        }

        protected override void OnLoad(EventArgs anEventArgs)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
            base.OnLoad(anEventArgs);
        }

        protected override void OnShown(EventArgs anEventArgs)
        {
            base.OnShown(anEventArgs);
            if (EnabledAutoClose)
            {
                myAutoCloseTimer.Interval = Math.Max(1, AutoCloseMillisecond);
                myAutoCloseTimer.Start();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs anEventArgs)
        {
            myAutoCloseTimer.Stop();
            base.OnFormClosed(anEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myAutoCloseTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            myPictureBox = new PictureBox();
            myTitleLabel = new Label();
            myTextLabel = new Label();
            myCloseButton = new Button();
            myAutoCloseTimer = new Timer();
            SuspendLayout();

            myPictureBox.Location = new Point(12, 12);
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            myTitleLabel.Font = new Font(Font, FontStyle.Bold);
            myTitleLabel.AutoEllipsis = true;

            myCloseButton.Size = new Size(75, 23);
            myCloseButton.Text = "閉じる";
            myCloseButton.DialogResult = DialogResult.OK;

            myAutoCloseTimer.Tick += (sender, args) => {
                myAutoCloseTimer.Stop();
                Close();
            };

            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myPictureBox);
            Controls.Add(myTitleLabel);
            Controls.Add(myTextLabel);
            Controls.Add(myCloseButton);
            AcceptButton = myCloseButton;
            CancelButton = myCloseButton;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "";
            ResumeLayout(false);
        }
    }
}
