// Stand-in for the maker's library (Velvotec.Libraries): extensions of System.Type.
using System;

namespace Velvotec.Libraries {
	public static class TypeExtender {
		/// <summary>
		/// aType が aBaseType そのものか、その派生型 (実装型) であるかを返します。
		/// </summary>
		public static bool IsInherited(this Type aType, Type aBaseType) {
			if (aType == null || aBaseType == null) {
				return false;
			}
			return aBaseType.IsAssignableFrom(aType);
		}
	}
}
