/*
 * Runs the application once per user. Main claims an IPC channel named from the application name
 * and the user name, registers it, sets the Windows Forms defaults and exception reporting, then
 * shows the tray icon. OnStarted raises Started, and UnregisterChannel releases the channel Main
 * holds.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina
{
    /// <summary>
    /// アプリケーションの開始点です。
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Holds the channel from Main until UnregisterChannel. It is null before Main succeeds and
        /// after release, so a repeated UnregisterChannel returns early.
        /// </summary>
        private static IpcChannel _channel = null;

        /// <summary>
        /// 起動が完了した時に発行されるイベント。
        /// </summary>
        public static event EventHandler Started;

        [STAThread]
        public static void Main()
        {
            try
            {
                _channel = new IpcChannel(Manager.ApplicationName + Environment.UserName);
            }
            catch (Exception)
            {
                // Another Aqulina of this user listens on the channel already; this start ends quietly.
                return;
            }
            ChannelServices.RegisterChannel(_channel, false);
            Application.EnableVisualStyles();
            // This must run before the first window is created, so it stays ahead of ShowTrayIcon.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, args) => Manager.ShowExceptionMessage(args.Exception);
            Manager.ShowTrayIcon();
        }

        public static void OnStarted(EventArgs anEventArgs)
        {
            // The event is raised with a null sender. With no subscribers nothing happens.
            if (Started != null)
                Started(null, anEventArgs);
        }

        /// <summary>
        /// Main で登録したチャネルを解放します。
        /// </summary>
        public static void UnregisterChannel()
        {
            if (_channel == null)
                return;
            ChannelServices.UnregisterChannel(_channel);
            _channel = null;
        }
    }
}
