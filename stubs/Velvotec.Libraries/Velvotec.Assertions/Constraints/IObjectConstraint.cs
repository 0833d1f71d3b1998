// Stand-in for the maker's library (Velvotec.Assertions.Constraints): the checks on one argument.
using System;

namespace Velvotec.Assertions.Constraints {
	public interface IObjectConstraint {
		/// <summary>null なら ArgumentNullException を投げます。</summary>
		void InstanceIsCreated();

		/// <summary>前後の空白を除いて一文字も無い (null、文字列でないものを含む) なら ArgumentException を投げます。</summary>
		void HasCharacterByTrimmed();
	}

	internal sealed class ArgumentConstraint : IObjectConstraint {
		private readonly object myValue;
		private readonly string myName;

		public ArgumentConstraint(object aValue, string aName) {
			myValue = aValue;
			myName = aName;
		}

		public void InstanceIsCreated() {
			if (myValue == null) {
				throw new ArgumentNullException(myName);
			}
		}

		public void HasCharacterByTrimmed() {
			var theText = myValue as string;
			if (theText == null || theText.Trim().Length == 0) {
				throw new ArgumentException("文字がありません。", myName);
			}
		}
	}
}
