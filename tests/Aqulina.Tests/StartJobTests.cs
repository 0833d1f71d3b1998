using System;
using System.IO;
using System.Linq;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class StartJobTests
    {
        [Fact]
        public void WhatTheCloseSavesTheNextStartReadsBack()
        {
            var theOldTree = Manager.ItemData.TreeModel;
            var theOldShown = Manager.Settings.ShownDataImportForm;
            var theOldStart = Manager.Settings.StartDateTime;
            try
            {
                using (new ProgramFiles())
                {
                    // The first start: no files yet, so the items come from item_default.dat.
                    Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(Manager.ItemData.File);
                    Manager.Settings.Load();
                    Manager.ItemData.Load();
                    Manager.Settings.ShownDataImportForm = true;
                    Manager.Settings.StartDateTime = new DateTime(2020, 4, 1);
                    Manager.ItemData.TreeModel.Add(new TreeElement<IItem>(new FolderItem("start"), "start"));

                    // What CloseApplication and ReBoot save.
                    Manager.Settings.Save();
                    Manager.ItemData.Save();
                    Assert.True(File.Exists(ProgramFiles.PathOf("setting.dat")));
                    Assert.True(File.Exists(ProgramFiles.PathOf("item.dat")));

                    // The next start reads them with the classes Manager creates.
                    var theSettings = new AqulinaSettingData(Manager.CurrentDirectory);
                    theSettings.Load();
                    Assert.True(theSettings.ShownDataImportForm);
                    Assert.Equal(new DateTime(2020, 4, 1), theSettings.StartDateTime);
                    Assert.Equal(new[] { "searching", "start" }, LoadedItems().RootElements.Select(anElement => anElement.Name));
                }
            }
            finally
            {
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
