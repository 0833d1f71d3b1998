// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): one synthetic key operation, sent through Keyboard.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Devices {
	/// <summary>キー操作の種類。</summary>
	public enum StrokeKind {
		/// <summary>キーを押して離します (修飾キーを含むキーデータ)。</summary>
		Stroke,
		/// <summary>押されたままのキーを離します。</summary>
		Release,
	}

	public class KeyboardOperation {
		private readonly Keys myKeys;
		private readonly StrokeKind myKind;
		private readonly bool myIsWithWindowsKey;

		/// <param name="aKeys">キー。Stroke では Control, Alt, Shift の修飾ビットを含められます。</param>
		public KeyboardOperation(Keys aKeys, StrokeKind aKind) : this(aKeys, aKind, false) {
		}

		/// <param name="isWithWindowsKey">Stroke で Windows キーも押したままにする場合は true。</param>
		public KeyboardOperation(Keys aKeys, StrokeKind aKind, bool isWithWindowsKey) {
			myKeys = aKeys;
			myKind = aKind;
			myIsWithWindowsKey = isWithWindowsKey;
		}

		public void Operate() {
			if ( myKind == StrokeKind.Release ) {
				Keyboard.Up(myKeys);
			} else {
				Keyboard.Send(myKeys, myIsWithWindowsKey, true);
			}
		}
	}
}
