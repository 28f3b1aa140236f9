/*
 * Copies TEM optics between the live microscope and stored microscope settings, either the current
 * configuration or a named preset. Reading checks the microscope's high-magnification sub mode
 * against the settings' optical mode filter and rejects a beam diameter of zero or less before
 * passing the settings' Optics to the microscope service and raising OpticsGotFromMicroscope.
 * Writing requires TEM mode, then holds an instrument lock around the SetOptics task call. While
 * subscribed, lock state changes are forwarded as OpticsSetToMicroscope carrying the current
 * locked flag.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities;

namespace Applications.SciencesAppsShared.Types.Services
{
    public class MicroscopeOpticsService : IMicroscopeOpticsService
    {
        protected IModuleConfigurationService<MicroscopeSettings> MicroscopeConfigurationService { get; }

        protected IMicroscopeService MicroscopeService { get; }

        protected ITaskExecutionService TaskExecutionServiceProxy { get; }

        protected IStatusUpdateService StatusUpdateService { get; }

        protected IInstrumentLockService InstrumentLockService { get; }


        public event EventHandler OpticsGotFromMicroscope;

        public event EventHandler<bool> OpticsSetToMicroscope;

        public MicroscopeOpticsService(
            [NotNull] IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService,
            [NotNull] IMicroscopeService microscopeService,
            [NotNull] ITaskExecutionService taskExecutionServiceProxy,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IInstrumentLockService instrumentLockService)
        {
            Guard.ArgumentNotNull(microscopeConfigurationService, nameof(microscopeConfigurationService));
            Guard.ArgumentNotNull(microscopeService, nameof(microscopeService));
            Guard.ArgumentNotNull(taskExecutionServiceProxy, nameof(taskExecutionServiceProxy));
            Guard.ArgumentNotNull(statusUpdateService, nameof(statusUpdateService));
            Guard.ArgumentNotNull(instrumentLockService, nameof(instrumentLockService));

            MicroscopeConfigurationService = microscopeConfigurationService;
            MicroscopeService = microscopeService;
            TaskExecutionServiceProxy = taskExecutionServiceProxy;
            StatusUpdateService = statusUpdateService;
            InstrumentLockService = instrumentLockService;
        }

        /// <summary>
        /// Read from Current on every access, so the parameterless overloads use whatever
        /// configuration is current at call time.
        /// </summary>
        protected MicroscopeSettings MicroscopeSettings => MicroscopeConfigurationService.Current.Value;


        public virtual bool GetFromMicroscope()
        {
            return GetOpticsFromMicroscopeForCurrentSettings(MicroscopeSettings);
        }

        public bool GetFromMicroscope(string presetName)
        {
            return GetOpticsFromMicroscopeForCurrentSettings(MicroscopeConfigurationService.Get(presetName));
        }

        public virtual void SetToMicroscope()
        {
            SetOpticsToMicroscopeForCurrentSettings(MicroscopeSettings);
        }

        public void SetToMicroscope(string presetName)
        {
            SetOpticsToMicroscopeForCurrentSettings(MicroscopeConfigurationService.Get(presetName));
        }

        #region Private Methods

        private bool GetOpticsFromMicroscopeForCurrentSettings(MicroscopeSettings currentSettings)
        {
            var opticsFromMicroscope = MicroscopeService.GetCurrentTemOptics();
            // A missing beam diameter counts as valid; only a present value of zero or less fails,
            // e.g. null passes, 0.0 fails, 2.5 passes.
            var isValidBeamDiameter = !opticsFromMicroscope.BeamDiameter.HasValue || opticsFromMicroscope.BeamDiameter.Value > 0.0;

            // Both checks must pass before the optics are fetched a second time into the settings
            // object and the event is raised.
            if (Helpers.OpticalModeHelpers.IsOpticalModeCompatible(opticsFromMicroscope.TemMagnification.HighMagnificationSubMode,
                    currentSettings.Options.OpticalModeFilter)	&& isValidBeamDiameter)
            {
                MicroscopeService.GetCurrentTemOptics(currentSettings.Optics);
                OnOpticsGotFromMicroscope();
                return true;
            }

            // When both checks fail, the beam diameter message is the one reported.
            if (!isValidBeamDiameter)
            {
	            StatusUpdateService?.ReportError("Current beam diameter is not supported");
				return false;

			}

			StatusUpdateService?.ReportError("Current optical mode is not supported in this setting.");
            return false;
        }

        private void SetOpticsToMicroscopeForCurrentSettings(MicroscopeSettings currentSettings)
        {
            // Returns before any locking or status reporting when TEM mode cannot be ensured.
            if (!UserInteraction.EnsureTemMode(StatusUpdateService))
            {
                return;
            }

            //Lock instrument
            if (!InstrumentLockService.IsLocked())
            {
                InstrumentLockService.LockStateChanged += OnLockStateChanged;
            }

            // A lock is requested even if the instrument was already locked; a null token skips
            // both the unlock and the handler removal.
            var token = InstrumentLockService.Lock(nameof(MicroscopeOpticsService));

            try
            {
                StatusUpdateService?.ReportStatus(true, "Setting optics..");
                // The finally block releases the lock even if SetOptics throws, in which case the
                // exception propagates and "Ready!" is not reported.
                TaskExecutionServiceProxy.SetOptics(currentSettings.Optics, 4);
            }
            finally
            {
                //Unlock instrument
                if (token != null)
                {
                    InstrumentLockService.Unlock(ref token);
                    InstrumentLockService.LockStateChanged -= OnLockStateChanged;
                }
            }

            StatusUpdateService?.ReportStatus("Ready!");
        }

        #endregion Private Methods

        #region Events

        /// <summary>
        /// Reports the lock state after the change: true while locked, false once the lock has been
        /// released.
        /// </summary>
        protected void OnLockStateChanged(object sender, EventArgs e)
        {
            OnOpticsSetToMicroscope(InstrumentLockService.IsLocked());
        }

        protected virtual void OnOpticsGotFromMicroscope()
        {
            OpticsGotFromMicroscope?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnOpticsSetToMicroscope(bool e)
        {
            OpticsSetToMicroscope?.Invoke(this, e);
        }

        #endregion Events
    }
}
