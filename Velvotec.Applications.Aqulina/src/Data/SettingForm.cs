/*
 * Presents the application's settings as ten pages in one modal dialog, with a list on the left
 * that picks which page the content panel brings forward. The constructor creates every page
 * through lazily filled properties and adds each to myContentPanel in a fixed order. It then
 * attaches a handler that, on each selection change, finds the chosen page by type and moves it to
 * index 0 of the panel's control collection. InitializeBy pushes one AqulinaSettingData into every
 * page, and Apply pulls every page's values back into a given AqulinaSettingData. The form calls
 * neither of these itself, so edits reach settings data only when its owner calls Apply. OK and
 * Cancel only set DialogResult and close.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Windows.APIs.User32;

#endregion

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    ///     Aqulina の設定
    /// </summary>
    public class SettingForm : Form
    {
        /// <summary>
        /// Each page panel field is filled on the first read of its property and reused after that.
        /// The constructor reads every page property, so those fields are non-null once the form
        /// exists.
        /// </summary>
        private Font _usingFont;
        /// <summary>
        /// General page, brought forward by the list text 全般. Its property is public, and this page
        /// sits at index 0 when the form opens because it is added first.
        /// </summary>
        private ZenpanSettingPanel _zenpanSettingPanel;
        /// <summary>
        /// Hotkey-extension page, chosen by ホットキー拡張. Its property is the only one that can
        /// overwrite this field with a new instance and that runs Initialize on each instance it
        /// creates.
        /// </summary>
        private HotKeyExtensionSettingPanel _hotKeyExtensionSettingPanel;
        /// <summary>
        /// Pasting-extension page, chosen by 貼り付け拡張. It is the last page added, so it starts at
        /// index 9 of myContentPanel.Controls.
        /// </summary>
        private PastingExtensionSettingPanel _pastingExtensionSettingPanel;
        /// <summary>
        /// Keyboard and mouse page, chosen by キーボードとマウス. It is added second, so it starts at index
        /// 1.
        /// </summary>
        private KeyboardSettingPanel _keyboardSettingPanel;
        /// <summary>
        /// Mirroring page, chosen by ミラーリング and starting at index 7. It is the one page loaded
        /// through Initialize(aData) rather than InitializeBy(aData).
        /// </summary>
        private MirroringSettingPanel _mirroringSettingPanel;
        /// <summary>
        /// Input filter page, chosen by 入力フィルタ and starting at index 3.
        /// </summary>
        private FilterSettingPanel _filterSettingPanel;
        private Keys _hotKeys;
        /// <summary>
        /// First display page, chosen by the exact text 表示 and starting at index 4.
        /// </summary>
        private HyojiSettingPanel _hyojiSettingPanel;
        /// <summary>
        /// Second display page, chosen by the exact text 表示2 and starting at index 5.
        /// </summary>
        private Hyoji2SettingPanel _hyoji2SettingPanel;
        /// <summary>
        /// Cache page, chosen by キャッシュ and starting at index 6.
        /// </summary>
        private CacheSettingPanel _cacheSettingPanel;
        /// <summary>
        /// Clipboard page, chosen by クリップボード and starting at index 8. Its property is private, so
        /// only members of this class reach it.
        /// </summary>
        private ClipboardSettingPanel _clipboardSettingPanel;
        #region 関数

        /// <summary>
        ///     インスタンスを生成する
        /// </summary>
        public SettingForm()
        {
            // This must run first. It creates myContentPanel and gives it a NullLayoutEngine,
            // which the next line replaces; in the other order the designer's engine would stay in
            // place.
            InitializeComponent();
            // The selection handler below switches pages only by reordering
            // myContentPanel.Controls and never touches Visible, so page switching depends on this
            // engine laying the panels out by that order.
            myContentPanel.LayoutEngine = new Velvotec.Libraries.UI.Layouts.CardLayoutEngine();
            // Adding reads each property, which creates the panel. Zenpan is added first, so it
            // holds index 0 before any list item is picked.
            myContentPanel.Add(ZenpanSettingPanel);
            // The add order here is not the list order in InitializeComponent. In the list, 表示 is
            // second, but HyojiSettingPanel lands at index 4 here. Because the handler maps by
            // text and type, the two orders need not agree.
            myContentPanel.Add(KeyboardSettingPanel);
            // Added third, so the hotkey-extension page starts at index 2. The property's getter
            // has already run Initialize on it by the time Add receives it.
            myContentPanel.Add(HotKeyExtensionSettingPanel);
            // Index 3. Reading FilterSettingPanel here is what creates the instance that
            // InitializeBy and Apply use later.
            myContentPanel.Add(FilterSettingPanel);
            // Index 4. It is the same HyojiSettingPanel instance the public property returns
            // afterwards.
            myContentPanel.Add(HyojiSettingPanel);
            // Index 5.
            myContentPanel.Add(Hyoji2SettingPanel);
            // Index 6.
            myContentPanel.Add(CacheSettingPanel);
            // Index 7.
            myContentPanel.Add(MirroringSettingPanel);
            // Index 8. This is the only place outside InitializeBy and Apply that reads the
            // private ClipboardSettingPanel property.
            myContentPanel.Add(ClipboardSettingPanel);
            // Index 9, the last one. A page added after this line would also need its own branch
            // in the selection handler, or no list item could bring it forward.
            myContentPanel.Add(PastingExtensionSettingPanel);

            // All pages share the panel's top-left corner, so whichever one is brought forward
            // appears in the same place.
            foreach (Control control in myContentPanel.Controls)
            {
                // This runs once, after all ten Add calls, so it covers every page. A page added
                // to myContentPanel later would keep whatever Location it had.
                control.Location = new Point(0, 0);
            }

            // Pages are chosen by the visible text of the focused list item. Each literal below
            // must match a ListViewItem text in InitializeComponent exactly, so renaming an item
            // means changing both places. An item whose text matches no branch leaves the current
            // order untouched.
            myContentListView.SelectedIndexChanged += delegate(object sender, EventArgs e)
                                                          {
                                                              // FocusedItem is null until an item in the list has
                                                              // taken focus. Without this guard every text
                                                              // comparison below would throw.
                                                              if (myContentListView.FocusedItem == null)
                                                              {
                                                                  // Leaving here keeps the current order, so the page
                                                                  // already at index 0 stays in front.
                                                                  return;
                                                              }
                                                              // Each branch finds the chosen page by type and
                                                              // swaps it with whatever panel holds index 0. The
                                                              // collection always keeps all its pages; only their
                                                              // order changes.
                                                              if (myContentListView.FocusedItem.Text == "全般")
                                                              {
                                                                  // The search runs over the current order, not the
                                                                  // constructor's. For example, after キャッシュ is picked,
                                                                  // the cache page at index 6 and the general page at
                                                                  // index 0 swap places. A later pick of 全般 then finds
                                                                  // the general page at i = 6, not at 0.
                                                                  for (int i = 0;
                                                                       i < myContentPanel.Controls.Count;
                                                                       i++)
                                                                  {
                                                                      // Controls are read by position. The collection
                                                                      // keeps the same count throughout the search,
                                                                      // because only the final swap touches it and the
                                                                      // handler returns right after.
                                                                      Control control = myContentPanel.Controls[i];
                                                                      // The is test accepts ZenpanSettingPanel or any type
                                                                      // derived from it, and the first control that passes
                                                                      // is the one moved.
                                                                      if (control is ZenpanSettingPanel)
                                                                      {
                                                                          // An exception from this swap is not caught here, so
                                                                          // it reaches the code that raised the event.
                                                                          myContentPanel.Controls.Interchange(0, i);
                                                                          // A match ends the handler, so one selection moves
                                                                          // at most one page. If the general page is already
                                                                          // in front, the loop stops at i = 0 and calls
                                                                          // Interchange(0, 0).
                                                                          return;
                                                                      }
                                                                  }
                                                              }
                                                              else
                                                                  if (myContentListView.FocusedItem.Text ==
                                                                      "キーボードとマウス")
                                                                  {
                                                                      // Unlike the general-page branch above, this branch
                                                                      // and every later one wrap the swap in an empty
                                                                      // catch.
                                                                      for (int i = 0;
                                                                           i < myContentPanel.Controls.Count;
                                                                           i++)
                                                                      {
                                                                          // The same positional read as in the general branch.
                                                                          // Earlier picks may have moved the keyboard page
                                                                          // away from its starting index 1.
                                                                          Control control = myContentPanel.Controls[i];
                                                                          // A control of KeyboardSettingPanel or a derived
                                                                          // type matches.
                                                                          if (control is KeyboardSettingPanel)
                                                                          {
                                                                              // Any exception from the swap is discarded, and the
                                                                              // handler returns either way.
                                                                              try
                                                                              {
                                                                                  // Only the swap is inside the try. An exception from
                                                                                  // reading Controls[i] in the loop above would still
                                                                                  // propagate to the code that raised the event.
                                                                                  myContentPanel.Controls.Interchange
                                                                                      (0, i);
                                                                              }
                                                                              catch
                                                                              {
                                                                              }
                                                                              // Because of this return, a swap that failed is not
                                                                              // tried again at another index. The panel order
                                                                              // stays as the failed call left it.
                                                                              return;
                                                                          }
                                                                      }
                                                                  }
                                                                  else
                                                                      if (myContentListView.FocusedItem.Text ==
                                                                          "ホットキー拡張")
                                                                      {
                                                                          // The hotkey-extension page is found by type, so the
                                                                          // lookup matches whichever instance of that type is
                                                                          // in the collection, not necessarily the one the
                                                                          // property currently returns.
                                                                          for (int i = 0;
                                                                               i <
                                                                               myContentPanel.Controls.Count;
                                                                               i++)
                                                                          {
                                                                              // Read by position in the current order, which
                                                                              // previous swaps may have rearranged.
                                                                              Control control =
                                                                                  myContentPanel.Controls
                                                                                      [i];
                                                                              // The type test is the only link between the text
                                                                              // ホットキー拡張 and a page. The field
                                                                              // _hotKeyExtensionSettingPanel is not consulted.
                                                                              if (
                                                                                  control is
                                                                                      HotKeyExtensionSettingPanel)
                                                                              {
                                                                                  // An exception thrown by the swap ends here and does
                                                                                  // not reach the ListView that raised
                                                                                  // SelectedIndexChanged.
                                                                                  try
                                                                                  {
                                                                                      // With the starting order, the first pick of ホットキー拡張
                                                                                      // finds the page at i = 2 and exchanges it with the
                                                                                      // general page at index 0.
                                                                                      myContentPanel.Controls.
                                                                                          Interchange(0, i);
                                                                                  }
                                                                                  catch
                                                                                  {
                                                                                  }
                                                                                  // Whether or not a match is found, no other branch
                                                                                  // runs for this event. This return only stops the
                                                                                  // loop before it reaches the remaining controls.
                                                                                  return;
                                                                              }
                                                                          }
                                                                      }
                                                                      else
                                                                          if (myContentListView.FocusedItem.Text ==
                                                                              "貼り付け拡張")
                                                                          {
                                                                              // 貼り付け拡張 is the last list item, but its branch sits
                                                                              // in the middle of the chain. Because the text
                                                                              // comparisons are exact, the branch order does not
                                                                              // change which page is chosen.
                                                                              for (int i = 0;
                                                                                   i <
                                                                                   myContentPanel.Controls.Count;
                                                                                   i++)
                                                                              {
                                                                                  // The pasting page starts at index 9 in the panel,
                                                                                  // while its list item is the tenth item. Finding
                                                                                  // pages by type keeps the two numberings
                                                                                  // independent.
                                                                                  Control control =
                                                                                      myContentPanel.
                                                                                          Controls[i];
                                                                                  // PastingExtensionSettingPanel or a derived type
                                                                                  // matches.
                                                                                  if (
                                                                                      control is
                                                                                          PastingExtensionSettingPanel)
                                                                                  {
                                                                                      // The swap failure is swallowed in the same way as
                                                                                      // in the keyboard branch.
                                                                                      try
                                                                                      {
                                                                                          // The first time this runs with the starting order,
                                                                                          // i is 9, so the pasting page and the general page
                                                                                          // trade places.
                                                                                          myContentPanel.Controls
                                                                                              .Interchange(0, i);
                                                                                      }
                                                                                      catch
                                                                                      {
                                                                                      }
                                                                                      // This exits as soon as the page has been moved to
                                                                                      // the front.
                                                                                      return;
                                                                                  }
                                                                              }
                                                                          }
                                                                          else
                                                                              if (myContentListView.FocusedItem.Text ==
                                                                                  "入力フィルタ")
                                                                              {
                                                                                  // Input filter page, for the item titled 入力フィルタ.
                                                                                  for (int i = 0;
                                                                                       i <
                                                                                       myContentPanel.Controls.
                                                                                           Count;
                                                                                       i++)
                                                                                  {
                                                                                      // Positional read over the current order.
                                                                                      Control control =
                                                                                          myContentPanel.
                                                                                              Controls[i];
                                                                                      // FilterSettingPanel or a derived type matches.
                                                                                      if (
                                                                                          control is
                                                                                              FilterSettingPanel)
                                                                                      {
                                                                                          // Exceptions from the swap are discarded.
                                                                                          try
                                                                                          {
                                                                                              // With the starting order, i is 3 here.
                                                                                              myContentPanel.
                                                                                                  Controls.
                                                                                                  Interchange(0, i);
                                                                                          }
                                                                                          catch
                                                                                          {
                                                                                          }
                                                                                          // This ends the handler after the first filter page
                                                                                          // found.
                                                                                          return;
                                                                                      }
                                                                                  }
                                                                              }
                                                                              else
                                                                                  if (myContentListView.FocusedItem.
                                                                                      Text == "表示")
                                                                                  {
                                                                                      // "表示" and "表示2" are separate items. Exact string
                                                                                      // equality keeps "表示" from also matching the second
                                                                                      // display page.
                                                                                      for (int i = 0;
                                                                                           i <
                                                                                           myContentPanel.Controls.
                                                                                               Count;
                                                                                           i++)
                                                                                      {
                                                                                          // Positional read over the current order.
                                                                                          Control control =
                                                                                              myContentPanel.
                                                                                                  Controls[i];
                                                                                          // HyojiSettingPanel matches by is. If
                                                                                          // Hyoji2SettingPanel derived from it, this test
                                                                                          // would also accept the second display page, so the
                                                                                          // loop would stop at whichever of the two comes
                                                                                          // first.
                                                                                          if (
                                                                                              control is
                                                                                                  HyojiSettingPanel)
                                                                                          {
                                                                                              // Swap failures are discarded.
                                                                                              try
                                                                                              {
                                                                                                  // With the starting order, i is 4 here.
                                                                                                  myContentPanel
                                                                                                      .Controls.
                                                                                                      Interchange(0,
                                                                                                                  i);
                                                                                              }
                                                                                              catch
                                                                                              {
                                                                                              }
                                                                                              // This stops at the first match.
                                                                                              return;
                                                                                          }
                                                                                      }
                                                                                  }
                                                                                  else
                                                                                      if (
                                                                                          myContentListView.
                                                                                              FocusedItem.Text ==
                                                                                          "表示2")
                                                                                      {
                                                                                          // Second display page, for the item titled 表示2.
                                                                                          for (int i = 0;
                                                                                               i <
                                                                                               myContentPanel.
                                                                                                   Controls.
                                                                                                   Count;
                                                                                               i++)
                                                                                          {
                                                                                              // Positional read over the current order.
                                                                                              Control control =
                                                                                                  myContentPanel
                                                                                                      .Controls[
                                                                                                      i];
                                                                                              // Hyoji2SettingPanel or a derived type matches.
                                                                                              if (control is
                                                                                                  Hyoji2SettingPanel)
                                                                                              {
                                                                                                  // Swap failures are discarded.
                                                                                                  try
                                                                                                  {
                                                                                                      // With the starting order, i is 5 here.
                                                                                                      myContentPanel
                                                                                                          .Controls
                                                                                                          .
                                                                                                          Interchange
                                                                                                          (0, i);
                                                                                                  }
                                                                                                  catch
                                                                                                  {
                                                                                                  }
                                                                                                  // This stops at the first match.
                                                                                                  return;
                                                                                              }
                                                                                          }
                                                                                      }
                                                                                      else
                                                                                          if (
                                                                                              myContentListView
                                                                                                  .FocusedItem.Text
                                                                                              ==
                                                                                              "キャッシュ")
                                                                                          {
                                                                                              // Cache page, for the item titled キャッシュ.
                                                                                              for (int i = 0;
                                                                                                   i <
                                                                                                   myContentPanel
                                                                                                       .Controls.
                                                                                                       Count;
                                                                                                   i++)
                                                                                              {
                                                                                                  // Positional read over the current order.
                                                                                                  Control control =
                                                                                                      myContentPanel
                                                                                                          .
                                                                                                          Controls[
                                                                                                          i];
                                                                                                  // CacheSettingPanel or a derived type matches.
                                                                                                  if (
                                                                                                      control is
                                                                                                          CacheSettingPanel
                                                                                                      )
                                                                                                  {
                                                                                                      // Swap failures are discarded.
                                                                                                      try
                                                                                                      {
                                                                                                          // With the starting order, i is 6 here. Afterwards
                                                                                                          // the general page sits at index 6 until another
                                                                                                          // pick moves it.
                                                                                                          myContentPanel
                                                                                                              .
                                                                                                              Controls
                                                                                                              .
                                                                                                              Interchange
                                                                                                              (0,
                                                                                                               i);
                                                                                                      }
                                                                                                      catch
                                                                                                      {
                                                                                                      }
                                                                                                      // This stops at the first match.
                                                                                                      return;
                                                                                                  }
                                                                                              }
                                                                                          }
                                                                                          else
                                                                                              if (
                                                                                                  myContentListView
                                                                                                      .FocusedItem
                                                                                                      .Text ==
                                                                                                  "ミラーリング")
                                                                                              {
                                                                                                  // Walks every page from index 0 upward, so the
                                                                                                  // mirroring page is found wherever earlier swaps
                                                                                                  // left it.
                                                                                                  for (int i = 0;
                                                                                                       i <
                                                                                                       myContentPanel
                                                                                                           .
                                                                                                           Controls.
                                                                                                           Count;
                                                                                                       i++)
                                                                                                  {
                                                                                                      // Positional read over the current order.
                                                                                                      Control control
                                                                                                          =
                                                                                                          myContentPanel
                                                                                                              .
                                                                                                              Controls
                                                                                                              [i];
                                                                                                      // This branch and the clipboard branch compare the
                                                                                                      // result of Type() with ==, which matches one exact
                                                                                                      // type. The other branches use is, which also
                                                                                                      // accepts derived types.
                                                                                                      if (
                                                                                                          control
                                                                                                              .Type() ==
                                                                                                          typeof(
                                                                                                              MirroringSettingPanel))
                                                                                                      {
                                                                                                          // Swap failures are discarded.
                                                                                                          try
                                                                                                          {
                                                                                                              // With the starting order, i is 7 here.
                                                                                                              myContentPanel
                                                                                                                  .
                                                                                                                  Controls
                                                                                                                  .
                                                                                                                  Interchange
                                                                                                                  (0,
                                                                                                                   i);
                                                                                                          }
                                                                                                          catch
                                                                                                          {
                                                                                                          }
                                                                                                          // This stops at the first match.
                                                                                                          return;
                                                                                                      }
                                                                                                  }
                                                                                              }
                                                                                              else
                                                                                                  if (
                                                                                                      myContentListView
                                                                                                          .FocusedItem
                                                                                                          .Text ==
                                                                                                      "クリップボード")
                                                                                                  {
                                                                                                      // Clipboard page. This is the last branch, so any
                                                                                                      // other item text falls through and nothing moves.
                                                                                                      for (int i = 0;
                                                                                                           i <
                                                                                                           myContentPanel
                                                                                                               .
                                                                                                               Controls
                                                                                                               .Count;
                                                                                                           i++)
                                                                                                      {
                                                                                                          // Positional read over the current order.
                                                                                                          Control
                                                                                                              control
                                                                                                                  =
                                                                                                                  myContentPanel
                                                                                                                      .
                                                                                                                      Controls
                                                                                                                      [i];
                                                                                                          // Like the mirroring branch, this compares the
                                                                                                          // result of Type() with == instead of using is.
                                                                                                          if (
                                                                                                              control
                                                                                                                  .
                                                                                                                  Type() ==
                                                                                                              typeof(
                                                                                                                  ClipboardSettingPanel))
                                                                                                          {
                                                                                                              // Swap failures are discarded.
                                                                                                              try
                                                                                                              {
                                                                                                                  // With the starting order, i is 8 here.
                                                                                                                  myContentPanel
                                                                                                                      .
                                                                                                                      Controls
                                                                                                                      .
                                                                                                                      Interchange
                                                                                                                      (0,
                                                                                                                       i);
                                                                                                              }
                                                                                                              catch
                                                                                                              {
                                                                                                              }
                                                                                                              // This stops at the first match. When no control
                                                                                                              // passes the test, the loop ends and the handler
                                                                                                              // returns with the order unchanged.
                                                                                                              return;
                                                                                                          }
                                                                                                      }
                                                                                                  }
                                                                  };
        }

        /// <summary>
        ///     パネル：ホットキー拡張を取得する
        /// </summary>
        protected HotKeyExtensionSettingPanel HotKeyExtensionSettingPanel
        {
            // Besides creating the instance, this getter runs Initialize on it. The constructor's
            // Add call triggers that first run, and InitializeBy later calls Initialize again on
            // the same instance.
            get
            {
                // This is the only page property that also checks IsDisposed. A disposed panel is
                // replaced by a new instance, and Initialize runs on every newly created one, so
                // this never returns a disposed panel.
                if (_hotKeyExtensionSettingPanel == null ||
                    _hotKeyExtensionSettingPanel.IsDisposed)
                {
                    // The field is replaced here, so every later read, including those in
                    // InitializeBy and Apply, uses the new instance.
                    _hotKeyExtensionSettingPanel = new HotKeyExtensionSettingPanel();
                    // Initialize runs before the panel is returned, so the constructor's Add
                    // receives a panel that is already initialized.
                    _hotKeyExtensionSettingPanel.Initialize();
                }
                // The same instance is returned on each read until it is disposed.
                return _hotKeyExtensionSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：貼り付け拡張を取得する
        /// </summary>
        protected PastingExtensionSettingPanel PastingExtensionSettingPanel
        {
            // Protected, like the hotkey-extension property, so only this class and derived
            // classes reach it.
            get
            {
                // Only null is checked. Once created, this instance is returned for the life of
                // the form, even after disposal.
                if (_pastingExtensionSettingPanel == null)
                {
                    // No Initialize call is made here. The page receives data only through
                    // InitializeBy(aData).
                    _pastingExtensionSettingPanel = new PastingExtensionSettingPanel();
                }
                // The constructor's Add is the first read, so this is the instance placed at index
                // 9.
                return _pastingExtensionSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：全般を取得する
        /// </summary>
        public ZenpanSettingPanel ZenpanSettingPanel
        {
            // Public, so the owner of the form can read this page directly, apart from
            // InitializeBy and Apply.
            get
            {
                // Created on the first read; the same instance is returned from then on. A
                // disposed instance is not replaced.
                if (_zenpanSettingPanel == null)
                {
                    // The first read is the constructor's Add call, which places this instance at
                    // index 0.
                    _zenpanSettingPanel = new ZenpanSettingPanel();
                }
                // The same instance is returned to myContentPanel, InitializeBy, Apply and any
                // outside caller.
                return _zenpanSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：キーボードとマウスを取得する
        /// </summary>
        public KeyboardSettingPanel KeyboardSettingPanel
        {
            // Public. The first read happens in the constructor, which fixes the instance for the
            // life of the form.
            get
            {
                // Only null is checked, the same as in the other pages apart from the
                // hotkey-extension one.
                if (_keyboardSettingPanel == null)
                {
                    // This instance goes to index 1 in the constructor.
                    _keyboardSettingPanel = new KeyboardSettingPanel();
                }
                // The same instance is returned on every later read.
                return _keyboardSettingPanel;
            }
        }

        /// <summary>
        ///     パネル:ミラーリングを取得する
        /// </summary>
        public MirroringSettingPanel MirroringSettingPanel
        {
            // Public. The first read happens in the constructor.
            get
            {
                // Only null is checked.
                if (_mirroringSettingPanel == null)
                {
                    // This instance goes to index 7 in the constructor.
                    _mirroringSettingPanel = new MirroringSettingPanel();
                }
                // The same instance is returned on every later read.
                return _mirroringSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：クリップボードを取得する
        /// </summary>
        private ClipboardSettingPanel ClipboardSettingPanel
        {
            // Private, so the owner of the form cannot read this page directly, unlike most of the
            // other pages.
            get
            {
                // Only null is checked.
                if (_clipboardSettingPanel == null)
                {
                    // This instance goes to index 8 in the constructor.
                    _clipboardSettingPanel = new ClipboardSettingPanel();
                }
                // The same instance is returned on every later read.
                return _clipboardSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：入力フィルタを取得する
        /// </summary>
        public FilterSettingPanel FilterSettingPanel
        {
            // Public. The first read happens in the constructor.
            get
            {
                // Only null is checked.
                if (_filterSettingPanel == null)
                {
                    // This instance goes to index 3 in the constructor.
                    _filterSettingPanel = new FilterSettingPanel();
                }
                // The same instance is returned on every later read.
                return _filterSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：表示を取得する
        /// </summary>
        public HyojiSettingPanel HyojiSettingPanel
        {
            // Public. The first read happens in the constructor.
            get
            {
                // Only null is checked.
                if (_hyojiSettingPanel == null)
                {
                    // This instance goes to index 4 in the constructor.
                    _hyojiSettingPanel = new HyojiSettingPanel();
                }
                // The same instance is returned on every later read.
                return _hyojiSettingPanel;
            }
        }

        /// <summary>
        ///     パネル：表示2を取得する
        /// </summary>
        public Hyoji2SettingPanel Hyoji2SettingPanel
        {
            // Public. The first read happens in the constructor.
            get
            {
                // Only null is checked.
                if (_hyoji2SettingPanel == null)
                {
                    // This instance goes to index 5 in the constructor.
                    _hyoji2SettingPanel = new Hyoji2SettingPanel();
                }
                // The same instance is returned on every later read.
                return _hyoji2SettingPanel;
            }
        }

        /// <summary>
        ///     パネル：キャッシュを取得する
        /// </summary>
        public CacheSettingPanel CacheSettingPanel
        {
            // Public. The first read happens in the constructor.
            get
            {
                // Only null is checked.
                if (_cacheSettingPanel == null)
                {
                    // This instance goes to index 6 in the constructor.
                    _cacheSettingPanel = new CacheSettingPanel();
                }
                // The same instance is returned on every later read.
                return _cacheSettingPanel;
            }
        }

        /// <summary>
        ///     ホットキーを取得する
        /// </summary>
        public Keys HotKeys
        {
            get
            {
                return _hotKeys;
            }
        }

        /// <summary>
        ///     フォントを取得する
        /// </summary>
        public Font UsingFont
        {
            get
            {
                return _usingFont;
            }
        }

        /// <summary>
        ///     ダイアログを表示する
        /// </summary>
        /// <returns>結果</returns>
        public new DialogResult ShowDialog()
        {
            // Because ShowDialog is declared with new, these steps run only when the call is made
            // through a SettingForm reference. A call through a Form reference, or to the
            // ShowDialog(IWin32Window) overload, goes straight to the base. Reading Handle creates
            // the window handle if needed, so the form can be brought to the foreground before it
            // is shown.
            User32Api.SetForegroundWindow(Handle);
            // Keyboard focus starts in the page list.
            myContentListView.Select();
            // Blocks until the form closes, then returns the DialogResult set by the OK or Cancel
            // handler.
            return base.ShowDialog();
        }

        /// <summary>
        ///     設定データによって初期化する
        /// </summary>
        /// <param name="aData">設定データ</param>
        public void InitializeBy(AqulinaSettingData aData)
        {
            // Loads every page from aData, including pages the user never opens. The
            // hotkey-extension page takes no data here, and the mirroring page is loaded through
            // Initialize rather than InitializeBy.
            ZenpanSettingPanel.InitializeBy(aData);
            // The calls run in a fixed sequence with no try. An exception from one page stops the
            // rest, so the pages after it keep whatever values they held before.
            KeyboardSettingPanel.InitializeBy(aData);
            // This is a second Initialize on the instance the getter already initialized during
            // construction, and aData is not passed to it.
            HotKeyExtensionSettingPanel.Initialize();
            // The pasting page receives the same aData object as every other page.
            PastingExtensionSettingPanel.InitializeBy(aData);
            // This loads the filter page whether or not the user ever selects 入力フィルタ.
            FilterSettingPanel.InitializeBy(aData);
            // This loads the first display page.
            HyojiSettingPanel.InitializeBy(aData);
            // This loads the second display page.
            Hyoji2SettingPanel.InitializeBy(aData);
            // This loads the cache page.
            CacheSettingPanel.InitializeBy(aData);
            // The method name differs from the neighbouring calls. The call still receives aData.
            MirroringSettingPanel.Initialize(aData);
            // This is the last load, and it reaches the clipboard page through its private
            // property.
            ClipboardSettingPanel.InitializeBy(aData);
        }

        /// <summary>
        ///     設定データを適用する
        /// </summary>
        /// <param name="aData">適用対象のデータ</param>
        public void Apply(AqulinaSettingData aData)
        {
            // Writes each page's values into aData in this fixed order. If two pages write the
            // same setting, the later call's value is the one that remains. Every page is applied
            // whether or not the user opened it.
            ZenpanSettingPanel.Apply(aData);
            // aData is changed in place by each page in turn. Nothing is copied and nothing is
            // returned, so the caller reads the result from its own object.
            KeyboardSettingPanel.Apply(aData);
            // The hotkey-extension page writes into aData here, even though InitializeBy gave it
            // no data to load.
            HotKeyExtensionSettingPanel.Apply(aData);
            // This runs with no try, like the others. An exception here leaves the writes from the
            // general, keyboard and hotkey pages already in aData, and the later pages never
            // write.
            PastingExtensionSettingPanel.Apply(aData);
            // This writes the filter page's values.
            FilterSettingPanel.Apply(aData);
            // This writes the first display page's values.
            HyojiSettingPanel.Apply(aData);
            // This writes the second display page's values.
            Hyoji2SettingPanel.Apply(aData);
            // This writes the cache page's values.
            CacheSettingPanel.Apply(aData);
            // Mirroring is written with Apply like every other page, although it was loaded with
            // Initialize.
            MirroringSettingPanel.Apply(aData);
            // This is the last page written. A setting that it shares with an earlier page keeps
            // the clipboard page's value.
            ClipboardSettingPanel.Apply(aData);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// A click sets Cancel twice: once through the button's DialogResult property from
        /// InitializeComponent and once here. Both give the same value.
        /// </summary>
        private void myCancelButton_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult already ends the modal loop.
            // Close also closes the form when it was shown with Show.
            DialogResult = DialogResult.Cancel;
            // The form is only closed here. The pages and their values stay reachable through the
            // properties until the form is disposed.
            Close();
        }

        /// <summary>
        /// The OK button has no DialogResult property of its own, so this handler is the only place
        /// where the form's result becomes OK.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e)
        {
            // Values reach the settings only through Apply. Closing with OK writes nothing by
            // itself.
            DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so ShowDialog returns OK to the caller rather than
            // a result from closing.
            Close();
        }

        /// <summary>
        /// Wired by the designer and left empty. Page switching is done by the handler attached in
        /// the constructor, which runs on the same event.
        /// </summary>
        private void myContentListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// When disposing is false, only the base class runs and the image list's container is left
        /// untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the list's image list. The panels added in the constructor are
            // children of myContentPanel and are disposed along with the form's controls.
            if (disposing && (components != null))
            {
                // This disposes the image list, which InitializeComponent created with this
                // container.
                components.Dispose();
            }
            // The base call disposes the child controls, including the ten pages. After that the
            // hotkey-extension getter would build a fresh instance, while the other getters return
            // their disposed ones.
            base.Dispose(disposing);
        }

        #endregion

        #region

        /// <summary>
        /// Container passed to the ImageList constructor, so disposing it here releases the image
        /// list.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// The page list. Its item texts are the keys that the selection handler compares, and it
        /// is docked left at 131 pixels.
        /// </summary>
        private ListView myContentListView;
        /// <summary>
        /// Holds OK and Cancel, and is docked to the bottom, 42 pixels tall, to the right of the
        /// list.
        /// </summary>
        private Panel myButtonPanel;
        /// <summary>
        /// Sits at x 389 in the 557-pixel button panel, with Cancel 81 pixels further right.
        /// </summary>
        private Button myOKButton;
        /// <summary>
        /// 470 + 75 = 545, which leaves a 12-pixel gap to the right edge of the button panel.
        /// </summary>
        private Button myCancelButton;
        /// <summary>
        /// Docking runs in reverse order of the Controls.Add calls. The list docks left first at
        /// 131 × 579, then the button panel takes the bottom 42 pixels of the remaining 557 width.
        /// This panel fills what is left: 688 − 131 = 557 wide and 579 − 42 = 537 tall.
        /// </summary>
        private Libraries.UI.ExtendablePanel myContentPanel;
        /// <summary>
        /// Supplies the small icons for the list items. 表示 and 表示2 both use index 1, and クリップボード
        /// and 貼り付け拡張 both use index 6. キーボードとマウス names the key assigned to index 2, which is the
        /// index ホットキー拡張 also uses.
        /// </summary>
        private ImageList myListImageList;

        /// <summary>
        /// Designer-generated. The list item texts set here double as the keys the selection
        /// handler compares, and myContentPanel receives a NullLayoutEngine that the constructor
        /// overrides. The form has a fixed 688×579 client area with no maximize box, and the page
        /// list is docked left at 131 pixels wide.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("全般", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("表示", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("表示2", 1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("キーボードとマウス", "Control_HelpProvider.bmp");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("ホットキー拡張", 2);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("入力フィルタ", 3);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("キャッシュ", 4);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("ミラーリング", 5);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("クリップボード", 6);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("貼り付け拡張", 6);
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            Velvotec.Libraries.UI.NullLayoutEngine nullLayoutEngine1 = new Velvotec.Libraries.UI.NullLayoutEngine();
            this.myContentListView = new System.Windows.Forms.ListView();
            this.myListImageList = new System.Windows.Forms.ImageList(this.components);
            this.myButtonPanel = new System.Windows.Forms.Panel();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.myContentPanel = new Velvotec.Libraries.UI.ExtendablePanel();
            this.myButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myContentListView
            // 
            this.myContentListView.Dock = System.Windows.Forms.DockStyle.Left;
            this.myContentListView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.myContentListView.FullRowSelect = true;
            this.myContentListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.myContentListView.HideSelection = false;
            this.myContentListView.ImeMode = System.Windows.Forms.ImeMode.On;
            this.myContentListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10});
            this.myContentListView.Location = new System.Drawing.Point(0, 0);
            this.myContentListView.MultiSelect = false;
            this.myContentListView.Name = "myContentListView";
            this.myContentListView.ShowGroups = false;
            this.myContentListView.Size = new System.Drawing.Size(131, 579);
            this.myContentListView.SmallImageList = this.myListImageList;
            this.myContentListView.TabIndex = 0;
            this.myContentListView.UseCompatibleStateImageBehavior = false;
            this.myContentListView.View = System.Windows.Forms.View.List;
            this.myContentListView.SelectedIndexChanged += new System.EventHandler(this.myContentListView_SelectedIndexChanged);
            // 
            // myListImageList
            // 
            this.myListImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("myListImageList.ImageStream")));
            this.myListImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.myListImageList.Images.SetKeyName(0, "HomeHS.png");
            this.myListImageList.Images.SetKeyName(1, "AlignTableCellMiddleLeftJustHS.PNG");
            this.myListImageList.Images.SetKeyName(2, "Control_HelpProvider.bmp");
            this.myListImageList.Images.SetKeyName(3, "Filter2HS.png");
            this.myListImageList.Images.SetKeyName(4, "clock.bmp");
            this.myListImageList.Images.SetKeyName(5, "ConflictHS.png");
            this.myListImageList.Images.SetKeyName(6, "AttachmentHS.png");
            // 
            // myButtonPanel
            // 
            this.myButtonPanel.Controls.Add(this.myOKButton);
            this.myButtonPanel.Controls.Add(this.myCancelButton);
            this.myButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myButtonPanel.Location = new System.Drawing.Point(131, 537);
            this.myButtonPanel.Name = "myButtonPanel";
            this.myButtonPanel.Size = new System.Drawing.Size(557, 42);
            this.myButtonPanel.TabIndex = 1;
            // 
            // myOKButton
            // 
            this.myOKButton.Location = new System.Drawing.Point(389, 6);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 23);
            this.myOKButton.TabIndex = 10;
            this.myOKButton.Text = "&OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(470, 6);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 23);
            this.myCancelButton.TabIndex = 11;
            this.myCancelButton.Text = "&Cancel";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // myContentPanel
            // 
            this.myContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myContentPanel.IsEnabledBasePainting = true;
            this.myContentPanel.IsEnabledDoubleBuffered = true;
            this.myContentPanel.IsEnabledResizeRedraw = true;
            this.myContentPanel.IsSupportTransparentBackColor = false;
            nullLayoutEngine1.ContainerControl = this.myContentPanel;
            nullLayoutEngine1.Enabled = true;
            this.myContentPanel.LayoutEngine = nullLayoutEngine1;
            this.myContentPanel.Location = new System.Drawing.Point(131, 0);
            this.myContentPanel.Name = "myContentPanel";
            this.myContentPanel.Renderer = null;
            this.myContentPanel.Size = new System.Drawing.Size(557, 537);
            this.myContentPanel.TabIndex = 2;
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 579);
            this.Controls.Add(this.myContentPanel);
            this.Controls.Add(this.myButtonPanel);
            this.Controls.Add(this.myContentListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(res.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SettingForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aqulina の設定";
            this.myButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
