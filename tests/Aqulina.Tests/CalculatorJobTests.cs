/*
 * Tests the calculator form in two ways. The first drives it through Manager: it swaps in a new,
 * unloaded item tree, types an expression into the main form, and waits for the calculator to
 * appear. The second runs a fresh CalculateResultForm directly on each given text. Both read the
 * results back from the clipboard. The first test restores Manager's shared tree, caches and typed
 * text in finally, so a failed assertion does not carry over to later tests.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Operations;
using Velvotec.Libraries.Data;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class CalculatorJobTests
    {
        [Fact]
        public void KeywordFindingNoItemShowsItsAnswerAndTheMenuCopiesIt()
        {
            var savedTree = Manager.ItemData.TreeModel;
            var calculator = Manager.CalculateResultForm;
            try
            {
                // The model is built over item.dat but Load is never called. Caches is cleared
                // here and again in finally, after the saved tree is put back.
                Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(new FileInfo(ProgramFiles.PathOf("item.dat")));
                Manager.ItemData.Caches.Clear();
                calculator.MainForm.Text = "1 + 2";
                // The answer is shown on the form's thread.
                for (int i = 0; i < 100 && !calculator.Visible; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                Assert.True(calculator.CanEvaluate);
                // Items[0] copies the answer alone ("3"). Items[1] copies the expression, '=' and
                // the answer ("1 + 2=3").
                calculator.MenuStrip.Items[0].PerformClick();
                Assert.Equal("3", Clipboard.GetText());
                calculator.MenuStrip.Items[1].PerformClick();
                Assert.Equal("1 + 2=3", Clipboard.GetText());
            }
            finally
            {
                calculator.MainForm.Text = "";
                Manager.ItemData.TreeModel = savedTree;
                Manager.ItemData.Caches.Clear();
            }
        }

        [Theory]
        // A trailing '=' is left out of the evaluation and put back once in the copy.
        [InlineData("(3 + 4) * 5=", "(3 + 4) * 5=35")]
        // Two characters or fewer are never evaluated.
        [InlineData("1+", null)]
        [InlineData("2+3+", null)]
        public void ExpressionIsAnsweredOrTheFormHides(string aText, string aCopied)
        {
            // The assertions follow ExecuteInvoke at once, with no polling, so this test relies on
            // the work being finished when the call returns.
            using (var calculator = new CalculateResultForm())
            {
                calculator.Text = aText;
                calculator.ExecuteInvoke();

                // Both flags are expected to follow whether a copy is given. For "1+" both are
                // false; for "(3 + 4) * 5=" both are true.
                Assert.Equal(aCopied != null, calculator.CanEvaluate);
                Assert.Equal(aCopied != null, calculator.Visible);
                if (aCopied != null)
                {
                    calculator.MenuStrip.Items[1].PerformClick();
                    Assert.Equal(aCopied, Clipboard.GetText());
                }
            }
        }
    }
}
