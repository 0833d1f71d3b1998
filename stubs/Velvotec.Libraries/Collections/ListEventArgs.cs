// Stand-in for the maker's library (Velvotec.Libraries.Collections): the event data of a list item.
using System;

namespace Velvotec.Libraries.Collections {
	public class ListEventArgs<T> : EventArgs {
		private readonly T myItem;

		public ListEventArgs(T anItem) {
			myItem = anItem;
		}

		public T Item {
			get { return myItem; }
		}
	}
}
