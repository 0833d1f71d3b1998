using System.Drawing;

namespace Velvotec.Applications.Aqulina.Properties
{
    /// <summary>
    /// デザイナのリソース名で画像を取得します。画像そのものは埋め込みリソースを読む
    /// <see cref="Velvotec.Applications.Aqulina.Resources.ResourceProvider"/> が持っているので、
    /// 各プロパティはそこへ委ねます(読み込みとキャッシュは ResourceProvider が行います)。
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// TextWrite (16x16 の TextWrite.bmp) を取得します。
        /// </summary>
        internal static Bitmap TextWrite
        {
            get { return Core.Manager.Resources.TextWrite16X16SizeBitmap; }
        }

        /// <summary>
        /// Application (Application.bmp) を取得します。
        /// </summary>
        internal static Bitmap Application
        {
            get { return Core.Manager.Resources.ApplicationBitmap; }
        }

        /// <summary>
        /// Control_HelpProvider (16x16 の Help.bmp) を取得します。
        /// </summary>
        internal static Bitmap Control_HelpProvider
        {
            get { return Core.Manager.Resources.HelpBitmap; }
        }
    }
}
