// Stand-in for the maker's library (Velvotec.Libraries): extensions of Int32.
namespace Velvotec.Libraries {
	public static class Int32Extender {
		public static bool IsOdd(this int aValue) {
			return aValue % 2 != 0;
		}

		public static bool IsZero(this int aValue) {
			return aValue == 0;
		}

		public static bool Is(this int aValue, int anOther) {
			return aValue == anOther;
		}
	}
}
