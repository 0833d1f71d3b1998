// Stand-in for the maker's library (Velvotec.Libraries.UI.ExplorerContextMenu): the Windows Explorer context menu of a file; there is no Explorer here, so nothing is shown.
using System.Drawing;

namespace Velvotec.Libraries.UI.ExplorerContextMenu
{
    public static class ExplorerContextMenu
    {
        /// <summary>Explorer のコンテキストメニューを出す (この環境には無いので何もしない)。</summary>
        public static void ShowContextMenu(string aPath, Point aScreenPoint)
        {
        }
    }
}
