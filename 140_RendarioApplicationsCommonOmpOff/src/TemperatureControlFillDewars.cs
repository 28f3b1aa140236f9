/*
 * Simulates a dewar fill task on a BackgroundWorker whose work only logs and then signals. Run
 * blocks the caller on an AutoResetEvent that the worker sets when its work ends. RunAsync starts
 * the same work without a handle and returns at once. CancelWait requests cancellation and sets
 * the stored handle so a blocked Run can return. Every public member first calls CheckIfDisposed.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    using Omp = Omp.Interface;

    internal class TemperatureControlFillDewars : OmpBaseOffline, Omp.IFillDewars, Omp.ILongTask
    {
        public TemperatureControlFillDewars()
        {
            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };

            _worker.DoWork += worker_DoWork;
        }

        /// <summary>
        /// Always true, whatever the worker is doing.
        /// </summary>
        public bool DewarsBusyFilling => true;

        public bool IsAvailable => true;

        /// <summary>
        /// Has an effect only while the worker is busy; otherwise it does nothing.
        /// </summary>
        public void CancelWait()
        {
            CheckIfDisposed();

            if (_worker.IsBusy)
            {
                Log.Developer2.Information(
                    nameof(CancelWait),
                    "Waiting until column buffer cycle is cancelled."
                );

                _worker.CancelAsync();

                // Setting the handle releases a caller blocked in Run. Only Run stores a handle
                // here; after RunAsync it is null and nothing is released.
                _waitHandle?.Set();
            }
        }

        public void Run()
        {
            CheckIfDisposed();

            try
            {
                // A fresh handle per call is passed to the worker as its argument and kept in the
                // field so CancelWait can reach it.
                _waitHandle = new AutoResetEvent(false);

                Run(_waitHandle);
            }
            finally
            {
                // The finally block closes the handle after Run has returned or thrown and clears
                // the field, so a later CancelWait does not set a closed handle.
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
            // If the worker is already running, this only logs an error and returns without
            // waiting, so a blocking Run made during a RunAsync returns at once.
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync(waitHandle);

                waitHandle?.WaitOne();
            }
            else
            {
                Log.Developer1.Error(
                    nameof(Run),
                    "Column buffer cycle thread is already running."
                );
            }
        }

        /// <summary>
        /// Runs on a worker thread. It checks CancellationPending once, and the result chooses only
        /// which message is logged.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Log.Developer1.Information(
                    nameof(worker_DoWork),
                    "Waiting for column buffer cycle to stop."
                );

                if (!_worker.CancellationPending)
                {
                    Log.Developer1.Information(
                        nameof(worker_DoWork),
                        "Column buffer cycle completed."
                    );
                }
                else
                {
                    Log.Developer1.Information(
                        nameof(worker_DoWork),
                        "Waiting cancelled."
                    );
                }
            }
            finally
            {
                ((AutoResetEvent)e?.Argument)?.Set();
            }
        }

        private readonly BackgroundWorker _worker;
        private AutoResetEvent _waitHandle;
    }
}
