// Stand-in for the maker's library (Velvotec.Libraries.Tree): the event data naming a tree element.
using System;

namespace Velvotec.Libraries.Tree {
	public class TreeElementEventArgs<T> : EventArgs {
		private readonly TreeElement<T> myElement;

		public TreeElementEventArgs(TreeElement<T> anElement) {
			myElement = anElement;
		}

		public TreeElement<T> Element {
			get { return myElement; }
		}
	}
}
