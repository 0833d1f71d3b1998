// Stand-in for the maker's library (Velvotec.Libraries.Threading): runs an action on a background thread and reports what it throws.
using System;
using System.Threading;

namespace Velvotec.Libraries.Threading {
	/// <summary>AsynchronousProcessor が別スレッドで実行する処理。</summary>
	public delegate void AsynchronousAction(AsynchronousActionArgument anArgument);

	/// <summary>一回の実行ごとに作られ、処理へ渡されます。</summary>
	public class AsynchronousActionArgument {
		private volatile bool myIsCanceled;

		internal bool IsCanceled {
			get { return myIsCanceled; }
			set { myIsCanceled = value; }
		}
	}

	/// <summary>
	/// Start() runs Action (as it is at that moment) on a new background STA thread; each Start
	/// is a run of its own, so runs may overlap. Cancel() stops the last run from starting if it
	/// has not begun yet; a run that has begun goes on to its end. An exception thrown by the
	/// action is given to ExceptionThrown, on the synchronization context (the UI thread) that
	/// called Start when there is one, else on the background thread; unhandled it is dropped.
	/// </summary>
	public class AsynchronousProcessor {
		private readonly object myLock = new object();
		private AsynchronousActionArgument myLastArgument;

		/// <summary>実行する処理 (+= / -= で足し引きできます)。</summary>
		public AsynchronousAction Action { get; set; }

		public event ThreadExceptionEventHandler ExceptionThrown;

		public void Start() {
			var theAction = Action;
			var theArgument = new AsynchronousActionArgument();
			var theContext = SynchronizationContext.Current;
			lock (myLock) {
				myLastArgument = theArgument;
			}
			var theThread = new Thread(() => run(theAction, theArgument, theContext));
			theThread.IsBackground = true;
			theThread.SetApartmentState(ApartmentState.STA);
			theThread.Start();
		}

		public void Cancel() {
			lock (myLock) {
				if (myLastArgument != null) {
					myLastArgument.IsCanceled = true;
					myLastArgument = null;
				}
			}
		}

		private void run(AsynchronousAction anAction, AsynchronousActionArgument anArgument, SynchronizationContext aContext) {
			if (anAction == null || anArgument.IsCanceled) {
				return;
			}
			try {
				anAction(anArgument);
			} catch (ThreadAbortException) {
			} catch (Exception theException) {
				var theHandler = ExceptionThrown;
				if (theHandler == null) {
					return;
				}
				var theEventArgs = new ThreadExceptionEventArgs(theException);
				if (aContext != null) {
					aContext.Post(theState => theHandler(this, theEventArgs), null);
				} else {
					theHandler(this, theEventArgs);
				}
			}
		}
	}
}
