// Stand-in for the maker's library (Velvotec.Libraries.IO): the drive an event is about.
using System;
using System.IO;

namespace Velvotec.Libraries.IO {
	public class DriveEventArgs : EventArgs {
		private readonly DriveInfo myDriveInfo;

		public DriveEventArgs( DriveInfo aDriveInfo ) {
			myDriveInfo = aDriveInfo;
		}

		public DriveInfo DriveInfo {
			get { return myDriveInfo; }
		}
	}
}
