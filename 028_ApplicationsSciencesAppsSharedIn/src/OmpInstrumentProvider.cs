using System;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.VallaRex;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{

    /// <summary>
    /// The OmpInstrumentProvider creates and manages the lifecycle of the OMP interface at runtime.
    /// When we are offline (no connection to the microscope instrument), we deliver a pseudo/offline 
    /// instrument that can be used instead.
    /// </summary>
    /// <seealso cref="JalsaFen.Core.Utilities.Dispose.DisposableObjectBase" />
    /// <seealso cref="Applications.SciencesAppsShared.Infrastructure.Common.IOmpInstrumentProvider" />
    public sealed class OmpInstrumentProvider : DisposableObjectBase, IOmpInstrumentProvider
    {
        /// <summary>
        /// Command-line key read only for the online instrument; when present its value must parse
        /// as an int, or instrument creation fails.
        /// </summary>
        private const string JobOffloadTimeoutInMinutesKey = "JobOffloadTimeoutInMinutes";
        /// <summary>
        /// Same key name is used both as the command-line argument and as the app-settings fallback
        /// for the offline configuration file.
        /// </summary>
        private const string OmpOfflineConfigurationFileKey = "OmpOfflineConfigurationFile";
        /// <summary>
        /// The instrument initialization timeout in seconds
        /// </summary>
        private const int InstrumentInitializationTimeout = 30;

        private bool IsOffline { get; }
        private InstrumentMode OfflineInstrumentMode { get; }
        private Func<IInstrument> CreateVallaRexFunc { get; }
        private IConfigHelper ConfigHelper { get; }

        internal OmpInstrumentProvider(bool isOffline, InstrumentMode offlineInstrumentMode, Func<IInstrument> createVallaRexFunc, IConfigHelper configHelper)
        {
            IsOffline = isOffline;
            OfflineInstrumentMode = offlineInstrumentMode;
            CreateVallaRexFunc = createVallaRexFunc;
            ConfigHelper = configHelper;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OmpInstrumentProvider" /> class.
        /// </summary>
        /// <param name="isOffline">if set to <c>true</c> we work offline.</param>
        /// <param name="offlineInstrumentMode">The offline instrument mode.</param>
        /// <param name="configHelper">The config helper.</param>
        public OmpInstrumentProvider(bool isOffline, InstrumentMode offlineInstrumentMode, IConfigHelper configHelper)
            : this(isOffline, offlineInstrumentMode, CreateVallaRexInstrument, configHelper)
        { }

        /// <summary>
        /// Releases the managed resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // Guard keeps a second Dispose from tearing down the shared factory instrument twice.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The factory instrument is released first, and only then is the online layer
                // destroyed, which was created only when not offline.
                OmpFactory.DisposeInstrument();

                if (!IsOffline)
                {
                    VallaRexFactory.DestroyVallaRex();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and initializes the instrument.
        /// </summary>
        /// <returns>
        /// The created instrument
        /// </returns>
        /// <exception cref="OperationCanceledException">Instrument was not created after {InstrumentInitializationTimeout} seconds.</exception>
        public IInstrument CreateInstrument()
        {
            // The factory holds one instrument for the whole process, so repeated calls return
            // that same instance instead of creating a new one.
            if (OmpFactory.IsInstrumentCreated)
            {
                return OmpFactory.Instrument;
            }

            var cts = new CancellationTokenSource();
            // Creation runs on a worker task so the wait can be bounded; after 30 seconds Wait
            // throws OperationCanceledException, and the task itself keeps running.
            cts.CancelAfter(TimeSpan.FromSeconds(InstrumentInitializationTimeout));

            var task = HandleInstrumentRequestedAsync();

            try
            {
                task.Wait(cts.Token);
                // The factory is set only after a successful wait, so a timed-out or failed
                // creation leaves IsInstrumentCreated false and the next call tries again.
                OmpFactory.SetInstrument(task.Result);
            }
            catch (AggregateException ex)
            {
                // Unwraps the task's AggregateException so callers see the original creation
                // exception rather than the wrapper.
                throw ex.InnerException ?? ex;
            }

            return task.Result;
        }

        private IInstrument HandleInstrumentRequested()
        {
            if (IsOffline)
            {
                return CreateOfflineInstrument(OfflineInstrumentMode);
            }
            return CreateVallaRexFunc();
        }

        private static IInstrument CreateVallaRexInstrument()
        {
            // The second argument passed to CreateVallaRex is always false here.
            IInstrument instrument = VallaRexFactory.CreateVallaRex(OmpConfigurationBase.Load(), false);
            string offloadTimeout = CommandLineHelper.GetCommandArgumentValue(JobOffloadTimeoutInMinutesKey);
            // An empty or missing argument keeps the default job offload timeout; int.Parse throws
            // on a non-numeric value.
            if (!string.IsNullOrEmpty(offloadTimeout))
            {
                VallaRexFactory.OverrideJobOffloadTimeout(int.Parse(offloadTimeout));
            }
            return instrument;
        }

        private IInstrument CreateOfflineInstrument(InstrumentMode instrumentMode)
        {
            var offlineConfigurationFile = CommandLineHelper.GetCommandArgumentValue(OmpOfflineConfigurationFileKey);
            // A command-line value takes precedence over the app-settings value.
            if (string.IsNullOrEmpty(offlineConfigurationFile))
            {
                offlineConfigurationFile = ConfigHelper.GetStringFromAppSettings(OmpOfflineConfigurationFileKey);
            }

            IInstrument instrument = OfflineInstrumentFactory.CreateOfflineInstrument(offlineConfigurationFile);
            // The mode passed to the constructor is applied to every offline instrument, whatever
            // the configuration file contains.
            instrument.Mode = instrumentMode;
            return instrument;
        }

        private Task<IInstrument> HandleInstrumentRequestedAsync()
        {
            return Task.Run(HandleInstrumentRequested);
        }
    }
}
