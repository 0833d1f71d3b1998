// Stand-in for the maker's library (Velvotec.Assertions): argument checks, written Expects.ForArgument.That(value, name).Xxx().
using Velvotec.Assertions.Constraints;

namespace Velvotec.Assertions {
	public static class Expects {
		/// <summary>引数の検査。</summary>
		public static class ForArgument {
			/// <param name="aValue">検査する引数の値。</param>
			/// <param name="aName">引数の名前 (例外に載ります)。</param>
			public static IObjectConstraint That(object aValue, string aName) {
				return new ArgumentConstraint(aValue, aName);
			}
		}
	}
}
