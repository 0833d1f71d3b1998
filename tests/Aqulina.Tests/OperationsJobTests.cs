/*
 * Runs real operations and checks what they did. Process operations run /bin/sh, which writes to
 * one temp file that run polls for and reads back. Keystroke and paste operations act on a text
 * box that withTextBox shows, focuses and puts under the pointer. Dialogs that an operation shows
 * modally are closed by answer, whose timer must be started before the operation runs. Manager's
 * variable dictionary and argument texts are static and shared, so clearVariables runs before each
 * case and again in finally. The last test saves and reloads an item and converts old process
 * operations the way Manager does after a load.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Macros;
using Velvotec.Applications.Aqulina.Operations;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// What an item does when it runs — ProcessOperation2 with its variables, TextPastingOperation,
    /// KeyStrokeOperation and WaitOperation; old ProcessOperation items converted at load.
    /// </summary>
    public class OperationsJobTests
    {
        /// <summary>
        /// One fixed path serves every test; run deletes it before each operation.
        /// </summary>
        static readonly string Output = Path.Combine(Path.GetTempPath(), "aqulina-operations-job.txt");

        /// <summary>A process operation whose shell writes anEcho (after the substitutions) to Output.</summary>
        static ProcessOperation2 echo(string anEcho)
        {
            // The $name$ tokens stay in the argument string for the operation to replace before
            // the shell sees it; echo("[$sel$]") gives -c "echo [$sel$] > " followed by Output and
            // a closing quote.
            return new ProcessOperation2 { FilePath = "/bin/sh", ArgumentString = "-c \"echo " + anEcho + " > " + Output + "\"" };
        }

        /// <summary>Runs the operation and returns what its process wrote, or null when nothing was started.</summary>
        static string run(IOperation anOperation)
        {
            // Deleting first keeps an earlier run's file from passing as this run's output.
            File.Delete(Output);
            anOperation.Operate();
            // The process may still be running when Operate returns, so the file is polled every
            // 100 ms, at most 50 times, about five seconds.
            for (int i = 0; i < 50 && !File.Exists(Output); i++)
                Thread.Sleep(100);
            // The redirect creates the file before echo writes into it, so there is a short wait
            // before reading.
            Thread.Sleep(100);
            // Null marks a run that started no process, which the cancelled prompt relies on.
            return File.Exists(Output) ? File.ReadAllText(Output).Trim() : null;
        }

        /// <summary>Closes the first open form of type T with aResult once it shows, as its user would.</summary>
        static void answer<T>(DialogResult aResult, Action<T> aTyping = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so it still fires while
            // a modal dialog runs its own loop.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (sender, args) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        // Stopping before answering means only the first matching form gets an
                        // answer.
                        timer.Stop();
                        aTyping?.Invoke((T)form);
                        // Setting DialogResult on a modal form closes it, and ShowDialog returns
                        // that value.
                        form.DialogResult = aResult;
                        return;
                    }
                // After 50 ticks, about ten seconds, the timer gives up on a form that never
                // showed.
                if (++ticks == 50)
                    timer.Stop();
            };
            timer.Start();
        }

        /// <summary>A text box of its own, focused and under the pointer, where synthetic keys land.</summary>
        static void withTextBox(string aText, Action<TextBox> anAction)
        {
            // A fixed place on the screen lets the pointer be put over the box.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(400, 120) })
            {
                var box = new TextBox { Dock = DockStyle.Top, Text = aText };
                form.Controls.Add(box);
                form.Show();
                // About 300 ms of message pumping lets the window show and take focus before any
                // key is sent.
                for (int i = 0; i < 30; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Cursor.Position = box.PointToScreen(new Point(30, 30));
                box.Focus();
                // The caret goes to the end, so typed and pasted text is appended: "ab" plus X
                // gives "abX".
                box.Select(aText.Length, 0);
                anAction(box);
            }
        }

        static void clearVariables()
        {
            Manager.OperationVariableDictionary.Clear();
            Manager.ArgumentTexts.Clear();
        }

        [Fact]
        public void VariablesComeFromTheSelectionTheClipboardAndTheArgumentsUrlEncodedWhenAskedInTheWorkFolder()
        {
            try
            {
                clearVariables();
                withTextBox("picked text", box =>
                {
                    // Selecting all puts the box's whole text in $sel$.
                    box.SelectAll();
                    Clipboard.SetText("clip board");
                    Manager.ArgumentTexts.Add("argument one");

                    // $sel$ is taken from the selected text, $CB$ from the clipboard and $word$
                    // from the argument texts.
                    Assert.Equal("[picked text] [clip board] [argument one]", run(echo("[$sel$] [$CB$] [$word$]")));
                    // The selection was taken through the clipboard, which is given back.
                    Assert.Equal("clip board", Clipboard.GetText());
                });

                clearVariables();
                // Here sel is set in the dictionary directly, so no selection is taken.
                Manager.OperationVariableDictionary["sel"] = "a b";
                Clipboard.SetText("c&d");
                Manager.ArgumentTexts.Add("e f");
                var encoded = echo("$sel$,$cb$,$word$");
                encoded.IsValiableUrlEncode = true;
                // With URL encoding a space becomes + and & becomes %26: "a b" gives "a+b" and
                // "c&d" gives "c%26d". The lowercase $cb$ still reads the clipboard.
                Assert.Equal("a+b,c%26d,e+f", run(encoded));

                clearVariables();
                var work = echo("");
                // pwd prints the working directory in place of the echo.
                work.ArgumentString = "-c \"pwd > " + Output + "\"";
                work.WorkDirectoryPath = Path.GetTempPath();
                // GetTempPath ends with a separator and pwd prints none, so the slash is trimmed
                // before comparing.
                Assert.Equal(Path.GetTempPath().TrimEnd('/'), run(work));
            }
            finally
            {
                clearVariables();
            }
        }

        [Fact]
        public void CancellingThePromptStopsThatRunOnlyAndAnAnswerFillsTheNameEncoded()
        {
            try
            {
                clearVariables();
                // No argument text is left for $word$, so running asks for it in
                // ProcessOperationParameterEditForm.
                var operation = echo("[$word$]");
                operation.IsValiableUrlEncode = true;

                // Cancel on the prompt starts no process, so run returns null.
                answer<Velvotec.Applications.Aqulina.UI.ProcessOperationParameterEditForm>(DialogResult.Cancel);
                Assert.Null(run(operation));

                answer<Velvotec.Applications.Aqulina.UI.ProcessOperationParameterEditForm>(DialogResult.OK,
                    form => ((TextBox)form.Controls.Find("myTextBox", true)[0]).Text = "t y");
                // The typed "t y" is encoded to "t+y".
                Assert.Equal("[t+y]", run(operation));
            }
            finally
            {
                clearVariables();
            }
        }

        [Fact]
        public void TextPastingPastesItsTextWithTheMacrosAndTheTypedValueThenGivesTheClipboardBack()
        {
            // The setting is global, so its value is kept and restored in finally.
            bool keeps = Manager.Settings.IsEnabledTextPastingTextSaveClipboard;
            try
            {
                clearVariables();
                Manager.Settings.IsEnabledTextPastingTextSaveClipboard = false;
                var operation = new TextPastingOperation { Text = "y=$year$ u=$up$" };
                operation.Parameters.Add(new TextPastingParameter("year", TextMacroKind.DateTime, "yyyy", false));
                operation.Parameters.Add(new TextPastingParameter("up", TextMacroKind.ToUpper, "", false));
                withTextBox("memo: ", box =>
                {
                    Clipboard.SetText("before");
                    // The paste lands after "memo: ": year becomes the current year in yyyy format
                    // and up becomes UP.
                    operation.Operate();

                    Assert.Equal("memo: y=" + DateTime.Now.Year + " u=UP", box.Text);
                    // With the setting off the clipboard is given its earlier text back.
                    Assert.Equal("before", Clipboard.GetText());
                });

                // With the setting on, the pasted text stays on the clipboard; a cancelled input pastes nothing.
                Manager.Settings.IsEnabledTextPastingTextSaveClipboard = true;
                operation = new TextPastingOperation { Text = "n=$name$" };
                // The parameter is editable and has no value, so running shows
                // TextPastingOperationInputForm.
                operation.Parameters.Add(new TextPastingParameter("name", TextMacroKind.None, "", true));
                clearVariables();
                answer<TextPastingOperationInputForm>(DialogResult.OK, form => form.InputText = "Taro");
                operation.Operate();
                // With the setting on, the pasted "n=Taro" stays on the clipboard.
                Assert.Equal("n=Taro", Clipboard.GetText());
                // "item<Jiro" typed in the search box fills it without asking.
                clearVariables();
                // An argument text fills the editable parameter, so no form is shown.
                Manager.ArgumentTexts.Add("Jiro");
                operation.Operate();
                Assert.Equal("n=Jiro", Clipboard.GetText());
                // Typed values fill the clipboard parameters too, editable or not, in place of the clipboard.
                clearVariables();
                var clipboard = new TextPastingOperation { Text = "$cb$ $clipboard$" };
                clipboard.Parameters.Add(new TextPastingParameter("cb", TextMacroKind.None, "", true));
                clipboard.Parameters.Add(new TextPastingParameter("clipboard", TextMacroKind.None, "", false));
                Manager.ArgumentTexts.AddRange(new[] { "Jiro", "Saburo" });
                clipboard.Operate();
                // The two argument texts fill the two parameters in order: Jiro for cb, Saburo for
                // clipboard.
                Assert.Equal("Jiro Saburo", Clipboard.GetText());

                Clipboard.SetText("before");
                clearVariables();
                answer<TextPastingOperationInputForm>(DialogResult.Cancel);
                operation.Operate();
                // The input was cancelled, so the clipboard still holds "before".
                Assert.Equal("before", Clipboard.GetText());
            }
            finally
            {
                Manager.Settings.IsEnabledTextPastingTextSaveClipboard = keeps;
                // Reset here so a run stopped halfway does not leave the flag set for later tests.
                Manager.IsProcessingClipboard = false;
                clearVariables();
            }
        }

        [Fact]
        public void KeyStrokeSendsItsKeyWithItsModifiersAndWaitWaitsItsTime()
        {
            withTextBox("ab", box =>
            {
                // Shift with X types a capital X after "ab".
                new KeyStrokeOperation { Key = Keys.X, IsToggleShiftKey = true }.Operate();
                Assert.Equal("abX", box.Text);

                new KeyStrokeOperation { Key = Keys.A, IsToggleControlKey = true }.Operate();
                // Control+A selects the whole text, so the selection is "abX".
                Assert.Equal("abX", box.SelectedText);
            });

            var watch = Stopwatch.StartNew();
            new WaitOperation { WaitMillisecond = 300 }.Operate();
            // The upper bound leaves room for a slow machine; less than 300 ms would mean the wait
            // was cut short.
            Assert.InRange(watch.ElapsedMilliseconds, 300, 2000);
        }

        [Fact]
        public void SavedItemsKeepTheirOperationSettingsAndOldProcessOperationsAreConverted()
        {
            // The test installs its own model, so Manager's model is kept and put back in finally.
            var saved = Manager.ItemData.TreeModel;
            using (new ProgramFiles())
                try
                {
                    // The new model uses the same file, so Save writes where Load reads.
                    var model = new StoragebleTreeModel<IItem>(saved.FileInfo);
                    var item = new OperationContainerItem();
                    item.Operations.Add(new ProcessOperation2 { FilePath = "/bin/true", ArgumentString = "$x$", WorkDirectoryPath = "/tmp", WindowStyle = ProcessWindowStyle.Hidden, IsValiableUrlEncode = true });
                    var pasting = new TextPastingOperation { Text = "$d$" };
                    pasting.Parameters.Add(new TextPastingParameter("d", TextMacroKind.DateTime, "yyyy", false));
                    item.Operations.Add(pasting);
                    item.Operations.Add(new KeyStrokeOperation { Key = Keys.F5, IsToggleAltKey = true, IsToggleWindowsKey = true });
                    item.Operations.Add(new WaitOperation { WaitMillisecond = 1234 });
                    item.Operations.Add(new ProcessOperation { FilePath = "/bin/old", ArgumentString = "$y$", WindowStyle = ProcessWindowStyle.Maximized, IsValiableUrlEncode = true });
                    model.Add(new TreeElement<IItem>(item, TreeElementKind.Item) { Name = "kept" });
                    Manager.ItemData.TreeModel = model;
                    Manager.ItemData.Save();
                    // The assertions read back objects that went through a save and a load, not
                    // the ones built above.
                    Manager.ItemData.Load();
                    // updateProcessOperation is private and static, so it is called through
                    // reflection on the loaded tree to convert old process operations.
                    typeof(Manager).GetMethod("updateProcessOperation", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Manager.ItemData.TreeModel });

                    var operations = ((OperationContainerItem)Manager.ItemData.TreeModel.RootElements[0].Value).Operations;
                    var process = (ProcessOperation2)operations[0];
                    Assert.Equal(new object[] { "/bin/true", "$x$", "/tmp", ProcessWindowStyle.Hidden, true },
                        new object[] { process.FilePath, process.ArgumentString, process.WorkDirectoryPath, process.WindowStyle, process.IsValiableUrlEncode });
                    var parameter = ((TextPastingOperation)operations[1]).Parameters[0];
                    Assert.Equal(new object[] { "$d$", "d", TextMacroKind.DateTime, "yyyy", false },
                        new object[] { ((TextPastingOperation)operations[1]).Text, parameter.Name, parameter.Kind, parameter.FormatString, parameter.IsEditable });
                    // The text lists the modifiers first and then the key.
                    Assert.Equal("Alt + Windows + F5", operations[2].ToString());
                    Assert.Equal(1234, ((WaitOperation)operations[3]).WaitMillisecond);
                    var converted = Assert.IsType<ProcessOperation2>(operations[4]);
                    // The converted operation gets /bin, the folder of its file /bin/old, as its
                    // work folder, although the old operation was given none; the other settings
                    // carry over.
                    Assert.Equal(new object[] { "/bin/old", "$y$", "/bin", ProcessWindowStyle.Maximized, true },
                        new object[] { converted.FilePath, converted.ArgumentString, converted.WorkDirectoryPath, converted.WindowStyle, converted.IsValiableUrlEncode });
                }
                finally
                {
                    Manager.ItemData.TreeModel = saved;
                }
        }
    }
}
