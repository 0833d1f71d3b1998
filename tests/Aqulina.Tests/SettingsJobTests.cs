/*
 * These tests cover the settings dialog, the settings data behind it and the hot key handler that
 * reads those settings. The first test sets one control on each page of SettingForm and applies
 * the form to an AqulinaSettingData. It then saves that data, loads a second instance from the
 * same directory, checks each value and fills the form again from what was read. A second test
 * checks that the mouse-location kind reports the cursor as the show location. The last runs
 * Manager's key handler on hand-made key events, and puts Manager's shared settings and item tree
 * back in a finally block.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Applications.Aqulina.HotKeys;
using Velvotec.Applications.Aqulina.Searching;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.Tree;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Xunit;
using HotKey = Velvotec.Libraries.UI.HotKey;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class SettingsJobTests
    {
        /// <summary>
        /// The true argument searches nested controls as well, and the first match is taken. A
        /// missing name throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException, so a renamed or retyped designer control fails here, before any
        /// assertion.
        /// </summary>
        static T Find<T>(Control aForm, string aName) where T : Control
        {
            return (T)aForm.Controls.Find(aName, true)[0];
        }

        [Fact]
        public void AValueChangedOnEachPageIsAppliedSavedAndReadBack()
        {
            using (new ProgramFiles())
            using (var form = new SettingForm())
            {
                // Apply below writes back into this same object. The values that Save writes are
                // therefore the ones the controls hold after the changes that follow.
                var data = new AqulinaSettingData(Manager.CurrentDirectory);
                form.InitializeBy(data);

                Find<CheckBox>(form, "myEnableProcessPriorityHighCheckBox").Checked = true;
                Find<HotKeyInputBox>(form, "myHotKeyInputBox").Initialize(new HotKey(Keys.Q, ToggleKeyFlags.Alt));
                Find<HotKeyInputBox>(form, "myOperationTreeMenuHotKeyInputBox").Initialize(new HotKey(Keys.Y, ToggleKeyFlags.Control));
                var hotKeyItems = new Velvotec.Libraries.Collections.List<HotKeyItem2>();
                hotKeyItems.Add(new HotKeyItem2(new HotKey(Keys.D3, ToggleKeyFlags.Alt), "searching/Google"));
                Find<HotKeyExtensionSettingPanel>(form, "HotKeyExtensionSettingPanel").Initialize(hotKeyItems);
                // Index 2 is read back below as SearchEngineKind.RegularExpression, so this ties
                // the combo box order to that enum value.
                Find<ComboBox>(form, "mySearchEngineKindComboBox").SelectedIndex = 2;
                Find<NumericUpDown>(form, "mySearchResultItemCountNumericUpDown").Value = 3;
                // Unchecking this box is what is read back below as the "無効"
                // NoResultExecuteItemPath.
                Find<CheckBox>(form, "myEnabledNoResultExecuteItemCheckBox").Checked = false;
                Find<CheckBox>(form, "myIsEnabledVisibleIconCheckBox").Checked = false;
                // Index 0 is read back as WindowShowLocationKind.Manual, the kind under which the
                // X and Y boxes below become the stored ShowLocation (300, 200).
                Find<ComboBox>(form, "myWindowShowLocationKindComboBox").SelectedIndex = 0;
                Find<NumericUpDown>(form, "myShowLocationXNumericUpDown").Value = 300;
                Find<NumericUpDown>(form, "myShowLocationYNumericUpDown").Value = 200;
                Find<NumericUpDown>(form, "myCacheKeywordCountNumericUpDown").Value = 100;
                Find<NumericUpDown>(form, "myRemovableGigabyteNumericUpDown").Value = 16;
                Find<CheckBox>(form, "myClipboardNotifyEnabledCheckBox").Checked = true;
                Find<HotKeyInputBox>(form, "myShortcutPastingHotKeyInputBox").Initialize(new HotKey(Keys.Z, ToggleKeyFlags.Alt));
                form.Apply(data);
                data.Save();

                // A separate instance is loaded from disk so that each assertion checks both the
                // writing side and the reading side, not just the object held in memory.
                var read = new AqulinaSettingData(Manager.CurrentDirectory);
                read.Load();
                Assert.True(read.EnabledProcessPriorityHigh);
                Assert.Equal("Alt + Q", read.HotKey.ToString());
                Assert.Equal("Control + Y", read.OperationTreeMenuHotKey.ToString());
                var item = Assert.Single(read.ExtensionHotKeyItems);
                Assert.Equal("searching/Google", item.OperationFullPath);
                // Keys.D3 | Keys.Alt joins the key code with the Alt modifier, the combination
                // that HotKey(Keys.D3, ToggleKeyFlags.Alt) was built from.
                Assert.True(item.IsMatch(new KeyboardEventArgs(Keys.D3 | Keys.Alt, false)));
                Assert.Equal(SearchEngineKind.RegularExpression, read.SearchEngineKind);
                Assert.Equal(3, read.SearchResultItemCount);
                Assert.Equal("無効", read.NoResultExecuteItemPath);
                Assert.False(read.IsEnabledVisibleIcon);
                Assert.Equal(WindowShowLocationKind.Manual, read.WindowShowLocationKind);
                Assert.Equal(new Point(300, 200), read.ShowLocation);
                Assert.Equal(100, read.CacheKeywordCount);
                Assert.Equal(16, read.MirroringRemovableDriveGigabyte);
                Assert.True(read.ClipboardNotifyEnabled);
                Assert.Equal("Alt + Z", read.ShortcutPastingHotKey.ToString());

                // The pages show what was read back: the "無効" fallback as an unchecked box.
                form.InitializeBy(read);
                Assert.False(Find<CheckBox>(form, "myEnabledNoResultExecuteItemCheckBox").Checked);
                Assert.Equal(300, Find<NumericUpDown>(form, "myShowLocationXNumericUpDown").Value);
            }
        }

        [Fact]
        public void TheMouseLocationKindShowsAtTheCursorBeforeAnyLocationIsStored()
        {
            var data = new AqulinaSettingData(Manager.CurrentDirectory);
            data.WindowShowLocationKind = WindowShowLocationKind.MouseLocation;
            // This moves the real system cursor. Because the kind is MouseLocation and nothing has
            // been saved, ShowLocation gives back this cursor point, (100, 200).
            Cursor.Position = new Point(100, 200);

            Assert.Equal(new Point(100, 200), data.ShowLocation);
        }

        /// <summary>
        /// Manager's key handler, installed as the start installs it and taken off the keyboard again,
        /// so that only the test raises it.
        /// </summary>
        static EventHandler<KeyboardEventArgs> KeyHandler()
        {
            typeof(Manager).GetMethod("setupKeyboardEvent", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // The event's backing field holds every subscriber as one multicast delegate.
            var handlers = (Delegate)typeof(Keyboard).GetField("myKeyDown", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Each += appends to the invocation list, so the last entry is the handler that
            // setupKeyboardEvent has just added.
            var handler = (EventHandler<KeyboardEventArgs>)handlers.GetInvocationList().Last();
            // Once the handler is off the event, only the direct call in the test reaches it.
            Keyboard.KeyDown -= handler;
            return handler;
        }

        [Fact]
        public void AMatchingHotKeyRunsItsItemAndOthersRunNothing()
        {
            // The live tree is kept so that the finally block can restore it. The replacement tree
            // holds a folder "hotkeys" with an item "run", whose full path "hotkeys/run" is the
            // path the hot key item names.
            var model = Manager.ItemData.TreeModel;
            var item = new HotKeyItem2(new HotKey(Keys.D2, ToggleKeyFlags.Alt), "hotkeys/run");
            using (new ProgramFiles())
            {
                try
                {
                    var folder = new TreeElement<IItem>(new FolderItem("hotkeys"), "hotkeys");
                    folder.Add(new TreeElement<IItem>(new OperationContainerItem(), TreeElementKind.Item) { Name = "run" });
                    Manager.ItemData.TreeModel = new StoragebleTreeModel<IItem>(model.FileInfo);
                    Manager.ItemData.TreeModel.Add(folder);
                    Manager.Settings.ExtensionHotKeyItems.Add(item);

                    // Control in place of Alt does not match, and neither does Alt with the second
                    // argument set to true.
                    Assert.False(item.IsMatch(new KeyboardEventArgs(Keys.D2 | Keys.Control, false)));
                    Assert.False(item.IsMatch(new KeyboardEventArgs(Keys.D2 | Keys.Alt, true)));
                    var pressed = new KeyboardEventArgs(Keys.D2 | Keys.Alt, false);
                    KeyHandler()(null, pressed);
                    // Handled is set and the use count for "hotkeys/run" is 1, which shows the
                    // item ran exactly once for one matching key press.
                    Assert.True(pressed.Handled);
                    Assert.Equal(1, Manager.Settings.RecentUsingDictionary["hotkeys/run"]);

                    // An item with no item path, or with a folder's path, runs nothing.
                    var count = Manager.Settings.RecentUsingDictionary.Count;
                    new HotKeyItem2(new HotKey(Keys.D4, ToggleKeyFlags.Alt), "").Execute();
                    new HotKeyItem2(new HotKey(Keys.D4, ToggleKeyFlags.Alt), "hotkeys").Execute();
                    Assert.Equal(count, Manager.Settings.RecentUsingDictionary.Count);
                }
                finally
                {
                    // The item and its use count are removed so that later tests which share
                    // Manager.Settings start without them.
                    Manager.Settings.ExtensionHotKeyItems.Remove(item);
                    Manager.Settings.RecentUsingDictionary.Remove("hotkeys/run");
                    Manager.ItemData.TreeModel = model;
                }
            }
        }
    }
}
