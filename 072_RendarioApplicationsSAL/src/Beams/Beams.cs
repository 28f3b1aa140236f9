/*
 * Wraps instrument object-model nodes for beams: apertures, beam current selection, scan mode,
 * scanning resolution, ion source heating, spot mode position, drift correction parameters and
 * expected electron beam current and diameter. Each class derives from ObjectModelObject and casts
 * its OMObject to one instrument interface before reading or calling it, and many calls also log
 * what was read or called. In most methods a COMException becomes a SALBeamsException carrying the
 * original as inner exception. The instrument collections and index values are one-based, while
 * these wrappers take and return zero-based indexes. Some classes have private change callbacks
 * that turn raw instrument values into SAL types and raise events.
 */
using System;
using Rendario.Applications.SAL;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Wraps the apertures node and gives its count, zero-based access to single apertures and the
    /// date their lifetimes were last reset.
    /// </summary>
    internal class OMObjectApertures : ObjectModelObject
    {
        internal OMObjectApertures(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Give the number of possible apertures.
        /// </summary>
        internal int GetNumberOfApertures()
        {
            try
            {
                Rendario.XT.Instrument.gen.IApertures aps = (Rendario.XT.Instrument.gen.IApertures)OMObject;
                // Casting a null OMObject to an interface gives null, so the ?. and ?? make the
                // count 0 instead of throwing, and "0" is what gets logged.
                int returnValue = aps?.Count ?? 0; // Not available OM object returns 0
                LogObjectModelPropertyGet("Count", returnValue.ToString());
                return returnValue;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot get the number of apertures", e);
            }
        }

        /// <summary>
        /// Indexer, return the IAperture object with given index.
        /// </summary>
        internal Rendario.XT.Instrument.gen.IAperture this[int index]
        {
            get
            {
                // The caller's zero-based index is turned into the collection's one-based index,
                // e.g. index 0 reads item 1, and the error message reports the one-based number.
                int indexGenericInterface = index + 1;
                try
                {
                    Rendario.XT.Instrument.gen.IApertures aps = (Rendario.XT.Instrument.gen.IApertures)OMObject;
                    return aps[indexGenericInterface];
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALBeamsException(string.Format("Cannot get aperture with index {0}", indexGenericInterface), e);
                }
            }
        }

        internal DateTime GetAperturesLifetimesLastResetDate()
        {
            try
            {
                Rendario.XT.Instrument.gen.IApertures aps = (Rendario.XT.Instrument.gen.IApertures)OMObject;
                string date = aps.GetLastResetDate();
                // TryParseExact returns false on a mismatch and leaves the result at
                // DateTime.MinValue, so text that does not match the pattern comes back as
                // MinValue instead of throwing; the bool result is not checked.
                DateTime resultDate = DateTime.MinValue;
                // The pattern expects an abbreviated month name, day, comma and four-digit year,
                // then two spaces before a 12-hour hour, minutes and an AM/PM designator, all read
                // with invariant culture names.
                DateTime.TryParseExact(date, "MMM dd, yyyy  hh:mm tt", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out resultDate);

                // The parsed value is logged, not the raw text, so a failed parse shows up in the
                // log as DateTime.MinValue.
                LogObjectModelPropertyGet("AperturesLifeTimeReset", resultDate.ToString());
                return resultDate;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot get the last apertures life times reset date", e);
            }
        }

    }

    /// <summary>
    /// Object model access to the selected beam current index.
    /// </summary>
    public class OMObjectBeamCurrentIndex : ObjectModelObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectName">The object name of the OM node that has to be used</param>
        internal OMObjectBeamCurrentIndex(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Turns the zero-based index into the control item's one-based target, e.g. 2 becomes 3.
        /// There is no try/catch here, so a COMException reaches the caller unwrapped.
        /// </summary>
        internal void SetBeamCurrentIndex(int beamCurrentIndex)
        {
            int indexGenericInterface = beamCurrentIndex + 1;
            Rendario.XT.Common.gen.IControlItemInteger ci = (Rendario.XT.Common.gen.IControlItemInteger)OMObject;
            // Logged before the call, so the log entry appears even if SetTargetValue throws; the
            // call itself uses the no-wait call type.
            LogObjectModelMethodCall("SetTargetValue", indexGenericInterface.ToString());
            ci.SetTargetValue(indexGenericInterface, XT.Common.gen.enCallType.IPC_CALLTYPE_NOWAIT);
        }

        internal int GetBeamCurrentIndex()
        {
            try
            {
                Rendario.XT.Common.gen.IControlItemInteger ci = (Rendario.XT.Common.gen.IControlItemInteger)OMObject;
                int returnValue = ci.Value;
                LogObjectModelPropertyGet("Value", returnValue.ToString());

                // Converts the one-based value back to zero-based: a value of 4 gives 3, while 0
                // gives -1, which is treated as no selection.
                int result = returnValue - 1;
                if (result < 0)
                {
                    // This is a SALBeamsException, not a COMException, so the catch below lets it
                    // through unchanged.
                    throw new SALBeamsException("No beam current selected");
                }
                return result;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot get beam current index", e);
            }
        }
    }

    /// <summary>
    /// Wraps the beam currents node so its entries can be enumerated.
    /// </summary>
    internal class OMObjectBeamCurrentsList : ObjectModelObject
    {
        internal OMObjectBeamCurrentsList(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// A public GetEnumerator method lets foreach work on this object without it implementing
        /// IEnumerable. Each call logs and returns a new enumerator from the node.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            Rendario.XT.Instrument.gen.IBeamCurrents bc = (Rendario.XT.Instrument.gen.IBeamCurrents)OMObject;
            LogObjectModelMethodCall("GetEnumerator");
            return bc.GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps the beam scan mode node: converts between instrument and SAL scan modes and raises
    /// events when the mode changes.
    /// </summary>
    internal class OMObjectBeamScanMode : ObjectModelObject
    {
        public OMObjectBeamScanMode(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Convert a XT scanmode to a ScanMode
        /// </summary>
        /// <param name="instrumentScanMode"></param>
        /// <returns></returns>
        private static ScanMode ConvertToScanMode(XT.Instrument.gen.enScanMode instrumentScanMode)
        {
            // Maps each of the seven instrument scan modes to one SAL mode; Standard becomes
            // UniDirectional and Reduced becomes UniDirectionalReduced. Any other value throws.
            // The mapping must stay the exact inverse of ConvertToInstrumentScanMode so a value
            // survives a round trip.
            switch (instrumentScanMode)
            {
                case XT.Instrument.gen.enScanMode.enScanMode_StandardScanMode:
                    return ScanMode.UniDirectional;
                case XT.Instrument.gen.enScanMode.enScanMode_ReducedScanMode:
                    return ScanMode.UniDirectionalReduced;
                case XT.Instrument.gen.enScanMode.enScanMode_SquareScanMode:
                    return ScanMode.SquareScanMode;
                case XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalScanMode:
                    return ScanMode.BiDirectional;
                case XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalReducedScanMode:
                    return ScanMode.BiDirectionalReduced;
                case XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalFastScanMode:
                    return ScanMode.BiDirectionalFast;
                case XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalFastReducedScanMode:
                    return ScanMode.BiDirectionalFastReduced;
                default:
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'", instrumentScanMode.ToString()));
            }
        }

        /// <summary>
        /// Convert a ScanMode to a XT scanmode
        /// </summary>
        /// <param name="scanMode"></param>
        /// <returns></returns>
        private static XT.Instrument.gen.enScanMode ConvertToInstrumentScanMode(ScanMode scanMode)
        {
            // Inverse of ConvertToScanMode; a new ScanMode member needs a case in both switches,
            // or it throws here.
            switch (scanMode)
            {
                case ScanMode.UniDirectional:
                    return XT.Instrument.gen.enScanMode.enScanMode_StandardScanMode;
                case ScanMode.UniDirectionalReduced:
                    return XT.Instrument.gen.enScanMode.enScanMode_ReducedScanMode;
                case ScanMode.SquareScanMode:
                    return XT.Instrument.gen.enScanMode.enScanMode_SquareScanMode;
                case ScanMode.BiDirectional:
                    return XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalScanMode;
                case ScanMode.BiDirectionalReduced:
                    return XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalReducedScanMode;
                case ScanMode.BiDirectionalFast:
                    return XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalFastScanMode;
                case ScanMode.BiDirectionalFastReduced:
                    return XT.Instrument.gen.enScanMode.enScanMode_BiDirectionalFastReducedScanMode;
                default:
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'", scanMode.ToString()));
            }
        }

        #region OnBeamScanMode change callbacks

        /// <summary>
        /// Being private, this event can only be subscribed from inside this class.
        /// </summary>
        private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

        public event EventHandler<Rendario.EventArgs<ScanMode>> actualValueChanged;

        public event EventHandler<Rendario.EventArgs<ScanMode>> targetValueChanged;

        /// <summary>
        /// The event is copied to a local before the null check so a subscriber removed between
        /// check and call cannot cause a null reference. ConvertToScanMode throws on an unknown
        /// mode, so such a value surfaces as a SALBeamsException inside this callback.
        /// </summary>
        private void ObjectModelBeamScanMode_OnValueChanged(XT.Instrument.gen.enScanMode mode)
        {
            EventHandler<Rendario.EventArgs<ScanMode>> handler = actualValueChanged;
            handler?.Invoke(this, new Rendario.EventArgs<ScanMode>(ConvertToScanMode(mode)));
        }

        /// <summary>
        /// Same pattern as the actual value callback, but raises targetValueChanged.
        /// </summary>
        private void ObjectModelBeamScanMode_OnTargetValueChanged(XT.Instrument.gen.enScanMode mode)
        {
            EventHandler<Rendario.EventArgs<ScanMode>> handler = targetValueChanged;
            handler?.Invoke(this, new Rendario.EventArgs<ScanMode>(ConvertToScanMode(mode)));
        }

        private void ObjectModelBeamScanMode_OnControllableChanged(bool controllable)
        {
            EventHandler<Rendario.EventArgs<bool>> handler = controllableChanged;
            handler?.Invoke(this, new Rendario.EventArgs<bool>(controllable));
        }
        #endregion
    }

    /// <summary>
    /// Wraps the scanning node: reads and sets resolution and color depth, and restarts the scan.
    /// </summary>
    internal class OMObjectBeamScanning : ObjectModelObject
    {
        public OMObjectBeamScanning(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Provide access to SAL user's to set a resolution.
        /// </summary>
        /// <param name="sr">New scan resolution</param>
        /// <param name="colorDepth">Color depth for the resolution</param>
        public void SetResolution(ScanResolution sr, int colorDepth)
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).SetResolution(sr.Width, sr.Height, colorDepth);
            // Logged after the call, so the entry only appears when SetResolution did not throw.
            LogObjectModelMethodCall("Value", sr.ToString());
        }

        public void RestartScan()
        {
            // Any exception type is wrapped here, not only COMException as elsewhere in this file.
            try
            {
                ((Rendario.XT.Instrument.gen.IScanning)OMObject).RestartScan();
            }
            catch (Exception e)
            {
                throw new SALBeamsException(string.Format("Cannot do RestartScan"), e);
            }
        }

        public void SetColorDepth(int depth)
        {
            Rendario.XT.Instrument.gen.IScanning scanning = (Rendario.XT.Instrument.gen.IScanning)OMObject;
            // The instrument sets width, height and depth together, so the current size is read
            // first and sent back with the new depth; e.g. 1024x884 with SetColorDepth(16) sends
            // 1024, 884, 16.
            ScanResolution scanRes = GetResolution();
            scanning.SetResolution(scanRes.Width, scanRes.Height, depth);
        }

        public ScanResolution GetResolution()
        {
            // The node returns all three values; color depth is dropped here, and GetColorDepth
            // makes the same call but keeps only the depth.
            int width, height, colorDepth;
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).GetResolution(out width, out height, out colorDepth);
            ScanResolution scanRes = new ScanResolution(width, height);
            return scanRes;
        }

        public int GetColorDepth()
        {
            int width, height, depth;
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).GetResolution(out width, out height, out depth);
            return depth;
        }

        #region OnBeamScanning change callbacks
        private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        /// <summary>
        /// The depth argument is dropped; subscribers only get width and height.
        /// </summary>
        void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
        {
            OnScanResolutionChanged(new ScanResolution(Width, Height));
        }

        void OnScanResolutionChanged(ScanResolution newValue)
        {
            EventHandler<ScanResolutionChangedEventArgs> handler = scanResolutionChanged;
            handler?.Invoke(this, new ScanResolutionChangedEventArgs(newValue));
        }
        #endregion
    }

    /// <summary>
    /// Wraps the list of scan resolutions the instrument offers.
    /// </summary>
    internal class OMObjectBeamScanningResolutions : ObjectModelObject
    {
        public OMObjectBeamScanningResolutions(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }

        public int GetNumberOfResolutions()
        {
            try
            {
                int returnValue = ((Rendario.XT.Instrument.gen.IResolutions)OMObject).Count;
                LogObjectModelPropertyGet("Count", returnValue.ToString());
                return returnValue;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot get the number of resolutions", e);
            }
        }

        public ScanResolution this[int index]
        {
            get
            {
                // Zero-based to one-based, e.g. index 0 reads resolution 1; the error message
                // reports the one-based number.
                int indexGenericInterface = index + 1;
                try
                {
                    Rendario.XT.Instrument.gen.ScanResolution sr =
                        ((Rendario.XT.Instrument.gen.IResolutions)OMObject)[indexGenericInterface];
                    // Width and height are copied into a new SAL ScanResolution, so the caller
                    // gets no instrument object.
                    int width = sr.Width;
                    int height = sr.Height;

                    return new ScanResolution(width, height);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALBeamsException(string.Format("Cannot get resolution with index {0}", indexGenericInterface), e);
                }
            }
        }


    }

    #region Beamsource specific objectmodel

    /// <summary>
    /// Wraps the FIB source heat node: time left before heating, whether heating is needed, and
    /// starting the heat.
    /// </summary>
    internal class OMObjectBeamSourceHeat : ObjectModelObject
    {
        public double TimeRemainingBeforeHeat
        {
            get
            {
                // The type pattern fails for a null OMObject or one that is not an IFibSourceHeat,
                // and then the getter throws instead of returning a value.
                if (OMObject is Rendario.XT.Instrument.gen.IFibSourceHeat fibSourceHeat)
                {
                    fibSourceHeat.TimeRemainingBeforeHeat(out var secondsRemaining);
                    return secondsRemaining;
                }
                throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
            }
        }

        public OMObjectBeamSourceHeat(ISessionInformation sessionInfo, string heatObjectName) : base(sessionInfo, heatObjectName) { }

        public bool IsSourceHeatingRequired()
        {
            // CheckSourceHeatObject throws when the node is unavailable, before the cast below.
            CheckSourceHeatObject();
            bool isSourceHeatingRequired = false;
            var fibSourceHeat = (Rendario.XT.Instrument.gen.IFibSourceHeat)OMObject;
            if (fibSourceHeat != null)
            {
                fibSourceHeat.TimeRemainingBeforeHeat(out var secondsRemaining);
                // The threshold is 216 * 60 = 12960 in the unit TimeRemainingBeforeHeat returns;
                // e.g. 12000 gives true, while 12960 gives false because the comparison is strict.
                isSourceHeatingRequired = secondsRemaining < 216 * 60;
            }
            return isSourceHeatingRequired;
        }

        public void HeatIonSource()
        {
            CheckSourceHeatObject();
            var ionSourceHeat = (Rendario.XT.Instrument.gen.IFibSourceHeat)OMObject;
            if (ionSourceHeat != null)
            {
                // Uses the no-wait call type; the deviceWarmup output is discarded and nothing is
                // returned to the caller.
                ionSourceHeat.HeatSourceIfNeeded(out var deviceWarmup, XT.Common.gen.enCallType.IPC_CALLTYPE_NOWAIT);
            }
        }

        private void CheckSourceHeatObject()
        {
            if (!IsAvailable)
            {
                throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
            }
        }
    }
    #endregion

    #region SpotMode

    /// <summary>
    /// Wraps the spot mode settings node: passes the spot position through in both directions and
    /// raises an event when it changes.
    /// </summary>
    internal class OMBeamSpotModeSettings : ObjectModelObject
    {
        public OMBeamSpotModeSettings(ISessionInformation sessionInfo, string beamSpotModeSettingsObjectName) : base(sessionInfo, beamSpotModeSettingsObjectName)
        {
        }

        #region Public Methods

        public void GetPosition(out double x, out double y)
        {
            ((XT.Instrument.gen.ISpotModeSettings)OMObject).GetPosition(out x, out y);
        }

        public void SetPosition(double x, double y)
        {
            ((XT.Instrument.gen.ISpotModeSettings)OMObject).SetPosition(x, y);
        }
        #endregion

        #region RelevantEvents
        private event EventHandler<Rendario.EventArgs<PointDouble>> correctedPositionChanged;

        /// <summary>
        /// Packs the raw x and y into a PointDouble before raising correctedPositionChanged.
        /// </summary>
        void OMObjectBeamScanning_OnPositionChanged(double x, double y)
        {
            PointDouble newPosition = new PointDouble(x, y);
            OnCorrectedPositionChanged(newPosition);
        }

        void OnCorrectedPositionChanged(PointDouble pt)
        {
            correctedPositionChanged?.Invoke(this, new Rendario.EventArgs<PointDouble>(pt));
        }
        #endregion

    }

    #endregion

    #region DriftCorrection

    /// <summary>
    /// Binds to the beam drift correction parameters node and adds no members beyond
    /// ObjectModelObject.
    /// </summary>
    public class OMObjectBeamDriftCorrectionParameters : ObjectModelObject
    {
        public OMObjectBeamDriftCorrectionParameters(ISessionInformation sessionInfo, string beamDriftCorrectionParametersObjectName) : base(sessionInfo, beamDriftCorrectionParametersObjectName)
        {
        }
    }

    #endregion

    #region Electron Specifics

    /// <summary>
    /// Wraps the electron beam node and queries the expected beam current and diameter for a given
    /// high voltage, spot and aperture.
    /// </summary>
    internal class OMObjectElectronBeam : ObjectModelObject
    {
        /// <summary>
        /// Fixed calibration conditions used by the single-argument GetExpectedBeamCurrent.
        /// </summary>
        private const double apertureCalibrationHighVoltage = 30000.0;  // 30 kV
        private const double apertureCalibrationSpot = 1.0;             // 1

        internal OMObjectElectronBeam(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        /// <summary>
        /// Queries at the calibration conditions; e.g. a diameter d asks for the current at 30000,
        /// spot 1 and d.
        /// </summary>
        internal Current GetExpectedBeamCurrent(double apertureDiameter)
        {
            return GetExpectedBeamCurrent(apertureCalibrationHighVoltage, apertureCalibrationSpot, apertureDiameter);
        }

        /// <summary>
        ///     Gets the expected beam current.
        /// </summary>
        /// <param name="highVoltage">The high voltage.</param>
        /// <param name="spot">The spot.</param>
        /// <param name="apertureDiameter">The aperture diameter.</param>
        /// <returns>Returns the current expected given highVoltage, spot and specific aperture under user control.</returns>
        internal Current GetExpectedBeamCurrent(double highVoltage, double spot, double apertureDiameter)
        {
            double current;
            // The as casts give null instead of throwing, so the interfaces are tried in order
            // IElectronBeam, IFEGElectronBeam, ITungstenElectronBeam and the first match is used.
            // If none match, the method throws.
            var objectModelObject1 = OMObject as XT.Instrument.gen.IElectronBeam;
            var objectModelObject2 = OMObject as XT.Instrument.gen.IFEGElectronBeam;
            var objectModelObject3 = OMObject as XT.Instrument.gen.ITungstenElectronBeam;

            if (objectModelObject1 != null)
            {
                current = objectModelObject1.ExpectedBeamCurrent[highVoltage, spot, apertureDiameter];
            }
            else if (objectModelObject2 != null)
            {
                current = objectModelObject2.ExpectedBeamCurrent[highVoltage, spot, apertureDiameter];
            }
            else if (objectModelObject3 != null)
            {
                current = objectModelObject3.ExpectedBeamCurrent[highVoltage, spot, apertureDiameter];
            }
            else
            {
                throw new SALBeamsException("GetExpectedBeamCurrent failed, unable to retrieve required interface. Tried following interfaces 'IElectronBeam', IFEGElectronBeam' & 'ITungstenElectronBeam'");
            }

            // Logging comes after the query, so only successful reads are logged, with the inputs
            // formatted by ToString.
            string information = String.Format("highVoltage={0}, spot={1}, apertureDiameter={2}", highVoltage.ToString(), spot.ToString(), apertureDiameter.ToString());
            LogObjectModelMethodCall("get_ExpectedBeamCurrent", information);
            return new Current(current);
        }

        /// <summary>
        ///     Gets the expected beam diameter.
        /// </summary>
        /// <param name="voltage">The high voltage.</param>
        /// <param name="spot">The spot.</param>
        /// <param name="apertureDiameter">The aperture diameter.</param>
        /// <returns>Returns the beam diameter expected given high voltage, spot and specific aperture under user control.</returns>
        internal Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            double beamDiameter;
            var objectModelObject1 = OMObject as XT.Instrument.gen.IElectronBeam;
            var objectModelObject2 = OMObject as XT.Instrument.gen.IFEGElectronBeam;
            var objectModelObject3 = OMObject as XT.Instrument.gen.ITungstenElectronBeam;

            if (objectModelObject1 != null)
            {
                // The Voltage and Length inputs are cast to plain doubles for the node, and the
                // raw result is wrapped back into a Length.
                beamDiameter = objectModelObject1.ExpectedBeamDiameter[(double)voltage, spot, (double)apertureDiameter];
            }
            else if (objectModelObject2 != null)
            {
                beamDiameter = objectModelObject2.ExpectedBeamDiameter[(double)voltage, spot, (double)apertureDiameter];
            }
            else if (objectModelObject3 != null)
            {
                beamDiameter = objectModelObject3.ExpectedBeamDiameter[(double)voltage, spot, (double)apertureDiameter];
            }
            else
            {
                throw new SALBeamsException("GetExpectedBeamDiameter failed, unable to retrieve required interface. Tried following interfaces 'IElectronBeam', IFEGElectronBeam' & 'ITungstenElectronBeam'");
            }

            string information = String.Format("highVoltage={0}, spot={1}, apertureDiameter={2}", voltage.ToString(), spot.ToString(), apertureDiameter.ToString());
            LogObjectModelMethodCall("get_ExpectedBeamCurrent", information);
            return new Length(beamDiameter);
        }
    }

    #endregion
}
