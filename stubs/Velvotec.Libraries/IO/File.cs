// Stand-in for the maker's library (Velvotec.Libraries.IO): a file by its full path.
using System;
using System.IO;
using System.Text;
using Velvotec.Libraries.Runtimes.Serialization;

namespace Velvotec.Libraries.IO {
	public class File : IFileElement, IFileSystemElement {
		private string myFullName;

		public File( string aPath ) {
			if ( string.IsNullOrEmpty( aPath ) ) {
				throw new ArgumentException( "A file path is required.", nameof( aPath ) );
			}
			myFullName = Path.GetFullPath( aPath );
		}

		public string FullName {
			get { return myFullName; }
		}

		/// <summary>The file name with its extension; setting it renames the file in its folder.</summary>
		public string Name {
			get { return Path.GetFileName( myFullName ); }
			set {
				var theNewFullName = Path.Combine( Path.GetDirectoryName( myFullName ) ?? "", value );
				if ( theNewFullName != myFullName ) {
					System.IO.File.Move( myFullName, theNewFullName );
					myFullName = theNewFullName;
				}
			}
		}

		public string Extension {
			get { return Path.GetExtension( myFullName ).TrimStart( '.' ); }
		}

		public DateTime LastWriteTime {
			get { return System.IO.File.GetLastWriteTime( myFullName ); }
		}

		/// <summary>The folder holding the file; null when the path is a root itself.</summary>
		public Directory ParentDirectory {
			get {
				var theParent = Path.GetDirectoryName( myFullName );
				return string.IsNullOrEmpty( theParent ) ? null : new Directory( theParent );
			}
		}

		public bool IsExists {
			get { return System.IO.File.Exists( myFullName ); }
		}

		public bool IsShortcut {
			get { return string.Equals( Extension, "lnk", StringComparison.OrdinalIgnoreCase ); }
		}

		public bool IsInternetShortcut {
			get { return string.Equals( Extension, "url", StringComparison.OrdinalIgnoreCase ); }
		}

		public bool IsNotExists() {
			return !IsExists;
		}

		/// <summary>Copies the file into the folder under the same name (File.Copy keeps the last write time).</summary>
		public void CopyTo( Directory aDirectory, bool isOverwrite ) {
			System.IO.File.Copy( myFullName, Path.Combine( aDirectory.FullName, Name ), isOverwrite );
		}

		/// <summary>Writes a shell link (.lnk) to this file into the temporary folder, named after the file.</summary>
		public Shortcut CreateShortcut() {
			var theLinkPath = Path.Combine( Path.GetTempPath(), Path.GetFileNameWithoutExtension( myFullName ) + ".lnk" );
			Shortcut.Write( theLinkPath, myFullName, Path.GetDirectoryName( myFullName ) ?? "" );
			return new Shortcut( theLinkPath );
		}

		public void Delete() {
			System.IO.File.Delete( myFullName );
		}

		/// <summary>Reads the file back as the object BinaryFormatter wrote into it.</summary>
		public object Deserialize() {
			return BinarySerializeUtility.Desirialize( new FileInfo( myFullName ) );
		}

		/// <summary>Replaces every occurrence in the file's text, keeping its encoding (UTF-8, with or without BOM, else the system code page).</summary>
		public void ReplaceText( string anOldText, string aNewText ) {
			var theBytes = System.IO.File.ReadAllBytes( myFullName );
			Encoding theEncoding;
			var thePreamble = 0;
			if ( 3 <= theBytes.Length && theBytes[ 0 ] == 0xEF && theBytes[ 1 ] == 0xBB && theBytes[ 2 ] == 0xBF ) {
				theEncoding = new UTF8Encoding( true );
				thePreamble = 3;
			} else {
				theEncoding = new UTF8Encoding( false, true );
				try {
					theEncoding.GetString( theBytes );
				} catch ( DecoderFallbackException ) {
					theEncoding = Encoding.Default;
				}
			}
			var theText = theEncoding.GetString( theBytes, thePreamble, theBytes.Length - thePreamble );
			var theReplaced = theText.Replace( anOldText, aNewText );
			using ( var theStream = new FileStream( myFullName, FileMode.Create, FileAccess.Write ) ) {
				theStream.Write( theBytes, 0, thePreamble );
				var theOutput = theEncoding.GetBytes( theReplaced );
				theStream.Write( theOutput, 0, theOutput.Length );
			}
		}

		public static bool Exists( string aPath ) {
			return System.IO.File.Exists( aPath );
		}

		/// <summary>
		/// Finds a file the way the system finds a command: the path itself, else the name in each
		/// folder of PATH. Null when nothing is found.
		/// </summary>
		public static File GetSystemFileByArrange( string aName ) {
			if ( string.IsNullOrWhiteSpace( aName ) ) {
				return null;
			}
			var theName = aName.Trim().Trim( '"' );
			try {
				if ( System.IO.File.Exists( theName ) ) {
					return new File( theName );
				}
				if ( Path.IsPathRooted( theName ) ) {
					return null;
				}
				var theFolders = ( Environment.GetEnvironmentVariable( "PATH" ) ?? "" ).Split( new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries );
				foreach ( var theFolder in theFolders ) {
					var theCandidate = Path.Combine( theFolder.Trim().Trim( '"' ), theName );
					if ( System.IO.File.Exists( theCandidate ) ) {
						return new File( theCandidate );
					}
				}
			} catch ( ArgumentException ) {
			} catch ( NotSupportedException ) {
			}
			return null;
		}

		public static implicit operator string( File aFile ) {
			return aFile == null ? null : aFile.FullName;
		}

		public override string ToString() {
			return myFullName;
		}
	}
}
