// Stand-in for the maker's library (Velvotec.Libraries.Media): a WAV sound played with System.Media.SoundPlayer.
using System;
using System.IO;
using System.Media;

namespace Velvotec.Libraries.Media {
	public class Sound {
		private readonly byte[] myWave;

		/// <summary>Takes the whole WAV stream (read from its current position).</summary>
		public Sound( Stream aWaveStream ) {
			if ( aWaveStream == null ) {
				throw new ArgumentNullException( nameof( aWaveStream ) );
			}
			using ( var theCopy = new MemoryStream() ) {
				aWaveStream.CopyTo( theCopy );
				myWave = theCopy.ToArray();
			}
		}

		/// <summary>Starts playing and returns at once; without a usable audio device nothing is heard and nothing is thrown.</summary>
		public void PlayAsynchronous() {
			try {
				new SoundPlayer( new MemoryStream( myWave, false ) ).Play();
			} catch ( Exception ) {
			}
		}
	}
}
