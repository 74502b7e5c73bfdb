/*
 * A progress bar that can animate itself while a task of unknown length runs. AutoProgressStart
 * launches a single background thread. Every 200 ms that thread computes a value from the elapsed
 * time and posts it to the UI thread, and AutoProgressStop tells it to finish and waits for it.
 * The value rises quickly at first and then ever more slowly toward the top. Start and stop share
 * one lock, and the finish flag has a separate lock, so the worker can poll the flag while stop
 * holds the other lock.
 */
using System;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.ControlLibrary {

	public class ProgressBarControlCustom: ProgressBarControl {
		private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
		/// <summary>
		/// The time in which the bar reaches three quarters, and half of it gives 50. It defaults
		/// to 20 and is read on every tick, so a change affects a running animation.
		/// </summary>
		private double autoProgressExpectedSeconds;
		/// <summary>
		/// Guards autoProgressThread so that Start and Stop cannot interleave, which keeps at most
		/// one worker alive.
		/// </summary>
		private readonly object autoProgressSyncObj;
		private Thread autoProgressThread;
		private bool autoProgressingFinish;
		private readonly object autoProgressingFinishSyncObj;

		public double AutoProgressExpectedSeconds {
			get { return autoProgressExpectedSeconds; }
			set { autoProgressExpectedSeconds = value; }
		}

		public ProgressBarControlCustom() {
			autoProgressExpectedSeconds = 20;
			autoProgressSyncObj = new object();
			autoProgressingFinishSyncObj = new object();
		}

		/// <summary>
		/// Returns without effect while a worker exists. The flag is cleared before the new thread
		/// starts, so a stop left over from a previous run does not end the new loop at once.
		/// </summary>
		public void AutoProgressStart() {
			using(TimedLock.Lock(autoProgressSyncObj)) {
				if(autoProgressThread != null)
					return;
				AutoProgressingFinish = false;
				autoProgressThread = new Thread(_ProgressingCourses);
				autoProgressThread.Name = "ProgressingCoursesThread";
				autoProgressThread.IsBackground = true;
				autoProgressThread.Start();
			}
		}

		public void AutoProgressStop() {
			// With no worker running, this returns immediately. The field is cleared in finally,
			// even when joining or aborting throws, so a later Start can create a fresh thread.
			using(TimedLock.Lock(autoProgressSyncObj)) {
				if(autoProgressThread == null)
					return;

				// Tells the loop to exit before waiting up to 10 s for it; a thread still running then
				// is aborted.
				AutoProgressingFinish = true;
				try {
					if(!autoProgressThread.Join(10000))
						autoProgressThread.Abort();
				} catch(Exception ex) {
					logger.LogError(ex, "Thread joining is failed");
				} finally {
					autoProgressThread = null;
				}
			}
		}

		/// <summary>
		/// Ends the worker before base disposal, which may wait up to 10 s for it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			AutoProgressStop();
			base.Dispose(disposing);
		}

		private bool AutoProgressingFinish {
			get { using(TimedLock.Lock(autoProgressingFinishSyncObj)) { return autoProgressingFinish; } }
			set { using(TimedLock.Lock(autoProgressingFinishSyncObj)) { autoProgressingFinish = value; } }
		}

		/// <summary>
		/// Resets the range to 0..100 and the value to 0, then ticks until the finish flag is set.
		/// </summary>
		private void _ProgressingCourses() {
			_SetMaximum(100);
			_SetMinimum(0);
			_SetValue(0);

			DateTime started = DateTime.Now;
			while(!AutoProgressingFinish) {
				try {
					double elapsedSeconds = DateTime.Now.Subtract(started).TotalSeconds;
					const int MAX_VALUE = 100;
					double percent = elapsedSeconds * (MAX_VALUE / AutoProgressExpectedSeconds);
					
					// Each stretch of half the expected time fills half of what is left: whole
					// stretches add 50, 25, 12.5 and so on, and the leftover fraction adds its
					// share of the next one. With the default of 20 s, 10 s gives n = 1 and d =
					// 50, and 20 s gives one loop pass to 50 plus 25, so 75.
					double t = 2;
					double n = percent / (MAX_VALUE / t);
					double d = 0;
					while (n > 1) {
						d += MAX_VALUE / t;
						t *= 2;
						n--;
					}
					d += MAX_VALUE * n / t;

					// Checked again after the computation, so a stop requested in the meantime
					// does not post one more value.
					if(AutoProgressingFinish)
						break;

					_SetValue((int)Math.Round(d));
				} catch(ThreadAbortException ex) {
					// Cancelling the abort lets the thread log and leave the loop normally.
					Thread.ResetAbort();
					logger.LogError(ex, "Auto progressing thread is aborted");
					break;
				} catch(Exception ex) {
					logger.LogError(ex, "Auto progressing failed");
				} finally {
					// Runs even after a failed tick or a break, so errors repeat at five ticks a
					// second rather than in a tight loop.
					Thread.Sleep(200);
				}
			}
		}

		private delegate void ProgressIntHandler(int value);

		/// <summary>
		/// Created on the first cross-thread call and reused for every later post.
		/// </summary>
		private ProgressIntHandler _setMinimumInvoker;

		/// <summary>
		/// From the worker thread, the change is posted with BeginInvoke and not awaited. On the UI
		/// thread it is applied at once.
		/// </summary>
		private void _SetMinimum(int value) {
			if(this.InvokeRequired) {
				if(_setMinimumInvoker == null)
					_setMinimumInvoker = new ProgressIntHandler(_InternalSetMinimum);
				this.BeginInvoke(_setMinimumInvoker, value);
			} else
				_InternalSetMinimum(value);
		}

		private void _InternalSetMinimum(int value) {
			this.Properties.Minimum = value;
		}

		private ProgressIntHandler _setMaximumInvoker;

		private void _SetMaximum(int value) {
			if(this.InvokeRequired) {
				if(_setMaximumInvoker == null)
					_setMaximumInvoker = new ProgressIntHandler(_InternalSetMaximum);
				this.BeginInvoke(_setMaximumInvoker, value);
			} else
				_InternalSetMaximum(value);
		}

		private void _InternalSetMaximum(int value) {
			this.Properties.Maximum = value;
		}

		private ProgressIntHandler _setValueInvoker;

		private void _SetValue(int value) {
			if(this.InvokeRequired) {
				if(_setValueInvoker == null)
					_setValueInvoker = new ProgressIntHandler(_InternalSetValue);
				this.BeginInvoke(_setValueInvoker, value);
			} else
				_InternalSetValue(value);
		}

		private void _InternalSetValue(int value) {
			// Setting EditValue is what moves the bar.
			this.EditValue = value;
		}
	}
}
