/*
 * Runs the folder-import command end to end against a temporary folder holding plain files, a
 * subfolder, two .url files and a .lnk. The test installs a tree model whose "imported items"
 * folder already holds a note.txt, then imports through runImport. runImport ticks every entry in
 * the selection form and answers OK to the message boxes after it. The test then checks the
 * entries under that folder, the saved settings, and item.dat as read back by SavedItems. A second
 * OK import and a cancelled one must add nothing, and the finally block puts Manager's shared
 * state back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Commands;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// データ取り込み. The command reads its selection only from its own modal FileElementMultiSelectForm,
    /// so a timer on the dialog's message loop ticks every file and folder listed and answers the form,
    /// then closes the message boxes that follow.
    /// </summary>
    public class ImportJobTests
    {
        [Fact]
        public void ImportsFilesFoldersAndLinksOnceUnderImportedItems()
        {
            var folder = Path.Combine(Path.GetTempPath(), "aqulina-import-test");
            // The old model and folder list are taken before the try so that finally can restore
            // them; ToArray copies the list because Clear empties it below.
            var oldModel = Manager.ItemData.TreeModel;
            var oldFolders = Manager.Settings.DataImportTargetFolderPaths.ToArray();
            try
            {
                using (new ProgramFiles())
                {
                    var tool = makeFolder(folder);
                    // Backed by item.dat beside the program, which ProgramFiles has already set
                    // aside.
                    var model = new StoragebleTreeModel<IItem>(new FileInfo(ProgramFiles.PathOf("item.dat")));
                    var imported = new TreeElement<IItem>(new FolderItem("imported items"), "imported items");
                    // The existing note.txt points elsewhere, so the imported sub/note.txt must be
                    // renamed "note.txt (1)".
                    imported.Add(SearchResultActionJobTests.Item("note.txt", "/elsewhere/note.txt"));
                    model.RootElements.Add(imported);
                    model.RootElements.Add(SearchResultActionJobTests.Item("Memo", Path.Combine(folder, "memo.txt").ToUpper()));
                    Manager.ItemData.TreeModel = model;
                    Manager.Settings.DataImportTargetFolderPaths.Clear();
                    Manager.Settings.DataImportTargetFolderPaths.Add(folder);

                    // gone.txt is listed, then deleted before OK: a path that is neither a file nor a folder.
                    runImport(DialogResult.OK, () => File.Delete(Path.Combine(folder, "gone.txt")));

                    // memo.txt is there already (the path compared without case); note.txt gets a name of its own.
                    Assert.Equal(2, model.RootElements.Count);
                    // Expected order is the existing child first, then the imported entries.
                    // gone.txt and memo.txt do not appear, NoAddress.url gets an empty path, and
                    // the link shows as Tool.exe with its target's path.
                    Assert.Equal(new[] {
                        "note.txt=/elsewhere/note.txt",
                        "sub=" + Path.Combine(folder, "sub"),
                        "Example.url=https://example.com/page",
                        "NoAddress.url=",
                        "Tool.exe=" + tool,
                        "note.txt (1)=" + Path.Combine(folder, "sub", "note.txt") }, describe(imported));
                    Assert.Equal(new[] { folder }, Manager.Settings.DataImportTargetFolderPaths.ToArray());
                    Assert.True(File.Exists(ProgramFiles.PathOf("setting.dat")));
                    // Polls until the saved tree shows all six children under imported items.
                    SavedItems(saved => saved.RootElements.Any(element => element.Name == "imported items" && element.ChildElements.Count == 6));

                    // Importing the same folder again with OK adds no duplicates, and Cancel adds
                    // nothing, so the count stays at six.
                    runImport(DialogResult.OK, null);
                    runImport(DialogResult.Cancel, null);
                    Assert.Equal(6, imported.ChildElements.Count);
                }
            }
            finally
            {
                Manager.ItemData.TreeModel = oldModel;
                Manager.Settings.DataImportTargetFolderPaths.Clear();
                Manager.Settings.DataImportTargetFolderPaths.AddRange(oldFolders);
                Directory.Delete(folder, true);
                // The link target lives beside the folder, not inside it, so the recursive delete
                // above does not remove it.
                File.Delete(folder + "-Tool.sh");
            }
        }

        /// <summary>A folder holding files, a subfolder, a .url, one without a URL= line and a .lnk to a file beside it; gives the link's target.</summary>
        static string makeFolder(string aFolder)
        {
            // Clears a folder left by an earlier run so the listing holds only what is written
            // here.
            if (Directory.Exists(aFolder))
                Directory.Delete(aFolder, true);
            Directory.CreateDirectory(Path.Combine(aFolder, "sub"));
            File.WriteAllText(Path.Combine(aFolder, "memo.txt"), "memo");
            File.WriteAllText(Path.Combine(aFolder, "gone.txt"), "gone");
            File.WriteAllText(Path.Combine(aFolder, "sub", "note.txt"), "note");
            File.WriteAllText(Path.Combine(aFolder, "Example.url"), "[InternetShortcut]\r\nURL=https://example.com/page\r\n");
            File.WriteAllText(Path.Combine(aFolder, "NoAddress.url"), "[InternetShortcut]\r\n");
            // Kept outside aFolder, so only the shortcut to it is listed for import.
            var tool = aFolder + "-Tool.sh";
            File.WriteAllText(tool, "echo tool");
            // The shortcut is created wherever CreateShortcut puts it, copied into the folder as
            // Tool.lnk, then removed from there.
            var link = new Velvotec.Libraries.IO.File(tool).CreateShortcut();
            File.Copy(link.FullName, Path.Combine(aFolder, "Tool.lnk"), true);
            File.Delete(link.FullName);
            return tool;
        }

        static string[] describe(TreeElement<IItem> aFolder)
        {
            // Each child must be an OperationContainerItem whose first operation is a
            // ProcessOperation2; any other item makes the cast throw and fails the test.
            return aFolder.ChildElements.Select(element =>
                element.Name + "=" + ((ProcessOperation2)((OperationContainerItem)element.Value).Operations[0]).FilePath).ToArray();
        }

        static void runImport(DialogResult aChoice, Action aBeforeChoosing)
        {
            ItemTreeEditJobTests.AnswerModalForms(form =>
            {
                // Only the selection form has the checked list; every other modal form, such as
                // the message boxes, gets OK.
                var list = form is FileElementMultiSelectForm ? form.Controls.OfType<CheckedListBox>().Single() : null;
                for (int i = 0; list != null && i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                // Runs after all items are ticked but before the answer, so a file can be listed
                // yet gone when OK is pressed.
                if (list != null)
                    aBeforeChoosing?.Invoke();
                form.DialogResult = list != null ? aChoice : DialogResult.OK;
            }, new DataImportFromFoldersCommand().Execute);
        }

        /// <summary>The item data is saved on a worker thread: item.dat once it reads back as aReady asks.</summary>
        internal static TreeModel<IItem> SavedItems(Func<TreeModel<IItem>, bool> aReady)
        {
            // Up to 100 reads, 100 ms apart, roughly ten seconds in all.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A read that throws, or a tree aReady rejects, is simply tried again after
                    // the pause.
                    var saved = (TreeModel<IItem>)new Velvotec.Libraries.IO.File(ProgramFiles.PathOf("item.dat")).Deserialize();
                    if (aReady(saved))
                        return saved;
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("item.dat was not saved");
        }
    }
}
