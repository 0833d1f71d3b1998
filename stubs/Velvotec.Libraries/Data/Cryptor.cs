// Stand-in for the maker's library (Velvotec.Libraries.Data): AES text encryption keyed by a pass phrase, Base64 text.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Velvotec.Libraries.Data {
	/// <summary>
	/// The AES-256 key is the SHA-256 of the key string. Encrypt gives Base64 of a random IV
	/// followed by the cipher text of the UTF-8 text; Decrypt reverses it.
	/// </summary>
	public static class Cryptor {
		private static byte[] myKey;

		public static void ChangeKeyString( string aKeyString ) {
			if ( aKeyString == null ) {
				throw new ArgumentNullException( nameof( aKeyString ) );
			}
			myKey = createKey( aKeyString );
		}

		public static string Encrypt( string aText ) {
			using ( var theAes = Aes.Create() ) {
				theAes.Key = myKey;
				theAes.GenerateIV();
				using ( var theStream = new MemoryStream() ) {
					theStream.Write( theAes.IV, 0, theAes.IV.Length );
					using ( var theCrypto = new CryptoStream( theStream, theAes.CreateEncryptor(), CryptoStreamMode.Write ) ) {
						var theBytes = Encoding.UTF8.GetBytes( aText ?? "" );
						theCrypto.Write( theBytes, 0, theBytes.Length );
					}
					return Convert.ToBase64String( theStream.ToArray() );
				}
			}
		}

		/// <summary>Throws FormatException or CryptographicException when the text was not made by Encrypt with the same key.</summary>
		public static string Decrypt( string aText ) {
			var theData = Convert.FromBase64String( aText.Trim() );
			using ( var theAes = Aes.Create() ) {
				var theIv = new byte[ theAes.BlockSize / 8 ];
				if ( theData.Length < theIv.Length ) {
					throw new CryptographicException( "The text is too short to be encrypted data." );
				}
				Array.Copy( theData, theIv, theIv.Length );
				theAes.Key = myKey;
				theAes.IV = theIv;
				using ( var theDecryptor = theAes.CreateDecryptor() ) {
					var thePlain = theDecryptor.TransformFinalBlock( theData, theIv.Length, theData.Length - theIv.Length );
					return Encoding.UTF8.GetString( thePlain );
				}
			}
		}

		private static byte[] createKey( string aKeyString ) {
			using ( var theHash = SHA256.Create() ) {
				return theHash.ComputeHash( Encoding.UTF8.GetBytes( aKeyString ) );
			}
		}
	}
}
