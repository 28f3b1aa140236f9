using System;
using System.ComponentModel;
using System.Threading;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// A simulated buffer cycle. The worker only sleeps until it is cancelled, so the cycle never
    /// ends on its own, and TurboPumpRollOutDelay is not used by the loop.
    /// </summary>
    internal class AutoLoaderBufferCycle : OmpBaseOffline, IAutoLoaderBufferCycle
    {

        #region Attributes

        /// <summary>
        /// In seconds. Only positive values are accepted.
        /// </summary>
        private double _turboPumpRollOutDelay = 30.0;

        private readonly BackgroundWorker _worker;

        private AutoResetEvent _waitHandle;

        #endregion

        #region Construction and Destruction

        public AutoLoaderBufferCycle()
        {
            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };
            _worker.DoWork += worker_DoWork;
        }

        #endregion

        #region IAutoLoaderBufferCycle

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether the action is available.
        /// </summary>
        public bool IsAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the thread used for the cycle is running.
        /// </summary>
        public bool ThreadIsRunning
        {
            get
            {
                CheckIfDisposed();

                return _worker.IsBusy;
            }
        }

        /// <summary>
        /// The period in seconds for how long the turbo pump takes to roll out to start its cycle in this session.
        /// </summary>
        public double TurboPumpRollOutDelay
        {
            get { return _turboPumpRollOutDelay; }
            set
            {
                CheckIfDisposed();

                if (value > 0.0)
                {
                    _turboPumpRollOutDelay = value;
                }
                else
                {
                    throw new OmpException("Turbo pump rollout delay has to be positive.");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Cancel the background thread. Aborts the delay period for waiting for turbo
        /// pump and signals the background worker to cancel.
        /// </summary>
        public void CancelWait()
        {
            CheckIfDisposed();

            if (!_worker.IsBusy)
                return;
            Log.Developer2.Information("CancelWait", "Waiting until column buffer cycle is cancelled.");
            // Requests cancellation, which the worker notices within about one second. Setting the
            // handle also releases a blocked Run at once.
            _worker.CancelAsync();
            _waitHandle?.Set();
        }

        /// <summary>
        /// Starts the cycle and blocks until it is cancelled.
        /// </summary>
        public void Run()
        {
            CheckIfDisposed();

            try
            {
                // Creates a fresh handle for each call. It is shared through a field so CancelWait
                // can signal it.
                _waitHandle = new AutoResetEvent(false);
                Run(_waitHandle);
            }
            finally
            {
                // A Run call made while the worker is busy still replaces the field and then
                // closes its own handle, so a running cycle's handle is no longer reachable
                // through the field.
                _waitHandle.Close();
                _waitHandle = null;                
            }
        }

        /// <summary>
        /// Runs the cycle in the background and returns immediately.
        /// </summary>
        public void RunAsync()
        {
            CheckIfDisposed();

            Run(null);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Releases the resources of this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        #endregion

        #region Helper Functions

        private void Run(AutoResetEvent waitHandle)
        {
            if (!_worker.IsBusy)
            {
                // The handle travels as the worker argument, so DoWork signals it when it
                // finishes. A null handle means the call does not wait.
                _worker.RunWorkerAsync(waitHandle);
                // The caller blocks until the worker finishes or CancelWait sets the handle.
                if(waitHandle != null)
                    waitHandle.WaitOne();
            }
            else
            {
                Log.Developer1.Error("Run", "Column buffer cycle thread is already running.");
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Log.Developer1.Information("worker_DoWork", "Waiting for column buffer cycle to stop.");
                do
                {
                    // Polls for cancellation every second. The loop exits only through
                    // cancellation.
                    Thread.Sleep(1000);
                } while (!_worker.CancellationPending);

                // Cancellation is always pending once the loop ends, so the completion message is
                // never logged.
                if (!_worker.CancellationPending)
                    Log.Developer1.Information("worker_DoWork", "Column buffer cycle completed.");
                else
                    Log.Developer1.Information("worker_DoWork", "Waiting cancelled.");
            }
            finally
            {
                ((AutoResetEvent)e?.Argument)?.Set();
            }
        }
        #endregion
    }
}
