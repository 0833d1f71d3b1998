// Stand-in for the maker's library (Velvotec.Libraries.Data): a tree model saved to and loaded from a BinaryFormatter file.
using System;
using System.IO;
using Velvotec.Libraries.Runtimes.Serialization;
using Velvotec.Libraries.Tree;

namespace Velvotec.Libraries.Data {
	/// <summary>
	/// Save writes this model itself, so Velvotec.Libraries.IO.File.Deserialize() of the file
	/// gives an object castable to TreeModel&lt;T&gt;. The file location is not stored.
	/// </summary>
	[Serializable]
	public class StoragebleTreeModel<T> : TreeModel<T> {
		[NonSerialized]
		private FileInfo myFileInfo;

		public StoragebleTreeModel( FileInfo aFileInfo ) {
			if ( aFileInfo == null ) {
				throw new ArgumentNullException( nameof( aFileInfo ) );
			}
			myFileInfo = aFileInfo;
		}

		public FileInfo FileInfo {
			get { return myFileInfo; }
		}

		public void Save() {
			BinarySerializeUtility.Serialize( this, myFileInfo.FullName );
		}

		/// <summary>Empties the model, then takes the roots stored in the file; throws when the file is missing or not a tree model.</summary>
		public void Load() {
			Clear();
			var theStored = ( TreeModel<T> ) BinarySerializeUtility.Desirialize( new FileInfo( myFileInfo.FullName ) );
			foreach ( var theElement in theStored.RootElements.ToArray() ) {
				Add( theElement );
			}
		}
	}
}
