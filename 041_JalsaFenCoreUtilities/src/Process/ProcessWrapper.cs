/*
 * Owns one started Process, exposes it as IProcess and forwards its exit as the Exited event when
 * events are enabled. Info is captured at construction, so it stays readable after Dispose
 * releases the process.
 */
using System;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Process
{
	public sealed class ProcessWrapper : IProcess
	{
		#region Private Properties

		private System.Diagnostics.Process Process { get; set; }

		#endregion

		#region Constructors

		public ProcessWrapper(System.Diagnostics.Process process, bool enableEvents)
		{
			Process = process;
			EventsEnabled = enableEvents;

			if (enableEvents)
			{
				// Subscribing before enabling events means an exit right after enabling still
				// reaches OnExited.
				this.Process.Exited += OnExited;
				this.Process.EnableRaisingEvents = true;
			}

			Info = new ProcessModel { Id = process.Id, ProcessName = process.ProcessName };
		}

		#endregion

		#region IProcess

		public event Action<IProcess> Exited;

		public bool EventsEnabled { get; }

		public ProcessModel Info { get; }

		#endregion

		#region IDisposable

		public void Dispose()
		{
			// Process is set to null after disposal, so a second Dispose does nothing.
			if (Process == null)
				return;

			if (EventsEnabled)
				Process.Exited -= OnExited;

			Process.Dispose();
			Process = null;
		}

		#endregion

		#region Public Methods

		public void Close()
		{
			Process.Close();
		}

		public void Kill()
		{
			Process.Kill();
		}

		public void WaitForExit()
		{
			Process.WaitForExit();
		}

		public bool WaitForExit(TimeSpan timeout)
		{
			// The wait is truncated to whole milliseconds, e.g. 1.9 ms waits 1 ms.
			return Process.WaitForExit((int)timeout.TotalMilliseconds);
		}

		#endregion

		#region Event Handlers

		private void OnExited(object sender, EventArgs e)
		{
			Exited?.Invoke(this);
		}

		#endregion
	}
}
