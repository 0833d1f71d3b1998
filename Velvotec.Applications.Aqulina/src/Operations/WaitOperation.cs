/*
 * Pauses the calling thread for a set number of milliseconds, and supplies a symbol bitmap, a
 * copy, a text label and an editor control built from the current instance.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Operations {
	[Serializable]
	public class WaitOperation : IOperation, ICloneable {

		#region Public_Properties

		public Bitmap SymbolBitmap {
			get {
				return Manager.Resources.WaitBitmap;
			}
		}

		[Obsolete( "このメンバは動作が保証されていません。", true )]
		public Control EditControl {
			get {
				throw new NotSupportedException();
			}
		}

		#region Constructive

		public int WaitMillisecond {
			get {
				return this._waitMillisecond;
			}
			set {
				if( value == this._waitMillisecond ) {
					return;
				}
				this._waitMillisecond = value;
			}
		}
		private int _waitMillisecond = 250;

		#endregion

		#endregion


		public void Operate() {
			// Blocks the caller; the setter checks no range, so -1 waits forever and other
			// negatives make Thread.Sleep throw.
			Thread.Sleep( this.WaitMillisecond );
		}

		public IOperation Clone() {
			return new WaitOperation() { WaitMillisecond = this.WaitMillisecond };
		}

		public Control CreateBindingControl() {
			WaitOperationEditor result = new WaitOperationEditor();
			// The editor starts from this instance's values.
			result.InitializeBy( this );
			return result;
		}

		object ICloneable.Clone() {
			return this.Clone();
		}

		public override string ToString() {
			// With the default 250 this yields "250ms".
			return this.WaitMillisecond + "ms";
		}
	}
}
