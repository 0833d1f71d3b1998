/*
 * Drives the search box through the shared Manager state and checks four things. It checks how a
 * typed keyword runs the found item, and how each search engine matches names. It also checks how
 * control keys and letter shortcuts move the result list, and how elements are added to it.
 * Keywords are typed by setting the search form's Text, and Enter is sent by calling its
 * non-public OnRequestExecute through reflection. Each test saves the settings, tree and text it
 * changes and puts them back in finally, because the forms and settings live on for later tests.
 * WaitFor pumps the message loop so work queued on the form's thread can run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Searching;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class SearchJobTests
    {
        [Fact]
        public void TypedKeywordRunsTheFoundItemWithItsArgumentsAndCountsTheUseUnderItsPath()
        {
            var output = Path.Combine(Path.GetTempPath(), "search-job-output.txt");
            var script = Path.Combine(Path.GetTempPath(), "search-job-witness.sh");
            // The script writes each argument on its own line, then its working folder, so the
            // output shows exactly what the item was started with.
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$@\" \"$(pwd)\" > \"" + output + "\"\n");
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            // A file left by an earlier run would satisfy the wait below too early.
            File.Delete(output);
            var item = new OperationContainerItem();
            // With "alpha<one<two", the piece "alpha" finds the item and "one" and "two" fill
            // these two placeholders, giving the first two output lines.
            item.Operations.Add(new ProcessOperation2 { FilePath = script, ArgumentString = "$first$ $second$" });
            var folder = new TreeElement<IItem>(new FolderItem("Tools"), "Tools");
            folder.Add(new TreeElement<IItem>(item, TreeElementKind.Item) { Name = "WitnessAlpha" });
            // The tree is backed by item.dat beside the program, which ProgramFiles sets aside
            // below.
            var tree = new StoragebleTreeModel<IItem>(new FileInfo(ProgramFiles.PathOf("item.dat")));
            tree.Add(folder);
            var savedTree = Manager.ItemData.TreeModel;
            var savedNoResult = Manager.Settings.NoResultExecuteItemPath;
            var searchForm = Manager.MainSearchResultForm.MainForm;
            using (new ProgramFiles())
            {
                try
                {
                    Manager.ItemData.TreeModel = tree;
                    // Clearing the caches keeps results from an earlier tree out of the search.
                    Manager.ItemData.Caches.Clear();
                    searchForm.Text = "alpha<one<two";
                    // The result list is filled on the form's thread.
                    WaitFor(() => Manager.MainSearchResultForm.SelectedItemText == "Tools/WitnessAlpha");
                    // Enter in the search box
                    typeof(MainSearchForm).GetMethod("OnRequestExecute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(searchForm, new object[] { EventArgs.Empty });
                    // The trailing newline shows the script finished writing; WaitFor gives up
                    // silently after about 5 seconds, leaving the asserts to report it.
                    WaitFor(() => File.Exists(output) && File.ReadAllText(output).EndsWith("\n"));

                    // An empty work folder runs the program in its own folder.
                    Assert.Equal("one\ntwo\n" + Path.GetDirectoryName(script) + "\n", File.ReadAllText(output));
                    // One Enter on the found item records exactly one use, keyed by its full path
                    // "Tools/WitnessAlpha".
                    Assert.Equal(1, Manager.Settings.RecentUsingDictionary["Tools/WitnessAlpha"]);

                    // With no match, the item run for no result gets every piece in the order typed.
                    Manager.Settings.NoResultExecuteItemPath = "Tools/WitnessAlpha";
                    File.Delete(output);
                    searchForm.Text = "hello<world";
                    // The result form hides when nothing matches, which is the case the no-result
                    // item handles.
                    WaitFor(() => !Manager.MainSearchResultForm.Visible);
                    typeof(MainSearchForm).GetMethod("OnRequestExecute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(searchForm, new object[] { EventArgs.Empty });
                    WaitFor(() => File.Exists(output) && File.ReadAllText(output).EndsWith("\n"));

                    // Only the argument lines are checked here; the line after them is not.
                    Assert.StartsWith("hello\nworld\n", File.ReadAllText(output));
                }
                finally
                {
                    // Removed here rather than restored, because the count was created by this
                    // test.
                    Manager.Settings.RecentUsingDictionary.Remove("Tools/WitnessAlpha");
                    Manager.Settings.NoResultExecuteItemPath = savedNoResult;
                    searchForm.Text = "";
                    Manager.ItemData.TreeModel = savedTree;
                    Manager.ItemData.Caches.Clear();
                }
            }
        }

        [Theory]
        [InlineData(SearchEngineKind.WildCard, "w?tness*ta", "WitnessBeta", true)]
        // The search box turns "witness -beta" into "witness*-beta".
        [InlineData(SearchEngineKind.Google, "witness*-beta", "WitnessBeta", false)]
        [InlineData(SearchEngineKind.RegularExpression, "^wit", "WitnessAlpha", true)]
        // One character is looked for as it is, before any engine.
        [InlineData(SearchEngineKind.RegularExpression, "(", "Calc(a)", true)]
        public void KeywordMatchesTheNameByTheChosenEngine(SearchEngineKind aKind, string aKeyword, string aName, bool anExpected)
        {
            // Settings are shared by all tests, so the engine kind is put back in finally.
            var savedKind = Manager.Settings.SearchEngineKind;
            try
            {
                Manager.Settings.SearchEngineKind = aKind;
                var element = new TreeElement<IItem>(new OperationContainerItem(), TreeElementKind.Item) { Name = aName };

                // The first InlineData passes with a lower-case "w" against "WitnessBeta", so that
                // match ignores case: "?" stands for one character and "*" for any run.
                Assert.Equal(anExpected, new MultiPredicator(aKeyword).IsMatch(element));
            }
            finally
            {
                Manager.Settings.SearchEngineKind = savedKind;
            }
        }

        [Fact]
        public void ControlKeysMoveTheSelectionOnlyWhileTheirSettingIsOnAndALetterPicksTheRowShowingIt()
        {
            // Twelve rows, more than the list shows at once, so moving down can scroll it.
            var rows = new TreeElement<IItem>[12];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = SearchResultActionJobTests.Item("keyrow" + (i + 10), "/bin/true");
            var savedBinding = Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp;
            var searchForm = Manager.MainSearchResultForm.MainForm;
            var list = Manager.MainSearchResultForm.ListBox;
            SearchResultActionJobTests.WithItems(SearchResultActionJobTests.Tree(rows), () =>
            {
                try
                {
                    Manager.ItemData.Caches.Clear();
                    searchForm.Text = "keyrow";
                    WaitFor(() => Manager.MainSearchResultForm.SelectedItemText == "work/keyrow10");

                    // With the setting off, Control with the next key leaves the selection on the
                    // first row.
                    Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp = false;
                    SearchResultActionJobTests.Raise(searchForm.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Control | Manager.Settings.DiamondNextKey));
                    Assert.Equal(0, list.SelectedIndex);
                    Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp = true;
                    SearchResultActionJobTests.Raise(searchForm.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Control | Manager.Settings.DiamondNextKey));
                    Assert.Equal(1, list.SelectedIndex);

                    // Down past the last shown row scrolls the list; the letters start again at its top row.
                    for (int i = 0; i < 10; i++)
                        SearchResultActionJobTests.Raise(searchForm.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Down));
                    Assert.NotEqual(0, list.TopIndex);
                    // Shortcut letters count from the top shown row, so 'B' is the row just below
                    // TopIndex, not the list's second row.
                    Assert.Same(list.Items[list.TopIndex + 1], Manager.MainSearchResultForm.GetItemByShortcut('B'));
                }
                finally
                {
                    Manager.Settings.IsEnabledControlKeyAndIAndKKeyBindItemDownUp = savedBinding;
                    searchForm.Text = "";
                }
            });
        }

        [Fact]
        public void AnAddedElementIsListedAsItself()
        {
            var element = SearchResultActionJobTests.Item("added", "/bin/true");
            var list = Manager.MainSearchResultForm.ListBox;
            try
            {
                // The element itself, not a copy or its text, must end up as the last list entry.
                Manager.MainSearchResultForm.Add(element);
                Assert.Same(element, list.Items[list.Items.Count - 1]);
            }
            finally
            {
                // The shared result list is cleaned up so later tests start without this row.
                list.Items.Remove(element);
            }
        }

        /// <summary>
        /// Up to 100 rounds of DoEvents and a 50 ms sleep, about 5 seconds in all; it returns on
        /// timeout without failing. SearchResultActionJobTests uses it too.
        /// </summary>
        internal static void WaitFor(Func<bool> aCondition)
        {
            for (int i = 0; i < 100 && !aCondition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }
}
