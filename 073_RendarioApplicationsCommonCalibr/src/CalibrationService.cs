/*
 * Hands out calibration objects: either newly built defaults or those of a service injected
 * through SetCalibrationService, which then takes over every property. Defaults that use the
 * calibration server share one static ServerCalibrationsAccessor. That accessor is created lazily
 * under a lock and rebuilt when its connection is found lost, and ForceRelease disposes it so that
 * the next access reconnects. The BeamRadius, StemDetector and BetaEucentric defaults are built
 * without the accessor.
 */
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Extensions;
using g = Rendario.Applications.Common.CalibrationsAccess.Resources;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public sealed class CalibrationService : ICalibrationService
    {
        /// <summary>
        /// Shared by all instances and read or replaced only under SyncLock.
        /// </summary>
        private static ServerCalibrationsAccessor _accessor;
        /// <summary>
        /// When set, every property returns this service's calibration instead of building a
        /// default.
        /// </summary>
        private static ICalibrationService _injectedCalibrationService;

        private static readonly LogMessage _log = new LogMessage("JalsaFenCommon.OMP", typeof(CalibrationService));

        private static object SyncLock { get; } = new object();


        /// <summary>
        /// Returns the shared accessor while it still reports a connection; otherwise it disposes
        /// the stale one, logs a warning and creates a new one. All of this runs under SyncLock, so
        /// concurrent callers receive the same instance.
        /// </summary>
        private static ServerCalibrationsAccessor Accessor
        {
            get
            {
                lock (SyncLock)
                {
                    if ((_accessor != null) && IsAccessorStillConnected())
                    {
                        return _accessor;
                    }

                    if (_accessor != null)
                    {
                        _log.Developer2.Warning(g.Strings.string_CalRecreatingConnection.FormatInvariant("calgetter.exe"));
                        _accessor.Dispose();
                        _accessor = null;
                    }
                    
                    _accessor = new ServerCalibrationsAccessor();
                    return _accessor;
                }
            }
        }

        /// <summary>
        /// False when there is no accessor or no server object; a CalibrationsAccessException while
        /// querying the connection is logged and also gives false, but other exceptions reach the
        /// caller.
        /// </summary>
        private static bool IsAccessorStillConnected()
        {
            try
            {
                return _accessor?.ServerCalibrations?.IsConnected ?? false;
            }
            catch (CalibrationsAccessException cae)
            {
                _log.Developer2.Error(cae.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces the CalibrationService with an instance of a class that implemented the ICalibrationService interface
        /// </summary>
        /// <param name="calibrationService"></param>
        public static void SetCalibrationService(ICalibrationService calibrationService)
        {
            // Static and taken without the lock, so it affects every CalibrationService at once;
            // passing null restores the default objects.
            _injectedCalibrationService = calibrationService;
        }

        /// <summary>
        /// Kill the singleton instance of calibrations
        /// Typically, clients don't need this. The resource release is 
        /// Deterministic from .NET standpoint. In CCD, the underlying
        /// DLL is not released until the garbage collector does the job,
        /// thus processes like DXIF can't restart as CCD holds some
        /// interop objects.
        /// </summary>
        public static void ForceRelease()
        {
            lock (SyncLock)
            {
                // Uses the same lock as Accessor, so a release cannot interleave with a
                // reconnection; the next Accessor access opens a fresh connection.
                _accessor?.Dispose();
                _accessor = null;
            }
        }

        public IBeamRadiusCalibration BeamRadiusCalibration
        {
            get
            {
                // Each access builds a new object; nothing is cached.
                if (_injectedCalibrationService == null)
                {
                    return new BeamRadiusCalibration();
                }
                
                // An injected service that returns null for this calibration is reported as
                // CalibrationsAccessException instead of passing null on.
                ThrowIfMissing(_injectedCalibrationService.BeamRadiusCalibration);
                return _injectedCalibrationService.BeamRadiusCalibration;
            }
        }

        public ICameraCalibration CameraCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    // Going through Accessor may first replace the shared connection.
                    return new CameraCalibration(Accessor.ServerCalibrations);
                }

                ThrowIfMissing(_injectedCalibrationService.CameraCalibration);
                return _injectedCalibrationService.CameraCalibration;
            }
        }

        public IAutofocusCalibration AutofocusCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    return new AutofocusCalibration(Accessor.ServerCalibrations);
                }

                ThrowIfMissing(_injectedCalibrationService.AutofocusCalibration);
                return _injectedCalibrationService.AutofocusCalibration;
            }
        }

        public IBasicCalibration BasicCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    // The CameraCalibration it receives comes from the property above, so both
                    // objects use the same shared accessor.
                    return new BasicCalibration(Accessor.ServerCalibrations, CameraCalibration);
                }

                ThrowIfMissing(_injectedCalibrationService.BasicCalibration);
                return _injectedCalibrationService.BasicCalibration;
            }
        }

        public ISTEMCalibration STEMCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    return new STEMCalibration(Accessor.ServerCalibrations);
                }

                ThrowIfMissing(_injectedCalibrationService.STEMCalibration);
                return _injectedCalibrationService.STEMCalibration;
            }
        }

        public IStemFocusCalibration StemFocusCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    return new StemFocusCalibration(Accessor.ServerCalibrations);
                }

                ThrowIfMissing(_injectedCalibrationService.StemFocusCalibration);
                return _injectedCalibrationService.StemFocusCalibration;
            }
        }

        public IStemDetectorCalibration StemDetectorCalibration 
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    return new StemDetectorCalibration();
                }

                ThrowIfMissing(_injectedCalibrationService.StemDetectorCalibration);
                return _injectedCalibrationService.StemDetectorCalibration;
            }
        }

        public IBetaEucentricCalibration BetaEucentricCalibration
        {
            get
            {
                if (_injectedCalibrationService == null)
                {
                    return new BetaEucentricCalibration();
                }

                ThrowIfMissing(_injectedCalibrationService.BetaEucentricCalibration);
                return _injectedCalibrationService.BetaEucentricCalibration;
            }
        }

        public void Refresh()
        {
            // Does nothing when no service has been injected.
            _injectedCalibrationService?.Refresh();
        }

        private static void ThrowIfMissing<T>(T calibration) where T : class
        {
            if (calibration == null)
            {
                // The type name of T tells which calibration was missing, and an inner
                // NullReferenceException is attached.
                throw new CalibrationsAccessException("Missing calibration " + typeof(T).Name + " on the injected calibrations.", new System.NullReferenceException());
            }
        }
    }
}
