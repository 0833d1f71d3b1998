/*
 * Tests what can be done to items and search results: deleting items from the item data and
 * item.dat, opening an item's folder, and removing an item from its start-failure dialog. It also
 * covers the folder submenu's list, delete, mouse, drawing and start handling, and deleting rows
 * from a narrowed result list. WithItems swaps a tree built by Tree and Item into
 * Manager.ItemData, with the program's data files set aside by ProgramFiles. Dialogs answers modal
 * dialogs from a timer while the action runs, and Opened puts a logging xdg-open first on PATH to
 * see which folders were opened. Raise calls a control's protected On… handler by reflection to
 * simulate input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class SearchResultActionJobTests
    {
        [Fact]
        public void DeletesAResultFromItemDat()
        {
            var folder = NewFolder("result-folder");
            var file = Path.Combine(folder, "notes.txt");
            File.WriteAllText(file, "");
            WithItems(Tree(Item("notes", file)), () =>
            {
                Manager.ItemData.Delete("work/notes");
                // A fresh model reloaded from the same file shows that Delete saved to disk, not
                // just changed the tree in memory.
                var saved = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
                saved.Load();
                Assert.Equal(new[] { "work" }, saved.Select(element => element.FullPath));
            });
        }

        [Fact]
        public void OpenDirectoryOpensAFolderItselfAFilesFolderAndNothingForWhatIsMissing()
        {
            var folder = NewFolder("open-directory");
            var file = Path.Combine(folder, "plan.txt");
            File.WriteAllText(file, "");
            WithItems(Tree(Item("folder", folder), Item("plan", file), Item("lost", Path.Combine(folder, "gone", "lost.txt"))), () =>
            {
                // A folder item opens that folder, and no dialog may appear meanwhile.
                Assert.Equal(new[] { folder }, Opened(() => Manager.ItemData.OpenDirectory("work/folder")));
                // "WORK/Plan" still finds "work/plan", so this lookup ignores case; a file item
                // opens the folder holding it.
                Assert.Equal(new[] { folder }, Opened(() => Manager.ItemData.OpenDirectory("WORK/Plan")));
                // A path whose folder does not exist opens nothing and shows no dialog.
                Assert.Empty(Dialogs(() => Manager.ItemData.OpenDirectory("work/lost")));
                // The folder element "work" has no operation of its own, so nothing opens.
                Assert.Empty(Dialogs(() => Manager.ItemData.OpenDirectory("work")));

                // Delete, unlike OpenDirectory, matches the full path with its case.
                Manager.ItemData.Delete("WORK/Plan");
                // The tree still holds plan, since "WORK/Plan" did not match its path.
                Assert.NotNull(Manager.ItemData.TreeModel.Find(element => element.FullPath == "work/plan"));
            });
        }

        [Fact]
        public void FailureDialogsDeleteRemovesTheFailedItemAndNoOther()
        {
            var lost = Path.Combine(NewFolder("failed-item"), "lost.bin");
            // "other" points to the failed path plus "2", a path starting with the failed one, so
            // removal must pick the item itself and not anything sharing its path prefix.
            WithItems(Tree(Item("other", lost + "2"), Item("lost", lost)), () =>
            {
                // Abort presses the failure dialog's delete button, recording the failed path; the
                // next modal dialog is then recorded by its title.
                Assert.Equal(new[] { lost, "確認" }, Dialogs(() => Manager.ItemData.Execute("work/lost"), DialogResult.Abort));
                Assert.Equal(new[] { "work", "work/other" }, Manager.ItemData.TreeModel.Select(element => element.FullPath));
            });
        }

        [Fact]
        public void FolderSubmenuListsFoldersThenFilesDeletesOnlyOnceConfirmedAndStartsTheChosenFileOnce()
        {
            var folder = NewFolder("folder-submenu");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "");
            var log = Path.Combine(folder, "started.log");
            var script = Script(Path.Combine(folder, "b.sh"), "echo started >> \"" + log + "\"");
            var doomed = Path.Combine(folder, "c.txt");
            File.WriteAllText(doomed, "");

            // A file's path lists the folder holding it.
            var menu = new FileElementSubMenuForm();
            menu.InitializeBy(null, Path.Combine(folder, "a.txt"), Point.Empty);
            // started.log is not written yet, so four entries: the subfolder first, then the
            // files.
            Assert.Equal(new[] { "sub", "a.txt", "b.sh", "c.txt" }, menu.ListBox.Items.Cast<object>().Select(path => Path.GetFileName(path.ToString())));
            menu.InitializeBy(null, folder, Point.Empty);
            menu.Show();

            // Delete asks first; Cancel keeps the file, OK removes it and the menu stays open.
            menu.ListBox.SelectedItem = doomed;
            // Each Delete shows exactly one dialog; answered with the default Cancel, the file
            // stays.
            Assert.Single(Dialogs(() => Raise(menu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Delete))));
            Assert.True(File.Exists(doomed));
            Assert.Single(Dialogs(() => Raise(menu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Delete)), DialogResult.OK));
            Assert.False(File.Exists(doomed));
            Assert.True(menu.Visible);
            // After the OK delete, the list is refilled without c.txt and the menu remains shown.
            Assert.Equal(new[] { "sub", "a.txt", "b.sh" }, menu.ListBox.Items.Cast<object>().Select(path => Path.GetFileName(path.ToString())));

            // Below the last row (as in a list taller than its rows) a left click keeps the selection,
            // a right click clears it, and the mouse then moves on.
            var below = new Point(4, menu.ListBox.GetItemRectangle(2).Bottom + 4);
            // The pointer is put at the same screen point as the event coordinates; the move below
            // shifts both by 2 px.
            Cursor.Position = menu.ListBox.PointToScreen(below);
            Raise(menu.ListBox, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, below.X, below.Y, 0));
            Assert.Equal(Path.Combine(folder, "sub"), menu.ListBox.SelectedItem);
            Raise(menu.ListBox, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, below.X, below.Y, 0));
            Cursor.Position = menu.ListBox.PointToScreen(new Point(below.X + 2, below.Y));
            Raise(menu.ListBox, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, below.X + 2, below.Y, 0));
            Assert.Equal(-1, menu.ListBox.SelectedIndex);

            // An unselected row keeps its row colour whatever other state flags it is drawn with.
            using (var bitmap = new Bitmap(menu.ListBox.Width, menu.ListBox.ItemHeight))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // Row 1 is drawn with flags but not Selected, so it must get the plain row
                // background.
                typeof(ListBox).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu.ListBox, new object[] { new DrawItemEventArgs(graphics, menu.ListBox.Font, new Rectangle(Point.Empty, bitmap.Size), 1, DrawItemState.NoAccelerator | DrawItemState.NoFocusRect) });
                // The pixel near the right edge, away from the text, shows that row index 1 is
                // drawn in the odd-row colour.
                Assert.Equal(Manager.Settings.FilterResultListOddBackColor.ToArgb(), bitmap.GetPixel(bitmap.Width - 2, 2).ToArgb());
            }

            menu.ListBox.SelectedItem = script;
            // A double click starts the selected script and closes the menu.
            Raise(menu.ListBox, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(menu.IsDisposed);
            // LinesOf waits an extra 200 ms after the first line, so a second start would show up
            // as a second line.
            Assert.Equal(1, LinesOf(log, 1));

            menu = new FileElementSubMenuForm();
            menu.InitializeBy(null, folder, Point.Empty);
            menu.ListBox.SelectedItem = script;
            // Enter does the same as the double click on a new menu, adding one more line.
            Raise(menu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.True(menu.IsDisposed);
            Assert.Equal(2, LinesOf(log, 2));
        }

        [Fact]
        public void DeleteAfterNarrowingRemovesTheSelectedRowAndWithNoRowSelectedDeleteAndRightDoNothing()
        {
            var folder = NewFolder("narrowed-rows");
            var form = Manager.MainSearchResultForm;
            var searchForm = form.MainForm;
            // "delrox-d" matches "delro" but not "delrow", so narrowing drops it.
            WithItems(Tree(Item("delrow-a", folder), Item("delrow-b", folder), Item("delrow-c", folder), Item("delrox-d", folder)), () =>
            {
                try
                {
                    Manager.ItemData.Caches.Clear();
                    searchForm.Text = "delro";
                    // PreviousKeyword shows the form has finished the search for this text.
                    SearchJobTests.WaitFor(() => form.PreviousKeyword == "delro");
                    // c, used since, comes first in the narrowed results; the list only drops d from its rows.
                    Manager.Settings.RecentUsingDictionary["work/delrow-c"] = 1;
                    searchForm.Text = "delrow";
                    SearchJobTests.WaitFor(() => form.PreviousKeyword == "delrow");
                    // Row 1 after narrowing is delrow-b, the row the menu delete must remove.
                    form.ListBox.SelectedIndex = 1;
                    Assert.Equal("work/delrow-b", form.SelectedItemText);
                    form.ListBox.ContextMenuStrip.Items["myDeleteToolStripMenuItem"].PerformClick();
                    Assert.Equal(new[] { "work/delrow-c", "work/delrow-a" }, form.ListBox.Items.Cast<TreeElement<IItem>>().Select(row => row.FullPath));

                    form.ListBox.SelectedIndex = -1;
                    // The caret at the end of the text is where Right would step into the list,
                    // but no row is selected.
                    searchForm.TextBox.SelectionStart = searchForm.TextBox.Text.Length;
                    Raise(searchForm.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Right));
                    form.ListBox.ContextMenuStrip.Items["myDeleteToolStripMenuItem"].PerformClick();
                    // Right and delete with no selection leave both the rows and the tree
                    // unchanged.
                    Assert.Equal(new[] { "work/delrow-c", "work/delrow-a" }, form.ListBox.Items.Cast<TreeElement<IItem>>().Select(row => row.FullPath));
                    // Only b left the tree; d, hidden by narrowing, is still there.
                    Assert.Equal(new[] { "work", "work/delrow-a", "work/delrow-c", "work/delrox-d" }, Manager.ItemData.TreeModel.Select(element => element.FullPath));
                }
                finally
                {
                    Manager.Settings.RecentUsingDictionary.Remove("work/delrow-c");
                    searchForm.Text = "";
                }
            });
        }

        /// <summary>Runs the action with aTree as the item data, item.dat and the settings set aside; puts back what was there.</summary>
        internal static void WithItems(StoragebleTreeModel<IItem> aTree, Action anAction)
        {
            // ProgramFiles is disposed after the tree is restored, so the setting and item files
            // come back last.
            using (new ProgramFiles())
            {
                var kept = Manager.ItemData.TreeModel;
                try
                {
                    Manager.ItemData.TreeModel = aTree;
                    anAction();
                }
                finally
                {
                    // Restored in finally, so a failing assertion does not leave the test tree in
                    // the shared item data.
                    Manager.ItemData.TreeModel = kept;
                }
            }
        }

        internal static StoragebleTreeModel<IItem> Tree(params TreeElement<IItem>[] someItems)
        {
            // Backed by Manager.ItemData.File, the file Delete saves to and
            // DeletesAResultFromItemDat reloads.
            var theModel = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
            // Every item sits under "work", so its full path is "work/" plus its name.
            var theFolder = new TreeElement<IItem>(new FolderItem("work"), "work");
            foreach (var theItem in someItems)
                theFolder.Add(theItem);
            theModel.Add(theFolder);
            return theModel;
        }

        internal static TreeElement<IItem> Item(string aName, string aPath)
        {
            var theContainer = new OperationContainerItem { Name = aName };
            // One process operation per item; running the item or opening its folder goes by this
            // FilePath.
            theContainer.Operations.Add(new ProcessOperation2 { FilePath = aPath });
            return new TreeElement<IItem>(theContainer, TreeElementKind.Item) { Name = aName };
        }

        internal static string NewFolder(string aName)
        {
            var theFolder = Path.Combine(Path.GetTempPath(), aName);
            // A folder left by an earlier run is removed with its contents, so each test starts
            // from an empty folder.
            if (Directory.Exists(theFolder))
                Directory.Delete(theFolder, true);
            Directory.CreateDirectory(theFolder);
            return theFolder;
        }

        internal static string Script(string aPath, string aLine)
        {
            File.WriteAllText(aPath, "#!/bin/sh\n" + aLine + "\n");
            // The wait makes the script executable before anything tries to run it.
            Process.Start(new ProcessStartInfo("chmod", "+x \"" + aPath + "\"") { UseShellExecute = false }).WaitForExit();
            return aPath;
        }

        /// <summary>The lines of the file once it has the expected count, or after two seconds.</summary>
        internal static int LinesOf(string aPath, int anExpected)
        {
            // Up to 100 checks of 20 ms, about 2 seconds, until the file has the expected number
            // of lines.
            for (int i = 0; i < 100 && (!File.Exists(aPath) || File.ReadAllLines(aPath).Length < anExpected); i++)
                Thread.Sleep(20);
            // The extra wait lets a start that should not have happened write a surplus line
            // before counting.
            Thread.Sleep(200);
            return File.Exists(aPath) ? File.ReadAllLines(aPath).Length : 0;
        }

        internal static void Raise(Control aControl, string aMethod, EventArgs anArgs)
        {
            // The handler is looked up by the runtime type of anArgs, for example
            // OnKeyDown(KeyEventArgs) for a KeyEventArgs.
            typeof(Control).GetMethod(aMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { anArgs.GetType() }, null).Invoke(aControl, new object[] { anArgs });
        }

        /// <summary>
        /// Runs the action with a message loop on this thread and answers each dialog it leaves (Cancel
        /// unless told otherwise; Abort presses 削除 in the failure dialog). Returns what the dialogs
        /// showed: the path of an operation that failed to start, else the title.
        /// </summary>
        internal static List<string> Dialogs(Action anAction, DialogResult anAnswer = DialogResult.Cancel)
        {
            var theShown = new List<string>();
            var theContext = SynchronizationContext.Current;
            // With this context installed, the Forms timer below ticks inside the message loop
            // that a modal ShowDialog runs on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var theTimer = new System.Windows.Forms.Timer { Interval = 50 };
            theTimer.Tick += (sender, args) =>
            {
                // The modal forms are copied first, since closing one changes
                // Application.OpenForms while it is being walked.
                foreach (var theForm in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                {
                    var theFailed = theForm as ProcessOperationProcessingSelectForm;
                    // For the failure dialog its operation text box is recorded; for any other
                    // modal form its title.
                    theShown.Add(theFailed != null ? theFailed.Controls.Find("myOperationTextBox", true)[0].Text : theForm.Text);
                    if (theFailed != null && anAnswer == DialogResult.Abort)
                        ((Button)theFailed.Controls.Find("myDeleteButton", true)[0]).PerformClick();
                    else
                        theForm.DialogResult = anAnswer;
                }
            };
            theTimer.Start();
            try
            {
                anAction();
                // If the action returned without a dialog, messages are pumped for up to 75 × 20
                // ms, about 1.5 s, stopping early once one is recorded.
                for (int i = 0; i < 75 && theShown.Count == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            finally
            {
                theTimer.Dispose();
                // The earlier context comes back even if the action threw.
                SynchronizationContext.SetSynchronizationContext(theContext);
            }
            return theShown;
        }

        /// <summary>Runs the action with a logging xdg-open first on PATH; returns what it was handed.</summary>
        internal static string[] Opened(Action anAction)
        {
            var theFolder = NewFolder("xdg-open");
            var theLog = Path.Combine(theFolder, "opened.log");
            // The fake xdg-open appends its arguments as one line to the log for each call.
            Script(Path.Combine(theFolder, "xdg-open"), "echo \"$@\" >> \"" + theLog + "\"");
            var thePath = Environment.GetEnvironmentVariable("PATH");
            // Prepending with ":" makes this folder searched before the real xdg-open.
            Environment.SetEnvironmentVariable("PATH", theFolder + ":" + thePath);
            try
            {
                // Opening a folder must not show any dialog.
                Assert.Empty(Dialogs(anAction));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", thePath);
            }
            // No log means xdg-open was never called, so an empty array is returned.
            return File.Exists(theLog) ? File.ReadAllLines(theLog) : new string[0];
        }
    }
}
