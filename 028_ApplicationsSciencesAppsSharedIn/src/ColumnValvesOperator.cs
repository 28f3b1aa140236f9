/*
 * Adapts the microscope service's column-valve calls to a bool-returning interface and forwards
 * the vacuum's valve-state notifications as an event. Querying, opening and closing each catch any
 * exception, report it through the status update service, log it, and return false instead of
 * throwing. The constructor subscribes to the vacuum's ValveStateChanged and Dispose unsubscribes,
 * so the vacuum stops calling this instance once it is disposed. States reported as Unknown are
 * filtered out before ColumnValveStateChanged is raised.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using JalsaFen.Core.Utilities.Dispose;
    using JalsaFen.Core.Utilities.Extensions;

    /// <inheritdoc />
    public class ColumnValvesOperator : DisposableObjectBase, IColumnValvesOperator, Rendario.Applications.Common.Tasks.IAutomateColumnValvesService
    {
        /// <inheritdoc />
        public event EventHandler ColumnValveStateChanged;
        private static readonly LogMessage Log = new LogMessage("ColumnValvesOperator", typeof(ColumnValvesOperator));
        private IMicroscopeService MicroscopeService { get; }
        private IVacuum Vacuum { get; }
        private IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnValvesOperator"/> class.
        /// </summary>
        /// <param name="microscopeService">The service used to query and operate the column valves.</param>
        /// <param name="vacuum">The vacuum system reporting valve state changes.</param>
        /// <param name="statusUpdateService">The service used to report errors.</param>
        public ColumnValvesOperator(IMicroscopeService microscopeService, IVacuum vacuum, IStatusUpdateService statusUpdateService)
        {
            this.MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            this.Vacuum = vacuum.ThrowWhenNull(nameof(vacuum));
            this.StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            // This subscription is paired with the removal in Dispose(bool); until then the vacuum
            // holds a reference to this handler.
            this.Vacuum.ValveStateChanged += this.OnValveStateChanged;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the handler is removed and base disposal runs
            // only once.
            if (this.IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                this.Vacuum.ValveStateChanged -= this.OnValveStateChanged;
            }

            base.Dispose(disposing);
        }
        /// <inheritdoc />
        public bool ColumnValvesAreOpen
        {
            get
            {
                try
                {
                    // The service reports whether the valves are closed, so open is its negation;
                    // a failed query also yields false, so false means closed or unknown.
                    return !this.MicroscopeService.AreColumnValvesClosed();
                }
                catch (Exception exc)
                {
                    this.StatusUpdateService.ReportError($"Can not query column valves state: {exc.Message}");
                    Log.Developer2.Error("Can not query column valves state: {0}", exc);
                    return false;
                }
            }
        }

        /// <inheritdoc />
        public bool OpenColumnValves()
        {
            try
            {
                this.MicroscopeService.OpenColumnValves();
                return true;
            }
            catch (Exception exc)
            {
                this.StatusUpdateService.ReportError($"Could not open column valves: {exc.Message}");
                Log.Developer2.Error("Could not open column valves: {0}", exc);
                return false;
            }
        }

        /// <inheritdoc />
        public bool CloseColumnValves()
        {
            try
            {
                this.MicroscopeService.CloseColumnValves();
                return true;
            }
            catch (Exception exc)
            {
                this.StatusUpdateService.ReportError($"Could not close column valves: {exc.Message}");
                Log.Developer2.Error("Could not close column valves: {0}", exc);
                return false;
            }
        }

        /// <summary>
        /// Runs synchronously on the thread that raised the vacuum event; subscribers get the state
        /// wrapped in ColumnValveStateEventArgs.
        /// </summary>
        private void OnValveStateChanged(ValveState val)
        {
            if (ShouldNotifyValveStateChanged(val))
            {
                this.ColumnValveStateChanged?.Invoke(this, new ColumnValveStateEventArgs(val));
            }
        }

        /// <summary>
        /// Every state other than Unknown is forwarded.
        /// </summary>
        private static bool ShouldNotifyValveStateChanged(ValveState valveState) => valveState != ValveState.Unknown;
    }
}
