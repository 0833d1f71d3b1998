// Stand-in for the maker's library (Velvotec.Libraries.Diagnostics): one shared stopwatch.
using System.Diagnostics;

namespace Velvotec.Libraries.Diagnostics {
	public static class TimeWatch {
		private static readonly Stopwatch ourStopwatch = new Stopwatch();

		/// <summary>0 から計り直します。</summary>
		public static void Start() {
			lock (ourStopwatch) {
				ourStopwatch.Restart();
			}
		}

		/// <summary>最後の Start からの経過ミリ秒 (一度も Start していなければ 0)。</summary>
		public static long ElapsedMilliseconds {
			get {
				lock (ourStopwatch) {
					return ourStopwatch.ElapsedMilliseconds;
				}
			}
		}
	}
}
