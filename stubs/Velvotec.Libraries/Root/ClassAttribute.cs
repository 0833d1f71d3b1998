// Stand-in for the maker's library (Velvotec.Libraries): an attribute that describes a class.
using System;

namespace Velvotec.Libraries {
	/// <summary>
	/// クラスの説明を付けます。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ClassAttribute : Attribute {
		public ClassAttribute(string aDescription) {
		}
	}
}
