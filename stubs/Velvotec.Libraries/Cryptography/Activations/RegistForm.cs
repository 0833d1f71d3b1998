// Stand-in for the maker's library (Velvotec.Libraries.Cryptography.Activations): the user registration dialog; no key exists, so every key entered is refused.
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.Cryptography.Activations {
	/// <summary>登録ボタンは入力されたキーを常に無効と答えます。何も保存しません。</summary>
	public class RegistForm : Form {
		private Label myKeyLabel;
		private TextBox myKeyTextBox;
		private Button myRegistButton;
		private Button myCloseButton;

		public RegistForm() {
			this.InitializeComponent();
		}

		private void InitializeComponent() {
			myKeyLabel = new Label();
			myKeyTextBox = new TextBox();
			myRegistButton = new Button();
			myCloseButton = new Button();
			this.SuspendLayout();
			myKeyLabel.Location = new Point(16, 19);
			myKeyLabel.Size = new Size(90, 16);
			myKeyLabel.Name = "myKeyLabel";
			myKeyLabel.Text = "登録キー";
			myKeyTextBox.Location = new Point(110, 16);
			myKeyTextBox.Size = new Size(290, 19);
			myKeyTextBox.Name = "myKeyTextBox";
			myRegistButton.Location = new Point(214, 52);
			myRegistButton.Size = new Size(90, 26);
			myRegistButton.Name = "myRegistButton";
			myRegistButton.Text = "登録";
			myRegistButton.Click += (aSender, anArgs) => this.regist();
			myCloseButton.Location = new Point(310, 52);
			myCloseButton.Size = new Size(90, 26);
			myCloseButton.Name = "myCloseButton";
			myCloseButton.Text = "閉じる";
			myCloseButton.DialogResult = DialogResult.Cancel;
			myCloseButton.Click += (aSender, anArgs) => this.Close();
			this.AcceptButton = myRegistButton;
			this.CancelButton = myCloseButton;
			this.ClientSize = new Size(416, 92);
			this.Controls.Add(myKeyLabel);
			this.Controls.Add(myKeyTextBox);
			this.Controls.Add(myRegistButton);
			this.Controls.Add(myCloseButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ユーザー登録";
			this.ResumeLayout(false);
		}

		private void regist() {
			// Disposed here: Mono's MessageBox leaves its owned form to a finalizer, which fails once the program ends.
			using (var theNotice = new NoticeForm("ユーザー登録", "入力された登録キーは無効です。")) {
				theNotice.ShowDialog(this);
			}
			myKeyTextBox.SelectAll();
			myKeyTextBox.Focus();
		}
	}
}
