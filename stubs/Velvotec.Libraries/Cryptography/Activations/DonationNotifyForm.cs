// Stand-in for the maker's library (Velvotec.Libraries.Cryptography.Activations): the donation notice shown at start; the user counts as not having donated.
using System;

namespace Velvotec.Libraries.Cryptography.Activations {
	public class DonationNotifyForm : NoticeForm {
		/// <param name="aFirstStartDateTime">初めて起動した日時 (利用日数の表示に使います)。</param>
		public DonationNotifyForm(string anApplicationName, DateTime aFirstStartDateTime)
			: base("寄付のお願い", createMessage(anApplicationName, aFirstStartDateTime)) {
		}

		private static string createMessage(string anApplicationName, DateTime aFirstStartDateTime) {
			int theDays = Math.Max(0, (DateTime.Now.Date - aFirstStartDateTime.Date).Days) + 1;
			return anApplicationName + " をご利用いただきありがとうございます。\r\n\r\n"
				+ "ご利用開始日: " + aFirstStartDateTime.ToString("yyyy/MM/dd") + " (" + theDays + " 日目)\r\n\r\n"
				+ "寄付は登録されていません。" + anApplicationName + " を気に入っていただけましたら、寄付によるご支援をお願いいたします。";
		}
	}
}
