// Stand-in for the maker's library (Velvotec.Libraries.Runtimes.Serialization): BinaryFormatter to and from files.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velvotec.Libraries.Runtimes.Serialization {
	public static class BinarySerializeUtility {
		/// <summary>Serializes into memory first, so a failing object never leaves a truncated file behind.</summary>
		public static void Serialize( object aValue, string aPath ) {
			byte[] theBytes;
			using ( var theStream = new MemoryStream() ) {
				new BinaryFormatter().Serialize( theStream, aValue );
				theBytes = theStream.ToArray();
			}
			System.IO.File.WriteAllBytes( aPath, theBytes );
		}

		public static object Desirialize( FileInfo aFileInfo ) {
			using ( var theStream = aFileInfo.OpenRead() ) {
				return new BinaryFormatter().Deserialize( theStream );
			}
		}
	}
}
