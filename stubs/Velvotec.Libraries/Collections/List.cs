// Stand-in for the maker's library (Velvotec.Libraries.Collections): System.Collections.Generic.List<T> with the maker's helpers and an ItemInserted event.
using System;
using System.Collections.Generic;

namespace Velvotec.Libraries.Collections {
	/// <summary>
	/// Add, AddRange, Insert, InsertRange, InsertFirst and Apply raise ItemInserted once per item,
	/// after the item is in the list.
	/// </summary>
	[Serializable]
	public class List<T> : System.Collections.Generic.List<T> {
		[field: NonSerialized]
		public event EventHandler<ListEventArgs<T>> ItemInserted;

		public List() {
		}

		public List(IEnumerable<T> someItems) {
			AddRange(someItems);
		}

		#region プロパティ

		public bool IsEmpty {
			get { return Count == 0; }
		}

		public bool HasItem {
			get { return Count != 0; }
		}

		/// <summary>最初の要素。空のときは既定値です。</summary>
		public T FirstItem {
			get { return Count == 0 ? default(T) : this[0]; }
		}

		/// <summary>最後の要素。空のときは既定値です。</summary>
		public T LastItem {
			get { return Count == 0 ? default(T) : this[Count - 1]; }
		}

		/// <summary>最後の添字 (空のときは -1)。</summary>
		public int LastIndex {
			get { return Count - 1; }
		}

		#endregion

		#region 追加

		public new void Add(T anItem) {
			base.Add(anItem);
			onItemAdded(anItem);
		}

		public new void AddRange(IEnumerable<T> someItems) {
			foreach (var theItem in new System.Collections.Generic.List<T>(someItems)) {
				Add(theItem);
			}
		}

		public new void Insert(int anIndex, T anItem) {
			base.Insert(anIndex, anItem);
			onItemAdded(anItem);
		}

		public new void InsertRange(int anIndex, IEnumerable<T> someItems) {
			var theIndex = anIndex;
			foreach (var theItem in new System.Collections.Generic.List<T>(someItems)) {
				Insert(theIndex++, theItem);
			}
		}

		public void InsertFirst(T anItem) {
			Insert(0, anItem);
		}

		/// <summary>中身を someItems に置き換えます (someItems がこのリスト自身でもかまいません)。</summary>
		public void Apply(IEnumerable<T> someItems) {
			var theItems = new System.Collections.Generic.List<T>(someItems);
			Clear();
			AddRange(theItems);
		}

		#endregion

		#region 削除

		public new bool Remove(T anItem) {
			var theIndex = IndexOf(anItem);
			if (theIndex < 0) {
				return false;
			}
			RemoveAt(theIndex);
			return true;
		}

		public new void RemoveAt(int anIndex) {
			var theItem = this[anIndex];
			base.RemoveAt(anIndex);
			OnItemRemoved(theItem);
		}

		/// <summary>最初の要素を除きます。空なら何もしません。</summary>
		public void RemoveFirst() {
			if (Count != 0) {
				RemoveAt(0);
			}
		}

		/// <summary>最後の要素を除きます。空なら何もしません。</summary>
		public void RemoveLast() {
			if (Count != 0) {
				RemoveAt(Count - 1);
			}
		}

		public new void Clear() {
			var theItems = ToArray();
			base.Clear();
			foreach (var theItem in theItems) {
				OnItemRemoved(theItem);
			}
		}

		#endregion

		#region 検索・複製・並べ替え

		public bool Has(T anItem) {
			return Contains(anItem);
		}

		public bool HasNot(T anItem) {
			return !Contains(anItem);
		}

		public bool Has(Predicate<T> aMatch) {
			return Exists(aMatch);
		}

		public bool Contains(Predicate<T> aMatch) {
			return Exists(aMatch);
		}

		/// <summary>最初に条件に合う要素の添字。無ければ -1。</summary>
		public int IndexOf(Predicate<T> aMatch) {
			return FindIndex(aMatch);
		}

		public new List<T> FindAll(Predicate<T> aMatch) {
			return new List<T>(base.FindAll(aMatch));
		}

		/// <summary>同じ要素を同じ順に持つ新しいリスト (要素そのものは複製しません)。</summary>
		public List<T> Clone() {
			return new List<T>(this);
		}

		/// <summary>要素を無作為に並べ替えます (Fisher-Yates)。</summary>
		public void Shuffle() {
			var theRandom = new Random();
			for (var i = Count - 1; i > 0; i--) {
				var j = theRandom.Next(i + 1);
				var theItem = this[i];
				this[i] = this[j];
				this[j] = theItem;
			}
		}

		#endregion

		#region 通知

		private void onItemAdded(T anItem) {
			OnItemInserted(new ListEventArgs<T>(anItem));
		}

		/// <summary>要素が加わった後に呼ばれ、ItemInserted を発生させます。</summary>
		protected virtual void OnItemInserted(ListEventArgs<T> anEventArgs) {
			ItemInserted?.Invoke(this, anEventArgs);
		}

		/// <summary>要素が除かれた後に呼ばれます (イベントはありません)。</summary>
		protected virtual void OnItemRemoved(T anItem) {
		}

		#endregion
	}
}
