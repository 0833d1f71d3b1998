// Stand-in for the maker's library (Velvotec.Libraries.Tree): the children of a tree element, or the roots of a tree model.
using System;
using System.Runtime.Serialization;
using Velvotec.Libraries.Collections;

namespace Velvotec.Libraries.Tree {
	/// <summary>
	/// Elements put in (by any Add/Insert) get this collection's owner as their Parent (null for
	/// the roots of a model); elements taken out lose it.
	/// </summary>
	[Serializable]
	public class TreeElementCollection<T> : List<TreeElement<T>> {
		private readonly TreeElement<T> myOwnerElement;
		private bool myIsEnabledEvent = true;

		/// <param name="anOwnerElement">子を持つ要素。モデルの根の集まりなら null。</param>
		public TreeElementCollection(TreeElement<T> anOwnerElement) {
			myOwnerElement = anOwnerElement;
		}

		/// <summary>この集まりを子として持つ要素 (根の集まりなら null)。</summary>
		internal TreeElement<T> OwnerElement {
			get { return myOwnerElement; }
		}

		/// <summary>false の間は ItemInserted を発生させません。</summary>
		public bool IsEnabledEvent {
			get { return myIsEnabledEvent; }
			set { myIsEnabledEvent = value; }
		}

		protected override void OnItemInserted(ListEventArgs<TreeElement<T>> anEventArgs) {
			if (anEventArgs.Item != null) {
				anEventArgs.Item.AttachTo(this);
			}
			if (myIsEnabledEvent) {
				base.OnItemInserted(anEventArgs);
			}
		}

		protected override void OnItemRemoved(TreeElement<T> anItem) {
			if (anItem != null && !ContainsReference(anItem)) {
				anItem.DetachFrom(this);
			}
		}

		internal bool ContainsReference(TreeElement<T> anElement) {
			for (var i = 0; i < Count; i++) {
				if (ReferenceEquals(this[i], anElement)) {
					return true;
				}
			}
			return false;
		}

		[OnDeserialized]
		private void onDeserialized(StreamingContext aContext) {
			foreach (var theElement in ToArray()) {
				if (theElement != null) {
					theElement.AttachTo(this);
				}
			}
		}
	}
}
