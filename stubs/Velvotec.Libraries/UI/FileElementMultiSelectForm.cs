// Stand-in for the maker's library (Velvotec.Libraries.UI): a dialog that edits a list of target folders and lets the user check, among the files and subfolders found in them, the ones to take.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class FileElementMultiSelectForm : Form
    {
        private Label myFolderLabel;
        private ListBox myFolderListBox;
        private Button myAddButton;
        private Button myRemoveButton;
        private Label myElementLabel;
        private CheckedListBox myElementCheckedListBox;
        private Button myOKButton;
        private Button myCancelButton;

        public FileElementMultiSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>対象フォルダの一覧 (追加・削除の後の内容)。</summary>
        public IEnumerable<string> TargetFolderPaths
        {
            get
            {
                var paths = new System.Collections.Generic.List<string>();
                foreach (string path in myFolderListBox.Items)
                {
                    paths.Add(path);
                }
                return paths;
            }
        }

        /// <summary>チェックされたファイルとフォルダのフルパス。</summary>
        public Velvotec.Libraries.Collections.List<string> SelectedFileElementFullPaths
        {
            get
            {
                var paths = new Velvotec.Libraries.Collections.List<string>();
                foreach (FileElement element in myElementCheckedListBox.CheckedItems)
                {
                    paths.Add(element.FullPath);
                }
                return paths;
            }
        }

        /// <summary>対象フォルダを決めて、その中身を一覧にする (空のパスは除く)。</summary>
        public void InitilizeTargetFolders(IEnumerable<string> aFolderPaths)
        {
            myFolderListBox.Items.Clear();
            if (aFolderPaths != null)
            {
                foreach (string path in aFolderPaths)
                {
                    if (!string.IsNullOrWhiteSpace(path) && !myFolderListBox.Items.Contains(path))
                    {
                        myFolderListBox.Items.Add(path);
                    }
                }
            }
            updateElements();
        }

        /// <summary>
        /// Lists, for every target folder that exists, its direct subfolders (unchecked) and every
        /// file below it, subfolders included (checked). Hidden and system entries and linked
        /// folders are left out; a path is listed once.
        /// </summary>
        private void updateElements()
        {
            Cursor = Cursors.WaitCursor;
            myElementCheckedListBox.BeginUpdate();
            try
            {
                myElementCheckedListBox.Items.Clear();
                var listed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (string folderPath in myFolderListBox.Items)
                {
                    if (!Directory.Exists(folderPath))
                    {
                        continue;
                    }
                    var folder = new DirectoryInfo(folderPath);
                    foreach (DirectoryInfo subFolder in subFoldersOf(folder))
                    {
                        if (listed.Add(subFolder.FullName))
                        {
                            myElementCheckedListBox.Items.Add(new FileElement(subFolder.FullName, true), false);
                        }
                    }
                    foreach (FileInfo file in filesBelow(folder))
                    {
                        if (listed.Add(file.FullName))
                        {
                            myElementCheckedListBox.Items.Add(new FileElement(file.FullName, false), true);
                        }
                    }
                }
            }
            finally
            {
                myElementCheckedListBox.EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        private static bool isListable(FileSystemInfo anInfo)
        {
            return (anInfo.Attributes & (FileAttributes.Hidden | FileAttributes.System | FileAttributes.ReparsePoint)) == 0
                   && !anInfo.Name.StartsWith(".");
        }

        private static IEnumerable<DirectoryInfo> subFoldersOf(DirectoryInfo aFolder)
        {
            DirectoryInfo[] folders;
            try
            {
                folders = aFolder.GetDirectories();
            }
            catch (Exception)
            {
                yield break;
            }
            Array.Sort(folders, (a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
            foreach (DirectoryInfo folder in folders)
            {
                if (isListable(folder))
                {
                    yield return folder;
                }
            }
        }

        private static IEnumerable<FileInfo> filesBelow(DirectoryInfo aFolder)
        {
            FileInfo[] files;
            try
            {
                files = aFolder.GetFiles();
            }
            catch (Exception)
            {
                files = new FileInfo[0];
            }
            Array.Sort(files, (a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
            foreach (FileInfo file in files)
            {
                if (isListable(file))
                {
                    yield return file;
                }
            }
            foreach (DirectoryInfo folder in subFoldersOf(aFolder))
            {
                foreach (FileInfo file in filesBelow(folder))
                {
                    yield return file;
                }
            }
        }

        private void myAddButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "取り込むフォルダを選んでください。";
                if (dialog.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.SelectedPath))
                {
                    return;
                }
                if (!myFolderListBox.Items.Contains(dialog.SelectedPath))
                {
                    myFolderListBox.Items.Add(dialog.SelectedPath);
                    updateElements();
                }
            }
        }

        private void myRemoveButton_Click(object sender, EventArgs e)
        {
            int index = myFolderListBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            myFolderListBox.Items.RemoveAt(index);
            if (myFolderListBox.Items.Count != 0)
            {
                myFolderListBox.SelectedIndex = Math.Min(index, myFolderListBox.Items.Count - 1);
            }
            updateElements();
        }

        /// <summary>一覧の一行: フォルダは末尾に区切り文字を付けて見せる。</summary>
        private class FileElement
        {
            public FileElement(string aFullPath, bool anIsDirectory)
            {
                FullPath = aFullPath;
                IsDirectory = anIsDirectory;
            }

            public string FullPath { get; private set; }

            public bool IsDirectory { get; private set; }

            public override string ToString()
            {
                return IsDirectory ? FullPath + Path.DirectorySeparatorChar : FullPath;
            }
        }

        private void InitializeComponent()
        {
            myFolderLabel = new Label();
            myFolderListBox = new ListBox();
            myAddButton = new Button();
            myRemoveButton = new Button();
            myElementLabel = new Label();
            myElementCheckedListBox = new CheckedListBox();
            myOKButton = new Button();
            myCancelButton = new Button();
            SuspendLayout();

            myFolderLabel.AutoSize = true;
            myFolderLabel.Location = new Point(12, 12);
            myFolderLabel.Text = "対象のフォルダ:";

            myFolderListBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            myFolderListBox.HorizontalScrollbar = true;
            myFolderListBox.IntegralHeight = false;
            myFolderListBox.Location = new Point(12, 30);
            myFolderListBox.Size = new Size(480, 100);

            myAddButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myAddButton.Location = new Point(500, 30);
            myAddButton.Size = new Size(88, 23);
            myAddButton.Text = "追加(&A)...";
            myAddButton.Click += myAddButton_Click;

            myRemoveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myRemoveButton.Location = new Point(500, 59);
            myRemoveButton.Size = new Size(88, 23);
            myRemoveButton.Text = "削除(&D)";
            myRemoveButton.Click += myRemoveButton_Click;

            myElementLabel.AutoSize = true;
            myElementLabel.Location = new Point(12, 140);
            myElementLabel.Text = "取り込むファイルとフォルダ (チェックしたものを取り込みます):";

            myElementCheckedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myElementCheckedListBox.CheckOnClick = true;
            myElementCheckedListBox.HorizontalScrollbar = true;
            myElementCheckedListBox.IntegralHeight = false;
            myElementCheckedListBox.Location = new Point(12, 158);
            myElementCheckedListBox.Size = new Size(576, 250);

            myOKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myOKButton.DialogResult = DialogResult.OK;
            myOKButton.Location = new Point(432, 418);
            myOKButton.Size = new Size(75, 23);
            myOKButton.Text = "OK";

            myCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myCancelButton.DialogResult = DialogResult.Cancel;
            myCancelButton.Location = new Point(513, 418);
            myCancelButton.Size = new Size(75, 23);
            myCancelButton.Text = "キャンセル";

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 453);
            Controls.Add(myFolderLabel);
            Controls.Add(myFolderListBox);
            Controls.Add(myAddButton);
            Controls.Add(myRemoveButton);
            Controls.Add(myElementLabel);
            Controls.Add(myElementCheckedListBox);
            Controls.Add(myOKButton);
            Controls.Add(myCancelButton);
            AcceptButton = myOKButton;
            CancelButton = myCancelButton;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(420, 320);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ファイルの選択";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
