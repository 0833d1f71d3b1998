// Stand-in for the Windows host (Windows.APIs.Shell32): special folders, valued as shell32's CSIDL numbers (the same numbers as Environment.SpecialFolder).
namespace Windows.APIs.Shell32 {
	public enum SpecialFolderKind {
		Desktop = 0x0000,
		Startup = 0x0007,
		StartMenu = 0x000b,
		CommonStartMenu = 0x0016,
		CommonStartup = 0x0018,
		CSIDL_PROGRAM_FILES = 0x0026,
	}
}
