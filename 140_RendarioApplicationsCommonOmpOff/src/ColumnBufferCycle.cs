/*
 * Runs a background worker that only polls once a second until cancellation is requested. Run
 * blocks the caller until the cycle ends, and RunAsync returns at once. Run shares its
 * AutoResetEvent with the worker through the field and through the worker argument. Either the
 * worker's exit or CancelWait can then release the blocked caller.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.ComponentModel;
using System.Threading;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class ColumnBufferCycle : OmpBaseOffline, IColumnBufferCycle, ILongTask
	{
		private readonly BackgroundWorker _worker;

		private AutoResetEvent _waitHandle;

		/// <summary>
		/// Reports one fixed state, whatever the worker is doing.
		/// </summary>
		public BufferCycleState BufferCycleState
		{
			get
			{
				CheckIfDisposed();
				return BufferCycleState.WaitingForVacuumOrBufferCycleFinished;
			}
		}

		public ColumnBufferCycle()
		{
			_worker = new BackgroundWorker
			{
				WorkerSupportsCancellation = true
			};
			_worker.DoWork += worker_DoWork;
		}

		public void CancelWait()
		{
			CheckIfDisposed();
			if (_worker.IsBusy)
			{
				Log.Developer2.Information("CancelWait", "Waiting until column buffer cycle is cancelled.");
				_worker.CancelAsync();
				if (_waitHandle != null)
				{
					// Releases a caller blocked in Run right away, without waiting up to a second
					// for the worker's next cancellation check.
					_waitHandle.Set();
				}
			}
		}

		public void Run()
		{
			CheckIfDisposed();
			try
			{
				_waitHandle = new AutoResetEvent(false);
				// Blocks here until CancelWait or the end of the worker signals the event; if the
				// worker is already busy, the inner Run returns without waiting.
				Run(_waitHandle);
			}
			finally
			{
				_waitHandle.Close();
				_waitHandle = null;
			}
		}

		public void RunAsync()
		{
			CheckIfDisposed();
			Run(null);
		}

		public bool ThreadIsRunning
		{
			get
			{
				CheckIfDisposed();
				return _worker.IsBusy;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Run(AutoResetEvent waitHandle)
		{
			if (_worker.IsBusy)
			{
				Log.Developer1.Error("Run", "Column buffer cycle thread is already running.");
				return;
			}
			_worker.RunWorkerAsync(waitHandle);
			waitHandle?.WaitOne();
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				Log.Developer1.Information("worker_DoWork", "Waiting for column buffer cycle to stop.");
				do
				{
					Thread.Sleep(1000);
				}
				while (!_worker.CancellationPending);
				if (!_worker.CancellationPending)
				{
					Log.Developer1.Information("worker_DoWork", "Column buffer cycle completed.");
				}
				else
				{
					Log.Developer1.Information("worker_DoWork", "Waiting cancelled.");
				}
			}
			finally
			{
				if (e?.Argument != null)
				{
					((AutoResetEvent)e.Argument).Set();
				}
			}
		}
	}
}
