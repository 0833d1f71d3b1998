// Stand-in for the maker's library (Velvotec.Libraries.Tree): a tree of elements (a forest of root elements).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velvotec.Libraries.Tree {
	/// <summary>
	/// Enumerating a model gives every element, depth first, each parent before its children
	/// (a snapshot taken when the enumeration starts, so the tree may be changed meanwhile).
	/// </summary>
	[Serializable]
	public class TreeModel<T> : IEnumerable<TreeElement<T>> {
		private readonly TreeElementCollection<T> myRootElements = new TreeElementCollection<T>(null);

		[field: NonSerialized]
		public event EventHandler<TreeElementEventArgs<T>> ElementMatched;

		public TreeModel() {
		}

		/// <summary>根の要素。</summary>
		public TreeElementCollection<T> RootElements {
			get { return myRootElements; }
		}

		/// <summary>根に要素を加えます。</summary>
		public void Add(TreeElement<T> anElement) {
			myRootElements.Add(anElement);
		}

		/// <summary>すべての要素を取り除きます。</summary>
		public void Clear() {
			myRootElements.Clear();
		}

		/// <summary>列挙順で最初に条件に合う要素。無ければ null。</summary>
		public TreeElement<T> Find(Predicate<TreeElement<T>> aMatch) {
			foreach (var theElement in this) {
				if (aMatch(theElement)) {
					return theElement;
				}
			}
			return null;
		}

		/// <summary>条件に合うすべての要素 (列挙順)。</summary>
		public Collections.List<TreeElement<T>> FindAll(Predicate<TreeElement<T>> aMatch) {
			var theMatched = new Collections.List<TreeElement<T>>();
			foreach (var theElement in this) {
				if (aMatch(theElement)) {
					theMatched.Add(theElement);
				}
			}
			return theMatched;
		}

		public IEnumerator<TreeElement<T>> GetEnumerator() {
			var theElements = new System.Collections.Generic.List<TreeElement<T>>();
			collect(myRootElements, theElements);
			return theElements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		private static void collect(TreeElementCollection<T> someElements, System.Collections.Generic.List<TreeElement<T>> anOutput) {
			foreach (var theElement in someElements) {
				anOutput.Add(theElement);
				collect(theElement.ChildElements, anOutput);
			}
		}
	}
}
