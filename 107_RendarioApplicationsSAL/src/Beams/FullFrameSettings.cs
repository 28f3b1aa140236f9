/*
 * Holds the full-frame scan settings of one beam: the constructor derives the dwell-time and
 * external-sync object names from the scanning object name, and the resolution setter validates
 * against a list read from the offline configuration for the beam type. Setting a new resolution
 * raises ScanResolutionChanged; color depth is limited to a single value, and the timing and
 * drift-correction properties return fresh default objects.
 */
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Beams
{
    internal class FullFrameSettings : IFullFrameSettings
    {
        private const string FullFrameSettingsObjectModelName = "FullFrameSettings";
        private const string DwellTimeObjectModelName = "DwellTime";
        private const string ExternalScanSyncEnabledObjectModelName = "ExternalScanSyncEnabled";
        private System.Windows.Rect scanArea;
        /// <summary>
        /// Starting resolution; it is not checked against Resolutions, so it need not appear in the
        /// configured list.
        /// </summary>
        private ScanResolution resolution = new ScanResolution(1024, 884);
        private int colorDepth = 8;
        readonly BeamType beamtype;
        readonly IDwellTime dwellTime;
        readonly IExternalScanSyncEnabled externalScanSyncEnabled;

        public FullFrameSettings(Infrastructure.ISessionInformation sessionInfo, string beamScanningObjectName, BeamType beamType)
        {
            beamtype = beamType;

            // Child names are dotted paths, e.g. a scanning name "Beam.Scanning" gives
            // "Beam.Scanning.DwellTime".
            string dwellTimeName = string.Format("{0}.{1}", beamScanningObjectName, DwellTimeObjectModelName);
            dwellTime = new DwellTime(sessionInfo, dwellTimeName);

            string externalScanSyncEnabledName = string.Format("{0}.{1}", beamScanningObjectName, ExternalScanSyncEnabledObjectModelName);
            externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, externalScanSyncEnabledName);
        }

        public IDwellTime DwellTime
        { get { return this.dwellTime; } }

        public IExternalScanSyncEnabled ExternalScanSyncEnabled
        { get { return this.externalScanSyncEnabled; } }

        public System.Windows.Rect ScanArea
        {
            get { return scanArea; }
        }

        public ScanResolution Resolution
        {
            get { return resolution; }
            set
            {
                // Resolutions is read fresh from the configuration on each set, and any lookup
                // failure there surfaces as a SALBeamsException before the new value is
                // considered.
                if (!Resolutions.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("Given resolution is not in the acceptable list of resolutions.");
                }
                // Assigning the current value again is a no-op, so listeners hear only real
                // changes.
                if (!resolution.Equals(value))
                {
                    resolution = value;
                    OnScanResolutionChanged(resolution);
                }
            }
        }

        public int ColorDepth
        {
            get
            {
                return colorDepth;
            }
            set
            {
                // Any value other than 8 throws and leaves colorDepth unchanged.
                if (value != 8) // Only 8 bits supported in this platform
                {
                    throw new ArgumentOutOfRangeException(value + " not a platform supported color depth.");
                }
                colorDepth = value;
            }
        }

        public Time TimeOffset
        {
            get
            {
                // Each read returns a new default Time, just as XParams and YParams return new
                // default parameter objects.
                return new Time();
            }
        }

        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get { return new DcmDriftCorrectionParametersSingleAxis(); }
        }

        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get { return new DcmDriftCorrectionParametersSingleAxis(); }
        }

        private IList<ScanResolution> DoGetResolutions()
        {
            // Beam types other than Electron and Ion, such as Ir, fall through to an empty list,
            // so every Resolution assignment for them throws ArgumentOutOfRangeException.
            switch (this.beamtype)
            {
                case BeamType.Electron:
                    return Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamResolutions;
                case BeamType.Ion:
                    return Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamResolutions;
            }
            return new List<ScanResolution>();
        }

        public IList<ScanResolution> Resolutions
        {
            get
            {
                try
                {
                    // Any exception from the configuration lookup is logged wrapped in
                    // SALBeamsException and the wrapper is rethrown, so callers see only that
                    // type.
                    return DoGetResolutions();
                }
                catch (Exception ex)
                {
                    SALBeamsException sx = new SALBeamsException("Cannot get scan resolutions", ex);
                    SalLogger.LogException(sx, "");
                    throw sx;
                }
            }
        }
        
        public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged;

        protected void OnScanResolutionChanged(ScanResolution newValue)
        {
            // Raised synchronously on the setter's thread after resolution already holds the new
            // value.
            if (ScanResolutionChanged != null)
            {
                ScanResolutionChanged(this, new ScanResolutionChangedEventArgs(newValue));
            }
        }

        public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
        }
    }
}
