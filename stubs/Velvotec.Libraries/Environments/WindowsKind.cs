// Stand-in for the maker's library (Velvotec.Libraries.Environments): Windows releases that can be asked for.
namespace Velvotec.Libraries.Environments {
	public enum WindowsKind {
		WindowsVista,
		WindowsServer2012R2,
	}
}
