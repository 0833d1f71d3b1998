// Stand-in for the maker's library (Velvotec.Libraries.Resources): images and sounds from an assembly's embedded resources.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Velvotec.Libraries.Media;

namespace Velvotec.Libraries.Resources {
	/// <summary>Loads manifest resources of the assembly given to the ctor, by their full manifest name.</summary>
	public abstract class ResourceProviderBase {
		private readonly Assembly myAssembly;

		protected ResourceProviderBase( Assembly anAssembly ) {
			if ( anAssembly == null ) {
				throw new ArgumentNullException( nameof( anAssembly ) );
			}
			myAssembly = anAssembly;
		}

		/// <summary>The manifest name prefix of the resource folder, e.g. "Velvotec.Applications.Aqulina.Resources".</summary>
		protected abstract string ResourcePath { get; }

		/// <summary>A bitmap of any format GDI+ reads (bmp, jpg, png, ...).</summary>
		protected Bitmap createBitmap( string aManifestName ) {
			using ( var theStream = openResource( aManifestName ) )
			using ( var theImage = new Bitmap( theStream ) ) {
				return new Bitmap( theImage );
			}
		}

		protected Sound createSound( string aManifestName ) {
			using ( var theStream = openResource( aManifestName ) ) {
				return new Sound( theStream );
			}
		}

		private Stream openResource( string aManifestName ) {
			var theStream = myAssembly.GetManifestResourceStream( aManifestName );
			if ( theStream == null ) {
				throw new FileNotFoundException( "The resource '" + aManifestName + "' is not embedded in " + myAssembly.GetName().Name + "." );
			}
			return theStream;
		}
	}
}
