// Stand-in for the maker's library (Velvotec.Libraries.IO): the drive holding a folder, as Directory.Drive gives it.
using System.IO;

namespace Velvotec.Libraries.IO {
	/// <summary>Its type counts a drive as removable exactly when Drive.RemovableDrives lists it.</summary>
	public class DirectoryDrive {
		private readonly DriveInfo myDriveInfo;

		public DirectoryDrive( DriveInfo aDriveInfo ) {
			myDriveInfo = aDriveInfo;
		}

		public DriveType DriveType {
			get { return Drive.IsRemovable( myDriveInfo ) ? DriveType.Removable : myDriveInfo.DriveType; }
		}
	}
}
