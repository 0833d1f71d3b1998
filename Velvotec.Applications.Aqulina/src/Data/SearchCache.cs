/*
 * Pairs a search keyword with its result tree elements; both are set once in the constructor and
 * only read afterward.
 */
using System;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Tree;

namespace Velvotec.Applications.Aqulina.Data
{
    /// <summary>
    /// 直近の検索キーワードと結果を保持するクラス
    /// </summary>
	public class SearchCache
	{
        private readonly List<TreeElement<IItem>> _resultElements = null;
        private readonly String _keyword = "";


        public SearchCache(String aKeyword, List<TreeElement<IItem>> aResultElements)
        {
            _keyword = aKeyword;
            // The caller's list reference is stored without copying, so later changes to that list
            // show through ResultElements.
            _resultElements = aResultElements;
        }


        public string Keyword
        {
            get { return _keyword; }
        }


        public List<TreeElement<IItem>> ResultElements
        {
            get { return _resultElements; }
        }
    }
}
