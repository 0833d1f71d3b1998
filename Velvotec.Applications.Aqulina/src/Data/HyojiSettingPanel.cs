/*
 * A WinForms settings page that copies a group of display properties of AqulinaSettingData into
 * its controls, lets the user edit them, and copies them back. InitializeBy fills the controls
 * from a data object, the user changes values through font dialogs, colour dialogs, numeric boxes
 * and check boxes, and Apply writes every control into a data object. Between those calls the
 * controls are the only state: fonts live in the Tag of their display labels and colours in the
 * BackColor of their swatch buttons. The restore button refills the controls from a newly built
 * settings object and leaves the caller's data alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page 表示: the fonts, the colours of the input form and of the result list, the
    /// corner roundness, the icon size and the drawing switches.
    /// </summary>
    public class HyojiSettingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Each of the three font labels holds its Font in Tag, and Apply reads it from there; the
        /// Tag stays null until InitializeBy or a font dialog sets it.
        /// </summary>
        private System.Windows.Forms.Label myInputFormFontLabel;
        private System.Windows.Forms.Button myInputFormFontButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label mySummaryFontLabel;
        private System.Windows.Forms.Button mySummaryFontButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label myOperationTreeEditorFontLabel;
        private System.Windows.Forms.Button myOperationTreeEditorFontButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Each colour button is a swatch whose BackColor is the stored value. All fifteen share
        /// myColorButton_Click.
        /// </summary>
        private System.Windows.Forms.Button myInputFormBackStartColorButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button myInputFormBackEndColorButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button myMainSearchFormBorderColorButton;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button myMainSearchFormBackColorButton;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button myInputFormTextForeColorButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button myInputFormTextBackColorButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button myFilterResultListPriorityGraphColorButton;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button myFilterResultListTextColorButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button myFilterResultListPathTextColorButton;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button myFilterResultListPathColorButton;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button myFilterResultListSummaryColorButton;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button myFilterResultListOddBackColorButton;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button myFilterResultListEvenBackColorButton;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button myFilterResultListSelectedBackColorButton;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button myFilterResultListSelectedTextColorButton;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Allowed range is 0 to 30, set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown myMainSearchFormRoundNumericUpDown;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Allowed range is 8 to 128, so a data value outside it cannot be loaded.
        /// </summary>
        private System.Windows.Forms.NumericUpDown mySearchResultIconWidthAndHeightNumericUpDown;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox myIsEnabledVisibleIconCheckBox;
        private System.Windows.Forms.CheckBox myIsVisibleShortcutCharacterCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledViewPriorityGraphCheckBox;
        private System.Windows.Forms.CheckBox myEnabledAntiAliasCheckBox;
        private System.Windows.Forms.Button myRestoreButton;

        public HyojiSettingPanel()
        {
            // The font labels are left blank and their Tags null here, so InitializeBy must run
            // before the page is shown or applied.
            InitializeComponent();
        }


        /// <summary>
        /// Keeps aFont in the label's Tag, which Apply reads back, and shows its name and size.
        /// </summary>
        internal static void showFont(Label aLabel, Font aFont)
        {
            aLabel.Tag = aFont;
            // For a 10.5-point font the text ends in "10.5pt". The float is formatted with the
            // current culture, so the decimal separator may differ.
            aLabel.Text = aFont.Name + ", " + aFont.SizeInPoints + "pt";
        }

        /// <summary>
        /// Lets the user pick a font for aLabel; Cancel keeps the current one.
        /// </summary>
        internal static void selectFont(Control anOwner, Label aLabel)
        {
            using (FontDialog lDialog = new FontDialog())
            {
                // The dialog opens on the label's current font, which makes Cancel and OK with no
                // change equivalent.
                lDialog.Font = (Font)aLabel.Tag;
                // On Cancel the method returns before showFont, so the label's Tag and text keep
                // their old values.
                if (lDialog.ShowDialog(anOwner) != DialogResult.OK) { return; }
                showFont(aLabel, lDialog.Font);
            }
        }

        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply. Each colour is held
        /// as the BackColor of its swatch button.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            // Fonts go through showFont so that the label text and the Tag that Apply reads stay
            // in step.
            showFont(myInputFormFontLabel, aData.InputFormFont);
            showFont(mySummaryFontLabel, aData.SummaryFont);
            showFont(myOperationTreeEditorFontLabel, aData.OperationTreeEditorFont);

            myInputFormBackStartColorButton.BackColor = aData.InputFormBackStartColor;
            myInputFormBackEndColorButton.BackColor = aData.InputFormBackEndColor;
            myMainSearchFormBorderColorButton.BackColor = aData.MainSearchFormBorderColor;
            myMainSearchFormBackColorButton.BackColor = aData.MainSearchFormBackColor;
            myInputFormTextForeColorButton.BackColor = aData.InputFormTextForeColor;
            myInputFormTextBackColorButton.BackColor = aData.InputFormTextBackColor;
            myFilterResultListPriorityGraphColorButton.BackColor = aData.FilterResultListPriorityGraphColor;
            myFilterResultListTextColorButton.BackColor = aData.FilterResultListTextColor;
            myFilterResultListPathTextColorButton.BackColor = aData.FilterResultListPathTextColor;
            myFilterResultListPathColorButton.BackColor = aData.FilterResultListPathColor;
            myFilterResultListSummaryColorButton.BackColor = aData.FilterResultListSummaryColor;
            myFilterResultListOddBackColorButton.BackColor = aData.FilterResultListOddBackColor;
            myFilterResultListEvenBackColorButton.BackColor = aData.FilterResultListEvenBackColor;
            myFilterResultListSelectedBackColorButton.BackColor = aData.FilterResultListSelectedBackColor;
            myFilterResultListSelectedTextColorButton.BackColor = aData.FilterResultListSelectedTextColor;

            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum.
            // MainSearchFormRound must therefore be 0 to 30 and the icon size 8 to 128, or loading
            // fails at this point.
            myMainSearchFormRoundNumericUpDown.Value = aData.MainSearchFormRound;
            mySearchResultIconWidthAndHeightNumericUpDown.Value = aData.SearchResultIconWidthAndHeight;
            myIsEnabledVisibleIconCheckBox.Checked = aData.IsEnabledVisibleIcon;
            myIsVisibleShortcutCharacterCheckBox.Checked = aData.IsVisibleShortcutCharacter;
            myIsEnabledViewPriorityGraphCheckBox.Checked = aData.IsEnabledViewPriorityGraph;
            myEnabledAntiAliasCheckBox.Checked = aData.EnabledAntiAlias;
        }

        /// <summary>
        /// Writes every control back into aData.
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            // A null Tag casts to null, so if InitializeBy never ran, null fonts are written into
            // aData.
            aData.InputFormFont = (Font)myInputFormFontLabel.Tag;
            aData.SummaryFont = (Font)mySummaryFontLabel.Tag;
            aData.OperationTreeEditorFont = (Font)myOperationTreeEditorFontLabel.Tag;

            // The swatch's BackColor is written exactly as the user picked it; nothing is
            // converted or checked.
            aData.InputFormBackStartColor = myInputFormBackStartColorButton.BackColor;
            aData.InputFormBackEndColor = myInputFormBackEndColorButton.BackColor;
            aData.MainSearchFormBorderColor = myMainSearchFormBorderColorButton.BackColor;
            aData.MainSearchFormBackColor = myMainSearchFormBackColorButton.BackColor;
            aData.InputFormTextForeColor = myInputFormTextForeColorButton.BackColor;
            aData.InputFormTextBackColor = myInputFormTextBackColorButton.BackColor;
            aData.FilterResultListPriorityGraphColor = myFilterResultListPriorityGraphColorButton.BackColor;
            aData.FilterResultListTextColor = myFilterResultListTextColorButton.BackColor;
            aData.FilterResultListPathTextColor = myFilterResultListPathTextColorButton.BackColor;
            aData.FilterResultListPathColor = myFilterResultListPathColorButton.BackColor;
            aData.FilterResultListSummaryColor = myFilterResultListSummaryColorButton.BackColor;
            aData.FilterResultListOddBackColor = myFilterResultListOddBackColorButton.BackColor;
            aData.FilterResultListEvenBackColor = myFilterResultListEvenBackColorButton.BackColor;
            aData.FilterResultListSelectedBackColor = myFilterResultListSelectedBackColorButton.BackColor;
            aData.FilterResultListSelectedTextColor = myFilterResultListSelectedTextColorButton.BackColor;

            // Value is a decimal, and the cast to int drops any fractional part. With the 0 to 30
            // range, a value of 12 is written as 12.
            aData.MainSearchFormRound = (int)myMainSearchFormRoundNumericUpDown.Value;
            aData.SearchResultIconWidthAndHeight = (int)mySearchResultIconWidthAndHeightNumericUpDown.Value;
            aData.IsEnabledVisibleIcon = myIsEnabledVisibleIconCheckBox.Checked;
            aData.IsVisibleShortcutCharacter = myIsVisibleShortcutCharacterCheckBox.Checked;
            aData.IsEnabledViewPriorityGraph = myIsEnabledViewPriorityGraphCheckBox.Checked;
            aData.EnabledAntiAlias = myEnabledAntiAliasCheckBox.Checked;
        }

        /// <summary>
        /// Each font button passes this panel as the dialog owner together with the label that
        /// holds its font.
        /// </summary>
        private void myInputFormFontButton_Click(object sender, EventArgs e)
        {
            selectFont(this, myInputFormFontLabel);
        }

        private void mySummaryFontButton_Click(object sender, EventArgs e)
        {
            selectFont(this, mySummaryFontLabel);
        }

        private void myOperationTreeEditorFontButton_Click(object sender, EventArgs e)
        {
            selectFont(this, myOperationTreeEditorFontLabel);
        }

        /// <summary>
        /// Shared by every colour swatch: the chosen colour becomes the swatch's BackColor.
        /// </summary>
        private void myColorButton_Click(object sender, EventArgs e)
        {
            // The cast works because InitializeComponent attaches this handler only to Button
            // swatches. Attaching it to another control type would throw here.
            Button lButton = (Button)sender;
            using (ColorDialog lDialog = new ColorDialog())
            {
                lDialog.Color = lButton.BackColor;
                // FullOpen shows the custom colour section at once, so any RGB value can be picked
                // as well as the basic palette.
                lDialog.FullOpen = true;
                // Cancel, or closing the dialog, leaves the swatch colour unchanged.
                if (lDialog.ShowDialog(this) != DialogResult.OK) { return; }
                lButton.BackColor = lDialog.Color;
            }
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            // The message asks the user to confirm resetting this page's values to the defaults.
            // With OKCancel, closing the box also returns Cancel.
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // InitializeBy overwrites every control on the page, including fonts, numbers and
            // check boxes. So the reset cannot be partial, and earlier edits on this page are
            // lost.
            this.InitializeBy(lData);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here. The child controls are disposed by
            // base.Dispose, because they are in this.Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and sets the ranges of both numeric boxes. It wires the
        /// three font buttons to their own handlers, every colour swatch to myColorButton_Click,
        /// and the restore button to myRestoreButton_Click. The check boxes and numeric boxes get
        /// no handlers, because they are read only in Apply. BeginInit and EndInit bracket the
        /// numeric boxes so that Minimum, Maximum and Value are set as a group. The icon box starts
        /// at 8 so that its initial value lies inside 8 to 128 before any data is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.myInputFormFontLabel = new System.Windows.Forms.Label();
            this.myInputFormFontButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.mySummaryFontLabel = new System.Windows.Forms.Label();
            this.mySummaryFontButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.myOperationTreeEditorFontLabel = new System.Windows.Forms.Label();
            this.myOperationTreeEditorFontButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.myInputFormBackStartColorButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.myInputFormBackEndColorButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.myMainSearchFormBorderColorButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.myMainSearchFormBackColorButton = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.myInputFormTextForeColorButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.myInputFormTextBackColorButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.myFilterResultListPriorityGraphColorButton = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.myFilterResultListTextColorButton = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.myFilterResultListPathTextColorButton = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.myFilterResultListPathColorButton = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.myFilterResultListSummaryColorButton = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.myFilterResultListOddBackColorButton = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.myFilterResultListEvenBackColorButton = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.myFilterResultListSelectedBackColorButton = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.myFilterResultListSelectedTextColorButton = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.myMainSearchFormRoundNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.mySearchResultIconWidthAndHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.myIsEnabledVisibleIconCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsVisibleShortcutCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledViewPriorityGraphCheckBox = new System.Windows.Forms.CheckBox();
            this.myEnabledAntiAliasCheckBox = new System.Windows.Forms.CheckBox();
            this.myRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myMainSearchFormRoundNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySearchResultIconWidthAndHeightNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "入力フォームのフォント";
            // myInputFormFontLabel
            this.myInputFormFontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myInputFormFontLabel.Location = new System.Drawing.Point(190, 15);
            this.myInputFormFontLabel.Name = "myInputFormFontLabel";
            this.myInputFormFontLabel.Size = new System.Drawing.Size(250, 19);
            this.myInputFormFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // myInputFormFontButton
            this.myInputFormFontButton.Location = new System.Drawing.Point(446, 13);
            this.myInputFormFontButton.Name = "myInputFormFontButton";
            this.myInputFormFontButton.Size = new System.Drawing.Size(75, 23);
            this.myInputFormFontButton.TabIndex = 0;
            this.myInputFormFontButton.Text = "変更...";
            this.myInputFormFontButton.UseVisualStyleBackColor = true;
            this.myInputFormFontButton.Click += new System.EventHandler(this.myInputFormFontButton_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 46);
            this.label2.Name = "label2";
            this.label2.Text = "要約のフォント";
            // mySummaryFontLabel
            this.mySummaryFontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mySummaryFontLabel.Location = new System.Drawing.Point(190, 43);
            this.mySummaryFontLabel.Name = "mySummaryFontLabel";
            this.mySummaryFontLabel.Size = new System.Drawing.Size(250, 19);
            this.mySummaryFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mySummaryFontButton
            this.mySummaryFontButton.Location = new System.Drawing.Point(446, 41);
            this.mySummaryFontButton.Name = "mySummaryFontButton";
            this.mySummaryFontButton.Size = new System.Drawing.Size(75, 23);
            this.mySummaryFontButton.TabIndex = 1;
            this.mySummaryFontButton.Text = "変更...";
            this.mySummaryFontButton.UseVisualStyleBackColor = true;
            this.mySummaryFontButton.Click += new System.EventHandler(this.mySummaryFontButton_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Text = "操作ツリーエディタのフォント";
            // myOperationTreeEditorFontLabel
            this.myOperationTreeEditorFontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myOperationTreeEditorFontLabel.Location = new System.Drawing.Point(190, 71);
            this.myOperationTreeEditorFontLabel.Name = "myOperationTreeEditorFontLabel";
            this.myOperationTreeEditorFontLabel.Size = new System.Drawing.Size(250, 19);
            this.myOperationTreeEditorFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // myOperationTreeEditorFontButton
            this.myOperationTreeEditorFontButton.Location = new System.Drawing.Point(446, 69);
            this.myOperationTreeEditorFontButton.Name = "myOperationTreeEditorFontButton";
            this.myOperationTreeEditorFontButton.Size = new System.Drawing.Size(75, 23);
            this.myOperationTreeEditorFontButton.TabIndex = 2;
            this.myOperationTreeEditorFontButton.Text = "変更...";
            this.myOperationTreeEditorFontButton.UseVisualStyleBackColor = true;
            this.myOperationTreeEditorFontButton.Click += new System.EventHandler(this.myOperationTreeEditorFontButton_Click);
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 108);
            this.label4.Name = "label4";
            this.label4.Text = "入力フォームの色";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(285, 108);
            this.label5.Name = "label5";
            this.label5.Text = "検索結果の一覧の色";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 132);
            this.label6.Name = "label6";
            this.label6.Text = "背景のグラデーション開始色";
            // myInputFormBackStartColorButton
            this.myInputFormBackStartColorButton.Location = new System.Drawing.Point(205, 128);
            this.myInputFormBackStartColorButton.Name = "myInputFormBackStartColorButton";
            this.myInputFormBackStartColorButton.Size = new System.Drawing.Size(50, 21);
            this.myInputFormBackStartColorButton.TabIndex = 3;
            this.myInputFormBackStartColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 158);
            this.label7.Name = "label7";
            this.label7.Text = "背景のグラデーション終了色";
            // myInputFormBackEndColorButton
            this.myInputFormBackEndColorButton.Location = new System.Drawing.Point(205, 154);
            this.myInputFormBackEndColorButton.Name = "myInputFormBackEndColorButton";
            this.myInputFormBackEndColorButton.Size = new System.Drawing.Size(50, 21);
            this.myInputFormBackEndColorButton.TabIndex = 4;
            this.myInputFormBackEndColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 184);
            this.label8.Name = "label8";
            this.label8.Text = "境界線の色";
            // myMainSearchFormBorderColorButton
            this.myMainSearchFormBorderColorButton.Location = new System.Drawing.Point(205, 180);
            this.myMainSearchFormBorderColorButton.Name = "myMainSearchFormBorderColorButton";
            this.myMainSearchFormBorderColorButton.Size = new System.Drawing.Size(50, 21);
            this.myMainSearchFormBorderColorButton.TabIndex = 5;
            this.myMainSearchFormBorderColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 210);
            this.label9.Name = "label9";
            this.label9.Text = "フォームの背景色";
            // myMainSearchFormBackColorButton
            this.myMainSearchFormBackColorButton.Location = new System.Drawing.Point(205, 206);
            this.myMainSearchFormBackColorButton.Name = "myMainSearchFormBackColorButton";
            this.myMainSearchFormBackColorButton.Size = new System.Drawing.Size(50, 21);
            this.myMainSearchFormBackColorButton.TabIndex = 6;
            this.myMainSearchFormBackColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 236);
            this.label10.Name = "label10";
            this.label10.Text = "入力欄の文字色";
            // myInputFormTextForeColorButton
            this.myInputFormTextForeColorButton.Location = new System.Drawing.Point(205, 232);
            this.myInputFormTextForeColorButton.Name = "myInputFormTextForeColorButton";
            this.myInputFormTextForeColorButton.Size = new System.Drawing.Size(50, 21);
            this.myInputFormTextForeColorButton.TabIndex = 7;
            this.myInputFormTextForeColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 262);
            this.label11.Name = "label11";
            this.label11.Text = "入力欄の背景色";
            // myInputFormTextBackColorButton
            this.myInputFormTextBackColorButton.Location = new System.Drawing.Point(205, 258);
            this.myInputFormTextBackColorButton.Name = "myInputFormTextBackColorButton";
            this.myInputFormTextBackColorButton.Size = new System.Drawing.Size(50, 21);
            this.myInputFormTextBackColorButton.TabIndex = 8;
            this.myInputFormTextBackColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 288);
            this.label12.Name = "label12";
            this.label12.Text = "よく使う度合いのグラフの色";
            // myFilterResultListPriorityGraphColorButton
            this.myFilterResultListPriorityGraphColorButton.Location = new System.Drawing.Point(205, 284);
            this.myFilterResultListPriorityGraphColorButton.Name = "myFilterResultListPriorityGraphColorButton";
            this.myFilterResultListPriorityGraphColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListPriorityGraphColorButton.TabIndex = 9;
            this.myFilterResultListPriorityGraphColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(295, 132);
            this.label13.Name = "label13";
            this.label13.Text = "文字色";
            // myFilterResultListTextColorButton
            this.myFilterResultListTextColorButton.Location = new System.Drawing.Point(475, 128);
            this.myFilterResultListTextColorButton.Name = "myFilterResultListTextColorButton";
            this.myFilterResultListTextColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListTextColorButton.TabIndex = 10;
            this.myFilterResultListTextColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(295, 158);
            this.label14.Name = "label14";
            this.label14.Text = "パスの文字色";
            // myFilterResultListPathTextColorButton
            this.myFilterResultListPathTextColorButton.Location = new System.Drawing.Point(475, 154);
            this.myFilterResultListPathTextColorButton.Name = "myFilterResultListPathTextColorButton";
            this.myFilterResultListPathTextColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListPathTextColorButton.TabIndex = 11;
            this.myFilterResultListPathTextColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(295, 184);
            this.label15.Name = "label15";
            this.label15.Text = "パスの色";
            // myFilterResultListPathColorButton
            this.myFilterResultListPathColorButton.Location = new System.Drawing.Point(475, 180);
            this.myFilterResultListPathColorButton.Name = "myFilterResultListPathColorButton";
            this.myFilterResultListPathColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListPathColorButton.TabIndex = 12;
            this.myFilterResultListPathColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label16
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(295, 210);
            this.label16.Name = "label16";
            this.label16.Text = "要約の文字色";
            // myFilterResultListSummaryColorButton
            this.myFilterResultListSummaryColorButton.Location = new System.Drawing.Point(475, 206);
            this.myFilterResultListSummaryColorButton.Name = "myFilterResultListSummaryColorButton";
            this.myFilterResultListSummaryColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListSummaryColorButton.TabIndex = 13;
            this.myFilterResultListSummaryColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(295, 236);
            this.label17.Name = "label17";
            this.label17.Text = "奇数行の背景色";
            // myFilterResultListOddBackColorButton
            this.myFilterResultListOddBackColorButton.Location = new System.Drawing.Point(475, 232);
            this.myFilterResultListOddBackColorButton.Name = "myFilterResultListOddBackColorButton";
            this.myFilterResultListOddBackColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListOddBackColorButton.TabIndex = 14;
            this.myFilterResultListOddBackColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(295, 262);
            this.label18.Name = "label18";
            this.label18.Text = "偶数行の背景色";
            // myFilterResultListEvenBackColorButton
            this.myFilterResultListEvenBackColorButton.Location = new System.Drawing.Point(475, 258);
            this.myFilterResultListEvenBackColorButton.Name = "myFilterResultListEvenBackColorButton";
            this.myFilterResultListEvenBackColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListEvenBackColorButton.TabIndex = 15;
            this.myFilterResultListEvenBackColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(295, 288);
            this.label19.Name = "label19";
            this.label19.Text = "選択行の背景色";
            // myFilterResultListSelectedBackColorButton
            this.myFilterResultListSelectedBackColorButton.Location = new System.Drawing.Point(475, 284);
            this.myFilterResultListSelectedBackColorButton.Name = "myFilterResultListSelectedBackColorButton";
            this.myFilterResultListSelectedBackColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListSelectedBackColorButton.TabIndex = 16;
            this.myFilterResultListSelectedBackColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(295, 314);
            this.label20.Name = "label20";
            this.label20.Text = "選択行の文字色";
            // myFilterResultListSelectedTextColorButton
            this.myFilterResultListSelectedTextColorButton.Location = new System.Drawing.Point(475, 310);
            this.myFilterResultListSelectedTextColorButton.Name = "myFilterResultListSelectedTextColorButton";
            this.myFilterResultListSelectedTextColorButton.Size = new System.Drawing.Size(50, 21);
            this.myFilterResultListSelectedTextColorButton.TabIndex = 17;
            this.myFilterResultListSelectedTextColorButton.Click += new System.EventHandler(this.myColorButton_Click);
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 350);
            this.label21.Name = "label21";
            this.label21.Text = "入力フォームの角の丸み";
            // myMainSearchFormRoundNumericUpDown
            this.myMainSearchFormRoundNumericUpDown.Location = new System.Drawing.Point(205, 348);
            this.myMainSearchFormRoundNumericUpDown.Maximum = 30;
            this.myMainSearchFormRoundNumericUpDown.Name = "myMainSearchFormRoundNumericUpDown";
            this.myMainSearchFormRoundNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myMainSearchFormRoundNumericUpDown.TabIndex = 18;
            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 376);
            this.label22.Name = "label22";
            this.label22.Text = "検索結果のアイコンの大きさ";
            // mySearchResultIconWidthAndHeightNumericUpDown
            this.mySearchResultIconWidthAndHeightNumericUpDown.Location = new System.Drawing.Point(205, 374);
            this.mySearchResultIconWidthAndHeightNumericUpDown.Maximum = 128;
            this.mySearchResultIconWidthAndHeightNumericUpDown.Minimum = 8;
            this.mySearchResultIconWidthAndHeightNumericUpDown.Name = "mySearchResultIconWidthAndHeightNumericUpDown";
            this.mySearchResultIconWidthAndHeightNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.mySearchResultIconWidthAndHeightNumericUpDown.TabIndex = 19;
            this.mySearchResultIconWidthAndHeightNumericUpDown.Value = 8;
            // label23
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(271, 376);
            this.label23.Name = "label23";
            this.label23.Text = "ピクセル";
            // myIsEnabledVisibleIconCheckBox
            this.myIsEnabledVisibleIconCheckBox.AutoSize = true;
            this.myIsEnabledVisibleIconCheckBox.Location = new System.Drawing.Point(17, 406);
            this.myIsEnabledVisibleIconCheckBox.Name = "myIsEnabledVisibleIconCheckBox";
            this.myIsEnabledVisibleIconCheckBox.TabIndex = 20;
            this.myIsEnabledVisibleIconCheckBox.Text = "アイコンを表示する";
            this.myIsEnabledVisibleIconCheckBox.UseVisualStyleBackColor = true;
            // myIsVisibleShortcutCharacterCheckBox
            this.myIsVisibleShortcutCharacterCheckBox.AutoSize = true;
            this.myIsVisibleShortcutCharacterCheckBox.Location = new System.Drawing.Point(287, 406);
            this.myIsVisibleShortcutCharacterCheckBox.Name = "myIsVisibleShortcutCharacterCheckBox";
            this.myIsVisibleShortcutCharacterCheckBox.TabIndex = 21;
            this.myIsVisibleShortcutCharacterCheckBox.Text = "ショートカット文字を表示する";
            this.myIsVisibleShortcutCharacterCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledViewPriorityGraphCheckBox
            this.myIsEnabledViewPriorityGraphCheckBox.AutoSize = true;
            this.myIsEnabledViewPriorityGraphCheckBox.Location = new System.Drawing.Point(17, 430);
            this.myIsEnabledViewPriorityGraphCheckBox.Name = "myIsEnabledViewPriorityGraphCheckBox";
            this.myIsEnabledViewPriorityGraphCheckBox.TabIndex = 22;
            this.myIsEnabledViewPriorityGraphCheckBox.Text = "よく使う度合いのグラフを表示する";
            this.myIsEnabledViewPriorityGraphCheckBox.UseVisualStyleBackColor = true;
            // myEnabledAntiAliasCheckBox
            this.myEnabledAntiAliasCheckBox.AutoSize = true;
            this.myEnabledAntiAliasCheckBox.Location = new System.Drawing.Point(287, 430);
            this.myEnabledAntiAliasCheckBox.Name = "myEnabledAntiAliasCheckBox";
            this.myEnabledAntiAliasCheckBox.TabIndex = 23;
            this.myEnabledAntiAliasCheckBox.Text = "アンチエイリアスで描画する";
            this.myEnabledAntiAliasCheckBox.UseVisualStyleBackColor = true;
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 24;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // HyojiSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myInputFormFontLabel);
            this.Controls.Add(this.myInputFormFontButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mySummaryFontLabel);
            this.Controls.Add(this.mySummaryFontButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.myOperationTreeEditorFontLabel);
            this.Controls.Add(this.myOperationTreeEditorFontButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.myInputFormBackStartColorButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.myInputFormBackEndColorButton);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.myMainSearchFormBorderColorButton);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.myMainSearchFormBackColorButton);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.myInputFormTextForeColorButton);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.myInputFormTextBackColorButton);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.myFilterResultListPriorityGraphColorButton);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.myFilterResultListTextColorButton);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.myFilterResultListPathTextColorButton);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.myFilterResultListPathColorButton);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.myFilterResultListSummaryColorButton);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.myFilterResultListOddBackColorButton);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.myFilterResultListEvenBackColorButton);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.myFilterResultListSelectedBackColorButton);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.myFilterResultListSelectedTextColorButton);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.myMainSearchFormRoundNumericUpDown);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.mySearchResultIconWidthAndHeightNumericUpDown);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.myIsEnabledVisibleIconCheckBox);
            this.Controls.Add(this.myIsVisibleShortcutCharacterCheckBox);
            this.Controls.Add(this.myIsEnabledViewPriorityGraphCheckBox);
            this.Controls.Add(this.myEnabledAntiAliasCheckBox);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "HyojiSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myMainSearchFormRoundNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySearchResultIconWidthAndHeightNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
