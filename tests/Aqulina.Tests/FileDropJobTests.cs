using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Data;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// Issue 16: a file dropped on the search box becomes an item at the root, saved.
    /// </summary>
    public class FileDropJobTests
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "aqulina-drop-test");

        static string file(string aName, string aContent)
        {
            Directory.CreateDirectory(Folder);
            var path = Path.Combine(Folder, aName);
            File.WriteAllText(path, aContent);
            return path;
        }

        static ProcessOperation2 operationOf(string aName)
        {
            var element = Manager.ItemData.TreeModel.RootElements.Single(e => e.Name == aName);
            return (ProcessOperation2)((OperationContainerItem)element.Value).Operations[0];
        }

        [Fact]
        public void FilesDroppedOnTheSearchBoxBecomeSavedItemsAtTheRoot()
        {
            var saved = Manager.ItemData.TreeModel;
            using (new ProgramFiles())
            {
                try
                {
                    Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(saved.FileInfo);
                    var report = file("report.txt", "report");
                    var form = typeof(Manager).GetProperty("MainSearchForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    var textBox = (TextBox)form.GetType().GetField("myTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { report }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(textBox, new object[] { drop });

                    Assert.Equal(report, operationOf("report.txt").FilePath);
                    var written = new StoragebleTreeModel<IItem>(saved.FileInfo);
                    written.Load();
                    Assert.Equal(new[] { "report.txt" }, written.RootElements.Select(e => e.Name));
                }
                finally
                {
                    Manager.ItemData.TreeModel = saved;
                }
            }
        }

        [Fact]
        public void ItemsAreNamedAfterTheFileTheLinkTargetOrTheHostAndNumberedWhenTheNameIsTaken()
        {
            var saved = Manager.ItemData.TreeModel;
            using (new ProgramFiles())
            {
                try
                {
                    Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(saved.FileInfo);
                    var notes = file("notes.txt", "notes");
                    var url = file("Example.url", "[InternetShortcut]\r\nURL=https://example.org/page\r\n");
                    var link = new Velvotec.Libraries.IO.File(notes).CreateShortcut().FullName;
                    foreach (var path in new[] { notes, notes, link, url, "https://example.org/other" })
                        Manager.ItemData.AppendProcessOperation("", path);

                    Assert.Equal(new[] { "notes.txt", "notes.txt (1)", "notes.txt (2)", "Example.url", "example.org" },
                        Manager.ItemData.TreeModel.RootElements.Select(e => e.Name));
                    Assert.Equal(notes, operationOf("notes.txt (2)").FilePath);
                    Assert.Equal("https://example.org/page", operationOf("Example.url").FilePath);
                    Assert.Equal("https://example.org/other", operationOf("example.org").FilePath);
                }
                finally
                {
                    Manager.ItemData.TreeModel = saved;
                }
            }
        }
    }
}
