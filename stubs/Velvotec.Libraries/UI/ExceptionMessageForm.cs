// Stand-in for the maker's library (Velvotec.Libraries.UI): the dialog that reports an unexpected exception with its details and whom to tell.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class ExceptionMessageForm : Form
    {
        private readonly string myApplicationName;
        private readonly string myVersion;
        private PictureBox myPictureBox;
        private Label myMessageLabel;
        private TextBox myDetailTextBox;
        private Button myCloseButton;

        /// <param name="anApplicationName">アプリケーション名</param>
        /// <param name="aVersion">バージョン</param>
        /// <param name="aMailAddress">連絡先</param>
        /// <param name="aBitmap">アイコン</param>
        public ExceptionMessageForm(string anApplicationName, string aVersion, string aMailAddress, Bitmap aBitmap)
        {
            myApplicationName = anApplicationName;
            myVersion = aVersion;
            InitializeComponent();
            Text = anApplicationName + " - エラー";
            myPictureBox.Image = aBitmap;
            myMessageLabel.Text = anApplicationName + " で予期しないエラーが発生しました。" + Environment.NewLine
                                  + "お手数ですが、下の内容を " + aMailAddress + " までお知らせください。";
        }

        /// <summary>表示する例外を決める (内部例外とスタックトレースも載せる)。</summary>
        public void InitializeBy(Exception anException)
        {
            var detail = new StringBuilder();
            detail.AppendLine("アプリケーション: " + myApplicationName + " " + myVersion);
            detail.AppendLine("日時: " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            detail.AppendLine("OS: " + Environment.OSVersion);
            detail.AppendLine("CLR: " + Environment.Version);
            detail.AppendLine();
            detail.Append(anException == null ? "(例外の情報はありません)" : anException.ToString());
            myDetailTextBox.Text = detail.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            myDetailTextBox.Select(0, 0);
        }

        private void InitializeComponent()
        {
            myPictureBox = new PictureBox();
            myMessageLabel = new Label();
            myDetailTextBox = new TextBox();
            myCloseButton = new Button();
            SuspendLayout();

            myPictureBox.Location = new Point(12, 12);
            myPictureBox.Size = new Size(48, 48);
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            myMessageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            myMessageLabel.Location = new Point(72, 12);
            myMessageLabel.Size = new Size(436, 48);

            myDetailTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myDetailTextBox.Location = new Point(12, 70);
            myDetailTextBox.Multiline = true;
            myDetailTextBox.ReadOnly = true;
            myDetailTextBox.ScrollBars = ScrollBars.Both;
            myDetailTextBox.WordWrap = false;
            myDetailTextBox.Size = new Size(496, 240);

            myCloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myCloseButton.DialogResult = DialogResult.OK;
            myCloseButton.Location = new Point(433, 320);
            myCloseButton.Size = new Size(75, 23);
            myCloseButton.Text = "閉じる";

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(520, 355);
            Controls.Add(myPictureBox);
            Controls.Add(myMessageLabel);
            Controls.Add(myDetailTextBox);
            Controls.Add(myCloseButton);
            AcceptButton = myCloseButton;
            CancelButton = myCloseButton;
            MinimizeBox = false;
            MinimumSize = new Size(360, 240);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
