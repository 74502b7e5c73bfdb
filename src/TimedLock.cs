using System;
using System.Threading;

namespace PELDEBEX.Utils.Common {
	/// <summary>
	/// A lock that waits a bounded time, for use in a using block: Lock enters the object's
	/// monitor, and disposing what it returns leaves it.
	/// </summary>
	public struct TimedLock: IDisposable {
		// Longer than the 10 s join that ProgressBarControlCustom.AutoProgressStop makes while it
		// holds its lock.
		private static readonly TimeSpan timeout = TimeSpan.FromSeconds(30);
		private readonly object target;

		private TimedLock(object target) {
			this.target = target;
		}

		public static TimedLock Lock(object target) {
			if(!Monitor.TryEnter(target, timeout))
				throw new TimeoutException("Could not lock within " + timeout);
			return new TimedLock(target);
		}

		public void Dispose() {
			Monitor.Exit(target);
		}
	}
}
