// Stand-in for the maker's library (Velvotec.Libraries.Tree): a named node of a tree holding a value.
using System;
using System.Collections.Generic;

namespace Velvotec.Libraries.Tree {
	/// <summary>
	/// A node: Value, Name, Kind and ChildElements. FullPath joins the names from the root with
	/// PathSeparator ("searching/Google"); ToString() gives FullPath.
	/// </summary>
	[Serializable]
	public class TreeElement<T> : ICloneable {
		private const string myPathSeparator = "/";

		private T myValue;
		private string myName;
		private TreeElementKind myKind;
		private readonly TreeElementCollection<T> myChildElements;

		// The collections holding this element, most recent last; rebuilt after deserialization.
		// An element may sit in more than one (e.g. a live root also added to an exported model);
		// the most recent one gives Parent, and Remove() takes it out of all of them.
		[NonSerialized]
		private System.Collections.Generic.List<TreeElementCollection<T>> myOwners;

		/// <summary>フォルダ (Branch) の要素を作ります。</summary>
		public TreeElement(T aValue) : this(aValue, "", TreeElementKind.Branch) {
		}

		/// <summary>名前を持つフォルダ (Branch) の要素を作ります。</summary>
		public TreeElement(T aValue, string aName) : this(aValue, aName, TreeElementKind.Branch) {
		}

		public TreeElement(T aValue, TreeElementKind aKind) : this(aValue, "", aKind) {
		}

		private TreeElement(T aValue, string aName, TreeElementKind aKind) {
			myValue = aValue;
			myName = aName ?? "";
			myKind = aKind;
			myChildElements = new TreeElementCollection<T>(this);
		}

		#region プロパティ

		public T Value {
			get { return myValue; }
			set { myValue = value; }
		}

		public string Name {
			get { return myName; }
			set { myName = value ?? ""; }
		}

		public TreeElementKind Kind {
			get { return myKind; }
		}

		public TreeElementCollection<T> ChildElements {
			get { return myChildElements; }
		}

		/// <summary>親の要素。根なら null。</summary>
		public TreeElement<T> Parent {
			get {
				if (myOwners == null || myOwners.Count == 0) {
					return null;
				}
				return myOwners[myOwners.Count - 1].OwnerElement;
			}
		}

		public bool HasParent {
			get { return Parent != null; }
		}

		public bool HasChild {
			get { return myChildElements.Count != 0; }
		}

		/// <summary>最初の子。子が無ければ null。</summary>
		public TreeElement<T> FirstChild {
			get { return myChildElements.FirstItem; }
		}

		/// <summary>子孫 (子、孫、…) の数。自身は数えません。</summary>
		public int AllChildCount {
			get {
				var theCount = 0;
				foreach (var theChild in myChildElements) {
					theCount += 1 + theChild.AllChildCount;
				}
				return theCount;
			}
		}

		public string PathSeparator {
			get { return myPathSeparator; }
		}

		/// <summary>親の FullPath。根なら空文字列。</summary>
		public string Path {
			get {
				var theParent = Parent;
				return theParent == null ? "" : theParent.FullPath;
			}
		}

		/// <summary>根からの名前を PathSeparator でつないだもの。</summary>
		public string FullPath {
			get {
				var theParent = Parent;
				return theParent == null ? myName : theParent.FullPath + myPathSeparator + myName;
			}
		}

		#endregion

		#region 操作

		public void Add(TreeElement<T> anElement) {
			myChildElements.Add(anElement);
		}

		/// <summary>子から取り除きます。</summary>
		public void Remove(TreeElement<T> anElement) {
			if (anElement == null) {
				return;
			}
			while (myChildElements.Remove(anElement)) {
			}
			anElement.DetachFrom(myChildElements);
		}

		/// <summary>この要素を、それを持つ親 (またはモデルの根の集まり) から取り除きます。</summary>
		public void Remove() {
			if (myOwners == null) {
				return;
			}
			foreach (var theOwner in myOwners.ToArray()) {
				while (theOwner.Remove(this)) {
				}
			}
			myOwners.Clear();
		}

		/// <summary>子をすべて取り除きます。</summary>
		public void Clear() {
			myChildElements.Clear();
		}

		/// <summary>
		/// 子孫まで複製します。値が ICloneable なら値も複製します。複製は親を持ちません。
		/// </summary>
		public object Clone() {
			var theValue = myValue;
			var theCloneable = theValue as ICloneable;
			if (theCloneable != null) {
				theValue = (T)theCloneable.Clone();
			}
			var theClone = new TreeElement<T>(theValue, myName, myKind);
			foreach (var theChild in myChildElements) {
				theClone.Add((TreeElement<T>)theChild.Clone());
			}
			return theClone;
		}

		/// <summary>
		/// 子の名前と重ならない名前を返します。aName が使われていれば "aName (1)", "aName (2)", … の最初の空き。
		/// </summary>
		public string GetUniqueSubElementName(string aName) {
			var theNames = new HashSet<string>();
			foreach (var theChild in myChildElements) {
				theNames.Add(theChild.Name);
			}
			var theName = aName;
			for (var i = 1; theNames.Contains(theName); i++) {
				theName = aName + " (" + i + ")";
			}
			return theName;
		}

		public override string ToString() {
			return FullPath;
		}

		#endregion

		#region 所属の管理

		internal void AttachTo(TreeElementCollection<T> aCollection) {
			if (myOwners == null) {
				myOwners = new System.Collections.Generic.List<TreeElementCollection<T>>();
			}
			myOwners.Remove(aCollection);
			myOwners.Add(aCollection);
		}

		internal void DetachFrom(TreeElementCollection<T> aCollection) {
			if (myOwners != null) {
				myOwners.Remove(aCollection);
			}
		}

		#endregion
	}
}
