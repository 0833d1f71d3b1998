/*
 * Pairs a tree element holding an IItem with a usage counter, so callers can rank items by how
 * often CountUp has been called on their wrapper. The element's full path is captured once at
 * construction and kept alongside the reference.
 */
namespace Velvotec.Applications.Aqulina.Items {
    using Velvotec.Applications.Aqulina.Core;
    using Velvotec.Libraries;
    using Velvotec.Libraries.Tree;

    public class ItemPriorityInfo {

        #region メンバ

        /// <summary>
        /// 管理している要素
        /// </summary>
        private readonly TreeElement<IItem> _element;

        /// <summary>
        /// 更新回数
        /// </summary>
        private int _count;

        /// <summary>
        /// フルパス
        /// </summary>
        private readonly string _fullPath;

        #endregion

        #region プロパティ
        
        /// <summary>
        /// 参照を取得
        /// </summary>
        public TreeElement<IItem> Element {
            get {
                return this._element;
            }
        }

        /// <summary>
        /// フルパスをパス文字列表現に値を取得
        /// </summary>
        public string FullPath {
            get {
                return this._fullPath;
            }
        }

        /// <summary>
        /// 更新回数を取得
        /// </summary>
        public int Count {
            get {
                return this._count;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="anElement"></param>
        public ItemPriorityInfo(TreeElement<IItem> anElement) {
            // The path is read here only once, so later FullPath calls return this copy rather
            // than asking the element again. A null element throws at this line.
            this._fullPath = anElement.FullPath;
            this._element = anElement;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// The counter starts at zero and only grows by one per call; nothing here resets it.
        /// </summary>
        public void CountUp() {
            this._count++;
        }

        #endregion
    }
}
