/*
 * A modal dialog collects one hot key and the full path of an item to run with it. The constructor
 * fills the path combo box with candidates from the item tree. The caller may then pass an
 * existing entry to Initialize to preload the controls. OK builds a new HotKeyItem2 from the
 * current controls, so this form leaves the entry given to Initialize unchanged. The caller reads
 * the result through HotKeyItem after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.HotKeys;
using Velvotec.Libraries.Tree;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// 拡張ホットキーをひとつ入力するフォームです。押したキーの組み合わせと、そのキーで実行する
    /// オペレーションアイテムのフルパス(例: searching/selections/Google)を入力させます。
    /// </summary>
    public class HotKeyItemInputForm : Form
    {
        /// <summary>
        /// OK で作られた項目です。キャンセルの場合は Initialize で渡された項目(新規なら null)のままです。
        /// </summary>
        private HotKeyItem2 _hotKeyItem;

        public HotKeyItemInputForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates the combo box that receives
            // the candidates.
            initializeItemPaths();
        }

        #region プロパティ
        /// <summary>
        /// 入力されたホットキー項目を取得します。
        /// </summary>
        public HotKeyItem2 HotKeyItem
        {
            get { return _hotKeyItem; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 編集する項目で初期化します。
        /// </summary>
        /// <param name="anItem">編集元の項目です。OK を押すまで変更されません。</param>
        public void Initialize(HotKeyItem2 anItem)
        {
            _hotKeyItem = anItem;
            if (anItem == null)
            {
                return;
            }
            // With no hot key, the input box keeps its designer state, but the path below is still
            // loaded.
            if (anItem.HotKey != null)
            {
                myHotKeyInputBox.Initialize(anItem.HotKey);
            }
            // Text is set rather than a list selection, so a path that is not among the candidates
            // is still shown and kept.
            myItemPathComboBox.Text = anItem.OperationFullPath;
        }

        /// <summary>
        /// 実行できるアイテム(フォルダ以外)のフルパスを候補として並べます。
        /// </summary>
        private void initializeItemPaths()
        {
            try
            {
                // Any exception while walking the tree ends the loop, and the paths added before
                // it stay in the list.
                foreach (TreeElement<IItem> element in Manager.ItemData.TreeModel)
                {
                    if (element.Value != null && !element.Value.IsFolder)
                    {
                        myItemPathComboBox.Items.Add(element.FullPath);
                    }
                }
            }
            catch (Exception)
            {
                // Without item data the path can still be typed by hand.
            }
        }
        #endregion

        #region イベントハンドラ
        private void myOKButton_Click(object sender, EventArgs e)
        {
            // Spaces around the path are trimmed, so " a/b " is stored as "a/b", and an empty box
            // gives an empty path.
            _hotKeyItem = new HotKeyItem2(myHotKeyInputBox.HotKey, myItemPathComboBox.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void myCancelButton_Click(object sender, EventArgs e)
        {
            // Escape also ends up here, because this button is the form's CancelButton and
            // pressing Escape raises its Click.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private IContainer components = null;
        private Label myHotKeyLabel;
        private Velvotec.Libraries.UI.HotKeyInputBox myHotKeyInputBox;
        private Label myItemPathLabel;
        private ComboBox myItemPathComboBox;
        private Label myExampleLabel;
        private Button myOKButton;
        private Button myCancelButton;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.myHotKeyLabel = new System.Windows.Forms.Label();
            this.myHotKeyInputBox = new Velvotec.Libraries.UI.HotKeyInputBox();
            this.myItemPathLabel = new System.Windows.Forms.Label();
            this.myItemPathComboBox = new System.Windows.Forms.ComboBox();
            this.myExampleLabel = new System.Windows.Forms.Label();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myHotKeyLabel
            // 
            this.myHotKeyLabel.AutoSize = true;
            this.myHotKeyLabel.Location = new System.Drawing.Point(12, 15);
            this.myHotKeyLabel.Name = "myHotKeyLabel";
            this.myHotKeyLabel.Size = new System.Drawing.Size(53, 12);
            this.myHotKeyLabel.TabIndex = 0;
            this.myHotKeyLabel.Text = "ホットキー";
            // 
            // myHotKeyInputBox
            // 
            this.myHotKeyInputBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myHotKeyInputBox.BackColor = System.Drawing.Color.White;
            this.myHotKeyInputBox.Location = new System.Drawing.Point(134, 12);
            this.myHotKeyInputBox.Name = "myHotKeyInputBox";
            this.myHotKeyInputBox.ReadOnly = true;
            this.myHotKeyInputBox.Size = new System.Drawing.Size(280, 19);
            this.myHotKeyInputBox.TabIndex = 1;
            // 
            // myItemPathLabel
            // 
            this.myItemPathLabel.AutoSize = true;
            this.myItemPathLabel.Location = new System.Drawing.Point(12, 45);
            this.myItemPathLabel.Name = "myItemPathLabel";
            this.myItemPathLabel.Size = new System.Drawing.Size(116, 12);
            this.myItemPathLabel.TabIndex = 2;
            this.myItemPathLabel.Text = "オペレーションアイテム";
            // 
            // myItemPathComboBox
            // 
            this.myItemPathComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myItemPathComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.myItemPathComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.myItemPathComboBox.FormattingEnabled = true;
            this.myItemPathComboBox.Location = new System.Drawing.Point(134, 42);
            this.myItemPathComboBox.Name = "myItemPathComboBox";
            this.myItemPathComboBox.Size = new System.Drawing.Size(280, 20);
            this.myItemPathComboBox.TabIndex = 3;
            // 
            // myExampleLabel
            // 
            this.myExampleLabel.AutoSize = true;
            this.myExampleLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.myExampleLabel.Location = new System.Drawing.Point(132, 68);
            this.myExampleLabel.Name = "myExampleLabel";
            this.myExampleLabel.Size = new System.Drawing.Size(182, 12);
            this.myExampleLabel.TabIndex = 4;
            this.myExampleLabel.Text = "例: searching/selections/Google";
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myOKButton.Location = new System.Drawing.Point(258, 96);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 23);
            this.myOKButton.TabIndex = 5;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(339, 96);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 6;
            this.myCancelButton.Text = "キャンセル";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // HotKeyItemInputForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(426, 131);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.Controls.Add(this.myExampleLabel);
            this.Controls.Add(this.myItemPathComboBox);
            this.Controls.Add(this.myItemPathLabel);
            this.Controls.Add(this.myHotKeyInputBox);
            this.Controls.Add(this.myHotKeyLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HotKeyItemInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ホットキーの設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
