// Stand-in for the maker's library (Velvotec.Libraries.Cryptography.Activations): the donation information dialog; the user counts as not having donated.
namespace Velvotec.Libraries.Cryptography.Activations {
	public class DonationInfoForm : NoticeForm {
		public DonationInfoForm(string anApplicationName)
			: base("寄付について",
				anApplicationName + " への寄付は登録されていません。\r\n\r\n"
				+ anApplicationName + " はフリーソフトウェアです。今後の開発を続けるため、寄付によるご支援をお願いしております。") {
		}
	}
}
