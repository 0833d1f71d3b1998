/*
 * A settings page that copies the search-filter values of an AqulinaSettingData into WinForms
 * controls and back. InitializeBy fills the controls and Apply writes them back, so a property
 * added to one must be added to the other. The restore button builds a fresh settings object and
 * runs it through InitializeBy, so the defaults stay on screen only until Apply stores them. The
 * fallback-item checkbox drives whether its path box is enabled. The constructor must run
 * InitializeComponent first because every control field is null until then.
 */
using System;
using System.Windows.Forms;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// Settings page 入力フィルタ: how typed keywords are matched, when and how many results show,
    /// the argument prefix, the item run when nothing matches, and the tree separator.
    /// </summary>
    public class FilterSettingPanel : UserControl
    {
        /// <summary>The NoResultExecuteItemPath value that Manager treats as "run nothing".</summary>
        private const string NoResultDisabledText = "無効";

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mySearchEngineKindComboBox;
        private System.Windows.Forms.CheckBox myIsAllowAsteriskToWildCardCheckBox;
        private System.Windows.Forms.CheckBox myIsContainsFullPathSearchingCheckBox;
        private System.Windows.Forms.CheckBox myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox;
        private System.Windows.Forms.CheckBox myIsEnabledSortByRecentCountCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown myShowResultKeywordLengthNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown mySearchResultItemCountNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox myEnabledArgumentStartTextCheckBox;
        private System.Windows.Forms.TextBox myArgumentStartTextTextBox;
        private System.Windows.Forms.CheckBox myEnabledNoResultExecuteItemCheckBox;
        private System.Windows.Forms.TextBox myNoResultExecuteItemPathTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox myTreeViewSeparatorTextBox;
        private System.Windows.Forms.Button myRestoreButton;

        public FilterSettingPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the controls from aData; covers the same properties as Apply. The engine combo
        /// lists SearchEngineKind in declaration order, so the index is the value.
        /// </summary>
        public void InitializeBy(AqulinaSettingData aData)
        {
            // The combo holds three items, so a stored value outside 0 to 2 makes SelectedIndex
            // throw ArgumentOutOfRangeException.
            mySearchEngineKindComboBox.SelectedIndex = (int)aData.SearchEngineKind;
            myIsAllowAsteriskToWildCardCheckBox.Checked = aData.IsAllowAsteriskToWildCard;
            myIsContainsFullPathSearchingCheckBox.Checked = aData.IsContainsFullPathSearching;
            myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.Checked = aData.IsContainsRecentFoldersItemPrefixNameOnlyBySearching;
            myIsEnabledSortByRecentCountCheckBox.Checked = aData.IsEnabledSortByRecentCount;
            // NumericUpDown.Value throws when outside Minimum..Maximum, so a stored length must
            // lie in 1 to 20; for example, 0 throws here.
            myShowResultKeywordLengthNumericUpDown.Value = aData.ShowResultKeywordLength;
            // The same applies here with the 1 to 50 range set in InitializeComponent.
            mySearchResultItemCountNumericUpDown.Value = aData.SearchResultItemCount;
            myArgumentStartTextTextBox.Text = aData.ArgumentStartText;
            myEnabledArgumentStartTextCheckBox.Checked = aData.EnabledArgumentStartText;

            // This is exact string equality, so any other text, including an empty string, counts
            // as enabled. An empty path loads as checked with an empty box, and Apply turns it
            // back into the disabled marker because its trimmed length is 0.
            bool lEnabledNoResult = aData.NoResultExecuteItemPath != NoResultDisabledText;
            myNoResultExecuteItemPathTextBox.Text = lEnabledNoResult ? aData.NoResultExecuteItemPath : "";
            myEnabledNoResultExecuteItemCheckBox.Checked = lEnabledNoResult;
            // This is set directly because CheckedChanged fires only when Checked actually
            // changes, so the handler may not run for this load.
            myNoResultExecuteItemPathTextBox.Enabled = lEnabledNoResult;

            myTreeViewSeparatorTextBox.Text = aData.TreeViewSeparator;
        }

        /// <summary>
        /// Writes every control back into aData. An unchecked or empty fallback item is stored as
        /// "無効"; an empty separator falls back to "/".
        /// </summary>
        public void Apply(AqulinaSettingData aData)
        {
            aData.SearchEngineKind = (Searching.SearchEngineKind)mySearchEngineKindComboBox.SelectedIndex;
            aData.IsAllowAsteriskToWildCard = myIsAllowAsteriskToWildCardCheckBox.Checked;
            aData.IsContainsFullPathSearching = myIsContainsFullPathSearchingCheckBox.Checked;
            aData.IsContainsRecentFoldersItemPrefixNameOnlyBySearching = myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.Checked;
            aData.IsEnabledSortByRecentCount = myIsEnabledSortByRecentCountCheckBox.Checked;
            aData.ShowResultKeywordLength = (int)myShowResultKeywordLengthNumericUpDown.Value;
            aData.SearchResultItemCount = (int)mySearchResultItemCountNumericUpDown.Value;
            // The text is stored even while its checkbox is unchecked, so it survives switching
            // the prefix off and on.
            aData.ArgumentStartText = myArgumentStartTextTextBox.Text;
            aData.EnabledArgumentStartText = myEnabledArgumentStartTextCheckBox.Checked;

            // Trimming makes a whitespace-only entry such as "   " count as empty, and it also
            // drops surrounding spaces from a real path before storing.
            string lPath = myNoResultExecuteItemPathTextBox.Text.Trim();
            aData.NoResultExecuteItemPath = (myEnabledNoResultExecuteItemCheckBox.Checked && 0 < lPath.Length) ? lPath : NoResultDisabledText;

            // Only zero length is replaced. A single space is kept as the separator because this
            // text is not trimmed.
            aData.TreeViewSeparator = (myTreeViewSeparatorTextBox.Text.Length == 0) ? "/" : myTreeViewSeparatorTextBox.Text;
        }

        private void myEnabledNoResultExecuteItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling keeps whatever text is in the box. Apply ignores that text while the box
            // is unchecked.
            myNoResultExecuteItemPathTextBox.Enabled = myEnabledNoResultExecuteItemCheckBox.Checked;
        }

        private void myRestoreButton_Click(object sender, EventArgs e)
        {
            DialogResult lResult = MessageBox.Show("このページの値を規定値へ戻します。" + Environment.NewLine + "よろしいですか？", "確認", MessageBoxButtons.OKCancel);
            // Only Cancel aborts; OK proceeds to reload the controls.
            if (lResult == DialogResult.Cancel) { return; }
            // A fresh settings object only supplies the defaults; nothing is stored until Apply.
            AqulinaSettingData lData = new AqulinaSettingData(Core.Manager.CurrentDirectory);
            // Only this page's controls change. Other pages and the stored settings keep their
            // values.
            this.InitializeBy(lData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The NumericUpDown BeginInit/EndInit pair lets Minimum, Maximum and Value be set in any
        /// order without range checks failing midway. The Value of 1 given here is only shown until
        /// InitializeBy overwrites it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mySearchEngineKindComboBox = new System.Windows.Forms.ComboBox();
            this.myIsAllowAsteriskToWildCardCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsContainsFullPathSearchingCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox = new System.Windows.Forms.CheckBox();
            this.myIsEnabledSortByRecentCountCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.myShowResultKeywordLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mySearchResultItemCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.myEnabledArgumentStartTextCheckBox = new System.Windows.Forms.CheckBox();
            this.myArgumentStartTextTextBox = new System.Windows.Forms.TextBox();
            this.myEnabledNoResultExecuteItemCheckBox = new System.Windows.Forms.CheckBox();
            this.myNoResultExecuteItemPathTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.myTreeViewSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.myRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myShowResultKeywordLengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySearchResultItemCountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "検索の方式";
            // mySearchEngineKindComboBox
            this.mySearchEngineKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mySearchEngineKindComboBox.Items.AddRange(new object[] {
            "ワイルドカード",
            "Google の検索構文",
            "正規表現"});
            this.mySearchEngineKindComboBox.Location = new System.Drawing.Point(233, 15);
            this.mySearchEngineKindComboBox.Name = "mySearchEngineKindComboBox";
            this.mySearchEngineKindComboBox.Size = new System.Drawing.Size(160, 20);
            this.mySearchEngineKindComboBox.TabIndex = 0;
            // myIsAllowAsteriskToWildCardCheckBox
            this.myIsAllowAsteriskToWildCardCheckBox.AutoSize = true;
            this.myIsAllowAsteriskToWildCardCheckBox.Location = new System.Drawing.Point(35, 41);
            this.myIsAllowAsteriskToWildCardCheckBox.Name = "myIsAllowAsteriskToWildCardCheckBox";
            this.myIsAllowAsteriskToWildCardCheckBox.TabIndex = 1;
            this.myIsAllowAsteriskToWildCardCheckBox.Text = "正規表現で検索するとき、* をワイルドカードとして扱う";
            this.myIsAllowAsteriskToWildCardCheckBox.UseVisualStyleBackColor = true;
            // myIsContainsFullPathSearchingCheckBox
            this.myIsContainsFullPathSearchingCheckBox.AutoSize = true;
            this.myIsContainsFullPathSearchingCheckBox.Location = new System.Drawing.Point(17, 71);
            this.myIsContainsFullPathSearchingCheckBox.Name = "myIsContainsFullPathSearchingCheckBox";
            this.myIsContainsFullPathSearchingCheckBox.TabIndex = 2;
            this.myIsContainsFullPathSearchingCheckBox.Text = "項目の名前だけでなく、フォルダを含むパス全体を検索の対象にする";
            this.myIsContainsFullPathSearchingCheckBox.UseVisualStyleBackColor = true;
            // myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.AutoSize = true;
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.Location = new System.Drawing.Point(17, 95);
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.Name = "myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox";
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.TabIndex = 3;
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.Text = "最近使ったフォルダの項目は、項目の名前ではなく接頭辞で検索する";
            this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox.UseVisualStyleBackColor = true;
            // myIsEnabledSortByRecentCountCheckBox
            this.myIsEnabledSortByRecentCountCheckBox.AutoSize = true;
            this.myIsEnabledSortByRecentCountCheckBox.Location = new System.Drawing.Point(17, 119);
            this.myIsEnabledSortByRecentCountCheckBox.Name = "myIsEnabledSortByRecentCountCheckBox";
            this.myIsEnabledSortByRecentCountCheckBox.TabIndex = 4;
            this.myIsEnabledSortByRecentCountCheckBox.Text = "よく使う項目から順に検索結果を並べる";
            this.myIsEnabledSortByRecentCountCheckBox.UseVisualStyleBackColor = true;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 155);
            this.label2.Name = "label2";
            this.label2.Text = "検索結果を表示するキーワードの長さ";
            // myShowResultKeywordLengthNumericUpDown
            this.myShowResultKeywordLengthNumericUpDown.Location = new System.Drawing.Point(233, 153);
            this.myShowResultKeywordLengthNumericUpDown.Maximum = 20;
            this.myShowResultKeywordLengthNumericUpDown.Minimum = 1;
            this.myShowResultKeywordLengthNumericUpDown.Name = "myShowResultKeywordLengthNumericUpDown";
            this.myShowResultKeywordLengthNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.myShowResultKeywordLengthNumericUpDown.TabIndex = 5;
            this.myShowResultKeywordLengthNumericUpDown.Value = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(299, 155);
            this.label3.Name = "label3";
            this.label3.Text = "文字以上";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 183);
            this.label4.Name = "label4";
            this.label4.Text = "検索結果の一覧に表示する項目数";
            // mySearchResultItemCountNumericUpDown
            this.mySearchResultItemCountNumericUpDown.Location = new System.Drawing.Point(233, 181);
            this.mySearchResultItemCountNumericUpDown.Maximum = 50;
            this.mySearchResultItemCountNumericUpDown.Minimum = 1;
            this.mySearchResultItemCountNumericUpDown.Name = "mySearchResultItemCountNumericUpDown";
            this.mySearchResultItemCountNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.mySearchResultItemCountNumericUpDown.TabIndex = 6;
            this.mySearchResultItemCountNumericUpDown.Value = 1;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(299, 183);
            this.label5.Name = "label5";
            this.label5.Text = "件";
            // myEnabledArgumentStartTextCheckBox
            this.myEnabledArgumentStartTextCheckBox.AutoSize = true;
            this.myEnabledArgumentStartTextCheckBox.Location = new System.Drawing.Point(17, 219);
            this.myEnabledArgumentStartTextCheckBox.Name = "myEnabledArgumentStartTextCheckBox";
            this.myEnabledArgumentStartTextCheckBox.TabIndex = 7;
            this.myEnabledArgumentStartTextCheckBox.Text = "引数の前置記号を使う";
            this.myEnabledArgumentStartTextCheckBox.UseVisualStyleBackColor = true;
            // myArgumentStartTextTextBox
            this.myArgumentStartTextTextBox.Location = new System.Drawing.Point(233, 217);
            this.myArgumentStartTextTextBox.Name = "myArgumentStartTextTextBox";
            this.myArgumentStartTextTextBox.Size = new System.Drawing.Size(60, 19);
            this.myArgumentStartTextTextBox.TabIndex = 8;
            // myEnabledNoResultExecuteItemCheckBox
            this.myEnabledNoResultExecuteItemCheckBox.AutoSize = true;
            this.myEnabledNoResultExecuteItemCheckBox.Location = new System.Drawing.Point(17, 253);
            this.myEnabledNoResultExecuteItemCheckBox.Name = "myEnabledNoResultExecuteItemCheckBox";
            this.myEnabledNoResultExecuteItemCheckBox.TabIndex = 9;
            this.myEnabledNoResultExecuteItemCheckBox.Text = "一致する項目がないとき、Enter キーで次の項目を実行する";
            this.myEnabledNoResultExecuteItemCheckBox.UseVisualStyleBackColor = true;
            this.myEnabledNoResultExecuteItemCheckBox.CheckedChanged += new System.EventHandler(this.myEnabledNoResultExecuteItemCheckBox_CheckedChanged);
            // myNoResultExecuteItemPathTextBox
            this.myNoResultExecuteItemPathTextBox.Location = new System.Drawing.Point(35, 275);
            this.myNoResultExecuteItemPathTextBox.Name = "myNoResultExecuteItemPathTextBox";
            this.myNoResultExecuteItemPathTextBox.Size = new System.Drawing.Size(358, 19);
            this.myNoResultExecuteItemPathTextBox.TabIndex = 10;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 313);
            this.label6.Name = "label6";
            this.label6.Text = "ツリーの階層の区切り文字";
            // myTreeViewSeparatorTextBox
            this.myTreeViewSeparatorTextBox.Location = new System.Drawing.Point(233, 310);
            this.myTreeViewSeparatorTextBox.Name = "myTreeViewSeparatorTextBox";
            this.myTreeViewSeparatorTextBox.Size = new System.Drawing.Size(60, 19);
            this.myTreeViewSeparatorTextBox.TabIndex = 11;
            // myRestoreButton
            this.myRestoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myRestoreButton.Location = new System.Drawing.Point(429, 498);
            this.myRestoreButton.Name = "myRestoreButton";
            this.myRestoreButton.Size = new System.Drawing.Size(116, 23);
            this.myRestoreButton.TabIndex = 12;
            this.myRestoreButton.Text = "規定値へ戻す(&R)";
            this.myRestoreButton.UseVisualStyleBackColor = true;
            this.myRestoreButton.Click += new System.EventHandler(this.myRestoreButton_Click);
            // FilterSettingPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySearchEngineKindComboBox);
            this.Controls.Add(this.myIsAllowAsteriskToWildCardCheckBox);
            this.Controls.Add(this.myIsContainsFullPathSearchingCheckBox);
            this.Controls.Add(this.myIsContainsRecentFoldersItemPrefixNameOnlyBySearchingCheckBox);
            this.Controls.Add(this.myIsEnabledSortByRecentCountCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.myShowResultKeywordLengthNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mySearchResultItemCountNumericUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.myEnabledArgumentStartTextCheckBox);
            this.Controls.Add(this.myArgumentStartTextTextBox);
            this.Controls.Add(this.myEnabledNoResultExecuteItemCheckBox);
            this.Controls.Add(this.myNoResultExecuteItemPathTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.myTreeViewSeparatorTextBox);
            this.Controls.Add(this.myRestoreButton);
            this.Name = "FilterSettingPanel";
            this.Size = new System.Drawing.Size(557, 537);
            ((System.ComponentModel.ISupportInitialize)(this.myShowResultKeywordLengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySearchResultItemCountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
