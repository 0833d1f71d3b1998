// Stand-in for the maker's library (Velvotec.Libraries.Data): data kept in a file beside the program, with a backup and a shipped default.
using System;
using System.IO;
using System.Reflection;

namespace Velvotec.Libraries.Data {
	/// <summary>
	/// The files live in the folder of the assembly given to the ctor: FileName, its backup
	/// (FileName with "_backup" before the extension) and DefaultFileName.
	/// </summary>
	public abstract class StoragbleDataBase {
		private readonly Assembly myAssembly;
		private int myRestoreStage;

		protected StoragbleDataBase( Assembly anAssembly ) {
			if ( anAssembly == null ) {
				throw new ArgumentNullException( nameof( anAssembly ) );
			}
			myAssembly = anAssembly;
		}

		protected abstract string FileName { get; }

		protected abstract string DefaultFileName { get; }

		protected virtual string BackupFileName {
			get { return Path.GetFileNameWithoutExtension( FileName ) + "_backup" + Path.GetExtension( FileName ); }
		}

		protected string DirectoryPath {
			get {
				var theLocation = myAssembly.Location;
				return string.IsNullOrEmpty( theLocation ) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName( theLocation );
			}
		}

		public FileInfo File {
			get { return new FileInfo( Path.Combine( DirectoryPath, FileName ) ); }
		}

		protected FileInfo BackupFile {
			get { return new FileInfo( Path.Combine( DirectoryPath, BackupFileName ) ); }
		}

		protected FileInfo DefaultFile {
			get { return new FileInfo( Path.Combine( DirectoryPath, DefaultFileName ) ); }
		}

		/// <summary>Copies the data file over the backup (nothing when there is no data file yet).</summary>
		public virtual void Backup() {
			var theFile = File;
			if ( theFile.Exists && 0 < theFile.Length ) {
				theFile.CopyTo( BackupFile.FullName, true );
			}
		}

		public abstract void Save();

		public abstract void Load();

		/// <summary>
		/// Puts the backup in place of the data file and loads it; when that load fails too
		/// (Load calls back here), the default file beside the program is tried next. After
		/// both the data stays as the last Load left it.
		/// </summary>
		public void RestoreFromBackupFile() {
			var isOutermost = myRestoreStage == 0;
			try {
				while ( myRestoreStage < 2 ) {
					var theStage = myRestoreStage++;
					bool isRestored;
					try {
						isRestored = theStage == 0 ? restoreFromBackup() : restoreFromDefault();
					} catch ( IOException ) {
						isRestored = false;
					} catch ( UnauthorizedAccessException ) {
						isRestored = false;
					}
					if ( isRestored ) {
						Load();
						return;
					}
				}
			} finally {
				if ( isOutermost ) {
					myRestoreStage = 0;
				}
			}
		}

		private bool restoreFromBackup() {
			var theBackup = BackupFile;
			if ( !theBackup.Exists || theBackup.Length == 0 ) {
				return false;
			}
			theBackup.CopyTo( File.FullName, true );
			return true;
		}

		private bool restoreFromDefault() {
			var theDefault = DefaultFile;
			if ( theDefault.Exists ) {
				theDefault.CopyTo( File.FullName, true );
				return true;
			}
			return false;
		}
	}
}
