/*
 * Edits a RecentFolderItem's upper count and prefix string in place. Changes in the numeric box or
 * the text box raise ValueChanged through a lazily created EventHandlerList. InitializeBy loads
 * the item into the controls, then subscribes a handler that writes both values back to that same
 * item on every change.
 */
using System;
using Velvotec.Applications.Aqulina.Core;
using System.Windows.Forms;
using Velvotec.Libraries.Collections;

namespace Velvotec.Applications.Aqulina.UI
{
    public partial class RecentFolderItemEditor : UserControl
    {
        private System.ComponentModel.EventHandlerList _eventHandlers;

        public RecentFolderItemEditor()
        {
            InitializeComponent();

            myUpperCountNumericUpDown.ValueChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };

            myPrefixTextBox.TextChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };
        }

        private System.ComponentModel.EventHandlerList EventHandlers
        {
            get
            {
                if (_eventHandlers == null)
                {
                    _eventHandlers = new System.ComponentModel.EventHandlerList();
                }

                return _eventHandlers;
            }
        }

        /// <summary>
        /// The controls are filled before the handler is attached, so loading does not write back
        /// to the item. The numeric box accepts 0 to 1000, and a RecentUpperCount outside that
        /// range makes the Value assignment throw ArgumentOutOfRangeException.
        /// </summary>
        public void InitializeBy(RecentFolderItem aSourceItem)
        {
            myUpperCountNumericUpDown.Value = aSourceItem.RecentUpperCount;
            myPrefixTextBox.Text = aSourceItem.PrefixString;

            this.ValueChanged += delegate
            {
                aSourceItem.RecentUpperCount = (int)myUpperCountNumericUpDown.Value;
                aSourceItem.PrefixString = myPrefixTextBox.Text;
            };
        }

        /// <summary>
        /// Obsolete with error set, so any call fails to compile; at run time it would only throw
        /// NotSupportedException.
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        public RecentFolderItem BuildData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Finds the delegate stored under the "ValueChanged" key. With no handlers the lookup
        /// yields null and nothing is invoked.
        /// </summary>
        protected void OnValueChanged(EventArgs anEventArgs)
        {
            (EventHandlers["ValueChanged"] as EventHandler<EventArgs>)?.Invoke(this, anEventArgs);
        }

        /// <summary>
        /// Add and remove must use the same interned key object, and Synchronized locks this
        /// instance while the list is changed.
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
    }
}
