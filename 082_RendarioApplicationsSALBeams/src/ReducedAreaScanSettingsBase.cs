/*
 * Reduced-area scan settings built on object-model objects under a beam scanning object name. The
 * constructor derives child names from that name and creates wrappers for the area settings, drift
 * correction parameters, dwell time and external scan sync. Area, resolution and color depth go to
 * the area wrapper; drift-correction members go to the parameters wrapper. Failures are turned
 * into SALBeamsException or ArgumentOutOfRangeException. Two events are relayed from the area
 * wrapper, which is attached only while this object has subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System.Windows;
using SIPrefix = Rendario.Common.Types.SIPrefix;

namespace Rendario.Applications.SAL.Beams
{
    abstract class ReducedAreaScanSettingsBase : IReducedAreaScanSettings
    {
        /// <summary>
        /// Wraps "&lt;beamScanningObjectName&gt;.ReducedAreaSettings"; the area, resolution, color
        /// depth and both relayed events go through it.
        /// </summary>
        private readonly OMReducedAreaScanSettings reducedAreaScanSettings;
        private readonly IDwellTime dwellTime;
        /// <summary>
        /// Held as given by the caller and consulted only when ColorDepth is set.
        /// </summary>
        private readonly IList<int> platformSupportedColorDepths;
        private readonly IExternalScanSyncEnabled externalScanSyncEnabled;
        private readonly OMObjectBeamDriftCorrectionParameters beamDriftCorrectionParameters;

        protected ReducedAreaScanSettingsBase(ISessionInformation sessionInfo, string beamScanningObjectName, IList<int> platformSupportedColorDepths)
        {
            // A beamScanningObjectName of "Scan" gives "Scan.ReducedAreaSettings".
            string objectName = string.Format("{0}.{1}", beamScanningObjectName, "ReducedAreaSettings");
            this.reducedAreaScanSettings = new OMReducedAreaScanSettings(sessionInfo, objectName);

            // Uses the same name as the area wrapper, so both address one object-model object. It
            // must be created before objectName is reassigned below.
            this.beamDriftCorrectionParameters = new OMObjectBeamDriftCorrectionParameters(sessionInfo, objectName);

            // For "Scan" this gives "Scan.ReducedAreaSettings.DwellTime"; the sync flag below
            // follows the same pattern.
            objectName = string.Format("{0}.{1}", beamScanningObjectName, "ReducedAreaSettings.DwellTime");
            this.dwellTime = new DwellTime(sessionInfo, objectName);

            this.platformSupportedColorDepths = platformSupportedColorDepths;

            objectName = string.Format("{0}.{1}", beamScanningObjectName, "ReducedAreaSettings.ExternalScanSyncEnabled");
            this.externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, objectName);
        }

        public IDwellTime DwellTime
        {
            get
            {
                return this.dwellTime;
            }
        }

        public IExternalScanSyncEnabled ExternalScanSyncEnabled
        {
            get { return this.externalScanSyncEnabled; }
        }

        /// <summary>
        /// Any failure from the area wrapper is rethrown as SALBeamsException, with the original as
        /// the inner exception.
        /// </summary>
        public virtual void SetScanArea(Point topLeftLocation, Size size)
        {
            try
            {
                this.reducedAreaScanSettings.SetArea(topLeftLocation, size);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot set reduced area scan settings", ex);
            }
        }

        /// <summary>
        /// Top left Y is located on TOP
        /// </summary>
        public virtual void SetScanArea(Rect imageRectangleInPercent)
        {
            try
            {
                // The rectangle is forwarded unchanged, so its values must already be percentages
                // of the image.
                this.reducedAreaScanSettings.SetArea(imageRectangleInPercent);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot set reduced area scan settings", ex);
            }
        }

        public virtual Rect ScanArea
        {
            get
            {
                double left;
                double right;
                double top;
                double bottom;

                // Goes through the virtual GetScanArea, so an override there also changes this
                // result, and its failures arrive as SALBeamsException.
                this.GetScanArea(out left, out right, out top, out bottom);

                // Edges become a size: left 0.25, right 0.75, top 0.1 and bottom 0.6 give
                // Rect(0.25, 0.1, 0.5, 0.5). A right below left would make the Rect constructor
                // throw ArgumentException for the negative width.
                double width = right - left;
                double height = bottom - top;

                return new Rect(left, top, width, height);
            }
        }

        public virtual void GetScanArea(out double left, out double right, out double top, out double bottom)
        {
            try
            {
                // The out values are meaningful only when this call returns; on failure a
                // SALBeamsException wrapping the original is thrown.
                this.reducedAreaScanSettings.GetArea(out left, out right, out top, out bottom);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot get reduced area scan settings", ex);
            }
        }

        public virtual ScanResolution Resolution
        {
            get
            {
                try
                {
                    return this.reducedAreaScanSettings.GetResolution();
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get reduced area scan resolution.", ex);
                }
            }
            set
            {
                try
                {
                    // SetResolution takes width, height and color depth together, so the current
                    // depth is read first and passed back unchanged. A failure in that read is
                    // handled by the same catches.
                    this.reducedAreaScanSettings.SetResolution(value.Width, value.Height, this.reducedAreaScanSettings.GetColordepth());
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException("Cannot set reduced area scan resolution.", ex);
                }
                catch (ArgumentException ex)
                {
                    // An ArgumentException whose message contains this phrase becomes an
                    // ArgumentOutOfRangeException with the original as the inner exception. Any
                    // other ArgumentException is rethrown unchanged, keeping its stack trace.
                    if (ex.Message.Contains("no appropriate index was found"))
                    {
                        throw new ArgumentOutOfRangeException("Resolution not in the list of supported resolutions.", ex);
                    }

                    throw;
                }
            }
        }

        public int ColorDepth
        {
            get
            {
                try
                {
                    return this.reducedAreaScanSettings.GetColordepth();
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get reduced area scan resolution.", ex);
                }
            }
            set
            {
                try
                {
                    // The platform list is checked before any object-model call, so an unsupported
                    // depth never reaches the wrapper. The exception thrown here is not a
                    // COMException, so the catch below leaves it alone.
                    if (!this.platformSupportedColorDepths.Contains(value))
                    {
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }

                    this.reducedAreaScanSettings.SetColorDepth(value);
                }
                catch (COMException ex)
                {
                    // A COM error whose message contains this phrase is reported as
                    // ArgumentOutOfRangeException without the original attached. Other COM errors
                    // become SALBeamsException, and non-COM exceptions pass through.
                    if (ex.Message.Contains("Depth shall be"))
                    {
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }

                    throw new SALBeamsException("Cannot set reduced area scan resolution.", ex);
                }
            }
        }

        
        /// <summary>
        /// Backing delegate for the public event. The accessors treat null as "no subscribers" when
        /// deciding whether to attach to or detach from the area wrapper.
        /// </summary>
        private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add
            {
                // Attaches to the area wrapper only for the first subscriber, so the wrapper holds
                // a single relay handler however many subscribers there are.
                if (this.scanResolutionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanResolutionChanged += reducedAreaScanSettings_ScanResolutionChanged;
                }

                this.scanResolutionChanged += value;
            }

            remove
            {
                this.scanResolutionChanged -= value;

                // Detaches from the area wrapper once the last subscriber is gone.
                if (this.scanResolutionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanResolutionChanged -= reducedAreaScanSettings_ScanResolutionChanged;
                }
            }
        }

        void reducedAreaScanSettings_ScanResolutionChanged(object sender, ScanResolutionChangedEventArgs e)
        {
            // Re-raises the wrapper's event with this object as sender and the same arguments.
            this.OnScanResolutionChanged(e);
        }

        private void OnScanResolutionChanged(ScanResolutionChangedEventArgs args)
        {
            // Copying to a local first means a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            EventHandler<ScanResolutionChangedEventArgs> handler = this.scanResolutionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public Time TimeOffset
        {
            get
            {
                try
                {
                    // The stored offset is a plain number, wrapped here as a Time with no SI
                    // prefix; SetXYParams converts it back the same way.
                    return new Time(this.beamDriftCorrectionParameters.GetTimeOffset(), SIPrefix.none);
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the TimeOffset.", ex); 
                }
            }
        }

        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get
            {
                try
                {
                   // Each read returns a new copy built from the object model, so changing its
                   // fields does not write back; use SetXYParams for that.
                   DcmDriftCorrectionParametersSingleAxis paramsX= this.beamDriftCorrectionParameters.GetXParams();
                   return paramsX;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of X.", ex);
                }
            }
        }

        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get
            {
                try
                {
                    DcmDriftCorrectionParametersSingleAxis paramsY = this.beamDriftCorrectionParameters.GetYParams();
                    return paramsY;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of Y", ex);
                }
            }
        }

        public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
            try
            {
                // The time offset and both axes are written together in one call, with the offset
                // first reduced to an unprefixed number.
                this.beamDriftCorrectionParameters.SetXYParams(timeOffset.GetValue(SIPrefix.none), valueX, valueY);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot set the Drift correction XY axis parameters.", ex);
            }
        }
    
        /// <summary>
        /// Backing delegate for position changes, managed like scanResolutionChanged: the area
        /// wrapper is attached for the first subscriber and detached after the last.
        /// </summary>
        private event EventHandler<ScanAreaPositionChangedEventArgs> scanAreaPositionChanged;

        public event EventHandler<ScanAreaPositionChangedEventArgs> ScanAreaPositionChanged
        {
            add
            {
                if (this.scanAreaPositionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanAreaPositionChanged += reducedAreaScanSettings_PositionChanged;
                }

                this.scanAreaPositionChanged += value;
            }

            remove
            {
                this.scanAreaPositionChanged -= value;

                if (this.scanAreaPositionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanAreaPositionChanged -= reducedAreaScanSettings_PositionChanged;
                }
            }
        }

        void reducedAreaScanSettings_PositionChanged(object sender, ScanAreaPositionChangedEventArgs e)
        {
            this.OnScanAreaPositionChanged(e);
        }

        private void OnScanAreaPositionChanged(ScanAreaPositionChangedEventArgs args)
        {
            EventHandler<ScanAreaPositionChangedEventArgs> handler = this.scanAreaPositionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
