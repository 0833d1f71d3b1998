/*
 * Orders sibling tree nodes with folders before items, then by node text ignoring case in the
 * current culture, and reverses that order inside a history folder. Each node's Tag must be a
 * TreeElement<IItem>, or the casts throw.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Tree;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// アイテムツリーの並び順を決める比較子です。同じ階層では、フォルダをアイテムより前に置き、
    /// 同じ種類どうしは表示名の順(大文字と小文字は区別しない)に並べます。履歴フォルダの中は、
    /// 名前に日時が入るので新しいものから並べます。
    /// </summary>
    public class AqulinaTreeNodeComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode xNode = (TreeNode)x;
            TreeNode yNode = (TreeNode)y;
            bool xIsFolder = valueOf(xNode).IsFolder;
            if (xIsFolder != valueOf(yNode).IsFolder)
            {
                return xIsFolder ? -1 : 1;
            }
            // Example: under a RecentFolderItem, texts "a" and "b" give -1 here, which becomes +1,
            // so "b" sorts first. Only x's parent is checked, so both nodes are taken to be
            // siblings.
            int result = string.Compare(xNode.Text, yNode.Text, StringComparison.CurrentCultureIgnoreCase);
            // The history is trimmed from its end, so its newest entry must stay first.
            return xNode.Parent != null && valueOf(xNode.Parent) is RecentFolderItem ? -result : result;
        }

        private static IItem valueOf(TreeNode aNode)
        {
            return ((TreeElement<IItem>)aNode.Tag).Value;
        }
    }
}
