// Stand-in for the maker's library (Velvotec.Libraries.UI): the "about" dialog of an application (name, version, web site, copyright).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class AboutForm : Form
    {
        private PictureBox myPictureBox;
        private Label myNameLabel;
        private Label myVersionLabel;
        private Label myInformationLabel;
        private LinkLabel myUrlLinkLabel;
        private Button myOKButton;

        /// <param name="anApplicationName">アプリケーション名</param>
        /// <param name="aVersion">バージョン</param>
        /// <param name="anUrl">Web サイト</param>
        /// <param name="anAssembly">著作権・説明を読むアセンブリ</param>
        /// <param name="aBitmap">アイコン</param>
        public AboutForm(string anApplicationName, string aVersion, string anUrl, Assembly anAssembly, Bitmap aBitmap)
        {
            InitializeComponent();
            Text = anApplicationName + " について";
            myPictureBox.Image = aBitmap;
            myNameLabel.Text = anApplicationName;
            myVersionLabel.Text = "バージョン " + aVersion;
            myInformationLabel.Text = readInformation(anAssembly);
            myUrlLinkLabel.Text = anUrl ?? "";
            myUrlLinkLabel.LinkClicked += (sender, args) => openUrl(anUrl);
        }

        private static string readInformation(Assembly anAssembly)
        {
            if (anAssembly == null)
            {
                return "";
            }
            var lines = new System.Text.StringBuilder();
            var description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(anAssembly, typeof(AssemblyDescriptionAttribute));
            if (description != null && description.Description.Trim().Length != 0)
            {
                lines.AppendLine(description.Description);
            }
            var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(anAssembly, typeof(AssemblyCopyrightAttribute));
            if (copyright != null && copyright.Copyright.Trim().Length != 0)
            {
                lines.AppendLine(copyright.Copyright);
            }
            return lines.ToString().TrimEnd();
        }

        private static void openUrl(string anUrl)
        {
            if (string.IsNullOrEmpty(anUrl))
            {
                return;
            }
            try
            {
                Process.Start(anUrl);
            }
            catch (Exception exception)
            {
                MessageBox.Show("Web サイトを開けませんでした。" + Environment.NewLine + exception.Message, "確認", MessageBoxButtons.OK);
            }
        }

        private void InitializeComponent()
        {
            myPictureBox = new PictureBox();
            myNameLabel = new Label();
            myVersionLabel = new Label();
            myInformationLabel = new Label();
            myUrlLinkLabel = new LinkLabel();
            myOKButton = new Button();
            SuspendLayout();

            myPictureBox.Location = new Point(16, 16);
            myPictureBox.Size = new Size(48, 48);
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            myNameLabel.Font = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold);
            myNameLabel.Location = new Point(80, 16);
            myNameLabel.Size = new Size(280, 26);

            myVersionLabel.Location = new Point(80, 46);
            myVersionLabel.Size = new Size(280, 18);

            myInformationLabel.Location = new Point(80, 70);
            myInformationLabel.Size = new Size(280, 36);

            myUrlLinkLabel.AutoEllipsis = true;
            myUrlLinkLabel.Location = new Point(80, 110);
            myUrlLinkLabel.Size = new Size(280, 18);

            myOKButton.DialogResult = DialogResult.OK;
            myOKButton.Location = new Point(285, 140);
            myOKButton.Size = new Size(75, 23);
            myOKButton.Text = "OK";

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(376, 176);
            Controls.Add(myPictureBox);
            Controls.Add(myNameLabel);
            Controls.Add(myVersionLabel);
            Controls.Add(myInformationLabel);
            Controls.Add(myUrlLinkLabel);
            Controls.Add(myOKButton);
            AcceptButton = myOKButton;
            CancelButton = myOKButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
