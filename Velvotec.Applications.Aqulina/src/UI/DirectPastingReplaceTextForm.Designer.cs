using System.Drawing;
using System.Windows.Forms;
namespace Velvotec.Applications.Aqulina.UI
{
partial class DirectPastingReplaceTextForm
{
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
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
        this.label1 = new Label();
        this.label2 = new Label();
        this.mySearchTextBox = new TextBox();
        this.myReplaceTextBox = new TextBox();
        this.label3 = new Label();
        this.myIsTargetFolderCheckBox = new CheckBox();
        this.myIsTargetFileTextCheckBox = new CheckBox();
        this.myIsTargetFileNameCheckBox = new CheckBox();
        this.myCloseButton = new Button();
        this.myReplaceButton = new Button();
        this.myLogTextBox = new TextBox();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectPastingReplaceTextForm));
        SuspendLayout();
        //
        //label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new Point(12, 21);
        this.label1.Name = "label1";
        this.label1.Size = new Size(65, 12);
        this.label1.TabIndex = 0;
        this.label1.Text = "検索テキスト";
        //
        //label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new Point(12, 46);
        this.label2.Name = "label2";
        this.label2.Size = new Size(65, 12);
        this.label2.TabIndex = 1;
        this.label2.Text = "置換テキスト";
        //
        //mySearchTextBox
        //
        this.mySearchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.mySearchTextBox.Location = new Point(83, 14);
        this.mySearchTextBox.Name = "mySearchTextBox";
        this.mySearchTextBox.Size = new Size(284, 19);
        this.mySearchTextBox.TabIndex = 1;
        //
        //myReplaceTextBox
        //
        this.myReplaceTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.myReplaceTextBox.Location = new Point(83, 44);
        this.myReplaceTextBox.Name = "myReplaceTextBox";
        this.myReplaceTextBox.Size = new Size(284, 19);
        this.myReplaceTextBox.TabIndex = 2;
        //
        //label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new Point(12, 73);
        this.label3.Name = "label3";
        this.label3.Size = new Size(29, 12);
        this.label3.TabIndex = 4;
        this.label3.Text = "対象";
        //
        //myIsTargetFolderCheckBox
        //
        this.myIsTargetFolderCheckBox.AutoSize = true;
        this.myIsTargetFolderCheckBox.Checked = true;
        this.myIsTargetFolderCheckBox.CheckState = CheckState.Checked;
        this.myIsTargetFolderCheckBox.Location = new Point(83, 69);
        this.myIsTargetFolderCheckBox.Name = "myIsTargetFolderCheckBox";
        this.myIsTargetFolderCheckBox.Size = new Size(71, 16);
        this.myIsTargetFolderCheckBox.TabIndex = 3;
        this.myIsTargetFolderCheckBox.Text = "フォルダ名";
        this.myIsTargetFolderCheckBox.UseVisualStyleBackColor = true;
        //
        //myIsTargetFileTextCheckBox
        //
        this.myIsTargetFileTextCheckBox.AutoSize = true;
        this.myIsTargetFileTextCheckBox.Checked = true;
        this.myIsTargetFileTextCheckBox.CheckState = CheckState.Checked;
        this.myIsTargetFileTextCheckBox.Location = new Point(236, 69);
        this.myIsTargetFileTextCheckBox.Name = "myIsTargetFileTextCheckBox";
        this.myIsTargetFileTextCheckBox.Size = new Size(106, 16);
        this.myIsTargetFileTextCheckBox.TabIndex = 5;
        this.myIsTargetFileTextCheckBox.Text = "ファイル内テキスト";
        this.myIsTargetFileTextCheckBox.UseVisualStyleBackColor = true;
        //
        //myIsTargetFileNameCheckBox
        //
        this.myIsTargetFileNameCheckBox.AutoSize = true;
        this.myIsTargetFileNameCheckBox.Checked = true;
        this.myIsTargetFileNameCheckBox.CheckState = CheckState.Checked;
        this.myIsTargetFileNameCheckBox.Location = new Point(160, 69);
        this.myIsTargetFileNameCheckBox.Name = "myIsTargetFileNameCheckBox";
        this.myIsTargetFileNameCheckBox.Size = new Size(70, 16);
        this.myIsTargetFileNameCheckBox.TabIndex = 4;
        this.myIsTargetFileNameCheckBox.Text = "ファイル名";
        this.myIsTargetFileNameCheckBox.UseVisualStyleBackColor = true;
        //
        //myCloseButton
        //
        this.myCloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.myCloseButton.Location = new Point(295, 104);
        this.myCloseButton.Name = "myCloseButton";
        this.myCloseButton.Size = new Size(82, 23);
        this.myCloseButton.TabIndex = 7;
        this.myCloseButton.Text = "閉じる(&C)";
        this.myCloseButton.UseVisualStyleBackColor = true;
        this.myCloseButton.Click += new System.EventHandler(myCloseButton_Click);
        //
        //myReplaceButton
        //
        this.myReplaceButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.myReplaceButton.Location = new Point(206, 104);
        this.myReplaceButton.Name = "myReplaceButton";
        this.myReplaceButton.Size = new Size(83, 23);
        this.myReplaceButton.TabIndex = 6;
        this.myReplaceButton.Text = "置換(&R)";
        this.myReplaceButton.UseVisualStyleBackColor = true;
        this.myReplaceButton.Click += new System.EventHandler(myReplaceButton_Click);
        //
        //myLogTextBox
        //
        this.myLogTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.myLogTextBox.BackColor = Color.White;
        this.myLogTextBox.Location = new Point(14, 142);
        this.myLogTextBox.Multiline = true;
        this.myLogTextBox.Name = "myLogTextBox";
        this.myLogTextBox.ReadOnly = true;
        this.myLogTextBox.Size = new Size(363, 206);
        this.myLogTextBox.TabIndex = 8;
        //
        //DirectPastingReplaceTextForm
        //
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(397, 368);
        this.Controls.Add(this.myLogTextBox);
        this.Controls.Add(this.myReplaceButton);
        this.Controls.Add(this.myCloseButton);
        this.Controls.Add(this.myIsTargetFileNameCheckBox);
        this.Controls.Add(this.myIsTargetFileTextCheckBox);
        this.Controls.Add(this.myIsTargetFolderCheckBox);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.myReplaceTextBox);
        this.Controls.Add(this.mySearchTextBox);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.Name = "DirectPastingReplaceTextForm";
        this.SizeGripStyle = SizeGripStyle.Show;
        this.Text = "貼り付け置換フォーム";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private TextBox myReplaceTextBox;
    private TextBox mySearchTextBox;
    private Label label3;
    private CheckBox myIsTargetFolderCheckBox;
    private CheckBox myIsTargetFileTextCheckBox;
    private Label label2;
    private CheckBox myIsTargetFileNameCheckBox;
    private Button myCloseButton;
    private Button myReplaceButton;
    private TextBox myLogTextBox;
    private Label label1;

    #endregion

}
}
