/*
 * Drives the operation tree menu through raised key and mouse events, with Manager's item data
 * swapped for a small tree by helpers from SearchResultActionJobTests. The items sit in the folder
 * work, which fills the top level; OpenedLevel opens the menu and then work's level beside it.
 * Each test closes the menu in a finally block, because Manager keeps one menu for all tests. The
 * first test follows one run from typing and Enter to a confirmed delete saved to item.dat. The
 * others cover a level emptied by a delete and opening the menu from the empty search box.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Operations;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;
using static Velvotec.Applications.Aqulina.Tests.SearchResultActionJobTests;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class OperationTreeMenuJobTests
    {
        [Fact]
        public void OpensAFolderLevelRunsOrOpensAnItemAndDeletesOneOnlyOnceConfirmed()
        {
            var folder = NewFolder("tree-menu");
            var log = Path.Combine(folder, "run.log");
            // Every run of the script appends one line to run.log, so counting the lines counts
            // the runs.
            var script = Script(Path.Combine(folder, "run.sh"), "echo ran >> \"" + log + "\"");
            // run and old both point at the script; other points at the folder itself.
            WithItems(Tree(Item("run", script), Item("other", folder), Item("old", script)), () =>
            {
                try
                {
                    var menu = OpenedLevel();
                    var level = menu.NextMenu;
                    Assert.Equal(new[] { "run", "other", "old" }, Names(level));

                    // Typing selects by name; Right on an item opens nothing; Delete asks first, and Cancel keeps the item.
                    Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.O));
                    // Both other and old begin with O; the key picks other, the earlier of the two
                    // in the list.
                    Assert.Equal("other", level.SelectedElement.Name);
                    Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Right));
                    Assert.Null(level.NextMenu);
                    // Without a result argument the one dialog is not confirmed, so the list keeps
                    // its three names.
                    Assert.Single(Dialogs(() => Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Delete))));
                    Assert.Equal(new[] { "run", "other", "old" }, Names(level));

                    // Enter runs the item and closes the menu.
                    level.ListBox.SelectedIndex = 0;
                    // Row 0 is run, which starts the script.
                    Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    Assert.True(menu.IsDisposed);
                    // One line in the log means the script ran exactly once.
                    Assert.Equal(1, LinesOf(log, 1));

                    // Delete, confirmed, takes the item out of the menu and item.dat.
                    level = OpenedLevel().NextMenu;
                    // Row 2 is old, the second item that uses the script.
                    level.ListBox.SelectedIndex = 2;
                    Assert.Single(Dialogs(() => Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Delete)), DialogResult.OK));
                    Assert.Equal(new[] { "run", "other" }, Names(level));
                    // A fresh model loaded from Manager's file shows what was written to disk, not
                    // the menu's own state.
                    var saved = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
                    saved.Load();
                    // Only old is gone; the folder and its other two items remain.
                    Assert.Equal(new[] { "work", "work/run", "work/other" }, saved.Select(element => element.FullPath));

                    // Shift+Enter opens the item's folder and does not run it; on a folder row it opens nothing.
                    Assert.Equal(new[] { folder }, Opened(() => Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Return | Keys.Shift))));
                    // Still one line: Shift+Enter opened the folder without running the script.
                    Assert.Equal(1, LinesOf(log, 2));
                    menu = OpenedLevel();
                    // On the top level the selected row is the folder work, so no dialog appears.
                    Assert.Empty(Dialogs(() => Raise(menu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Return | Keys.Shift))));

                    // Left closes a level, Esc the menu.
                    menu = OpenedLevel();
                    level = menu.NextMenu;
                    Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Left));
                    Assert.True(level.IsDisposed);
                    // Closing a level leaves the menu it came from open.
                    Assert.True(menu.Visible);
                    Raise(menu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                    Assert.True(menu.IsDisposed);
                }
                finally
                {
                    // Closed even after a failed assertion, so a later test does not meet a menu
                    // already open.
                    Manager.OperationTreeMenu.Close();
                }
            });
        }

        [Fact]
        public void AnEmptiedLevelTakesKeysAndThePointerWithoutAnError()
        {
            // One item makes a level that a single delete empties.
            WithItems(Tree(Item("run", "/bin/true")), () =>
            {
                try
                {
                    var level = OpenedLevel().NextMenu;
                    Assert.Single(Dialogs(() => Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Delete)), DialogResult.OK));
                    // The level stays open with no rows.
                    Assert.Empty(Names(level));

                    // Right, a move of the pointer and a click on the empty level open nothing and show no error.
                    Assert.Empty(Dialogs(() => Raise(level.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Right))));
                    // The screen pointer is moved one pixel before the raised move and press on
                    // the empty list.
                    Cursor.Position = new Point(Cursor.Position.X + 1, Cursor.Position.Y + 1);
                    Raise(level.ListBox, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0));
                    Raise(level.ListBox, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                    // Neither the move nor the press on an empty level opens a level.
                    Assert.Null(level.NextMenu);
                }
                finally
                {
                    Manager.OperationTreeMenu.Close();
                }
            });
        }

        [Fact]
        public void OpensFromTheEndOfAnEmptySearchBox()
        {
            // The test replaces Manager's item data, so the model is kept here and put back in
            // finally.
            var kept = Manager.ItemData.TreeModel;
            try
            {
                // With no items the tree still holds the folder work, as the assertion below
                // shows.
                Manager.ItemData.TreeModel = Tree();
                var box = Manager.MainSearchResultForm.MainForm.TextBox;
                box.Text = "";
                // The keys are plain Right and Control with the configured DiamondRightKey.
                foreach (var key in new[] { Keys.Right, Keys.Control | Manager.Settings.DiamondRightKey })
                {
                    // Closing first means each key must open the menu by itself rather than find
                    // it left open by the previous key.
                    Manager.OperationTreeMenu.Close();
                    Raise(box, "OnKeyDown", new KeyEventArgs(key));
                    // The key's name is the message, so a failure shows which key did not open the
                    // menu.
                    Assert.True(Manager.OperationTreeMenu.Visible, key.ToString());
                    Assert.Equal(new[] { "work" }, Names(Manager.OperationTreeMenu));
                }
            }
            finally
            {
                Manager.OperationTreeMenu.Close();
                Manager.ItemData.TreeModel = kept;
            }
        }

        /// <summary>The menu opened by its hot key, with the level of the folder "work" open beside it.</summary>
        static OperationTreeMenu OpenedLevel()
        {
            // Toggling opens the menu here, as the callers close it before calling again.
            Manager.ToggleOperationTreeMenu();
            var theMenu = Manager.OperationTreeMenu;
            Assert.Equal(new[] { "work" }, Names(theMenu));
            // Right on the top level's row work opens its level as NextMenu.
            Raise(theMenu.ListBox, "OnKeyDown", new KeyEventArgs(Keys.Right));
            return theMenu;
        }

        static string[] Names(OperationTreeMenu aMenu)
        {
            // The rows are the tree elements themselves, read back in list order.
            return aMenu.ListBox.Items.Cast<TreeElement<IItem>>().Select(element => element.Name).ToArray();
        }
    }
}
