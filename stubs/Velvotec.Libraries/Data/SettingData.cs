// Stand-in for the maker's library (Velvotec.Libraries.Data): settings as a key-value store saved with BinaryFormatter.
using System;
using System.Collections.Generic;
using System.IO;
using Velvotec.Libraries.Runtimes.Serialization;

namespace Velvotec.Libraries.Data {
	/// <summary>
	/// Serializable values by key, written to "setting.dat" in the folder given to the ctor.
	/// The ctor does not load: a fresh instance holds nothing, so every getter answers its default.
	/// </summary>
	public class SettingData {
		private readonly Velvotec.Libraries.IO.Directory myDirectory;
		private readonly Dictionary<string, object> myDictionary = new Dictionary<string, object>();

		public SettingData( Velvotec.Libraries.IO.Directory aDirectory ) {
			if ( aDirectory == null ) {
				throw new ArgumentNullException( nameof( aDirectory ) );
			}
			myDirectory = aDirectory;
		}

		public Dictionary<string, object> Dictionary {
			get { return myDictionary; }
		}

		protected virtual string FileName {
			get { return "setting.dat"; }
		}

		private FileInfo SettingFile {
			get { return new FileInfo( Path.Combine( myDirectory.FullName, FileName ) ); }
		}

		public virtual void Save() {
			lock ( myDictionary ) {
				BinarySerializeUtility.Serialize( myDictionary, SettingFile.FullName );
			}
		}

		/// <summary>Stored values replace those of the same key; a missing or unreadable file changes nothing.</summary>
		public virtual void Load() {
			var theFile = SettingFile;
			if ( !theFile.Exists ) {
				return;
			}
			Dictionary<string, object> theStored;
			try {
				theStored = BinarySerializeUtility.Desirialize( theFile ) as Dictionary<string, object>;
			} catch {
				return;
			}
			if ( theStored == null ) {
				return;
			}
			lock ( myDictionary ) {
				foreach ( var thePair in theStored ) {
					myDictionary[ thePair.Key ] = thePair.Value;
				}
			}
		}
	}
}
