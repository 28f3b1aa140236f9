using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common;


namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Definition of scan resolution for a beam.
    /// </summary>
    abstract class ReducedAreaScanSettingsBase : IReducedAreaScanSettings
    {
        #region Object Model Constants

        /// <summary>Object Model name of the scan settings object.</summary>
        private const string ReducedAreaScanSettingsObjectModelName = "ReducedAreaSettings";

        /// <summary>Object Model name of the property.</summary>
        private const string DwellTimeObjectModelName = "DwellTime";

        /// <summary>Object Model name of the property.</summary>
        private const string ExternalScanSyncEnabledObjectModelName = "ExternalScanSyncEnabled";

        #endregion

        #region Public Methods

        /// <summary>
        /// Obtains the scan area.
        /// </summary>
        /// <param name="left">Left-most point in percent of image width for the current scan area.</param>
        /// <param name="right">Right-most point in percent of image width for the current scan area.</param>
        /// <param name="top">Top-most point in percent of image height for the current scan area.</param>
        /// <param name="bottom">Bottom-most point in percent of image height for the current scan area.</param>
        public void GetScanArea(out double left, out double right, out double top, out double bottom)
        {
            left = this.scanArea.Left;
            right = this.scanArea.Right;
            top = this.scanArea.Top;
            bottom = this.scanArea.Bottom;
        }

        public System.Windows.Rect ScanArea
        {
            get { return scanArea; }
        }

        /// <summary>
        /// Sets the scan position of the scan area according to the given image rectangle.
        /// </summary>
        /// <param name="imageRectangleInPercent">The rectangle defining the scan area (in percent of the image width and height).</param>
        public void SetScanArea(System.Windows.Rect imageRectangleInPercent)
        {
            // Replaces the whole rectangle as given; the event declared below is not raised here.
            this.scanArea = imageRectangleInPercent;                        
        }

        /// <summary>
        /// Sets the scan area.
        /// </summary>
        /// <param name="topLeftLocation">The top left location of the scan area in percent of the image width and height.</param>
        /// <param name="size">The size of the scan area in percent of the image width and height.</param>
        public void SetScanArea(Point topLeftLocation, Size size)
        {
            // Size is set before X and Y so the new size sits at the given corner; Rect rejects
            // negative width or height.
            this.scanArea.Size = size;
            // The stored corner is the given location, so top-left (10, 20) is
            // kept as (10, 20) and read back that way by GetScanArea.
            this.scanArea.X = topLeftLocation.X;
            this.scanArea.Y = topLeftLocation.Y;
        }

        /// <summary>Occurs when the <see cref="ScanArea"/> position changed.</summary>
        public event EventHandler<ScanAreaPositionChangedEventArgs> ScanAreaPositionChanged;

        #endregion

        #region Private Fields

        private readonly DwellTime dwellTime;

        private readonly ExternalScanSyncEnabled externalScanSyncEnabled;

        private System.Windows.Rect scanArea;
        #endregion

        #region Readonly Properties

        #region IScanSettings interface members

        /// <summary>
        /// The currently selected DwellTime.
        /// </summary>
        public IDwellTime DwellTime { get { return this.dwellTime; } }

        /// <summary>
        /// Object to control and get information on the external scan sync.
        /// </summary>
        public IExternalScanSyncEnabled ExternalScanSyncEnabled { get { return this.externalScanSyncEnabled; } }

        /// <summary>The currently selected scan resolution.</summary>
        public ScanResolution Resolution
        {
            get
            {
                return resolution;
            }

            set
            {
                // The list is fetched from configuration on every set, and Contains uses
                // ScanResolution equality.
                if (!this.Resolutions.Contains(value))
                {
                    // An empty list, as for a beam type other than electron or ion, makes every
                    // value rejected here.
                    throw new ArgumentOutOfRangeException("Given resolution is not in the acceptable list of resolutions.");
                }

                // Setting the value already held changes nothing and raises no event.
                if (!resolution.Equals(value))
                {
                    this.resolution = value;
                    this.OnScanResolutionChanged(this.resolution);
                }
            }
        }

        /// <summary>
        /// The currently selected color depth.
        /// </summary>
        public int ColorDepth
        {
            get
            {
                return this.colorDepth;
            }

            set
            {
                // Only 8 is accepted; any other value throws and leaves the stored depth
                // unchanged.
                if (value!=8)
                {
                    throw new ArgumentOutOfRangeException(value+" not a platform supported color depth.");
                }
                this.colorDepth = value;
            }
        }

        /// <summary>Occurs when the <see cref="Resolution"/> changed.</summary>
        public event System.EventHandler<Applications.SAL.ScanResolutionChangedEventArgs> ScanResolutionChanged;

        /// <summary>
        /// Notifies clients that the <see cref="Resolution"/> has changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        protected void OnScanResolutionChanged(ScanResolution newValue)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null call.
            EventHandler<ScanResolutionChangedEventArgs> tempEvent = this.ScanResolutionChanged;
            if (tempEvent != null)
            {
                tempEvent(this, new ScanResolutionChangedEventArgs(newValue));
            }
        }

        private IList<ScanResolution> DoGetResolutions()
        {
            // Each call reads the configuration singleton again, so changes there show up in the
            // next read of Resolutions.
            switch (beamtype)
            {
                case Common.Metadata.BeamType.Electron:
                    return OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamResolutions;
                case Common.Metadata.BeamType.Ion:
                    return Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamResolutions;
                default:
                    // A beam type other than electron or ion yields a new empty list rather than
                    // an error.
                    return new List<ScanResolution>();
            }
        }

        #endregion

        /// <summary>
        /// Sets the X and Y params.
        /// </summary>
        /// <param name="timeOffset">The time offset.</param>
        /// <param name="valueX">The value X.</param>
        /// <param name="valueY">The value Y.</param>
        public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
        }

        /// <summary>Valid scan resolutions for this scan settings instance.</summary>
        public IList<Applications.SAL.ScanResolution> Resolutions
        {
            get
            {
                try
                {
                    // Any failure reading the configuration is logged and rethrown wrapped as
                    // SALBeamsException, with the cause kept as inner exception.
                    return this.DoGetResolutions();
                }
                catch (Exception exception)
                {
                    SALBeamsException newExceptionToThrow = new SALBeamsException("Cannot get scan resolutions", exception);
                    SalLogger.LogException(newExceptionToThrow,"");
                    throw newExceptionToThrow;
                }
            }
        }

        /// <summary>
        /// Gets the time offset.
        /// </summary>
        public Time TimeOffset
        {
            // A new default value is returned on each read, so nothing passed to SetXYParams is
            // ever read back.
            get { return new Time(); }
        }

        /// <summary>
        /// Gets the X params.
        /// </summary>
        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get { return new  DcmDriftCorrectionParametersSingleAxis(); }
        }

        /// <summary>
        /// Gets the Y params.
        /// </summary>
        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get { return new  DcmDriftCorrectionParametersSingleAxis(); }
        }

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Constructor for the instance of this class.
        /// </summary>
        /// <param name="sessionInfo">Object encapsulating ObjectModel interface so we can talk to the RENDARIO instrument.</param>
        /// <param name="beamScanningObjectName">Name of the beam scanning object.</param>
        /// <param name="beamType">The resolutions from the configuration are related to a specific beame</param>
        protected ReducedAreaScanSettingsBase(ISessionInformation sessionInfo, string beamScanningObjectName, Common.Metadata.BeamType beamType)
        {
            this.beamtype = beamType;
            // Child object names are built as "<scanning object>.DwellTime" and "<scanning
            // object>.ExternalScanSyncEnabled".
            string dwellTimeObjectName = string.Format("{0}.{1}", beamScanningObjectName, DwellTimeObjectModelName);
            this.dwellTime = new DwellTime(sessionInfo, dwellTimeObjectName);
            string scanSyncEnabledObjectName = string.Format("{0}.{1}", beamScanningObjectName, ExternalScanSyncEnabledObjectModelName);
            this.externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, scanSyncEnabledObjectName); 
        }

        #endregion
        #region Private Fields

        /// <summary>
        /// The default 1024 x 884 is not checked against the configured list, so Resolution may
        /// hold a value that the setter would refuse.
        /// </summary>
        private Applications.SAL.ScanResolution resolution = new Applications.SAL.ScanResolution(1024, 884);
        private int colorDepth = 8;
        private readonly Common.Metadata.BeamType beamtype;

        #endregion
    }
}
