// Stand-in for the maker's library (Velvotec.Libraries.IO): an internet shortcut (.url) file, an ini file whose URL= line names the address.
using System;

namespace Velvotec.Libraries.IO {
	/// <summary>Read on first use.</summary>
	public class InternetShortCut : IFileElement, IFileSystemElement {
		private readonly File myFile;
		private string myUrl;

		public InternetShortCut( string aPath ) {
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
			get { return false; }
		}

		public bool IsInternetShortcut {
			get { return true; }
		}

		/// <summary>The value of the first "URL=" line; empty when there is none, as an ini read gives for a missing key.</summary>
		public string Url {
			get {
				if ( myUrl == null ) {
					myUrl = "";
					foreach ( var theLine in System.IO.File.ReadAllLines( FullName ) ) {
						var theTrimmed = theLine.Trim();
						if ( theTrimmed.StartsWith( "URL=", StringComparison.OrdinalIgnoreCase ) ) {
							myUrl = theTrimmed.Substring( 4 ).Trim();
							break;
						}
					}
				}
				return myUrl;
			}
		}

		public override string ToString() {
			return FullName;
		}
	}
}
