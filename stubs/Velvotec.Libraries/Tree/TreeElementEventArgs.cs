// Stand-in for the maker's library (Velvotec.Libraries.Tree): the event data of a tree model's ElementMatched.
using System;

namespace Velvotec.Libraries.Tree {
	public class TreeElementEventArgs<T> : EventArgs {
	}
}
