// Stand-in for the maker's library (Velvotec.Libraries.Cryptography.Activations): the plain message dialog the donation forms are made of, also shown when a registration key is refused.
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.Cryptography.Activations {
	/// <summary>A fixed dialog with a title, a message and a 閉じる button that closes it.</summary>
	public class NoticeForm : Form {
		private Label myMessageLabel;
		private Button myCloseButton;

		public NoticeForm(string aTitle, string aMessage) {
			this.InitializeComponent();
			this.Text = aTitle;
			myMessageLabel.Text = aMessage;
		}

		private void InitializeComponent() {
			myMessageLabel = new Label();
			myCloseButton = new Button();
			this.SuspendLayout();
			myMessageLabel.Location = new Point(16, 16);
			myMessageLabel.Size = new Size(388, 140);
			myMessageLabel.Name = "myMessageLabel";
			myCloseButton.Location = new Point(314, 168);
			myCloseButton.Size = new Size(90, 26);
			myCloseButton.Name = "myCloseButton";
			myCloseButton.Text = "閉じる";
			myCloseButton.DialogResult = DialogResult.OK;
			myCloseButton.Click += (aSender, anArgs) => this.Close();
			this.AcceptButton = myCloseButton;
			this.CancelButton = myCloseButton;
			this.ClientSize = new Size(420, 206);
			this.Controls.Add(myMessageLabel);
			this.Controls.Add(myCloseButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
