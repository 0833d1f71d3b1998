/*
 * A borderless, top-most popup that asks for one value and closes with OK or Cancel.
 * InitializeBySetting takes its font, layout, transparency, colors and position from
 * Manager.Settings. The constructor runs it, and ShowDialog runs it again, so each showing picks
 * up the current settings. Callers set ValueName and IsEnabledURLEncode, show the form, and read
 * ValueText when the result is OK.
 */
using System;
using Velvotec.Libraries.UI;
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Libraries.UI.Windows;
using System.Web;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.UI
{
    public partial class ProcessOperationParameterEditForm : ExtendableForm
    {
        public ProcessOperationParameterEditForm()
        {
            this.InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.LayoutEngine = null;

            new Velvotec.Libraries.UI.Handling.ControlDraggingLocater().Bind(this);

            this.InitializeBySetting();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x80;
                return createParams;
            }
        }

        /// <summary>
        /// The layout is derived from the font. The textbox is the measured text height plus 6, the
        /// panel sits 3 pixels below it, and the client height is the panel bottom plus 6. The form
        /// is then centered on ShowLocation using integer halves: ShowLocation (800, 600) with a
        /// 323x90 client area gives a Location of (639, 555).
        /// </summary>
        public void InitializeBySetting()
        {
            this.myLabel.Text = " " + ValueName + " を入力してください。";

            this.myTextBox.Font = Manager.Settings.InputFormFont;
            var textSize = TextRenderer.MeasureText("■", this.myTextBox.Font);
            this.myTextBox.Height = textSize.Height + 6;

            this.myButtonPanel.Top = this.myTextBox.Bottom + 3;

            this.ClientSize = new Size(this.ClientSize.Width, this.myButtonPanel.Bottom + 6);
            
            this.Location = new Point
            (
                Manager.Settings.ShowLocation.X - this.ClientSize.Width / 2,
                Manager.Settings.ShowLocation.Y - this.ClientSize.Height / 2
            );

            FormExtender.SetTransparent(this, Manager.Settings.FormTransparentLevel);

            this.Renderer = new ControlRenderer(new SolidBrush(Manager.Settings.InputFormBackStartColor), new Pen(Manager.Settings.MainSearchFormBorderColor), 6);
        }

        private string _valueName = "Keyword";
        public string ValueName
        {
            get
            {
                return _valueName;
            }
            set
            {
                // Skips rewriting the label when the name is unchanged.
                if (value == _valueName)
                    return;

                _valueName = value;
                this.myLabel.Text = ValueName + " を入力してください。";
            }
        }

        public bool IsEnabledURLEncode
        {
            get
            {
                return myCheckBox.Checked;
            }
            set
            {
                if (value == IsEnabledURLEncode)
                    return;

                myCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// The text is trimmed before the optional encoding: "a b " becomes "a b", and with
        /// encoding on it becomes "a+b". Whitespace-only input yields an empty string.
        /// </summary>
        public string ValueText
        {
            get
            {
                if (IsEnabledURLEncode)
                {
                    return HttpUtility.UrlEncode(this.myTextBox.Text.Trim());
                }
                else
                {
                    return this.myTextBox.Text.Trim();
                }
            }
        }

        /// <summary>
        /// This hides Form.ShowDialog instead of overriding it, so a call made through a Form
        /// reference skips the settings refresh and the focus step.
        /// </summary>
        new public DialogResult ShowDialog()
        {
            // 設定を反映させる
            this.InitializeBySetting();

            this.Activate();            
            this.myTextBox.Focus();

            return base.ShowDialog();
        }

        /// <summary>
        /// Escape cancels, and Return or Tab accepts. The checks test different keys, so at most
        /// one applies to a single press.
        /// </summary>
        private void myTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }

            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Tab)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the result is set here before closing.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void myCancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ProcessOperationParameterEditForm_Load(object sender, EventArgs e)
        {

        }
    }
}
