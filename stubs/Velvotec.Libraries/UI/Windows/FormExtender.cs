// Stand-in for the maker's library (Velvotec.Libraries.UI.Windows): form helpers, callable statically or as extensions.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Windows
{
    public static class FormExtender
    {
        /// <summary>フォームをアクティブにする。</summary>
        public static void Active(this Form aForm)
        {
            aForm.Activate();
            // Mono leaves the keyboard in the form shown last (and Activate does nothing without a
            // window manager), so the form's own control takes the focus back.
            if (aForm.ActiveControl != null)
            {
                aForm.ActiveControl.Focus();
            }
        }

        /// <summary>不透明度を 0 (透明) ～ 255 (不透明) で設定する。</summary>
        public static void SetTransparent(this Form aForm, byte aLevel)
        {
            aForm.Opacity = aLevel / 255.0;
        }

        /// <summary>透過をやめて不透明に戻す。</summary>
        public static void CancelTransparent(this Form aForm)
        {
            aForm.Opacity = 1.0;
        }

        /// <summary>最小化されていれば元に戻し、最前面へ出してアクティブにする。</summary>
        public static void SetForegroundWindow(this Form aForm)
        {
            if (aForm.WindowState == FormWindowState.Minimized)
            {
                aForm.WindowState = FormWindowState.Normal;
            }
            aForm.BringToFront();
            aForm.Activate();
        }
    }
}
