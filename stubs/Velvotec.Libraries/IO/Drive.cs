// Stand-in for the maker's library (Velvotec.Libraries.IO): removable drives and a polling watch for insertions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Velvotec.Libraries.IO {
	/// <summary>
	/// A drive counts as removable when the system says so, or when it is mounted under /media
	/// or /run/media (where Linux mounts removable media). While scanning, a thread-pool timer
	/// looks every two seconds and raises Inserted for each removable drive that has become ready.
	/// </summary>
	public static class Drive {
		private const int ScanMillisecond = 2000;
		private static readonly object myLock = new object();
		private static Timer myTimer;
		private static HashSet<string> myReadyDriveNames = new HashSet<string>();
		private static int myIsScanning;

		public static event EventHandler<DriveEventArgs> Inserted;

		public static Velvotec.Libraries.Collections.List<DriveInfo> RemovableDrives {
			get {
				var theDrives = new Velvotec.Libraries.Collections.List<DriveInfo>();
				foreach ( var theDrive in DriveInfo.GetDrives() ) {
					if ( IsRemovable( theDrive ) ) {
						theDrives.Add( theDrive );
					}
				}
				return theDrives;
			}
		}

		public static void StartScanForEvent() {
			lock ( myLock ) {
				if ( myTimer != null ) {
					return;
				}
				myReadyDriveNames = readyRemovableDriveNames();
				myTimer = new Timer( scan, null, ScanMillisecond, ScanMillisecond );
			}
		}

		public static void StopScanForEvent() {
			lock ( myLock ) {
				if ( myTimer == null ) {
					return;
				}
				myTimer.Dispose();
				myTimer = null;
			}
		}

		internal static bool IsRemovable( DriveInfo aDrive ) {
			return aDrive.DriveType == DriveType.Removable ||
			       aDrive.Name.StartsWith( "/media/", StringComparison.Ordinal ) ||
			       aDrive.Name.StartsWith( "/run/media/", StringComparison.Ordinal );
		}

		/// <summary>True when the path is the root itself or lies below it.</summary>
		internal static bool IsUnder( string aPath, string aRoot ) {
			var theSeparators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			var theComparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			var thePath = aPath.TrimEnd( theSeparators ) + Path.DirectorySeparatorChar;
			var theRoot = aRoot.TrimEnd( theSeparators ) + Path.DirectorySeparatorChar;
			return thePath.StartsWith( theRoot, theComparison );
		}

		private static void scan( object aState ) {
			// A slow handler must not let the next tick run alongside it.
			if ( Interlocked.Exchange( ref myIsScanning, 1 ) == 1 ) {
				return;
			}
			try {
				var theInserted = new List<DriveInfo>();
				lock ( myLock ) {
					if ( myTimer == null ) {
						return;
					}
					var theNames = new HashSet<string>();
					foreach ( var theDrive in RemovableDrives ) {
						if ( isReady( theDrive ) ) {
							theNames.Add( theDrive.Name );
							if ( !myReadyDriveNames.Contains( theDrive.Name ) ) {
								theInserted.Add( theDrive );
							}
						}
					}
					myReadyDriveNames = theNames;
				}
				foreach ( var theDrive in theInserted ) {
					Inserted?.Invoke( null, new DriveEventArgs( theDrive ) );
				}
			} catch ( IOException ) {
			} catch ( UnauthorizedAccessException ) {
			} finally {
				Interlocked.Exchange( ref myIsScanning, 0 );
			}
		}

		private static HashSet<string> readyRemovableDriveNames() {
			var theNames = new HashSet<string>();
			foreach ( var theDrive in RemovableDrives ) {
				if ( isReady( theDrive ) ) {
					theNames.Add( theDrive.Name );
				}
			}
			return theNames;
		}

		private static bool isReady( DriveInfo aDrive ) {
			try {
				return aDrive.IsReady;
			} catch ( IOException ) {
				return false;
			}
		}
	}
}
