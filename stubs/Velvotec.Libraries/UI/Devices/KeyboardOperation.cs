// Stand-in for the maker's library (Velvotec.Libraries.UI.Devices): one synthetic key operation, sent through SendKeys.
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

		/// <param name="aKeys">キー。Stroke では Control, Alt, Shift の修飾ビットを含められます。</param>
		public KeyboardOperation(Keys aKeys, StrokeKind aKind) {
			myKeys = aKeys;
			myKind = aKind;
		}

		public void Operate() {
			if ( myKind == StrokeKind.Release ) {
				Keyboard.Up(myKeys);
			} else {
				Keyboard.Send(Keyboard.ToSendKeysText(myKeys));
			}
		}
	}
}
