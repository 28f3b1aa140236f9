/*
 * Adapts the instrument's reduced-area scan object to the SAL scan interfaces: scan area,
 * resolution, color depth, dwell time, external scan sync and beam drift correction parameters.
 * The constructor builds all object-model wrappers from one beam scanning object name, and each
 * public member forwards to one of them. Most members turn failures into SALBeamsException, except
 * where a bad value is mapped to ArgumentOutOfRangeException. The two change events are relayed
 * from the inner OMReducedAreaScanSettings, which is subscribed to only while this object has at
 * least one handler.
 */
namespace Rendario.Applications.SAL.Beams
{
    using System;
    using System.Windows;
    using Rendario.Applications.SAL.Infrastructure;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Rendario.Common.Quantities;
    using Rendario.XT.Instrument.gen;
    using ScanResolution = Rendario.Applications.SAL.ScanResolution;
    using Rendario.Common.Types;

    /// <summary>The reduced area scan settings base.</summary>
    internal abstract class ReducedAreaScanSettingsBase : IReducedAreaScanSettings, IScanSettings, IBeamDriftCorrectionParameters
    {
        /// <summary>The reduced area scan settings.</summary>
        private readonly OMReducedAreaScanSettings reducedAreaScanSettings;

        /// <summary>The dwell time.</summary>
        private readonly IDwellTime dwellTime;

        /// <summary>The platform supported color depths.</summary>
        private readonly IList<int> platformSupportedColorDepths;

        /// <summary>The external scan sync enabled.</summary>
        private readonly IExternalScanSyncEnabled externalScanSyncEnabled;

        /// <summary>The beam drift correction parameters.</summary>
        private readonly OMObjectBeamDriftCorrectionParameters beamDriftCorrectionParameters;

        /// <summary>Initializes a new instance of the <see cref="ReducedAreaScanSettingsBase"/> class.</summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="beamScanningObjectName">The name of the object e.g Electron Beam.</param>
        /// <param name="platformSupportedColorDepths">The platform supported color depths.</param>
        protected ReducedAreaScanSettingsBase(
            ISessionInformation sessionInfo,
            string beamScanningObjectName,
            IList<int> platformSupportedColorDepths)
        {
            // Object names are built by appending to the beam scanning object name, e.g. "Electron
            // Beam" gives "Electron Beam.ReducedAreaSettings".
            var reducedAreaScanSettingsIdentification = string.Format(
                "{0}.{1}",
                beamScanningObjectName,
                "ReducedAreaSettings");

            this.reducedAreaScanSettings = new OMReducedAreaScanSettings(sessionInfo, reducedAreaScanSettingsIdentification);

            // The drift correction parameters use the same object name as the reduced area
            // settings, so both wrappers address the same object-model object.
            this.beamDriftCorrectionParameters = new OMObjectBeamDriftCorrectionParameters(sessionInfo, reducedAreaScanSettingsIdentification);

            // Dwell time and external scan sync are children one level below ReducedAreaSettings,
            // e.g. "Electron Beam.ReducedAreaSettings.DwellTime".
            var dwellTimeIdentification = string.Format(
                "{0}.{1}",
                beamScanningObjectName,
                "ReducedAreaSettings.DwellTime");

            this.dwellTime = new DwellTime(sessionInfo, dwellTimeIdentification);

            // The list is kept by reference and consulted only when ColorDepth is set.
            this.platformSupportedColorDepths = platformSupportedColorDepths;

            var externalScanSyncEnabledIdentification = string.Format(
                                "{0}.{1}",
                                beamScanningObjectName,
                                "ReducedAreaSettings.ExternalScanSyncEnabled");

            this.externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, externalScanSyncEnabledIdentification);
        }

        #region IReducedAreaScanSettings

        /// <summary>Gets the dwell time.</summary>
        public IDwellTime DwellTime
        {
            get
            {
                return this.dwellTime;
            }
        }

        /// <summary>Gets the external scan sync enabled.</summary>
        public IExternalScanSyncEnabled ExternalScanSyncEnabled
        {
            get
            {
                return this.externalScanSyncEnabled;
            }
        }

        /// <summary>Sets the scan area.</summary>
        /// <param name="topLeftLocation">The top left location.</param>
        /// <param name="size">The size.</param>
        /// <exception cref="SALBeamsException">Cannot get object from object model.</exception>
        public virtual void SetScanArea(Point topLeftLocation, Size size)
        {
            try
            {
                // This overload goes through OMReducedAreaScanSettings.SetArea(Point, Size), which
                // adds half a pixel to X and to the negated Y and derives the far edges from the
                // size; the Rect overload below passes the edges through unchanged.
                this.reducedAreaScanSettings.SetArea(topLeftLocation, size);
            }
            catch (Exception ex)
            {
                // Any failure, including a failed cast of the object-model object, is wrapped so
                // callers see a SALBeamsException.
                throw new SALBeamsException("Cannot set reduced area scan settings", ex);
            }
        }

        /// <summary>Sets the scan area as a percentage of a full frame.</summary>
        /// <param name="imageRectangleInPercent">The area as a percentage.</param>
        public virtual void SetScanArea(Rect imageRectangleInPercent)
        {
            try
            {
                // Left, Right, Top and Bottom are sent as the four edges with no offset or flip,
                // so the rectangle must already be in the object model's position units.
                this.reducedAreaScanSettings.SetArea(imageRectangleInPercent);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot set reduced area scan settings", ex);
            }
        }

        /// <summary>Gets the scan area.</summary>
        public virtual Rect ScanArea
        {
            get
            {
                double left, right, top, bottom;
                this.GetScanArea(out left, out right, out top, out bottom);

                // Edges become a Rect by difference, e.g. left 0.2, right 0.7, top 0.1, bottom 0.4
                // give a Rect at (0.2, 0.1) of size 0.5 by 0.3; if right is below left or bottom
                // below top, the Rect constructor throws ArgumentException for the negative size.
                var width = right - left;
                var height = bottom - top;

                return new Rect(left, top, width, height);
            }
        }

        /// <summary>Gets the area as a percentage.</summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="top">The top.</param>
        /// <param name="bottom">The bottom.</param>
        public virtual void GetScanArea(out double left, out double right, out double top, out double bottom)
        {
            try
            {
                // The out parameters are assigned only by this call; on failure the method throws,
                // so a caller never reads unassigned values.
                this.reducedAreaScanSettings.GetArea(out left, out right, out top, out bottom);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot get reduced area scan settings", ex);
            }
        }

        /// <summary>Gets the scan resolution.</summary>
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
                    // The current color depth is read back first so that only width and height
                    // change; this costs one extra object-model call before the write.
                    this.reducedAreaScanSettings.SetResolution(value.Width, value.Height, this.reducedAreaScanSettings.GetColordepth());
                }
                catch (ArgumentException e)
                {
                    // An unsupported resolution is recognised only by the exception text, so this
                    // match depends on that exact message; any other ArgumentException is rethrown
                    // with its original stack.
                    if (e.Message.Contains("no appropriate index was found"))
                    {
                        throw new ArgumentOutOfRangeException("Resolution not in the list of supported resolutions.", e);
                    }

                    throw;
                }
                catch (COMException e)
                {
                    // Only COM failures are wrapped here; other exception types pass through
                    // unchanged.
                    throw new SALBeamsException("Cannot set reduced area scan resolution.", e);
                }
            }
        }

        /// <summary>Gets or sets the color depth.</summary>
        /// <exception cref="SALBeamsException">Cannot set reduced area scan resolution.</exception>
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
                    // Check if the supplied value is valid
                    if (!this.platformSupportedColorDepths.Contains(value))
                    {
                        // This exception is not caught by the COMException handler below, so it
                        // reaches the caller as is, and no object-model call is made for an
                        // unlisted depth.
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }

                    // SetColorDepth reads the current width and height and writes them back with
                    // the new depth, so the resolution stays the same.
                    this.reducedAreaScanSettings.SetColorDepth(value);
                }
                catch (COMException ex)
                {
                    // The instrument can still reject a depth the platform list allows; a COM
                    // error whose message contains "Depth shall be" is reported as the same
                    // out-of-range error, and any other COM error is wrapped.
                    if (ex.Message.Contains("Depth shall be"))
                    {
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }

                    throw new SALBeamsException("Cannot set reduced area scan resolution.", ex);
                }
            }
        }

        /// <summary>Called when the scan resolution changes.</summary>
        private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add
            {
                // The inner event is subscribed only when the first handler arrives, so the inner
                // wrapper holds no reference back to this object while nobody listens.
                if (this.scanResolutionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanResolutionChanged += this.reducedAreaScanSettings_ScanResolutionChanged;
                }

                this.scanResolutionChanged += value;
            }

            remove
            {
                this.scanResolutionChanged -= value;
                // Once the last handler is removed the delegate becomes null, which unhooks this
                // object from the inner event; adding a handler later hooks it again.
                if (this.scanResolutionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanResolutionChanged -= this.reducedAreaScanSettings_ScanResolutionChanged;
                }
            }
        }

        /// <summary>Called when the scan resolution has changed.</summary>
        private void reducedAreaScanSettings_ScanResolutionChanged(object sender, ScanResolutionChangedEventArgs e)
        {
            // The inner event args are forwarded unchanged, but the sender becomes this object
            // instead of the inner wrapper.
            this.OnScanResolutionChanged(e);
        }

        /// <summary>Raises the scan resolution changed event.</summary>
        /// <param name="args">The new value.</param>
        private void OnScanResolutionChanged(ScanResolutionChangedEventArgs args)
        {
            // Copying the delegate to a local means a handler removed on another thread cannot
            // leave a null field between the check and the call.
            var handler = this.scanResolutionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion

        #region IBeamDriftCorrectionParameters

        /// <summary>Gets the time offset.</summary>
        public Time TimeOffset
        {
            get
            {
                try
                {
                    // The object model's offset is a plain double, read as a Time in the base unit
                    // with no SI prefix; SetXYParams converts back the same way.
                    return new Time(this.beamDriftCorrectionParameters.GetTimeOffset(), SIPrefix.none);
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the TimeOffset.", ex);
                }
            }
        }

        /// <summary>Gets the drift correction parameters axis value X.</summary>
        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get
            {
                try
                {
                    return this.beamDriftCorrectionParameters.GetXParams();
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of X.", ex);
                }
            }
        }

        /// <summary>Gets the drift correction parameters axis value Y.</summary>
        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get
            {
                try
                {
                    return this.beamDriftCorrectionParameters.GetYParams();
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of Y", ex);
                }
            }
        }

        /// <summary>The set x y params.</summary>
        /// <param name="timeOffset">The time offset.</param>
        /// <param name="valueX">The value x.</param>
        /// <param name="valueY">The value Y.</param>
        public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
            try
            {
                // timeOffset is converted to the base unit with no prefix, matching how TimeOffset
                // reads it.
                this.beamDriftCorrectionParameters.SetXYParams(timeOffset.GetValue(SIPrefix.none), valueX, valueY);
            }
            catch (Exception ex)
            {
                throw new SALBeamsException("Cannot set the Drift correction XY axis parameters.", ex);
            }
        }
        #endregion

        #region Implementation of IReducedAreaScanSettingsBase

        /// <summary>Occurs when [scan area position changed].</summary>
        private event EventHandler<ScanAreaPositionChangedEventArgs> scanAreaPositionChanged;

        public event EventHandler<ScanAreaPositionChangedEventArgs> ScanAreaPositionChanged
        {
            add
            {
                // Same lazy subscription as ScanResolutionChanged: the inner position event is
                // hooked on the first handler and unhooked in remove once none are left.
                if (this.scanAreaPositionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanAreaPositionChanged += this.reducedAreaScanSettings_PositionChanged;
                }

                this.scanAreaPositionChanged += value;
            }

            remove
            {
                this.scanAreaPositionChanged -= value;
                if (this.scanAreaPositionChanged == null)
                {
                    this.reducedAreaScanSettings.ScanAreaPositionChanged -= this.reducedAreaScanSettings_PositionChanged;
                }
            }
        }

        private void reducedAreaScanSettings_PositionChanged(object sender, ScanAreaPositionChangedEventArgs e)
        {
            // The inner wrapper builds the RectDouble from left, top, right minus left and bottom
            // minus top; the args pass through unchanged with this object as sender.
            this.OnScanAreaPositionChanged(e);
        }

        private void OnScanAreaPositionChanged(ScanAreaPositionChangedEventArgs args)
        {
            var handler = this.scanAreaPositionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion
    }
}
