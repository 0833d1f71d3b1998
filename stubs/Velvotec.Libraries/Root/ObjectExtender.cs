// Stand-in for the maker's library (Velvotec.Libraries): extensions of every object.
namespace Velvotec.Libraries {
	public static class ObjectExtender {
		/// <summary>
		/// GetType() と同じく実行時の型を返します。
		/// </summary>
		public static System.Type Type(this object anObject) {
			return anObject.GetType();
		}
	}
}
