/*
 * Tests adding items at the root of the item tree. The first test drops files on the main search
 * box by raising the text box's OnDragDrop through Raise, and also calls AppendProcessOperation.
 * The second appends to folder names that are not found. WithItems and Tree are statically
 * imported from SearchResultActionJobTests. The expected names show a repeated name getting " (1)"
 * and " (2)", a shortcut taking its target's name, a .url file keeping its own name, and a URL
 * taking its host.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Data;
using Xunit;
using static Velvotec.Applications.Aqulina.Tests.SearchResultActionJobTests;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// Files dropped on the search box become items at the root, saved.
    /// </summary>
    public class FileDropJobTests
    {
        /// <summary>
        /// The files are rewritten in this temp folder on every run.
        /// </summary>
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "aqulina-drop-test");

        static string file(string aName, string aContent)
        {
            Directory.CreateDirectory(Folder);
            var path = Path.Combine(Folder, aName);
            File.WriteAllText(path, aContent);
            return path;
        }

        /// <summary>
        /// Single throws when no root element, or more than one, has the name. This also checks
        /// that the names are unique.
        /// </summary>
        static ProcessOperation2 operationOf(string aName)
        {
            var element = Manager.ItemData.TreeModel.RootElements.Single(e => e.Name == aName);
            return (ProcessOperation2)((OperationContainerItem)element.Value).Operations[0];
        }

        [Fact]
        public void FilesDroppedOnTheSearchBoxBecomeSavedItemsNamedAfterTheFileTheLinkTargetOrTheHost()
        {
            WithItems(new StoragebleTreeModel<IItem>(Manager.ItemData.File), () =>
            {
                var notes = file("notes.txt", "notes");
                var url = file("Example.url", "[InternetShortcut]\r\nURL=https://example.org/page\r\n");
                var link = new Velvotec.Libraries.IO.File(notes).CreateShortcut().FullName;
                // notes is dropped twice, followed by a shortcut to it, so the three become
                // "notes.txt", "notes.txt (1)" and "notes.txt (2)". The shortcut's FilePath is
                // expected to be the target file. The .url file's FilePath is expected to be the
                // URL inside it.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { notes, notes, link, url }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                Raise(Manager.MainSearchResultForm.MainForm.TextBox, "OnDragDrop", drop);
                // The empty folder name is expected to put the item at the root, named after the
                // host, "example.org".
                Manager.ItemData.AppendProcessOperation("", "https://example.org/other");

                Assert.Equal(new[] { "notes.txt", "notes.txt (1)", "notes.txt (2)", "Example.url", "example.org" },
                    Manager.ItemData.TreeModel.RootElements.Select(e => e.Name));
                Assert.Equal(notes, operationOf("notes.txt (2)").FilePath);
                Assert.Equal("https://example.org/page", operationOf("Example.url").FilePath);
                Assert.Equal("https://example.org/other", operationOf("example.org").FilePath);
                // A second model reloads the file to show that all five items were saved, not only
                // held in memory.
                var written = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
                written.Load();
                Assert.Equal(5, written.RootElements.Count);
            });
        }

        [Fact]
        public void AnItemAppendedToAFolderThatIsNotFoundGoesToTheRoot()
        {
            WithItems(Tree(), () =>
            {
                // Neither "Work" nor "gone" is expected to match a folder. Both items land at the
                // root after the existing "work": the URL named after its host, and the text under
                // the default name 新しいアイテム.
                Manager.ItemData.AppendProcessOperation("Work", "https://example.org/other");
                Manager.ItemData.AppendTextPastingOperation("gone", "text");

                Assert.Equal(new[] { "work", "example.org", "新しいアイテム" },
                    Manager.ItemData.TreeModel.RootElements.Select(e => e.Name));
            });
        }
    }
}
