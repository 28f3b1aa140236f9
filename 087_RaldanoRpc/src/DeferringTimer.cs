/*
 * Raises Elapsed once after a quiet period, and every Restart pushes that moment back. It wraps a
 * single-shot System.Timers.Timer, and Restart resets the interval and starts it again. For
 * example, with a full interval of 5000 ms, restarts at 0 ms and 3000 ms make Elapsed fire near
 * 8000 ms.
 */
using System;
using System.Timers;

namespace Raldano.Rpc
{
	internal class DeferringTimer
	{
		private readonly int fullInterval;
		private readonly object stateLock;
		private readonly Timer internalTimer;

		public DeferringTimer(int fullInterval)
		{
			this.fullInterval = fullInterval;
			this.stateLock = new object();

			this.internalTimer = new Timer
			{
				Enabled = false,
				AutoReset = false
			};
		}

		public event EventHandler Elapsed;

		public void Start()
		{
			this.Restart();
		}

		public void Restart()
		{
			this.Restart(fullInterval);
		}

		public void Restart(int interval)
		{
			lock (stateLock)
			{
				this.internalTimer.Interval = interval;
				// Removing before adding keeps exactly one subscription however often Restart
				// runs, so each expiry raises Elapsed only once.
				this.internalTimer.Elapsed -= InternalTimer_Elapsed;
				this.internalTimer.Elapsed += InternalTimer_Elapsed;
				this.internalTimer.Start();
			}
		}

		public void Stop()
		{
			lock (stateLock)
			{
				this.internalTimer.Stop();
				this.internalTimer.Elapsed -= InternalTimer_Elapsed;
			}
		}

		private void InternalTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			this.Elapsed?.Invoke(this, EventArgs.Empty);
		}
	}
}
