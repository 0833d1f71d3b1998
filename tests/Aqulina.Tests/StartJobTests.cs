using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Libraries.Cryptography.Activations;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class StartJobTests
    {
        [Fact]
        public void TheStartReadsTheSettingsBeforeItsDonationNoticeShowsTheFirstStartDate()
        {
            var theOldTree = Manager.ItemData.TreeModel;
            var theOldShown = Manager.Settings.ShownDataImportForm;
            var theOldStart = Manager.Settings.StartDateTime;
            var theTrayIcon = (Form)typeof(Manager).GetProperty("TrayIcon", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var theClose = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), typeof(Manager).GetMethod("OnRequestedApplicationClose", BindingFlags.NonPublic | BindingFlags.Static));
            var theClipboardHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), typeof(Manager).GetMethod("clipboardOnChanged", BindingFlags.NonPublic | BindingFlags.Static));
            string theNotice = null;
            try
            {
                using (new ProgramFiles())
                {
                    // What an earlier run saved; the settings in memory know nothing of it.
                    var theSaved = new AqulinaSettingData(Manager.CurrentDirectory);
                    theSaved.ShownDataImportForm = true;
                    theSaved.StartDateTime = new DateTime(2020, 4, 1);
                    theSaved.Save();
                    Manager.Settings.StartDateTime = DateTime.MinValue;

                    // The notice is read and closed with its button; then the tray icon's dialog, the
                    // program's message loop, is closed without closing the application.
                    theTrayIcon.Closed -= theClose;
                    ItemTreeEditJobTests.AnswerModalForms(theForm =>
                    {
                        if (theForm is DonationNotifyForm)
                        {
                            theNotice = theForm.Controls.OfType<Label>().Single().Text;
                            theForm.Controls.OfType<Button>().Single().PerformClick();
                        }
                        else
                            theForm.DialogResult = DialogResult.Cancel;
                    }, Manager.ShowTrayIcon);

                    Assert.Contains("ご利用開始日: 2020/04/01", theNotice);
                    Assert.Contains(Manager.ItemData.TreeModel, anElement => anElement.FullPath == "searching/Google");
                }
            }
            finally
            {
                // The start's clipboard watch is taken off again, so that later tests raise it themselves.
                theTrayIcon.Closed += theClose;
                Velvotec.Libraries.Environments.Clipboard.Changed -= theClipboardHandler;
                Manager.ItemData.TreeModel = theOldTree;
                Manager.Settings.ShownDataImportForm = theOldShown;
                Manager.Settings.StartDateTime = theOldStart;
            }
        }

        [Fact]
        public void MissingEmptyOrBrokenItemsAreRestoredFromTheBackupThenTheDefault()
        {
            using (new ProgramFiles())
            {
                var theItem = ProgramFiles.PathOf("item.dat");
                var theBackup = ProgramFiles.PathOf("item_backup.dat");

                // No item.dat and no backup: the shipped default, written to item.dat.
                var theDefault = LoadedItems();
                Assert.Contains(theDefault, anElement => anElement.FullPath == "searching/Google");
                Assert.Contains(theDefault, anElement => anElement.FullPath == "searching/selections/Google");
                Assert.True(File.Exists(theItem));

                // A saved tree is backed up by the next save; an empty or unreadable item.dat then gives the backup.
                var theItems = new ItemData(typeof(Manager).Assembly);
                theItems.TreeModel.Add(new TreeElement<IItem>(new FolderItem("kept"), "kept"));
                theItems.Save();
                theItems.Save();
                File.WriteAllBytes(theItem, new byte[0]);
                Assert.Equal("kept", LoadedItems().RootElements.Single().Name);
                File.WriteAllText(theItem, "broken");
                Assert.Equal("kept", LoadedItems().RootElements.Single().Name);

                // Saving an empty tree leaves the backup alone, and an empty tree loads as a failure.
                theItems.TreeModel.Clear();
                theItems.Save();
                theItems.Save();
                Assert.Equal("kept", LoadedItems().RootElements.Single().Name);

                // With the backup gone too, an empty tree gives the default.
                File.Delete(theBackup);
                theItems.Save();
                Assert.Contains(LoadedItems(), anElement => anElement.FullPath == "searching/Google");
            }
        }

        static TreeModel<IItem> LoadedItems()
        {

            var theItems = new ItemData(typeof(Manager).Assembly);
            theItems.Load();
            return theItems.TreeModel;
        }
    }
}
