/*
 * Edits the settings for launching a process: file path, argument string, window style and a
 * URL-encode flag. Every input's change event funnels into OnValueChanged, which raises the
 * ValueChanged event stored in a lazily created EventHandlerList. The read-only properties return
 * the current control values. InitializeBy loads a ProcessOperation into the controls and
 * subscribes a handler that rebuilds a ProcessOperation from them on each change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using System.Diagnostics;
using System.ComponentModel;
using Velvotec.Libraries.Collections;

namespace Velvotec.Applications.Aqulina.UI {
    public partial class ProcessOperationEditor : UserControl, IEditor
    {
        /// <summary>
        /// Excluded from serialization and created on first use by EventHandlers, so it stays null
        /// until the event is first touched.
        /// </summary>
        [NonSerialized]
        private EventHandlerList _eventHandlers;

        public ProcessOperationEditor()
        {
            InitializeComponent();

            // All four inputs forward to OnValueChanged, so one ValueChanged event covers an edit
            // to any field.
            myFilePathTextBox.TextChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };

            myArgumentTextBox.TextChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };

            myWindowStyleComboBox.TextChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };

            myUrlEncodeCheckBox.CheckedChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };

            // Window style display names (maximize, normal, minimize, hide). WindowStyle and
            // InitializeBy convert through these exact strings.
            myWindowStyleComboBox.Items.AddRange(new object[]{
                "最大化", "通常", "最小化", "隠す"
            });

            // With DropDownList style, setting Text selects the matching item. No ValueChanged
            // subscriber exists yet, so this default is not reported.
            myWindowStyleComboBox.Text = "通常";

        }
    
        public string FilePath
        {
            get
            {
                return this.myFilePathTextBox.Text;
            }
        }

        public string Argument
        {
            get
            {
                return myArgumentTextBox.Text;
            }
        }

        public ProcessWindowStyle WindowStyle
        {
            get
            {
                return ProcessOperation2.CreateWindowStyle(myWindowStyleComboBox.Text);
            }
        }

        public bool EnabledUrlEncode
        {
            get
            {
                return myUrlEncodeCheckBox.Checked;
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
        /// The cast throws InvalidCastException for anything that is not a ProcessOperation. The
        /// handler is attached before the controls are filled, so each assignment below that
        /// changes a control's value already raises ValueChanged and runs it.
        /// </summary>
        public void InitializeBy(object aSourceObject)
        {
            ProcessOperation operation = (ProcessOperation)aSourceObject;

            ValueChanged += delegate
            {
                operation = new ProcessOperation();
                operation.FilePath = myFilePathTextBox.Text;
                operation.ArgumentString = myArgumentTextBox.Text;
                operation.WindowStyle = ProcessOperation.CreateWindowStyle(myWindowStyleComboBox.Text);
                operation.IsValiableUrlEncode = myUrlEncodeCheckBox.Checked;
            };

            myFilePathTextBox.Text = operation.FilePath;
            myArgumentTextBox.Text = operation.ArgumentString;
            myWindowStyleComboBox.Text = operation.WindowStyleJapaneseName;
            myUrlEncodeCheckBox.Checked = operation.IsValiableUrlEncode;
        }

        /// <summary>
        /// Obsolete with error set, so any call fails to compile; at run time it would only throw.
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        public object BuildData()
        {
            throw new NotSupportedException();
        }

        protected void OnValueChanged(EventArgs anEventArgs)
        {
            (EventHandlers["ValueChanged"] as EventHandler<EventArgs>)?.Invoke(this, anEventArgs);
        }

        /// <summary>
        /// EventHandlerList compares keys by reference, so add, remove and raise all depend on the
        /// same interned "ValueChanged" literal. Synchronized locks this instance during add and
        /// remove.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                EventHandlers.AddHandler("ValueChanged", value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                EventHandlers.RemoveHandler("ValueChanged", value);
            }
        }

        /// <summary>
        /// The dialog is disposed on exit. Cancel leaves the path as it was; otherwise the chosen
        /// file replaces it, and TextChanged then raises ValueChanged.
        /// </summary>
        private void myFilePathButton_Click(object sender, EventArgs e)
        {
            using OpenFileDialog dialog = new OpenFileDialog();

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            myFilePathTextBox.Text = dialog.FileName;

        }

    }
}
