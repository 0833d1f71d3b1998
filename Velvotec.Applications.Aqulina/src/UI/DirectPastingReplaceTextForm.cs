/*
 * Replaces the search box text with the replace box text in names and file contents under the path
 * handed to Initialize. If that path is an existing file, only that file is processed. Otherwise
 * the path is treated as a directory: every sub file is handled first, then, when the folder box
 * is checked, every sub directory is renamed. The three check boxes choose the targets, and each
 * step is logged to the read-only box before it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.IO;
namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// フォームを生成したディレクトリを対象に貼り付け置換を行うフォーム
    /// </summary>
    public partial class DirectPastingReplaceTextForm : Form
    {
        private string _targetPath;

        public DirectPastingReplaceTextForm()
        {
            InitializeComponent();
        }

        private string TargetPath
        {
            get { return _targetPath; }
        }

        /// <summary>
        /// Must be called before Replace is clicked, since both branches read TargetPath.
        /// </summary>
        public void Initialize(string aRootFolderPath)
        {
            _targetPath = aRootFolderPath;
        }

        private void myCloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void appendLogMessage(string aText)
        {
            myLogTextBox.Text = myLogTextBox.Text + Environment.NewLine + aText;
        }

        private void myReplaceButton_Click(object sender, EventArgs e)
        {
            // An existing file takes the single-file branch, where the folder check box has no
            // effect. Any other path is treated as a directory.
            if (Velvotec.Libraries.IO.File.Exists(TargetPath) == true)
            {
                global::Velvotec.Libraries.IO.File rootFile = new File(TargetPath);
                if (myIsTargetFileNameCheckBox.Checked == true)
                {
                    // string.Replace is ordinal, case-sensitive and replaces every occurrence:
                    // with search "old" and replace "new", "old_report_old.txt" becomes
                    // "new_report_new.txt". An empty search box makes it throw ArgumentException.
                    this.appendLogMessage(rootFile.Name + " を " + rootFile.Name.Replace(mySearchTextBox.Text, myReplaceTextBox.Text) + " へ名前を変更しました。");
                    rootFile.Name = rootFile.Name.Replace(mySearchTextBox.Text, myReplaceTextBox.Text);
                }

                if (myIsTargetFileTextCheckBox.Checked == true)
                {
                    this.appendLogMessage(rootFile.FullName + " 内テキスト " + mySearchTextBox.Text + " を " + myReplaceTextBox.Text + " へ置換しました。");
                    rootFile.ReplaceText(mySearchTextBox.Text, myReplaceTextBox.Text);
                }
            }
            else
            {
                global::Velvotec.Libraries.IO.Directory rootDirectory = new Directory(TargetPath);

                // Files are renamed and rewritten before any directory is renamed.
                var subFiles = rootDirectory.AllSubFiles;
                foreach (global::Velvotec.Libraries.IO.File file in subFiles)
                {
                    if (myIsTargetFileNameCheckBox.Checked == true)
                    {
                        this.appendLogMessage(file.Name + " を " + file.Name.Replace(mySearchTextBox.Text, myReplaceTextBox.Text) + " へ名前を変更しました。");
                        file.Name = file.Name.Replace(mySearchTextBox.Text, myReplaceTextBox.Text);
                    }

                    if (myIsTargetFileTextCheckBox.Checked == true)
                    {
                        this.appendLogMessage(file.FullName + " 内テキスト " + mySearchTextBox.Text + " を " + myReplaceTextBox.Text + " へ置換しました。");
                        file.ReplaceText(mySearchTextBox.Text, myReplaceTextBox.Text);
                    }
                }

                // With folder renaming off, the work ends after the files.
                if (myIsTargetFolderCheckBox.Checked == false)
                {
                    return;
                }

                Velvotec.Libraries.Collections.List<Directory> subDirectories = rootDirectory.AllSubDirectories;
                // Directories are renamed in reverse listing order. If the listing puts parents
                // before children, this renames children first, so renaming a parent cannot change
                // a path still waiting to be renamed.
                subDirectories.Reverse();

                foreach (global::Velvotec.Libraries.IO.Directory directory in subDirectories)
                {
                    this.appendLogMessage(directory.FullName + " のディレクトリ名を " + myReplaceTextBox.Text + " へ変更しました。");
                    directory.Name = directory.Name.Replace(mySearchTextBox.Text, myReplaceTextBox.Text);
                }
            }
        }
    }
}
