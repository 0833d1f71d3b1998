// Stand-in for the maker's library (Velvotec.Libraries.IO): a folder by its full path.
using System;
using System.IO;
using Velvotec.Libraries.Collections;

namespace Velvotec.Libraries.IO {
	/// <summary>FullName carries no trailing separator except at a root ("/", "C:\").</summary>
	public class Directory : IFileSystemElement {
		private string myFullName;

		public Directory( string aPath ) {
			if ( string.IsNullOrEmpty( aPath ) ) {
				throw new ArgumentException( "A folder path is required.", nameof( aPath ) );
			}
			myFullName = trimSeparators( Path.GetFullPath( aPath ) );
		}

		public Directory( DirectoryInfo aDirectoryInfo )
			: this( aDirectoryInfo.FullName ) {
		}

		public string FullName {
			get { return myFullName; }
		}

		/// <summary>The folder's own name (the full name at a root); setting it renames the folder.</summary>
		public string Name {
			get {
				var theName = Path.GetFileName( myFullName );
				return string.IsNullOrEmpty( theName ) ? myFullName : theName;
			}
			set {
				var theParent = Path.GetDirectoryName( myFullName );
				if ( theParent == null ) {
					throw new InvalidOperationException( "A root folder cannot be renamed." );
				}
				var theNewFullName = Path.Combine( theParent, value );
				if ( theNewFullName != myFullName ) {
					System.IO.Directory.Move( myFullName, theNewFullName );
					myFullName = trimSeparators( theNewFullName );
				}
			}
		}

		public DateTime LastWriteTime {
			get { return System.IO.Directory.GetLastWriteTime( myFullName ); }
		}

		public bool IsExists {
			get { return System.IO.Directory.Exists( myFullName ); }
		}

		public bool HasChild {
			get {
				if ( !IsExists ) {
					return false;
				}
				using ( var theEntries = System.IO.Directory.EnumerateFileSystemEntries( myFullName ).GetEnumerator() ) {
					return theEntries.MoveNext();
				}
			}
		}

		public FileAttributes Attribute {
			get { return System.IO.File.GetAttributes( myFullName ); }
		}

		/// <summary>The drive (mount) holding the folder: the one with the longest root that contains it.</summary>
		public DirectoryDrive Drive {
			get {
				DriveInfo theDrive = null;
				foreach ( var theCandidate in DriveInfo.GetDrives() ) {
					if ( Velvotec.Libraries.IO.Drive.IsUnder( myFullName, theCandidate.Name ) &&
					     ( theDrive == null || theDrive.Name.Length < theCandidate.Name.Length ) ) {
						theDrive = theCandidate;
					}
				}
				return new DirectoryDrive( theDrive ?? new DriveInfo( Path.GetPathRoot( myFullName ) ) );
			}
		}

		/// <summary>The folder holding this one; null at a root.</summary>
		public Directory ParentDirectory {
			get {
				var theParent = Path.GetDirectoryName( myFullName );
				return string.IsNullOrEmpty( theParent ) ? null : new Directory( theParent );
			}
		}

		/// <summary>The files directly inside, by name.</summary>
		public List<File> SubFiles {
			get {
				var theFiles = new List<File>();
				foreach ( var thePath in sorted( System.IO.Directory.GetFiles( myFullName ) ) ) {
					theFiles.Add( new File( thePath ) );
				}
				return theFiles;
			}
		}

		/// <summary>The folders directly inside, by name.</summary>
		public List<Directory> SubDirectories {
			get {
				var theDirectories = new List<Directory>();
				foreach ( var thePath in sorted( System.IO.Directory.GetDirectories( myFullName ) ) ) {
					theDirectories.Add( new Directory( thePath ) );
				}
				return theDirectories;
			}
		}

		/// <summary>Every folder and file below, each folder before its contents. Unreadable folders and links to folders are not entered.</summary>
		public List<IFileSystemElement> AllSubElements {
			get {
				var theElements = new List<IFileSystemElement>();
				collect( this, theElements, true, true );
				return theElements;
			}
		}

		public List<File> AllSubFiles {
			get {
				var theElements = new List<IFileSystemElement>();
				collect( this, theElements, true, false );
				var theFiles = new List<File>();
				foreach ( var theElement in theElements ) {
					theFiles.Add( ( File ) theElement );
				}
				return theFiles;
			}
		}

		/// <summary>Every folder below, each before its own subfolders.</summary>
		public List<Directory> AllSubDirectories {
			get {
				var theElements = new List<IFileSystemElement>();
				collect( this, theElements, false, true );
				var theDirectories = new List<Directory>();
				foreach ( var theElement in theElements ) {
					theDirectories.Add( ( Directory ) theElement );
				}
				return theDirectories;
			}
		}

		/// <summary>Deletes the folder with everything in it.</summary>
		public void Delete() {
			System.IO.Directory.Delete( myFullName, true );
		}

		public static bool Exists( string aPath ) {
			return System.IO.Directory.Exists( aPath );
		}

		/// <summary>The path of a special folder as Environment.GetFolderPath gives it ("" where the system has none).</summary>
		public static string GetSpecialDirectory( global::Windows.APIs.Shell32.SpecialFolderKind aKind ) {
			switch ( aKind ) {
				case global::Windows.APIs.Shell32.SpecialFolderKind.CommonStartMenu:
					return Environment.GetFolderPath( Environment.SpecialFolder.CommonStartMenu );
				case global::Windows.APIs.Shell32.SpecialFolderKind.CommonStartup:
					return Environment.GetFolderPath( Environment.SpecialFolder.CommonStartup );
				case global::Windows.APIs.Shell32.SpecialFolderKind.StartMenu:
					return Environment.GetFolderPath( Environment.SpecialFolder.StartMenu );
				case global::Windows.APIs.Shell32.SpecialFolderKind.Startup:
					return Environment.GetFolderPath( Environment.SpecialFolder.Startup );
				case global::Windows.APIs.Shell32.SpecialFolderKind.Desktop:
					return Environment.GetFolderPath( Environment.SpecialFolder.DesktopDirectory );
				case global::Windows.APIs.Shell32.SpecialFolderKind.CSIDL_PROGRAM_FILES:
					return Environment.GetFolderPath( Environment.SpecialFolder.ProgramFiles );
				default:
					throw new ArgumentOutOfRangeException( nameof( aKind ), aKind, null );
			}
		}

		public static implicit operator string( Directory aDirectory ) {
			return aDirectory == null ? null : aDirectory.FullName;
		}

		public override string ToString() {
			return myFullName;
		}

		private static void collect( Directory aDirectory, List<IFileSystemElement> someElements, bool isFileIncluded, bool isDirectoryIncluded ) {
			List<Directory> theSubDirectories;
			try {
				theSubDirectories = aDirectory.SubDirectories;
				if ( isFileIncluded ) {
					someElements.AddRange( aDirectory.SubFiles );
				}
			} catch ( UnauthorizedAccessException ) {
				return;
			} catch ( IOException ) {
				return;
			}
			foreach ( var theSubDirectory in theSubDirectories ) {
				if ( isDirectoryIncluded ) {
					someElements.Add( theSubDirectory );
				}
				bool isLink;
				try {
					isLink = ( theSubDirectory.Attribute & FileAttributes.ReparsePoint ) != 0;
				} catch ( IOException ) {
					continue;
				} catch ( UnauthorizedAccessException ) {
					continue;
				}
				if ( !isLink ) {
					collect( theSubDirectory, someElements, isFileIncluded, isDirectoryIncluded );
				}
			}
		}

		private static string[] sorted( string[] somePaths ) {
			Array.Sort( somePaths, System.StringComparer.OrdinalIgnoreCase );
			return somePaths;
		}

		private static string trimSeparators( string aPath ) {
			var theRootLength = ( Path.GetPathRoot( aPath ) ?? "" ).Length;
			var theLength = aPath.Length;
			while ( theRootLength < theLength && ( aPath[ theLength - 1 ] == Path.DirectorySeparatorChar || aPath[ theLength - 1 ] == Path.AltDirectorySeparatorChar ) ) {
				theLength--;
			}
			return aPath.Substring( 0, theLength );
		}
	}
}
