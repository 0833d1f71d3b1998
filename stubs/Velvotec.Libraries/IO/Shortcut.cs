// Stand-in for the maker's library (Velvotec.Libraries.IO): a shell link (.lnk) file, read and written in the Shell Link binary format.
using System;
using System.IO;
using System.Text;

namespace Velvotec.Libraries.IO {
	/// <summary>
	/// Reads the target from the LinkInfo local base path (else the relative path) and the
	/// arguments from the string data; the ID list is skipped. The link is read on first use,
	/// so making one for a broken file does not throw.
	/// </summary>
	public class Shortcut : IFileElement, IFileSystemElement {
		private const int HeaderSize = 0x4C;
		private const int HasLinkTargetIdList = 0x01, HasLinkInfo = 0x02, HasName = 0x04, HasRelativePath = 0x08,
		                  HasWorkingDir = 0x10, HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80;
		private static readonly Guid LinkClsid = new Guid( "00021401-0000-0000-C000-000000000046" );

		private File myFile;
		private File myTargetFile;
		private string myArguments;

		public Shortcut( string aPath ) {
			myFile = new File( aPath );
		}

		public string FullName {
			get { return myFile.FullName; }
		}

		public string Name {
			get { return myFile.Name; }
		}

		public string Extension {
			get { return myFile.Extension; }
		}

		public DateTime LastWriteTime {
			get { return myFile.LastWriteTime; }
		}

		public bool IsShortcut {
			get { return true; }
		}

		public bool IsInternetShortcut {
			get { return false; }
		}

		public File TargetFile {
			get {
				read();
				return myTargetFile;
			}
		}

		public string Arguments {
			get {
				read();
				return myArguments;
			}
		}

		/// <summary>The attributes of the link file itself.</summary>
		public FileAttributes Attribute {
			get { return System.IO.File.GetAttributes( FullName ); }
			set { System.IO.File.SetAttributes( FullName, value ); }
		}

		/// <summary>Moves the link into the folder, keeping its name; an existing file there is replaced only when overwriting.</summary>
		public void MoveTo( string aFolderPath, bool isOverwrite ) {
			if ( !System.IO.Directory.Exists( aFolderPath ) ) {
				throw new DirectoryNotFoundException( "The folder '" + aFolderPath + "' does not exist." );
			}
			var theTarget = Path.GetFullPath( Path.Combine( aFolderPath, Name ) );
			if ( theTarget == FullName ) {
				return;
			}
			if ( System.IO.File.Exists( theTarget ) ) {
				if ( !isOverwrite ) {
					throw new IOException( "The file '" + theTarget + "' already exists." );
				}
				System.IO.File.SetAttributes( theTarget, FileAttributes.Normal );
				System.IO.File.Delete( theTarget );
			}
			System.IO.File.Move( FullName, theTarget );
			myFile = new File( theTarget );
		}

		public override string ToString() {
			return FullName;
		}

		/// <summary>Writes a link to the target: header, LinkInfo with the local base path (ANSI and Unicode), the working folder.</summary>
		internal static void Write( string aLinkPath, string aTargetPath, string aWorkingDirectory ) {
			var theTarget = new FileInfo( aTargetPath );
			var theAnsiPath = Encoding.Default.GetBytes( aTargetPath + "\0" );
			var theUnicodePath = Encoding.Unicode.GetBytes( aTargetPath + "\0" );
			const int theInfoHeaderSize = 0x24, theVolumeIdSize = 0x11;
			var theLocalBasePathOffset = theInfoHeaderSize + theVolumeIdSize;
			var theSuffixOffset = theLocalBasePathOffset + theAnsiPath.Length;
			var theUnicodeBasePathOffset = theSuffixOffset + 1;
			var theUnicodeSuffixOffset = theUnicodeBasePathOffset + theUnicodePath.Length;
			using ( var theStream = new MemoryStream() ) {
				var theWriter = new BinaryWriter( theStream );
				theWriter.Write( HeaderSize );
				theWriter.Write( LinkClsid.ToByteArray() );
				theWriter.Write( HasLinkInfo | HasWorkingDir | IsUnicode );
				theWriter.Write( ( int ) ( theTarget.Exists ? theTarget.Attributes : FileAttributes.Normal ) );
				theWriter.Write( theTarget.Exists ? theTarget.CreationTimeUtc.ToFileTimeUtc() : 0L );
				theWriter.Write( theTarget.Exists ? theTarget.LastAccessTimeUtc.ToFileTimeUtc() : 0L );
				theWriter.Write( theTarget.Exists ? theTarget.LastWriteTimeUtc.ToFileTimeUtc() : 0L );
				theWriter.Write( theTarget.Exists ? ( int ) theTarget.Length : 0 );
				theWriter.Write( 0 ); // icon index
				theWriter.Write( 1 ); // SW_SHOWNORMAL
				theWriter.Write( ( short ) 0 ); // hot key
				theWriter.Write( ( short ) 0 );
				theWriter.Write( 0 );
				theWriter.Write( 0 );
				// LinkInfo: header, VolumeID (fixed drive, empty label), paths; no network part.
				theWriter.Write( theUnicodeSuffixOffset + 2 );
				theWriter.Write( theInfoHeaderSize );
				theWriter.Write( 1 ); // VolumeIDAndLocalBasePath
				theWriter.Write( theInfoHeaderSize );
				theWriter.Write( theLocalBasePathOffset );
				theWriter.Write( 0 );
				theWriter.Write( theSuffixOffset );
				theWriter.Write( theUnicodeBasePathOffset );
				theWriter.Write( theUnicodeSuffixOffset );
				theWriter.Write( theVolumeIdSize );
				theWriter.Write( 3 ); // DRIVE_FIXED
				theWriter.Write( 0 );
				theWriter.Write( 0x10 );
				theWriter.Write( ( byte ) 0 );
				theWriter.Write( theAnsiPath );
				theWriter.Write( ( byte ) 0 );
				theWriter.Write( theUnicodePath );
				theWriter.Write( ( short ) 0 );
				// String data: the working folder, then the terminal block.
				theWriter.Write( ( ushort ) aWorkingDirectory.Length );
				theWriter.Write( Encoding.Unicode.GetBytes( aWorkingDirectory ) );
				theWriter.Write( 0 );
				theWriter.Flush();
				System.IO.File.WriteAllBytes( aLinkPath, theStream.ToArray() );
			}
		}

		private void read() {
			if ( myTargetFile != null ) {
				return;
			}
			var theBytes = System.IO.File.ReadAllBytes( FullName );
			if ( theBytes.Length < HeaderSize || BitConverter.ToInt32( theBytes, 0 ) != HeaderSize ) {
				throw new InvalidDataException( "'" + FullName + "' is not a shell link." );
			}
			var theFlags = BitConverter.ToInt32( theBytes, 0x14 );
			var thePosition = HeaderSize;
			if ( ( theFlags & HasLinkTargetIdList ) != 0 ) {
				thePosition += 2 + BitConverter.ToUInt16( theBytes, thePosition );
			}
			string theTargetPath = null;
			if ( ( theFlags & HasLinkInfo ) != 0 ) {
				var theInfoSize = BitConverter.ToInt32( theBytes, thePosition );
				var theInfoHeaderSize = BitConverter.ToInt32( theBytes, thePosition + 4 );
				var theInfoFlags = BitConverter.ToInt32( theBytes, thePosition + 8 );
				if ( ( theInfoFlags & 1 ) != 0 ) {
					if ( 0x24 <= theInfoHeaderSize ) {
						theTargetPath = readUnicodeZ( theBytes, thePosition + BitConverter.ToInt32( theBytes, thePosition + 0x1C ) ) +
						                readUnicodeZ( theBytes, thePosition + BitConverter.ToInt32( theBytes, thePosition + 0x20 ) );
					} else {
						theTargetPath = readAnsiZ( theBytes, thePosition + BitConverter.ToInt32( theBytes, thePosition + 0x10 ) ) +
						                readAnsiZ( theBytes, thePosition + BitConverter.ToInt32( theBytes, thePosition + 0x18 ) );
					}
				}
				thePosition += theInfoSize;
			}
			var theStrings = new string[ 5 ];
			var theStringFlags = new[] { HasName, HasRelativePath, HasWorkingDir, HasArguments, HasIconLocation };
			var isUnicode = ( theFlags & IsUnicode ) != 0;
			for ( var i = 0; i < theStrings.Length; i++ ) {
				if ( ( theFlags & theStringFlags[ i ] ) != 0 ) {
					var theLength = BitConverter.ToUInt16( theBytes, thePosition ) * ( isUnicode ? 2 : 1 );
					thePosition += 2;
					theStrings[ i ] = ( isUnicode ? Encoding.Unicode : Encoding.Default ).GetString( theBytes, thePosition, theLength );
					thePosition += theLength;
				}
			}
			if ( string.IsNullOrEmpty( theTargetPath ) && theStrings[ 1 ] != null ) {
				var theRelativePath = theStrings[ 1 ].Replace( '\\', Path.DirectorySeparatorChar );
				theTargetPath = Path.Combine( Path.GetDirectoryName( FullName ) ?? "", theRelativePath );
			}
			if ( string.IsNullOrEmpty( theTargetPath ) ) {
				throw new InvalidDataException( "'" + FullName + "' does not name a local target." );
			}
			myArguments = theStrings[ 3 ] ?? "";
			myTargetFile = new File( theTargetPath );
		}

		private static string readAnsiZ( byte[] someBytes, int anOffset ) {
			var theEnd = anOffset;
			while ( theEnd < someBytes.Length && someBytes[ theEnd ] != 0 ) {
				theEnd++;
			}
			return Encoding.Default.GetString( someBytes, anOffset, theEnd - anOffset );
		}

		private static string readUnicodeZ( byte[] someBytes, int anOffset ) {
			var theEnd = anOffset;
			while ( theEnd + 1 < someBytes.Length && ( someBytes[ theEnd ] != 0 || someBytes[ theEnd + 1 ] != 0 ) ) {
				theEnd += 2;
			}
			return Encoding.Unicode.GetString( someBytes, anOffset, theEnd - anOffset );
		}
	}
}
