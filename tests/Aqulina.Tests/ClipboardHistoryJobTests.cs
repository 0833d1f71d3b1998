/*
 * Tests the clipboard history. copy puts text on the clipboard and then calls Manager's private
 * static clipboardOnChanged through reflection, standing in for the clipboard watch. withHistory
 * swaps in a tree holding two history folders, turns the copy notice and sound off, and restores
 * all of it in finally, IsProcessingClipboard included. The last test shows the notice for each of
 * two texts and pumps messages until it appears and closes again.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// Each text copied goes to the top of the first 履歴フォルダ, through Manager's clipboard handler.
    /// </summary>
    public class ClipboardHistoryJobTests
    {
        /// <summary>
        /// This is looked up by name among non-public static members. If no such method exists it
        /// is null, and the Invoke in copy then throws NullReferenceException.
        /// </summary>
        static readonly MethodInfo OnChanged = typeof(Manager).GetMethod("clipboardOnChanged", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Puts the text on the clipboard and raises Manager's handler, as the clipboard watch does.</summary>
        static void copy(string aText)
        {
            Clipboard.SetText(aText);
            // The target is null because the method is static. The array supplies the handler's
            // sender (null) and its EventArgs.
            OnChanged.Invoke(null, new object[] { null, EventArgs.Empty });
        }

        static string[] texts(TreeElement<IItem> aFolder)
        {
            // Each child is expected to be an OperationContainerItem whose first operation is a
            // TextPastingOperation; any other shape throws InvalidCastException. Texts come out in
            // tree order, so index 0 is the top entry.
            return aFolder.ChildElements.Select(e => ((TextPastingOperation)((OperationContainerItem)e.Value).Operations[0]).Text).ToArray();
        }

        /// <summary>Runs the copies against a tree of a folder holding a 履歴フォルダ (prefix "clip", upper count 3) and a second 履歴フォルダ.</summary>
        static void withHistory(Action<TreeElement<IItem>, TreeElement<IItem>> aCopies)
        {
            var saved = Manager.ItemData.TreeModel;
            bool notice = Manager.Settings.ClipboardNotifyEnabled, sound = Manager.Settings.IsEnabledClipboardChangedSound;
            try
            {
                Manager.Settings.ClipboardNotifyEnabled = false;
                Manager.Settings.IsEnabledClipboardChangedSound = false;
                // The new model points at the saved model's file but is not loaded, so it holds
                // only the three elements added below.
                var model = new StoragebleTreeModel<IItem>(saved.FileInfo);
                var folder = new TreeElement<IItem>(new FolderItem(), "folder");
                var history = new TreeElement<IItem>(new RecentFolderItem { PrefixString = "clip", RecentUpperCount = 3 }, "history");
                var second = new TreeElement<IItem>(new RecentFolderItem(), "second");
                // history sits inside "folder", while second lies at the top level. The tests
                // expect every copy to go to history and second to stay empty.
                folder.Add(history);
                model.Add(folder);
                model.Add(second);
                Manager.ItemData.TreeModel = model;
                aCopies(history, second);
            }
            finally
            {
                Manager.ItemData.TreeModel = saved;
                Manager.Settings.ClipboardNotifyEnabled = notice;
                Manager.Settings.IsEnabledClipboardChangedSound = sound;
                // This is reset whatever it was before. Otherwise a test that set it true and then
                // failed would leave it set for the tests that follow.
                Manager.IsProcessingClipboard = false;
            }
        }

        [Fact]
        public void CopiedTextsGoToTheTopOfTheFirstHistoryFolderCutRepeatsAndBlanksSkippedAndKeptToItsUpperCount()
        {
            withHistory((history, second) =>
            {
                copy("first line" + Environment.NewLine + "second line of a text that runs well past fifty characters");
                // The name is 50 characters long. "clip " plus the timestamp and its space make
                // 25, "first line" makes 35 (the newline is dropped), "second line " makes 47, and
                // "..." brings it to 50.
                Assert.Equal(50, history.FirstChild.Name.Length);
                Assert.Matches(@"^clip \d{4}/\d\d/\d\d \d\d:\d\d:\d\d first linesecond line \.\.\.$", history.FirstChild.Name);
                Assert.Equal(TreeElementKind.Item, history.FirstChild.Kind);
                Assert.False(second.HasChild);

                // "two " is expected to count as a repeat of "two", and "   " as blank. That
                // leaves 2 entries: the long text and "two".
                copy("two");
                copy("two ");
                copy("   ");
                Assert.Equal(2, history.ChildElements.Count);

                // Four texts have now been recorded, but RecentUpperCount 3 keeps only the newest
                // three, newest first.
                copy("three");
                copy("four");
                Assert.Equal(new[] { "four", "three", "two" }, texts(history));
            });
        }

        [Fact]
        public void TextThatTheProgramPutsOnTheClipboardIsNotRecorded()
        {
            withHistory((history, second) =>
            {
                // Setting the flag true makes the handler treat the copy as one made by the
                // program itself.
                Manager.IsProcessingClipboard = true;
                copy("pasted by Aqulina");
                Assert.False(history.HasChild);

                Manager.IsProcessingClipboard = false;
                copy("copied by the user");
                Assert.Single(history.ChildElements);
            });
        }

        /// <summary>Pumps the UI thread's messages until the condition holds or 5 seconds pass.</summary>
        static bool waitFor(Func<bool> aCondition)
        {
            var watch = Stopwatch.StartNew();
            while (!aCondition() && watch.ElapsedMilliseconds < 5000)
                Application.DoEvents();
            return aCondition();
        }

        [Fact]
        public void TheNoticeShowsEachCopyAndClosesAfterItsTime()
        {
            var closing = Manager.Settings.ClipboardNotifyAutoCloseMillisecond;
            try
            {
                // With 300 ms the notice should close well inside waitFor's 5 seconds. The second
                // text checks that the notice shows again after it has closed once.
                Manager.Settings.ClipboardNotifyAutoCloseMillisecond = 300;
                foreach (var text in new[] { "first notice", "second notice" })
                {
                    Clipboard.SetText(text);
                    Manager.ClipboardNotify.Show();
                    Assert.True(waitFor(() => Manager.ClipboardNotify.Visible), text);
                    Assert.True(waitFor(() => !Manager.ClipboardNotify.Visible), text);
                }
            }
            finally
            {
                Manager.Settings.ClipboardNotifyAutoCloseMillisecond = closing;
            }
        }
    }
}
