/*
 * Gives services a start/stop life. Start and Stop hand their work to the dispatcher and check
 * IsStarted, so a repeated call only logs a warning. The real work is left to the subclass's
 * ConcreteStart and ConcreteStop. Derived calls guard themselves with Started(), which fails with
 * the NotStarted message until a start has succeeded.
 */
using System;
using Core.Shared.Utilities.DateTimeZone;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Interfaces.Services;
using CameraOffloadService.Metadata.Resources;

namespace CameraOffloadService.Metadata
{
    /// <summary>
    /// A service that is started and stopped on its dispatcher. Its calls check <see cref="Started"/>
    /// first, so they fail while it is not started.
    /// </summary>
    public abstract class StartStop : IStartStop
    {
        private ILogMessage Log { get; }

        protected IDispatcher Dispatcher { get; }

        /// <summary>
        /// When the service was last started.
        /// </summary>
        protected DateTime StartedAtUtc { get; private set; }

        public bool IsStarted { get; private set; }

        protected StartStop(IDispatcher dispatcher, ILogMessage log)
        {
            Dispatcher = dispatcher;
            Log = log;
        }

        /// <summary>
        /// A repeated Start returns true without calling ConcreteStart again. StartedAtUtc moves
        /// only when ConcreteStart reports success, so a failed start keeps the earlier time.
        /// </summary>
        public bool Start() => Dispatcher.Invoke(() =>
        {
            if (IsStarted)
            {
                Log.Warning(Messages.AlreadyStarted);
                return true;
            }

            Log.Information(Messages.Starting);
            IsStarted = ConcreteStart();
            if (IsStarted)
            {
                StartedAtUtc = HighResolutionDateTime.NowInUtc;
            }

            return IsStarted;
        });

        public void Stop() => Dispatcher.Invoke(() =>
        {
            if (!IsStarted)
            {
                Log.Warning(Messages.AlreadyStopped);
                return;
            }

            Log.Information(Messages.Stopping);
            ConcreteStop();
            // ConcreteStop's return value is not read, and IsStarted becomes false after it either
            // way.
            IsStarted = false;
        });

        protected Result Started() => IsStarted ? Result.Ok() : Result.Fail(Messages.NotStarted);

        protected abstract bool ConcreteStart();

        protected abstract bool ConcreteStop();
    }
}
