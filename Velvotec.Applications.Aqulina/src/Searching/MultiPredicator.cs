/*
 * Decides whether a tree item matches a search keyword under the current application settings.
 * IsMatch first picks the text to test: the item's name or full path, or, for children of a
 * recent-folder item, optionally that folder's prefix string. It then tries a plain substring
 * check for one-character keywords. Otherwise it passes the keyword to the wildcard, Google-style
 * or regular-expression predicator chosen by the search engine setting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Velvotec.Assertions;
using static Velvotec.Assertions.Expects;
using Velvotec.Libraries;
using Velvotec.Libraries.Text;
using Velvotec.Libraries.Tree;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Searching {
	/// <summary>
	/// 検索方式の設定に応じた検索条件の判定を提供します。
	/// </summary>
    public class MultiPredicator : IPredicator<TreeElement<IItem>> {

        private readonly string _keyword = "";

		/// <summary>
		/// 検索条件のインスタンスを初期化します。
		/// </summary>
        public MultiPredicator(string aKeyword) {
            // The keyword goes through the assertion helper before it is stored; IsMatch reads its
            // Length, so it must be set.
            ForArgument.That(aKeyword, "aKeyword").InstanceIsCreated();

            _keyword = aKeyword;
        }

        private string Keyword {
            get { return _keyword; }
        }

		/// <summary>
		/// ツリー要素が検索キーワードと合致しているかを検査し結果を返します。
		/// </summary>
        public bool IsMatch(TreeElement<IItem> anItem) {

            string targetName = "";

            if (anItem.HasParent) {
                TreeElement<IItem> parent = anItem.Parent;

                if (parent.Value is RecentFolderItem) {
                    RecentFolderItem recentFolder = (RecentFolderItem)parent.Value;

                    // With the prefix-only setting, the folder's prefix string replaces the item's
                    // own name; if full-path searching is also on, the prefix is appended to the
                    // item's Path and separator rather than to FullPath.
                    if (Manager.Settings.IsContainsRecentFoldersItemPrefixNameOnlyBySearching) {
                        if (Manager.Settings.IsContainsFullPathSearching) {
                            targetName = anItem.Path + anItem.PathSeparator + recentFolder.PrefixString;
                        }
                        else {
                            targetName = recentFolder.PrefixString;
                        }
                    }
                    else {
                        if (Manager.Settings.IsContainsFullPathSearching) {
                            targetName = anItem.FullPath;
                        }
                        else {
                            targetName = anItem.Name;
                        }
                    }
                }
                else {
                    if (Manager.Settings.IsContainsFullPathSearching) {
                        targetName = anItem.FullPath;
                    }
                    else {
                        targetName = anItem.Name;
                    }
                }
            }
            else {
                if (Manager.Settings.IsContainsFullPathSearching) {
                    targetName = anItem.FullPath;
                }
                else {
                    targetName = anItem.Name;
                }
            }

            // Shortcut for one-character keywords: an ordinal, case-sensitive substring hit
            // returns true at once, while a miss still goes on to the engine below.
            if (Keyword.Length == 1 && targetName.Contains(Keyword)) {
                return true;
            }

            // Any exception thrown while building or running a predicator, such as one from a
            // malformed regular expression, is treated as no match.
            try {
                switch (Manager.Settings.SearchEngineKind) {
                    case SearchEngineKind.WildCard:
                        return new WildCardPredicator(Keyword).IsMatch(targetName);

                    case SearchEngineKind.Google:
                        return new GoogleSearchSyntaxPredicator(Keyword).IsMatch(targetName);

                    case SearchEngineKind.RegularExpression:
                        if (Manager.Settings.IsAllowAsteriskToWildCard) {
                            // Each asterisk becomes .*, so the keyword foo*bar is matched as the
                            // pattern foo.*bar.
                            return new RegularExpressionSyntaxPredicator(Keyword.Replace("*", ".*")).IsMatch(targetName);
                        }
                        else {
                            return new RegularExpressionSyntaxPredicator(Keyword).IsMatch(targetName);
                        }
                }
            }
            catch { return false; }
            // Reached for an engine kind that has no case above.
            return false;
        }

    }



}
