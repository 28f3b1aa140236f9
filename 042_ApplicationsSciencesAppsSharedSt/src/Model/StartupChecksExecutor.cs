/*
 * Base for an application's set of startup checks; it feeds checks to a runner and turns the
 * runner's outcome into a single ChecksPassed event. LoadStartupChecks registers eight shared
 * checks and then lets the subclass add its own checks and dependencies through AddStartupCheck
 * and AddDependency. A run goes either synchronously through ExecuteStartupChecks or in the
 * background through ExecuteStartupChecksInParallel, which learns the result from the runner's
 * ChecksCompleted event. Per-check results and progress come straight from the runner through the
 * forwarded events, and reset and trial activation are passed through as well.
 */
using System;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.ApplicationChecks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model
{
    public abstract class StartupChecksExecutor : IExecutorChecks
    {
        private ApplicationType ApplicationType { get; }

        private IStartupChecksRunner StartupChecksRunner { get; }

        private IFolderBrowserRequestService FolderBrowserRequestService { get; }

        protected IMicroscopeService MicroscopeService { get; }

        protected IDirectoryAccessChecker DirectoryAccessChecker { get; }

        protected IConfigHelper ConfigHelper { get; }

        protected IProcessHelper ProcessHelper { get; }

        protected ICalibrationService CalibrationService { get; }

        protected IMicroscopeImagingContextProxy MicroscopeImagingContextProxy { get; }

        protected IAllowedCamerasHelper AllowedCamerasHelper { get; }

        private IOmpInstrumentProvider OmpInstrumentProvider { get; }

        public event EventHandler ChecksPassed;

        // These events are delegated through to the startup checks runner.
        public event EventHandler<StartupCheckEventArgs> CheckExecuted
        {
            // Subscribers are attached to the runner itself, so they receive whatever sender the
            // runner supplies rather than this executor.
            add { StartupChecksRunner.CheckExecuted += value; }
            remove { StartupChecksRunner.CheckExecuted -= value; }
        }
        public event EventHandler<StartupCheckProgressEventArgs> CheckProgressChanged
        {
            add { StartupChecksRunner.CheckProgressChanged += value; }
            remove { StartupChecksRunner.CheckProgressChanged -= value; }
        }

        protected StartupChecksExecutor(IFolderBrowserRequestService folderBrowserRequestService,
                                        IStartupChecksRunner startupChecksRunner, 
                                        ApplicationType applicationType,
                                        IMicroscopeService microscopeService, 
                                        IDirectoryAccessChecker directoryAccessChecker, 
                                        IConfigHelper configHelper,
                                        IProcessHelper processHelper, 
                                        ICalibrationService calibrationService,
                                        IMicroscopeImagingContextProxy microscopeImagingContextProxy, 
                                        IAllowedCamerasHelper allowedCamerasHelper, 
                                        IOmpInstrumentProvider ompInstrumentProvider)
        {
            // Every injected service is null-checked here, so a missing dependency fails at
            // construction rather than when a check is created or run; applicationType is a value
            // and is stored as given.
            FolderBrowserRequestService = folderBrowserRequestService.ThrowWhenNull(nameof(folderBrowserRequestService));
            StartupChecksRunner = startupChecksRunner.ThrowWhenNull(nameof(startupChecksRunner));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            DirectoryAccessChecker = directoryAccessChecker.ThrowWhenNull(nameof(directoryAccessChecker));
            ConfigHelper = configHelper.ThrowWhenNull(nameof(configHelper));
            ProcessHelper = processHelper.ThrowWhenNull(nameof(processHelper));
            CalibrationService = calibrationService.ThrowWhenNull(nameof(calibrationService));
            MicroscopeImagingContextProxy = microscopeImagingContextProxy.ThrowWhenNull(nameof(microscopeImagingContextProxy));
            AllowedCamerasHelper = allowedCamerasHelper.ThrowWhenNull(nameof(allowedCamerasHelper));
            OmpInstrumentProvider = ompInstrumentProvider.ThrowWhenNull(nameof(ompInstrumentProvider));
            ApplicationType = applicationType;
        }

        public void LoadStartupChecks()
        {
            // The shared checks are registered in this order before the application-specific ones
            // from LoadStartupChecksList, and several of them receive services held by this base
            // class.
            AddStartupCheck(new ConflictingApplicationsCheck());
            AddStartupCheck(new CurrentApplicationNotRunningCheck(ProcessHelper));
            AddStartupCheck(new VersionCompatibilityCheck(MicroscopeService, ApplicationType));
            AddStartupCheck(new InstrumentServerCompatibilityCheck(OmpInstrumentProvider));
            AddStartupCheck(new InstrumentStateCheck());
            AddStartupCheck(new CalibrationsCheck(MicroscopeService, CalibrationService, MicroscopeImagingContextProxy, AllowedCamerasHelper));
            AddStartupCheck(new RootStoragePathCheckWpf(MicroscopeService, DirectoryAccessChecker, FolderBrowserRequestService));
            AddStartupCheck(new EnergyFilterCheck());
            LoadStartupChecksList();
        }

        /// <summary>
        /// Each application implements this to add its own checks and dependencies. It runs after
        /// the shared checks are registered, so those checks already exist when it runs.
        /// </summary>
        protected abstract void LoadStartupChecksList();

        public bool ExecuteStartupChecks()
        {
            // Blocks until the runner finishes. ChecksPassed is raised only on true, so after a
            // failed run the outcome reaches the caller only through the return value and the
            // per-check events.
            var checksPassed = StartupChecksRunner.RunStartupChecks();
            if (checksPassed)
            {
                OnChecksPassed();
            }
            return checksPassed;
        }

        public void ExecuteStartupChecksInParallel()
        {
            // The handler is attached before the run starts, so a completion reported during
            // RunStartupChecksInParallel is not missed.
            StartupChecksRunner.ChecksCompleted += StartupChecksRunner_OnChecksCompleted;
            StartupChecksRunner.RunStartupChecksInParallel();
        }

        private void StartupChecksRunner_OnChecksCompleted(object sender, bool e)
        {
            // Detaching first makes the handler one-shot. Each parallel run adds it once, so
            // repeated runs, for example after a retry, do not stack handlers that would raise
            // ChecksPassed several times; a false result raises nothing.
            StartupChecksRunner.ChecksCompleted -= StartupChecksRunner_OnChecksCompleted;
            if (e)
            {
                OnChecksPassed();
            }
        }

        public void ResetAll()
        {
            StartupChecksRunner.ResetAll();
        }

        public void ActivateTrial()
        {
            StartupChecksRunner.ActivateTrial();
        }

        protected void AddStartupCheck(IStartupCheck startupCheck)
        {
            // Null is rejected here, before the runner sees it.
            if (startupCheck == null)
            {
                throw new ArgumentNullException(nameof(startupCheck));
            }

            StartupChecksRunner.AddStartupCheck(startupCheck);
        }

        protected void AddDependency(Type check, Type dependingOnCheck)
        {
            // The types are passed on unchecked; how a dependency affects ordering or skipping is
            // decided by the runner.
            StartupChecksRunner.AddDependency(check, dependingOnCheck);
        }

        protected virtual void OnChecksPassed()
        {
            // A subclass that overrides this must call the base to keep the event raised; with no
            // subscribers, the null-conditional call does nothing.
            ChecksPassed?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
