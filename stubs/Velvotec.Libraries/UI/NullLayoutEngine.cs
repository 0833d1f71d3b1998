// Stand-in for the maker's library (Velvotec.Libraries.UI): a layout engine that leaves every child where it was put.
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Velvotec.Libraries.UI
{
    public class NullLayoutEngine : LayoutEngine
    {
        private static readonly LayoutEngine theDefaultEngine = new Control().LayoutEngine;

        public NullLayoutEngine()
        {
            Enabled = true;
        }

        /// <summary>このエンジンを使うコンテナ (設計時の情報; 配置には使わない)。</summary>
        public Control ContainerControl { get; set; }

        /// <summary>true の間は何も配置しない。false なら既定のレイアウト (Dock / Anchor) に任せる。</summary>
        public bool Enabled { get; set; }

        public override bool Layout(object aContainer, LayoutEventArgs aLayoutEventArgs)
        {
            if (Enabled)
            {
                return false;
            }
            return theDefaultEngine.Layout(aContainer, aLayoutEventArgs);
        }
    }
}
