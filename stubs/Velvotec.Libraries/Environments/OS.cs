// Stand-in for the maker's library (Velvotec.Libraries.Environments): the running Windows version, from Environment.OSVersion.
using System;

namespace Velvotec.Libraries.Environments {
	/// <summary>Answers from Environment.OSVersion; on a system that is not Windows NT every answer is false.</summary>
	public static class OS {
		public static bool IsGreaterThanOrEqualToWindowsVista {
			get { return IsGreaterThanOrEqualTo( WindowsKind.WindowsVista ); }
		}

		public static bool IsGreaterThanOrEqualTo( WindowsKind aKind ) {
			var theSystem = Environment.OSVersion;
			if ( theSystem.Platform != PlatformID.Win32NT ) {
				return false;
			}
			return toVersion( aKind ) <= new Version( theSystem.Version.Major, theSystem.Version.Minor );
		}

		private static Version toVersion( WindowsKind aKind ) {
			switch ( aKind ) {
				case WindowsKind.WindowsVista:
					return new Version( 6, 0 );
				case WindowsKind.WindowsServer2012R2:
					return new Version( 6, 3 );
				default:
					throw new ArgumentOutOfRangeException( nameof( aKind ), aKind, null );
			}
		}
	}
}
