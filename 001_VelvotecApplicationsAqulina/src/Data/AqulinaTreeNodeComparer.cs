using System;
using System.Collections;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Tree;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// アイテムツリーの並び順を決める比較子です。同じ階層では、フォルダをアイテムより前に置き、
    /// 同じ種類どうしは表示名の順(大文字と小文字は区別しない)に並べます。
    /// </summary>
    /// <remarks>
    /// TreeView.TreeViewNodeSorter に設定して使います。各ノードの Tag には TreeElement&lt;IItem&gt; が
    /// 入っている前提ですが、そうでないノードはアイテムとして扱い、表示名だけで比べます。
    /// </remarks>
    public class AqulinaTreeNodeComparer : IComparer
    {
        /// <summary>
        /// 二つのノードを比較します。
        /// </summary>
        /// <returns>x が前なら負、y が前なら正、同じ位置なら 0 を返します。</returns>
        public int Compare(object x, object y)
        {
            TreeNode xNode = x as TreeNode;
            TreeNode yNode = y as TreeNode;
            if (xNode == null || yNode == null)
            {
                // Non-nodes (not expected from a TreeView) go after nodes.
                return (xNode == null ? 1 : 0) - (yNode == null ? 1 : 0);
            }

            bool xIsFolder = isFolder(xNode);
            bool yIsFolder = isFolder(yNode);
            if (xIsFolder != yIsFolder)
            {
                return xIsFolder ? -1 : 1;
            }

            int result = string.Compare(xNode.Text, yNode.Text, StringComparison.CurrentCultureIgnoreCase);
            if (result != 0)
            {
                return result;
            }
            // Names that differ only in case still get a fixed order.
            return string.CompareOrdinal(xNode.Text, yNode.Text);
        }

        private static bool isFolder(TreeNode aNode)
        {
            TreeElement<IItem> element = aNode.Tag as TreeElement<IItem>;
            return element != null && element.Value != null && element.Value.IsFolder;
        }
    }
}
