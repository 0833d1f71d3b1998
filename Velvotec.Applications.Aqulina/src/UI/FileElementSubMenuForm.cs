/*
 * Shows the entries of one folder as a popup list that can cascade: picking a non-empty folder
 * with the Right key or a left click opens another instance beside the row, linked through
 * _nextForm and _previousForm. InitializeBy fills Paths with the subfolders (minus ignored names)
 * and then the files, or with the drive roots for the special drive paths. initializeByPath then
 * copies them into the owner-drawn list box, and FitListViewColumn sizes the list and keeps the
 * form on the screen. Paths and the list items stay in the same order, so one index addresses
 * both. Enter or a double click starts the item and CloseAll closes the whole chain, while closing
 * any form also closes the menu opened from it.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries;
using Velvotec.Libraries.Diagnostics;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Libraries.UI.ExplorerContextMenu;
using Velvotec.Libraries.UI.Windows;
using Velvotec.Libraries.Collections;
using File = Velvotec.Libraries.IO.File;
using Directory = Velvotec.Libraries.IO.Directory;

#endregion

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// Sub menu form listing the folders and files of a folder.
    /// </summary>
    public class FileElementSubMenuForm : ExtendableForm
    {
        /// <summary>
        /// This variable is used to deal with concurrency. This must be entrant safety.
        /// </summary>
        private AsynchronousProcessor _actionProcessor = null;

        /// <summary>
        /// The list of event receivers.
        /// </summary>
        private EventHandlerList _eventHandlers = null;

        /// <summary>
        /// True until the handle has been created for the first display.
        /// </summary>
        private bool _firstContact = true;

        /// <summary>
        /// Created on the first read of InitializeProcessor; no action is attached to it.
        /// </summary>
        private AsynchronousProcessor _initializeProcessor = null;

        /// <summary>
        /// Width in pixels of the widest measured display name, capped at one third of the screen
        /// width. FitListViewColumn resets it on every call and adds it to the list width.
        /// </summary>
        private int _mostLongFileNameWidth = 0;

        /// <summary>
        /// This is the path group displayed.
        /// </summary>
        private List<string> _paths = null;

        /// <summary>
        /// The form that opened this one: a MainSearchResultForm, another FileElementSubMenuForm,
        /// or null. InitializeBy sets it; CloseAll and the Left and Escape keys use it to close or
        /// refocus upward.
        /// </summary>
        private Form _previousForm;

        /// <summary>
        /// The top left position of the form.
        /// </summary>
        private Point _topLeftLocation = Point.Empty;

        /// <summary>
        /// Only true if the scroll bar is displayed.
        /// </summary>
        private bool _isShowScrollbar = false;

        /// <summary>
        /// The character strings input at this time are stored. We use this to index the list for easy selection.
        /// </summary>
        private string _matchingText = "";

        /// <summary>
        /// The form displayed next.
        /// </summary>
        private FileElementSubMenuForm _nextForm = null;
        /// <summary>
        /// Directory names that are not displayed.
        /// </summary>
        private List<string> _ignoreDirectoryNames = null;

        /// <summary>
        /// The root folder of this form. It is used to reload the list after an item has been deleted.
        /// </summary>
        private string _rootFolderPath = null;

        /// <summary>
        /// Screen position of the last left press. MouseDown sets it through DragStartLocation and
        /// MouseUp puts it back to Point.Empty.
        /// </summary>
        private Point _dragStartLocation = Point.Empty;

        /// <summary>
        /// Save the coordinates of the previous mouse to prevent the list and the cursor from overlapping and malfunctioning.
        /// </summary>
        private Point _previousMouseLocation = Point.Empty;

        /// <summary>
        /// Becomes true once the mouse has entered the form.
        /// </summary>
        private bool _mouseMoved = false;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Owner-drawn list whose items are full path strings, kept in the same order as Paths.
        /// </summary>
        private MainSearchResultListBox myListBox;


        /// <summary>
        /// Builds the form chrome, wires the list events, caps the list to the screen and applies
        /// the look from the settings through Initialize. InitializeBy must be called afterwards to
        /// fill and place it.
        /// </summary>
        public FileElementSubMenuForm()
        {
            // Must come first, because the handlers below attach to myListBox, which
            // InitializeComponent creates.
            InitializeComponent();

            //Start the counter to measure processing time.
            TimeWatch.Start();

            //Setting the form.
            this.FormBorderStyle = FormBorderStyle.None;
            // Manual placement lets the Location computed in FitListViewColumn take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.IsEnabledBasePainting = false;
            this.VerticalScroll.Enabled = true;

            //At this point, we do not know how many files are displayed in the list, so this size is determined by the current 
            //screen resolution.
            this.MaximumSize = Manager.Settings.CurrentScreen.Bounds.Size;

            // When focus comes back to this list, the deeper menu is closed, so only one branch
            // stays open below the focused level. The field is cleared so NextForm no longer
            // points at a closed form.
            this.myListBox.GotFocus += delegate
            {
                if (this.NextForm != null)
                {
                    this.NextForm.Close();
                    _nextForm = null;
                }
            };
            // Closing cascades down the chain. Each closed menu runs this same handler for its own
            // next form.
            this.Closed += delegate
            {
                if (this.NextForm != null)
                {
                    this.NextForm.Close();
                    _nextForm = null;
                }
            };

            this.myListBox.KeyDown += delegate (object sender, KeyEventArgs args)
            {
                // The selected path is started, then the whole chain of menus is closed. With
                // nothing selected, Enter does nothing.
                if (args.KeyCode == Keys.Enter && myListBox.SelectedItem != null)
                {
                    // The item text is the full path, because the list items are the entries of
                    // Paths.
                    new ProcessOperation2 { FilePath = myListBox.SelectedItem.ToString() }.Operate();
                    this.CloseAll();
                }
            };

            this.myListBox.MouseDoubleClick += delegate
            {
                // With nothing selected, for example after a right click on empty space, there is
                // nothing to start.
                if (myListBox.SelectedItem is null)
                {
                    return;
                }

                new ProcessOperation2 { FilePath = myListBox.SelectedItem.ToString() }.Operate();
                this.CloseAll();
            };

            // The list uses DrawMode.OwnerDrawFixed, so every row is painted by
            // myListBoxOnDrawItem.
            this.myListBox.DrawItem += new DrawItemEventHandler(myListBoxOnDrawItem);

            this.myListBox.SizeChanged += delegate
            {
                Size clientSize = this.ClientSize;
                // The form is kept 4 pixels larger than the list in each direction, leaving a
                // 2-pixel frame on every side. For example, a 200x300 list gives a 204x304 client
                // area. The list's maximum size, set below, is the screen minus the same 4, so the form
                // never outgrows the screen.
                if (clientSize.Width != this.myListBox.Width + 4 || this.ClientSize.Height != this.myListBox.Height + 4)
                {
                    this.ClientSize = new Size(this.myListBox.Width + 4, this.myListBox.Height + 4);
                }
            };

            Size size = Manager.Settings.CurrentScreen.Bounds.Size;
            this.myListBox.MaximumSize = new Size(size.Width - 4, size.Height - 4);

            // Initialize sets the font and ItemHeight. It has to run before InitializeBy, because
            // FitListViewColumn multiplies ItemHeight by the item count.
            this.Initialize();

            // myListBox_MouseMove ignores the cursor while it stays at this position. A menu that
            // opens under a still cursor therefore keeps its first-row selection.
            _previousMouseLocation = Mouse.Location;
        }

        public new void Show()
        {
            base.Show();
        }

        /// <summary>
        /// Closes rather than hides, and also closes the open next form when it is not yet
        /// disposed.
        /// </summary>
        public void Hide()
        {
            base.Close();
            if (this.NextForm != null && this.NextForm.IsDisposed == false)
            {
                this.NextForm.Close();
            }
        }

        /// <summary>
        /// A tool window is left out of the Alt+Tab switcher as well as the taskbar.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 128; // Turn on WS_EX_TOOLWINDOW style bit
                return cp;
            }
        }

        /// <summary>
        /// Paints one row in four layers: background stripe or selection colours, the icon when
        /// enabled, the name (cut to 50 characters) and, at the right edge, an arrow for folders
        /// that have entries.
        /// </summary>
        private void myListBoxOnDrawItem(object sender, DrawItemEventArgs anArgument)
        {
            // An index of -1 is raised when there is no item to draw, for example in an empty
            // list.
            if (anArgument.Index is -1)
            {
                return;
            }

            try
            {
                //If I do not remove the spaces in both directions, the accuracy of the drawing will decrease.
                string path = myListBox.Items[anArgument.Index].ToString().Trim();

                //Display only the last part of the path.
                string displayString = path;
                if (3 < path.Length) //Save exception because root directory can not be obtained
                {
                    displayString = path.GetInnerFromBack(Path.DirectorySeparatorChar.ToString(), "");
                }

                //If item highlighted set color.
                Color backColor;
                Color textColor;
                Graphics graphics = anArgument.Graphics;

                //No flickering, if line spacing is small.
                if (Manager.Settings.EnabledAntiAlias)
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                }
                else
                {
                    graphics.SmoothingMode = SmoothingMode.HighSpeed;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                }

                Bitmap iconBitmap = null;
                backColor = Color.Empty;
                textColor = Color.Empty;
                Rectangle iconRectangle = Rectangle.Empty;
                Rectangle textRectangle = Rectangle.Empty;

                Rectangle rectangle = anArgument.Bounds;
                // Unselected rows alternate colours and are filled one pixel beyond the bounds
                // above and below, so neighbouring stripes meet without a gap. For example, bounds
                // at Y=20 with height 24 are filled from Y=19 with height 26.
                if ((anArgument.State & DrawItemState.Selected) == 0)
                {
                    if (anArgument.Index.IsOdd()) //We change the color of back of the list to every one so visibly.
                    {
                        backColor = Manager.Settings.FilterResultListOddBackColor;
                    }
                    else
                    {
                        backColor = Manager.Settings.FilterResultListEvenBackColor;
                    }

                    textColor = Manager.Settings.FilterResultListTextColor;
                    rectangle.Height += 2;
                    rectangle.Y -= 1;
                }
                else
                {
                    backColor = Manager.Settings.FilterResultListSelectedBackColor;
                    textColor = Manager.Settings.FilterResultListSelectedTextColor;
                }

                //Draw background.
                using (SolidBrush backBrush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(backBrush, rectangle);
                }

                //Draw the icon. In process of creation it takes too much time.
                if (Manager.Settings.IsEnabledVisibleIcon)
                {
                    // The icon is fetched on every paint of the row.
                    iconBitmap = IconProvider.GetIconBitmap(path);
                    // The icon sits 4 pixels from the left and is centred vertically. Because
                    // Initialize sets ItemHeight to the icon size plus 8, a 16-pixel icon in a
                    // 24-pixel row is drawn 4 pixels below the row top.
                    iconRectangle = new Rectangle(4, anArgument.Bounds.Top + ((myListBox.ItemHeight - Manager.Settings.SearchResultIconWidthAndHeight) / 2),
                        Manager.Settings.SearchResultIconWidthAndHeight, Manager.Settings.SearchResultIconWidthAndHeight);

                    //Display the file and the system icon in the same size
                    FileAttributes attribute = FileAttributes.Normal;
                    if (System.IO.File.Exists(path))
                    {
                        attribute = System.IO.File.GetAttributes(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        attribute = new Directory(path).Attribute;
                    }

                    // A three-character path such as a drive root always gets the plain drawing,
                    // whatever attributes were read for it.
                    if (path.Length is 3) //Drawing when it is drive path
                    {
                        attribute = FileAttributes.Normal;
                    }

                    // Hidden entries are drawn through IconProvider.TransparentAttributes, copying
                    // the bitmap area from 0,0 at the icon size.
                    if ((attribute & FileAttributes.Hidden) != 0)
                    {
                        graphics.DrawImage(iconBitmap, iconRectangle, 0, 0, iconRectangle.Width, iconRectangle.Height,
                            GraphicsUnit.Pixel, IconProvider.TransparentAttributes);
                    }
                    else
                    {
                        graphics.DrawImage(iconBitmap, iconRectangle);
                    }
                }
                else
                {
                    iconRectangle = new Rectangle(0, 0, 0, 0);
                }

                //For long files, we put ... in the back to save it if it takes much time to draw it.
                if (50 < displayString.Length)
                {
                    // 47 characters plus "..." makes exactly 50, so a 60-character name is drawn
                    // as its first 47 characters followed by the dots. FitListViewColumn cuts at
                    // 50 instead, so the width it measures is for a string three characters longer
                    // than the one drawn here.
                    displayString = displayString.Substring(0, 47) + "...";
                }

                //Insert the measured whole character size and draw only that area so that the column does not shift.
                Size textSize = Manager.Settings.TextMeasureCache.GetPathSize(displayString);
                // Text starts 4 pixels right of the icon. With icons off the icon rectangle is
                // empty, so the text starts at x=4.
                textRectangle = new Rectangle(iconRectangle.Right + 4, anArgument.Bounds.Top, textSize.Width, myListBox.ItemHeight);

                //Draw with GD +, TextRenderer class
                TextRenderer.DrawText(graphics, displayString, Manager.Settings.InputFormFont, textRectangle, textColor, TextFormatFlags.VerticalCenter);

                // The x position of the folder arrow: 20 pixels in from the list's right edge, and
                // further in by the scroll bar width when the rows are taller than the main search
                // form's screen. A 300-pixel list without a scroll bar puts the arrow at x=280.
                int columnWidth;
                //Leave room for the scroll bar only when the list is higher than the screen.
                if (myListBox.ItemHeight * myListBox.Items.Count < Manager.MainSearchForm.Screen.Bounds.Height)
                {
                    columnWidth = myListBox.Width - 20;
                }
                else
                {
                    columnWidth = myListBox.Width - SystemInformation.VerticalScrollBarWidth - 20;
                }

                try
                {
                    //Draw an arrow icon if the folder is not empty.
                    if (System.IO.Directory.Exists(path) && path.Replace("\"", "").StartsWith(@"\\"))
                    {
                        //For network folders the arrow is shown without reading the folder contents.
                        graphics.DrawImage(Manager.Resources.LeftCursorBitmap, columnWidth, anArgument.Bounds.Top + (myListBox.ItemHeight - 16) / 2, 16, 16);
                    }
                    else if (System.IO.Directory.Exists(path) && 0 < System.IO.Directory.GetFileSystemEntries(path).Length)
                    {
                        graphics.DrawImage(Manager.Resources.LeftCursorBitmap, columnWidth, anArgument.Bounds.Top + (myListBox.ItemHeight - 16) / 2, 16, 16);
                    }
                }
                catch (Exception exception)
                {
                    //Draw a no entry sign if the folder could not be read.
                    graphics.DrawImage(Manager.Resources.NotAccessBitmap, columnWidth, anArgument.Bounds.Top + (myListBox.ItemHeight - 16) / 2, 16, 16);
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// The prefix typed for quick selection, built up in myListBox_KeyDown.
        /// </summary>
        private string MatchingText
        {
            get
            {
                return _matchingText;
            }
        }

        /// <summary>
        /// The sub menu most recently opened from this one, or null. ShowSubMenu and
        /// myListBox_MouseDown set it; list focus and closing this form clear it.
        /// </summary>
        public FileElementSubMenuForm NextForm
        {
            get
            {
                return _nextForm;
            }
        }

        public MainSearchResultListBox ListBox
        {
            get
            {
                return myListBox;
            }
        }

        /// <summary>
        /// Reads Paths at the list's SelectedIndex, relying on both having the same order. With no
        /// selection the index is -1, and the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public string SelectedItemFullPath
        {
            get
            {
                return Paths[myListBox.SelectedIndex];
            }
        }

        /// <summary>
        /// The position asked for in InitializeBy, before FitListViewColumn clamps it to the
        /// screen.
        /// </summary>
        public Point TopLeftLocation
        {
            get
            {
                return _topLeftLocation;
            }
        }

        private AsynchronousProcessor InitializeProcessor
        {
            get
            {
                if (_initializeProcessor is null)
                {
                    _initializeProcessor = new AsynchronousProcessor();
                }

                return _initializeProcessor;
            }
        }

        public System.Windows.Forms.Form PreviousForm
        {
            get
            {
                return _previousForm;
            }
        }

        /// <summary>
        /// Created on first read. Its Action event runs ExecuteInvoke on a new thread each time it
        /// fires.
        /// </summary>
        private AsynchronousProcessor ActionProcessor
        {
            get
            {
                if (_actionProcessor is null)
                {
                    _actionProcessor = new AsynchronousProcessor();
                    _actionProcessor.Action += delegate
                    {
                        Thread thread = new Thread(ExecuteInvoke);
                        thread.Start();
                    };
                }

                return _actionProcessor;
            }
        }

        /// <summary>
        /// initializeByPath clears and refills this same list instance, while InitializeBy replaces
        /// it with a new one.
        /// </summary>
        private List<string> Paths
        {
            get
            {
                return _paths;
            }
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                if (_eventHandlers == null)
                {
                    _eventHandlers = new EventHandlerList();
                }

                return _eventHandlers;
            }
        }

        /// <summary>
        /// Set by FitListViewColumn when the list height had to be cut to the screen.
        /// </summary>
        public bool IsShowScrollbar
        {
            get
            {
                return _isShowScrollbar;
            }
        }

        /// <summary>
        /// Directory name to be excluded from file search list
        /// </summary>
        public List<string> IgnoreDirectoryNames
        {
            // Filled on first read. InitializeBy hides a subfolder when its name starts with one
            // of these, using StartsWith with the default comparison, so case matters and
            // "$NtUninstall" also hides "$NtUninstallA".
            get
            {
                if (this._ignoreDirectoryNames is null)
                {
                    _ignoreDirectoryNames = new List<string>();
                    _ignoreDirectoryNames.Add("System Volume Information");
                    _ignoreDirectoryNames.Add("RECYCLER");
                    _ignoreDirectoryNames.Add("$RECYCLER");
                    _ignoreDirectoryNames.Add("Papierkorb");
                    _ignoreDirectoryNames.Add("Recycled");
                    _ignoreDirectoryNames.Add("MSOCache");
                    _ignoreDirectoryNames.Add("$NtUninstall");
                }

                return _ignoreDirectoryNames;
            }
        }

        /// <summary>
        /// Closes this form, which through the Closed handler also closes the menus below it, and
        /// then walks up the chain. A MainSearchResultForm gets its own CloseAll, and a sub menu is
        /// closed and asked to CloseAll again, which continues upward. Type() is compared with
        /// exact types, so any other form is only closed.
        /// </summary>
        public void CloseAll()
        {
            this.Close();
            if (PreviousForm != null)
            {
                if (PreviousForm.Type() == typeof(MainSearchResultForm))
                {
                    MainSearchResultForm f = (MainSearchResultForm)PreviousForm;
                    f.CloseAll();
                }
                else
                {
                    PreviousForm.Close();
                    if (PreviousForm.Type() == typeof(FileElementSubMenuForm))
                    {
                        FileElementSubMenuForm f = (FileElementSubMenuForm)PreviousForm;
                        f.CloseAll();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether this form or one of its sub menus contains the position.
        /// </summary>
        public bool Contains(Point aLocation)
        {
            if (this.Bounds.Contains(aLocation) == true)
            {
                return true;
            }
            if (this.NextForm != null && this.NextForm.Contains(aLocation))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Select first list item
        /// </summary>
        public void SelectFirst()
        {
            if (myListBox.Items.Count == 0)
            {
                return;
            }

            myListBox.SetSelected(0, true);
        }

        /// <summary>
        /// Select the next list item
        /// </summary>
        public void SelectNext()
        {
            if (myListBox.Items.Count == 0)
            {
                return;
            }

            // Moving down from the last row wraps to the first. With no selection the index goes
            // from -1 to 0.
            if (myListBox.SelectedIndex == myListBox.Items.Count - 1)
            {
                myListBox.SelectedIndex = 0;
                return;
            }

            myListBox.SelectedIndex++;
        }

        /// <summary>
        /// The flag is passed to the base Form.Invalidate as invalidateChildren, so true also
        /// repaints the list.
        /// </summary>
        public new void Invalidate(bool isDraw)
        {
            base.Invalidate(isDraw);
        }

        /// <summary>
        /// Moves up at most SearchResultItemCount rows and stops at row 0 without wrapping. The
        /// checks before and after each step keep SelectPrevious from jumping from the top to the
        /// bottom. With a page of 10 and row 3 selected, it stops at 0 after three steps.
        /// </summary>
        public void PageUp()
        {
            for (int i = 0; i < Manager.Settings.SearchResultItemCount; i++)
            {
                if (myListBox.SelectedIndex == 0)
                {
                    return;
                }

                SelectPrevious();
                if (myListBox.SelectedIndex == 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Mirror of PageUp. With 100 rows, a page of 10 and row 95 selected, it stops at row 99.
        /// </summary>
        public void PageDown()
        {
            for (int i = 0; i < Manager.Settings.SearchResultItemCount; i++)
            {
                if (myListBox.SelectedIndex == myListBox.Items.Count - 1)
                {
                    return;
                }

                SelectNext();
                if (myListBox.SelectedIndex == myListBox.Items.Count - 1)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Select one previous list item
        /// </summary>
        public void SelectPrevious()
        {
            if (myListBox.Items.Count == 0)
            {
                return;
            }

            // With no selection, moving up selects the first row rather than the last.
            if (myListBox.SelectedIndex == -1)
            {
                myListBox.SelectedIndex = 0;
                return;
            }

            // Moving up from the first row wraps to the last.
            if (myListBox.SelectedIndex.IsZero())
            {
                myListBox.SelectedIndex = myListBox.Items.Count - 1;
                return;
            }

            myListBox.SelectedIndex--;
        }

        private string RootFolderPath
        {
            get
            {
                return _rootFolderPath;
            }
        }

        /// <summary>
        /// Order matters here: it records the root, ties this form's life to the previous form,
        /// resolves a file path to its folder, creates the handle once, fills Paths and then
        /// rebuilds the list synchronously through Action. If reading the folder fails, the
        /// exception is shown and the method returns before the list box is refilled.
        /// </summary>
        public void InitializeBy(System.Windows.Forms.Form aPreviousForm, string aPath, Point aTopLeftLocation)
        {
            // The path is kept as passed, before any file path is turned into its folder. The
            // Delete key reloads from it.
            this._rootFolderPath = aPath;
            if (aPreviousForm != null)
            {
                aPreviousForm.Closed += delegate
                {
                    this.Close();
                };
            }

            Visible = false;
            // A file path is replaced by its folder, so the menu lists the file's siblings.
            if (System.IO.File.Exists(aPath))
            {
                aPath = Path.GetDirectoryName(aPath);
            }

            _topLeftLocation = aTopLeftLocation;
            _previousForm = aPreviousForm;

            this._paths = new List<string>();

            //Create the handle before the first display.
            if (_firstContact)
            {
                try
                {
                    CreateHandle();
                }
                catch
                {
                    _firstContact = false;
                }

                _firstContact = false;
            }

            _paths = new List<string>();
            try
            {
                // The trimmed, upper-cased path is compared with a fixed shell identifier and,
                // with spaces removed and case ignored, with "shell:drivefolder". Either match
                // lists the root of every drive instead of a folder.
                if (aPath.Trim().ToUpper() == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}" || StringExtender.Remove(aPath.Trim().ToLower(), " ").ToLower() == "shell:drivefolder")
                {
                    // In XPs there is still no shell: DriveFolder definition
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        // Drives that are not ready, such as an empty removable drive, are left
                        // out.
                        if (drive.IsReady)
                        {
                            this.Paths.Add(drive.RootDirectory.FullName);
                        }
                    }
                }
                else
                {
                    Directory directory = new Directory(aPath);
                    // Subfolders are added before files, so folders come first in the list. Within
                    // each group, the order is the one Directory returns.
                    foreach (Directory subDirectory in directory.SubDirectories)
                    {
                        if (this.IgnoreDirectoryNames.Contains(s => subDirectory.Name.StartsWith(s)) == false) // system volume information is not displayed.
                        {
                            this.Paths.Add(subDirectory.FullName);
                        }
                    }

                    foreach (Velvotec.Libraries.IO.IFileSystemElement file in directory.SubFiles)
                    {
                        this.Paths.Add(file.FullName);
                    }
                }
            }
            catch (Exception exception)
            {
                Manager.ShowExceptionMessage(exception);
                return;
            }

            // Runs the list rebuild directly on the calling thread; ActionProcessor is not
            // involved here.
            Action(null);
        }

        private void Action(AsynchronousActionArgument argument)
        {
            ExecuteInvoke();
        }

        /// <summary>
        /// Replaces the list items with Paths, selects the first row and fits the size and position
        /// while updates are suspended. Both branches of the loop add the path, so tmpPaths ends up
        /// as a copy of Paths in the same order, and Paths is refilled from it.
        /// </summary>
        private void initializeByPath()
        {
            // Drawing and resize redraw are held off while the items are replaced, then turned on
            // for one invalidation at the end. After that, resize redraw is turned off again.
            myListBox.EnableResizeRedraw = false;
            myListBox.IsEnableDrawing = false;
            myListBox.BeginUpdate();

            List<string> tmpPaths = new List<string>();
            for (int i = 0; i < Paths.Count; i++)
            {
                string path = Paths[i];
                if (3 < path.Length)
                {
                    tmpPaths.Add(path);
                }
                else
                {
                    tmpPaths.Add(path);
                }
            }

            this.Paths.Clear();
            foreach (string path in tmpPaths)
            {
                Paths.Add(path);
            }

            // The items go in through one AddRange call from an object array.
            object[] stringList = new object[tmpPaths.Count];
            for (int i = 0; i < tmpPaths.Count; i++)
            {
                stringList[i] = tmpPaths[i];
            }

            myListBox.Items.Clear();
            myListBox.Items.AddRange(stringList);
            this.SelectFirst();
            // Runs inside BeginUpdate and EndUpdate, so the resize and move are done before the
            // list paints its new rows.
            this.FitListViewColumn();

            myListBox.EndUpdate();
            myListBox.EnableResizeRedraw = true;
            myListBox.IsEnableDrawing = true;
            myListBox.Invalidate(false);
            myListBox.EnableResizeRedraw = false;
        }

        private void ExecuteInvoke()
        {
            this.initializeByPath();
        }

        /// <summary>
        /// Applies the settings to this form: topmost state, transparency, the gradient renderer,
        /// the font and the row height.
        /// </summary>
        public void Initialize()
        {
            this.AllowTransparency = true;
            this.TopMost = Manager.Settings.IsTopMostMainSearchForm;
            FormExtender.SetTransparent(this, Manager.Settings.FormTransparentLevel);
            // The gradient brush is built over the client rectangle as it is at this moment,
            // before the list has been fitted.
            Renderer = new ControlRenderer(new LinearGradientBrush(this.ClientRectangle, Manager.Settings.InputFormBackStartColor, Manager.Settings.InputFormBackEndColor, LinearGradientMode.Vertical), new Pen(Manager.Settings.MainSearchFormBorderColor), Manager.Settings.MainSearchFormRound);

            myListBox.Font = Manager.Settings.InputFormFont;

            //Set the height of the list items, measured with a full-height character.
            int height = TextRenderer.MeasureText("■", Manager.Settings.InputFormFont).Height;
            // Adds 4 pixels of padding and two thirds of the glyph height. A measured height of 15
            // gives 2+15+2+10 = 29.
            height = 2 + height + 2 + (height / 3 * 2); //I want a height to fit the icon size even if the font size is too small.

            // The icon-based minimum: for a 16-pixel icon it is 16+4+10 = 30, which would raise 29
            // to 30.
            if (height < Manager.Settings.SearchResultIconWidthAndHeight + 4 + ((Manager.Settings.SearchResultIconWidthAndHeight / 3) * 2))
            {
                height = Manager.Settings.SearchResultIconWidthAndHeight + 4 + ((Manager.Settings.SearchResultIconWidthAndHeight / 3) * 2);
            }

            myListBox.ItemHeight = height;

            // The value computed above is replaced here, so rows are always the icon size plus 8
            // pixels, for example 24 for 16-pixel icons, whatever the font.
            int listItemHeight = Manager.Settings.SearchResultIconWidthAndHeight + 8;
            myListBox.ItemHeight = listItemHeight;
        }

        /// <summary>
        /// Sizes the list from the widest name and the row count, then places the form at
        /// TopLeftLocation, moved inside the screen, and focuses the first row.
        /// </summary>
        private void FitListViewColumn()
        {
            _mostLongFileNameWidth = 0;

            string displayText = "";
            Size textSize;

            foreach (string path in Paths)
            {
                // GetFileName returns an empty string for a drive root such as "C:\", so roots add
                // no width.
                displayText = System.IO.Path.GetFileName(path);
                if (50 < displayText.Length)
                {
                    // A cut name is 53 characters long, so the check at the end of the loop stops
                    // after the first long name; entries after it are not measured.
                    displayText = displayText.Substring(0, 50) + "...";
                }

                textSize = Manager.Settings.TextMeasureCache.GetPathSize(displayText);
                //We limit the maximum width of the text to 1/3 of the screen horizontal width.
                if (Manager.Settings.CurrentScreen.Bounds.Width / 3 < textSize.Width)
                {
                    textSize = new Size(Manager.Settings.CurrentScreen.Bounds.Width / 3, textSize.Height);
                }

                if (_mostLongFileNameWidth < textSize.Width)
                {
                    _mostLongFileNameWidth = textSize.Width;
                }

                if (50 < displayText.Length)
                {
                    break;
                }
            }

            //Limit the height of the list to the height of the screen.
            int listHeight = myListBox.ItemHeight * myListBox.Items.Count;
            if (Manager.Settings.CurrentScreen.Bounds.Height - 4 < listHeight)
            {
                listHeight = (Manager.Settings.CurrentScreen.Bounds.Height / myListBox.ItemHeight) * myListBox.ItemHeight;
                _isShowScrollbar = true;
            }
            else
            {
                _isShowScrollbar = false;
            }


            // Width is 3 + icon + widest name + 32 + scroll bar width, so room for the scroll bar
            // is always kept. With a 16-pixel icon, a 300-pixel name and a 17-pixel bar that is
            // 368, plus 6 on Vista or later.
            Size calculatedSize = new Size(3 + Manager.Settings.SearchResultIconWidthAndHeight + _mostLongFileNameWidth + 32 + SystemInformation.VerticalScrollBarWidth, listHeight);

            //Windows Vista and later need a little more width.
            if (Velvotec.Libraries.Environments.OS.IsGreaterThanOrEqualToWindowsVista)
            {
                myListBox.ClientSize = new Size(calculatedSize.Width + 6, calculatedSize.Height);
            }
            else
            {
                myListBox.ClientSize = new Size(calculatedSize.Width + 4, calculatedSize.Height);
            }

            //Adjust the window position not to extend off the screen.
            int tmpLocationX = TopLeftLocation.X;
            int tmpLocationY = TopLeftLocation.Y;

            Rectangle screenBounds = Manager.Settings.CurrentScreen.Bounds;
            Rectangle windowBounds = new Rectangle(tmpLocationX, tmpLocationY, this.Width, this.Height);

            // A window that runs past the right or bottom edge is moved back inside. The top and
            // the left are then clamped, so a tall window starts at the screen top and a window
            // left of the screen starts at its left edge.
            if (screenBounds.Contains(windowBounds) == false)
            {
                if (screenBounds.Right <= windowBounds.Right)
                {
                    // Example: a screen whose right edge is 1920, a 400-pixel form and a requested
                    // X of 1700 give X = 1520.
                    tmpLocationX = screenBounds.Right - this.Width;
                }

                if (screenBounds.Bottom <= windowBounds.Bottom)
                {
                    tmpLocationY = screenBounds.Bottom - this.Height;
                }

                if (tmpLocationY < screenBounds.Top)
                {
                    tmpLocationY = screenBounds.Top;
                }

                if (tmpLocationX < screenBounds.Left)
                {
                    tmpLocationX = screenBounds.Left;
                }
            }

            Location = new Point(tmpLocationX, tmpLocationY);

            //Select the top of the list.
            if (0 < myListBox.Items.Count)
            {
                this.Focus();
                myListBox.Focus();
                myListBox.SelectedIndex = 0;
                myListBox.SetSelected(0, true);
            }
        }

        private void FileElementSubMenuForm_Load(object sender, EventArgs e)
        {
        }

        private void myListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OpenItem();
        }

        /// <summary>
        /// Closes the menu first, then starts the selected entry. SelectedItemFullPath still works
        /// after Close because Paths is a field of this object.
        /// </summary>
        private void OpenItem()
        {
            this.Close();
            if (Paths.IsEmpty)
            {
                return;
            }

            try
            {
                // A failure to open the item is shown, as the menu is already closed.
                new ProcessOperation2 { FilePath = this.SelectedItemFullPath }.Operate();
            }
            catch(Exception exception)
            {
                Manager.ShowExceptionMessage(exception);
            }
        }

        /// <summary>
        /// Handles every key on the list: context menu, delete, movement, closing, opening a sub
        /// menu and type-to-select. Any exception from these branches is shown to the user.
        /// </summary>
        private void myListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Recording the cursor here makes MouseMove ignore a cursor that has not really moved,
            // so keyboard selection is not overridden.
            _previousMouseLocation = Mouse.Location;

            try
            {
                if (e.KeyCode is Keys.Apps)
                {
                    // The menu opens at the right edge of the selected row. With nothing selected,
                    // SelectedIndices[0] throws, and the catch at the end shows the error.
                    e.SuppressKeyPress = true;

                    //Display File Context Menu
                    Rectangle selectedRectangle = myListBox.GetItemRectangle(myListBox.SelectedIndices[0]);
                    Point currentCoordinates = myListBox.PointToScreen(selectedRectangle.Location);
                    ExplorerContextMenu.ShowContextMenu(this.SelectedItemFullPath, new Point(currentCoordinates.X + selectedRectangle.Width, currentCoordinates.Y));
                }
                else if (e.KeyCode is Keys.Delete) //Delete file
                {
                    // OK/Cancel confirmation. Cancel gives focus back to this form and deletes
                    // nothing.
                    DialogResult confirm = MessageBox.Show("選択している項目をコンピュータから削除してよろしいですか？", "確認", MessageBoxButtons.OKCancel);
                    if (confirm is DialogResult.Cancel)
                    {
                        this.Active();
                        return;
                    }

                    // The selected path is tried as a file and then as a folder, and whichever
                    // exists is deleted.
                    File file = new File(this.SelectedItemFullPath);
                    if (file.IsExists == true)
                    {
                        file.Delete();
                    }

                    Directory directory = new Directory(this.SelectedItemFullPath);
                    if (directory.IsExists == true)
                    {
                        directory.Delete();
                    }

                    // The list is rebuilt from RootFolderPath at the same position when HasChild
                    // is true; otherwise the menu closes.
                    Directory currentFolder = new Directory(this.RootFolderPath);
                    if (currentFolder.HasChild == true)
                    {
                        // InitializeBy already fits the list through initializeByPath;
                        // FitListViewColumn runs again after Show.
                        this.InitializeBy(this.PreviousForm, currentFolder.FullName, this.TopLeftLocation);
                        this.Show();
                        this.FitListViewColumn();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else if (e.KeyCode == Keys.Up || (e.Control && e.KeyCode == Manager.Settings.DiamondPreviousKey))
                {
                    e.SuppressKeyPress = true;
                    this.SelectPrevious();
                }
                else if (e.KeyCode == Keys.Down || (e.Control && e.KeyCode == Manager.Settings.DiamondNextKey))
                {
                    e.SuppressKeyPress = true;
                    this.SelectNext();
                }
                else if (e.KeyCode == Keys.Prior || (e.Control && e.KeyCode == Manager.Settings.DiamondPageUpKey))
                {
                    e.SuppressKeyPress = true;
                    this.PageUp();
                }
                else if (e.KeyCode == Keys.Next || (e.Control && e.KeyCode == Manager.Settings.DiamondPageDownKey))
                {
                    e.SuppressKeyPress = true;
                    this.PageDown();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.Close();

                    // Focus goes back to the menu that opened this one, or to the main search form
                    // when the result list opened it.
                    (this.PreviousForm == Manager.MainSearchResultForm ? Manager.MainSearchForm : this.PreviousForm)?.Active();
                }
                else if (e.KeyCode == Keys.Right || (e.Control && e.KeyCode == Manager.Settings.DiamondRightKey))
                {
                    e.SuppressKeyPress = true;
                    ShowSubMenu();
                }
                else if (e.KeyCode == Keys.Left || (e.Control && e.KeyCode == Manager.Settings.DiamondLeftKey))
                {
                    e.SuppressKeyPress = true;
                    // Left closes this level and hands focus upward: to the MainForm of a result
                    // form, to the previous sub menu, or to the main search form when there is no
                    // previous form.
                    this.Close();

                    //Activate previous form.
                    if (PreviousForm is null is false)
                    {
                        if (PreviousForm.Type() == typeof(MainSearchResultForm))
                        {
                            MainSearchResultForm f = (MainSearchResultForm)PreviousForm;
                            f.MainForm.Active();
                        }
                        else
                        {
                            PreviousForm.Active();
                        }
                    }
                    else
                    {
                        Manager.MainSearchForm.Activate();
                    }
                }
                else
                {
                    // Only keys that KeysUtility.Arrange turns into a single character take part
                    // in type-to-select.
                    string character = KeysUtility.Arrange(e.KeyCode);
                    if (character.Length is 1)
                    {
                        // Keys within 1000 ms of the timer start extend the prefix; a later key
                        // starts a new prefix and restarts the timer. The time is therefore
                        // counted from the first key of a run: "d" at 0 ms and "o" at 400 ms give
                        // "do", and "c" at 1200 ms gives "c".
                        if (TimeWatch.ElapsedMilliseconds < 1000)
                        {
                            _matchingText += character.ToLower();
                        }
                        else
                        {
                            _matchingText = character.ToLower();
                            TimeWatch.Start();
                        }

                        e.SuppressKeyPress = true;
                        // The first pass searches from the current item forward, including the
                        // current item itself, or from the first item when none is selected. As
                        // more letters are typed the selection stays put while the item still
                        // matches.
                        for (int i = Math.Max(myListBox.SelectedIndex, 0); i < myListBox.Items.Count; i++)
                        {
                            // Paths[i] is the same entry as myListBox.Items[i].
                            string path = Paths[i];
                            if (Path.GetFileName(path).Trim().ToLower().StartsWith(MatchingText.ToLower().Trim()))
                            {
                                myListBox.SelectedIndex = i;
                                return;
                            }
                        }

                        // When no name from the current row down starts with the prefix, the first
                        // name anywhere in the list that contains it is selected.
                        for (int i = 0; i < myListBox.Items.Count; i++)
                        {
                            object path = myListBox.Items[i];
                            if (Path.GetFileName(path.ToString()).ToLower().Contains(MatchingText.ToLower().Trim()))
                            {
                                myListBox.SelectedItem = path;
                                return;
                            }
                        }

                        for (int i = 0; i < myListBox.Items.Count; i++)
                        {
                            object path = myListBox.Items[i];
                            if (Path.GetFileName(path.ToString()).ToLower().StartsWith(MatchingText.ToLower().Trim()))
                            {
                                myListBox.SelectedItem = path;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Manager.ShowExceptionMessage(exception);
            }
        }

        /// <summary>
        /// Opens a sub menu for the selected folder beside its row and activates it. Files and
        /// empty folders open nothing. With nothing selected, SelectedItem is null and the
        /// exception reaches the catch in myListBox_KeyDown.
        /// </summary>
        private void ShowSubMenu()
        {
            string path = myListBox.SelectedItem.ToString();
            Rectangle rectangle = myListBox.GetItemRectangle(myListBox.SelectedIndices[0]);
            Point point = base.PointToScreen(rectangle.Location);

            if (System.IO.Directory.Exists(path))
            {
                if (System.IO.Directory.GetFileSystemEntries(path).Length is 0)
                {
                    return;
                }

                FileElementSubMenuForm f = new FileElementSubMenuForm();
                _nextForm = f;
                f.InitializeBy(this, path, new Point(point.X + rectangle.Right, point.Y));
                f.Show();
                f.Activate();
            }
        }

        /// <summary>
        /// The setter ignores a value equal to the current one; MouseUp resets the field directly.
        /// </summary>
        private Point DragStartLocation
        {
            get
            {
                return _dragStartLocation;
            }

            set
            {
                if (value == _dragStartLocation)
                {
                    return;
                }
                else
                {
                    _dragStartLocation = value;
                }
            }
        }

        /// <summary>
        /// The right button selects the row under the cursor, or clears the selection over empty
        /// space, and then shows the context menu for the selection. The left button selects the
        /// clicked row and, for a non-empty folder, replaces any open sub menu with a new one.
        /// </summary>
        private void myListBox_MouseDown(object sender, MouseEventArgs e)
        {
            int index = myListBox.IndexFromPoint(myListBox.PointToClient(Mouse.Location));
            // With nothing selected, the first row stands in for the selected one.
            Rectangle selectedRectangle = myListBox.GetItemRectangle(Math.Max(myListBox.SelectedIndex, 0));
            Point currentCoordinates = myListBox.PointToScreen(selectedRectangle.Location);

            if (e.Button == MouseButtons.Right)
            {
                if (index is -1)
                {
                    myListBox.ClearSelected();
                }
                else
                {
                    myListBox.SelectedIndex = index;
                }
            }

            if (e.Button is MouseButtons.Right && 0 < myListBox.SelectedItems.Count)
            {
                ExplorerContextMenu.ShowContextMenu(this.SelectedItemFullPath, new Point(currentCoordinates.X + selectedRectangle.Width, currentCoordinates.Y));
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            DragStartLocation = Mouse.Location;

            Point currentPoint = myListBox.PointToClient(Mouse.Location);
            // The loop ends with index equal to Items.Count when no row contains the point.
            index = 0; //to float highlight
            for (index = 0; index < myListBox.Items.Count; index++)
            {
                if (myListBox.GetItemRectangle(index).Contains(currentPoint))
                {
                    break;
                }
            }

            // A click below the last item selects nothing.
            if (index == myListBox.Items.Count)
            {
                return;
            }

            myListBox.SelectedIndex = index;
            string path = myListBox.SelectedItem.ToString();
            if (System.IO.Directory.Exists(path))
            {
                if (System.IO.Directory.GetFileSystemEntries(path).Length is 0)
                {
                    return;
                }

                // Any sub menu still open is closed before it is replaced.
                if (_nextForm != null && _nextForm.IsDisposed == false)
                {
                    this.NextForm.Close();
                }

                _nextForm = new FileElementSubMenuForm();
                // The new menu is placed to the right of the row rectangle taken at the start of
                // this handler.
                this.NextForm.InitializeBy(this, path, new Point(currentCoordinates.X + selectedRectangle.Right, currentCoordinates.Y));
                this.NextForm.Show();
                this.NextForm.Activate(); //Activates the sub-menu only if it clicks on it
            }
        }

        private void myListBox_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hover selection: the row under the cursor becomes selected. Only the constructor and
        /// myListBox_KeyDown update _previousMouseLocation, so events at that exact screen position
        /// are skipped.
        /// </summary>
        private void myListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (_previousMouseLocation == Mouse.Location)
            {
                return;
            }

            int index = myListBox.IndexFromPoint(myListBox.PointToClient(Mouse.Location));
            Rectangle selectedRectangle = myListBox.GetItemRectangle(Math.Max(myListBox.SelectedIndex, 0));
            Point selectedCoordinates = myListBox.PointToScreen(selectedRectangle.Location);

            // A cursor over no row leaves the selection alone.
            if (index is -1)
            {
                return;
            }

            index = 0; //to float highlight
            Point currentPoint = myListBox.PointToClient(Mouse.Location);
            index = 0;
            for (; index < myListBox.Items.Count; index++)
            {
                if (myListBox.GetItemRectangle(index).Contains(currentPoint))
                {
                    break;
                }
            }

            myListBox.SelectedIndex = index;
        }

        private void myListBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Records that the mouse has entered the form.
        /// </summary>
        private void FileElementSubMenuForm_MouseEnter(object sender, EventArgs e)
        {
            _mouseMoved = true;
        }

        /// <summary>
        /// Activates the form when the mouse enters the list.
        /// </summary>
        private void myListBox_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Resets the drag start location.
        /// </summary>
        private void myListBox_MouseUp(object sender, MouseEventArgs e)
        {
            _dragStartLocation = Point.Empty;
        }

        private void myListBox_DragEnter(object sender, DragEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The list starts as a small owner-drawn box, and the form starts at (-5000, -5000) until
        /// FitListViewColumn moves it. Magenta is both ForeColor and TransparencyKey, so magenta
        /// pixels on the form are see-through.
        /// </summary>
        [STAThread]
        private void InitializeComponent()
        {
            this.myListBox = new MainSearchResultListBox();
            this.SuspendLayout();
            // 
            // myListBox
            // 
            this.myListBox.AllowDrop = true;
            this.myListBox.Anchor = AnchorStyles.None;
            this.myListBox.BorderStyle = BorderStyle.FixedSingle;
            this.myListBox.CausesValidation = false;
            this.myListBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.myListBox.EnabledSizeLock = false;
            this.myListBox.EnableResizeRedraw = false;
            this.myListBox.IntegralHeight = false;
            this.myListBox.IsEnableDrawing = true;
            this.myListBox.ItemHeight = 12;
            this.myListBox.Location = new Point(11, 11);
            this.myListBox.Margin = new Padding(2);
            this.myListBox.Name = "myListBox";
            this.myListBox.Size = new Size(69, 40);
            this.myListBox.TabIndex = 0;
            this.myListBox.MouseUp += new MouseEventHandler(this.myListBox_MouseUp);
            this.myListBox.MouseHover += new EventHandler(this.myListBox_MouseHover);
            this.myListBox.MouseClick += new MouseEventHandler(this.myListBox_MouseClick);
            this.myListBox.MouseEnter += new EventHandler(this.myListBox_MouseEnter);
            this.myListBox.MouseMove += new MouseEventHandler(this.myListBox_MouseMove);
            this.myListBox.MouseDown += new MouseEventHandler(this.myListBox_MouseDown);
            this.myListBox.DragEnter += new DragEventHandler(this.myListBox_DragEnter);
            this.myListBox.KeyDown += new KeyEventHandler(this.myListBox_KeyDown);
            // 
            // FileElementSubMenuForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoValidate = AutoValidate.Disable;
            this.ClientSize = new Size(118, 76);
            this.ControlBox = false;
            this.Controls.Add(this.myListBox);
            this.DoubleBuffered = true;
            this.ForeColor = Color.Magenta;
            this.FormBorderStyle = FormBorderStyle.None;
            this.IsEnabledBasePainting = false;
            this.IsEnabledResizeRedraw = false;
            this.Location = new Point(-5000, -5000);
            this.MaximizeBox = false;
            this.Name = "FileElementSubMenuForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "MainSearchResultForm";
            this.TransparencyKey = Color.Magenta;
            this.Load += new EventHandler(this.FileElementSubMenuForm_Load);
            this.MouseEnter += new EventHandler(this.FileElementSubMenuForm_MouseEnter);
            this.ResumeLayout(false);
        }
    }
}
