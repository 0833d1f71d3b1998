// Stand-in for the maker's library (Velvotec.Libraries.UI): a never-seen host form for a notification-area icon; its ShowDialog is the program's message loop.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvotec.Libraries.UI
{
    public class TrayIconBase : Form
    {
        /// <summary>通知領域のアイコン。派生クラスの設計コードが設定する (差し替えてもよい)。</summary>
        protected NotifyIcon myNotifyIcon;
        private EventHandlerList myEventHandlers;

        public TrayIconBase()
        {
            myNotifyIcon = new NotifyIcon();
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            ShowIcon = false;
            ControlBox = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0;
        }

        public NotifyIcon NotifyIcon
        {
            get { return myNotifyIcon; }
        }

        /// <summary>派生クラスのイベントを文字列キーで保持する。</summary>
        protected EventHandlerList EventHandlers
        {
            get { return myEventHandlers ?? (myEventHandlers = new EventHandlerList()); }
        }

        /// <summary>
        /// The form must be shown for ShowDialog to run, so it is shown far off every screen,
        /// borderless, transparent and out of the task bar; the icon appears in the notification area.
        /// </summary>
        protected override void OnLoad(EventArgs anEventArgs)
        {
            moveOutOfSight();
            base.OnLoad(anEventArgs);
            if (myNotifyIcon != null && myNotifyIcon.Icon != null)
            {
                myNotifyIcon.Visible = true;
            }
        }

        protected override void OnShown(EventArgs anEventArgs)
        {
            moveOutOfSight();
            base.OnShown(anEventArgs);
        }

        private void moveOutOfSight()
        {
            Opacity = 0;
            // Only moved: Mono lets a very small borderless window get a negative client size.
            Location = new Point(SystemInformation.VirtualScreen.Left - 32000, SystemInformation.VirtualScreen.Top - 32000);
        }

        /// <summary>
        /// Mono drops WM_CLOSE to a form that an open dialog (of any thread) has disabled, so the close
        /// then waits until no dialog is open, as the life-long dialog ends on Windows once those above it have.
        /// </summary>
        public new void Close()
        {
            if (Enabled)
            {
                base.Close();
                return;
            }
            var theTimer = new Timer { Interval = 100 };
            theTimer.Tick += (sender, args) =>
            {
                if (Enabled)
                {
                    theTimer.Dispose();
                    base.Close();
                }
            };
            theTimer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs anEventArgs)
        {
            if (myNotifyIcon != null)
            {
                myNotifyIcon.Visible = false;
            }
            base.OnFormClosed(anEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myNotifyIcon != null)
            {
                myNotifyIcon.Dispose();
                myNotifyIcon = null;
            }
            base.Dispose(disposing);
        }
    }
}
