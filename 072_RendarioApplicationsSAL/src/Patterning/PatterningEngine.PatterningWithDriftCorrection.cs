/*
 * Runs drift-corrected milling on the server: it enables the feature with copied grab settings,
 * prepares the rescan area and scan settings before a run, and answers the server's drift
 * callback. Each callback is handed to a pool thread, which measures the rescan image, keeps a
 * running absolute drift rounded to whole DAC steps, and sends either a constant offset or fitted
 * coefficients back to the server. Enable must come before PrepareForDcm, which reads the grab
 * settings it stored. Failures in preparation or measurement are reported to the shared state
 * model instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.ImageProcessing;
using Rendario.ImageProcessing.Interface.Raw;
using Rendario.Imaging;
using IRawImage2 = Rendario.Imaging.gen.IRawImage2;
using Rendario.LinearAlgebra;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine
    {
        /// <summary>
        /// Registers itself as the server's IMeasureDrift callback in PrepareForDcm. The
        /// coefficient update falls back to the private default when none is given; the rescan
        /// update is taken as given.
        /// </summary>
        internal class PatterningWithDriftCorrection : ObjectModelObject, IPatterningWithDriftCorrection, IIsAvailable, IMeasureDrift
        {
            /// <summary>
            /// Passed to GetImageDataSource as viewIndex + 1.
            /// </summary>
            private readonly int viewIndex;

            private const int DcmTimeOffsetConversion = 40000000;

            private readonly PatterningEngine patterningEngine;

            private readonly PatterningEngineStateModel stateModel;

            private readonly IImageShiftMeasurement myAligner;

            private readonly DcmImageUnitConversions dcmImageUnitConversions;

            /// <summary>
            /// Accumulated drift in image pixels, rounded to whole DAC steps; reset only by
            /// EnableDriftCorrection, not by PrepareForDcm.
            /// </summary>
            private Point absDrift;

            /// <summary>
            /// Turns each rescan into a shift in image pixels, which PerformMeasureDrift subtracts
            /// from absDrift.
            /// </summary>
            private RescanImageUpdate rescanImageUpdate;

            /// <summary>
            /// Produces polynomial coefficients from one drift sample; called only when predictive
            /// mode is on.
            /// </summary>
            private DriftCoefficientsUpdate driftCoefficientsUpdate;

            /// <summary>
            /// Reference for the default rescan update; taken from the first rescan after each
            /// PrepareForDcm.
            /// </summary>
            private RawImage rescanReferenceImage;

            /// <summary>
            /// Private copy of the grab settings from the last enable; PrepareForDcm reads the scan
            /// settings and rescan region from it, so enable must come first.
            /// </summary>
            private ImageGrabSettingsDcm grabSettingsDcm;

            /// <summary>
            /// The single beam type shared by all patterns of the prepared run.
            /// </summary>
            private BeamType beamType;

            private readonly IImaging imaging;

            /// <summary>
            /// Server mill time as last read back by the RescanInterval setter.
            /// </summary>
            private Time mRescanInterval;

            /// <summary>
            /// Chooses between sending fitted coefficients and a constant offset.
            /// </summary>
            private bool usePredictiveDcm;

            /// <summary>
            /// Holds the drift history for the default coefficient update; cleared by each
            /// PrepareForDcm.
            /// </summary>
            private AdvancedDcmCalculator advancedDcmCalculator;

            private IRedoDCMImage redoDCMImage;

            /// <summary>
            /// Cast of the underlying object-model object; every property below reads or writes the
            /// server live.
            /// </summary>
            private IDriftCorrectedMilling2 DriftCorrectedMilling => (IDriftCorrectedMilling2)base.OMObject;

            /// <summary>
            /// Builds the aligner and unit conversions once; a configuration error from the app
            /// config file falls back to the default configuration instead of failing construction.
            /// </summary>
            internal PatterningWithDriftCorrection(ISessionInformation sessionInfo, string objectName, PatterningEngine patterningEngine, PatterningEngineStateModel stateModel, IImaging imaging, int viewIndex)
                : base(sessionInfo, objectName)
            {
                this.patterningEngine = patterningEngine;
                this.stateModel = stateModel;
                this.viewIndex = viewIndex;
                this.imaging = imaging;
                myAligner = ImgProc.GetIRawImageProcessing().FeatureAlignment.GetImageShiftMeasurer();
                dcmImageUnitConversions = new DcmImageUnitConversions(sessionInfo, "Instrument.Patterning.DriftCorrectedMilling");
                redoDCMImage = SalLogger.Create<RedoDCMImage, IRedoDCMImage>();
                SALConfiguration sALConfiguration = null;
                try
                {
                    sALConfiguration = SALConfiguration.CreateFromAppConfigFile();
                }
                catch (System.Configuration.ConfigurationErrorsException)
                {
                    sALConfiguration = SALConfiguration.CreateDefault();
                }

                // A configuration without predictive settings uses the built-in defaults below.
                if (sALConfiguration != null && sALConfiguration.PredictiveDcmSettings != null)
                {
                    PredictiveDcmSettings predictiveDcmSettings = sALConfiguration.PredictiveDcmSettings;
                    // The three weights apply to the last, second-to-last and third-to-last drift
                    // samples.
                    advancedDcmCalculator = new AdvancedDcmCalculator(predictiveDcmSettings.PolynomialFitOrder, predictiveDcmSettings.MinimumFitWindowTime, predictiveDcmSettings.MinimumFitWindowExtraPoints, new int[3]
                    {
                        predictiveDcmSettings.RelativeWeightingLastPoint,
                        predictiveDcmSettings.RelativeWeightingSecondToLastPoint,
                        predictiveDcmSettings.RelativeWeightingThirdToLastPoint
                    });
                }
                else
                {
                    // Defaults: linear fit over at least a 3 time-unit window, with no extra
                    // points, and weights 3, 2, 1 for the newest three samples.
                    advancedDcmCalculator = new AdvancedDcmCalculator(1, 3.0, 0, new int[3] { 3, 2, 1 });
                }
            }

            /// <summary>
            /// Only clears the server flag; stored settings and absDrift stay until the next
            /// enable.
            /// </summary>
            public void Disable()
            {
                Enabled = false;
            }

            /// <summary>
            /// The availability check runs before any server write, so rejected settings leave the
            /// current configuration unchanged.
            /// </summary>
            public void EnableDriftCorrection(DcmSettings settings)
            {
                // Both options need reduce-rastering support, which this platform never reports,
                // so only the defaults, no reduction and an offset reset, pass.
                if (settings.ReduceDCMRasteringAtJobStart || !settings.ResetDCMOffsetAtJobStart)
                {
                    if (!IsAvailableReduceDCMRastering)
                    {
                        throw new NotImplementedException("The platform does not support reduce DCM rastering features.");
                    }
                }

                // Accumulated drift starts at zero for each enable.
                absDrift = default(Point);
                Enabled = true;
                // The settings are cloned so that later changes by the caller do not affect a
                // prepared run.
                grabSettingsDcm = (ImageGrabSettingsDcm)settings.ImageGrabSettings.Clone();
                // Writes the interval to the server as mill time right away.
                RescanInterval = grabSettingsDcm.RescanInterval;
                rescanImageUpdate = settings.RescanImageUpdate;
                driftCoefficientsUpdate = settings.DriftCoefficientsUpdate ?? new DriftCoefficientsUpdate(DriftCoefficientUpdateDefault);
                usePredictiveDcm = settings.Predictive;
                // Always false on this platform, so these setters, which throw, are never reached.
                if (IsAvailableReduceDCMRastering)
                {
                    ReduceDCMRasteringAtJobStartEnabled = settings.ReduceDCMRasteringAtJobStart;
                    ResetDCMOffsetAtJobStart = settings.ResetDCMOffsetAtJobStart;
                }
            }

            /// <summary>
            /// Convenience overload with values that pass the availability check: no predictive
            /// fit, the default coefficient update and an offset reset at start.
            /// </summary>
            public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettings, RescanImageUpdate rescanImage)
            {
                DcmSettings settings = new DcmSettings
                {
                    DriftCoefficientsUpdate = null,
                    ImageGrabSettings = grabSettings,
                    Predictive = false,
                    RescanImageUpdate = rescanImage,
                    ReduceDCMRasteringAtJobStart = false,
                    ResetDCMOffsetAtJobStart = true
                };
                EnableDriftCorrection(settings);
            }

            /// <summary>
            /// Uses the private reference-image comparison as the rescan update.
            /// </summary>
            public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettings)
            {
                EnableDriftCorrection(grabSettings, (RescanImageUpdate)RescanImageUpdateDefault);
            }

            /// <summary>
            /// Reads and writes the server flag on each access; nothing is cached.
            /// </summary>
            public bool Enabled
            {
                get
                {
                    return DriftCorrectedMilling.Enabled;
                }
                private set
                {
                    DriftCorrectedMilling.Enabled = value;
                }
            }

            /// <summary>
            /// The getter returns the cached value, which is refreshed only when the setter runs.
            /// </summary>
            public Time RescanInterval
            {
                get
                {
                    return mRescanInterval;
                }
                set
                {
                    // The server is written only when the value differs, and the cached value is
                    // read back so it reflects any rounding the server applied.
                    Time time = new Time(DriftCorrectedMilling.MillTime);
                    if (value != time)
                    {
                        DriftCorrectedMilling.MillTime = (double)value;
                    }

                    mRescanInterval = new Time(DriftCorrectedMilling.MillTime);
                }
            }

            /// <summary>
            /// Constant false; the two properties below report the fixed defaults and reject
            /// changes.
            /// </summary>
            public bool IsAvailableReduceDCMRastering => false;

            public bool ReduceDCMRasteringAtJobStartEnabled
            {
                get
                {
                    return false;
                }
                set
                {
                    throw new NotImplementedException("The platform does not support reduce DCM rastering features.");
                }
            }

            public bool ResetDCMOffsetAtJobStart
            {
                get
                {
                    return true;
                }
                set
                {
                    throw new NotImplementedException("The platform does not support reduce DCM rastering features.");
                }
            }

            IRedoDCMImage IPatterningWithDriftCorrection.RedoDCMImage => redoDCMImage;

            /// <summary>
            /// Raised on the pool thread after each applied drift update, not on the thread that
            /// enabled drift correction.
            /// </summary>
            public event EventHandler<DcmOffsetAppliedEventArgs> DcmOffsetApplied;

            /// <summary>
            /// Sets the rescan area, scan settings and callback on the server. Errors are not
            /// thrown; they mark the run as failed through the state model.
            /// </summary>
            internal void PrepareForDcm(PatterningMode patterningMode, IPatternList patternList, bool isPreparationForMultiplePasses = false)
            {
                try
                {
                    // When the server list is preserved, the patterns already on the server are
                    // checked, not the list passed in.
                    IPatternList patternList2 = patterningEngine.PreserveInternalPatternList ? patterningEngine.GetAllPatterns() : patternList;
                    // Only parallel mode is accepted, except when preparing multiple passes.
                    if (patterningMode != PatterningMode.Parallel && !isPreparationForMultiplePasses)
                    {
                        throw new InvalidOperationException("Drift corrected patterning only runs in parallel mode");
                    }

                    // Beam types are gathered while iterating, so the check stops at the second
                    // distinct type; e.g. patterns with types A, A, B throw when B is reached.
                    HashSet<BeamType> hashSet = new HashSet<BeamType>();
                    foreach (IPattern item in patternList2)
                    {
                        hashSet.Add(item.BeamType);
                        if (hashSet.Count > 1)
                        {
                            throw new InvalidOperationException("Drift corrected patterning supports only single beam");
                        }
                    }

                    // First() throws when the list is empty, and the resulting error fails the
                    // run.
                    beamType = hashSet.First();
                    // Unlike the engine's own field, viewIndex here is zero-based, so one is added
                    // for the lookup.
                    IImageDataSource imageDataSource = imaging.ImageDataSourceManager.GetImageDataSource(beamType, viewIndex + 1);
                    // Starts from the source's full-frame settings and overrides only the grab
                    // fields, so unlisted fields keep their current values; the filter is always
                    // set to NoneFast.
                    ScanSettings scanSettings = imageDataSource.ReadFullFrameScanSettings();
                    scanSettings.ColorDepth = grabSettingsDcm.ColorDepth;
                    scanSettings.DwellTime = grabSettingsDcm.DwellTime;
                    scanSettings.LineIntegration = grabSettingsDcm.LineIntegration;
                    scanSettings.NumberOfFrames = grabSettingsDcm.NumberOfFrames;
                    scanSettings.ScanInterlacing = grabSettingsDcm.ScanInterlacing;
                    scanSettings.ScanResolution = grabSettingsDcm.ScanResolution;
                    scanSettings.Filter = FilterType.NoneFast;
                    imageDataSource.ApplyCurrentScanSettings(scanSettings);
                    // The reduced area is given in image pixels and is sent to the server in
                    // relative units, converted per axis.
                    int left = grabSettingsDcm.ReducedAreaRegion.Left;
                    int right = grabSettingsDcm.ReducedAreaRegion.Right;
                    int top = grabSettingsDcm.ReducedAreaRegion.Top;
                    int bottom = grabSettingsDcm.ReducedAreaRegion.Bottom;
                    SalLogger.Log($"DCM: Rescan area in image pixel units: (Left: {left}, Right {right}, Top: {top}, Bottom {bottom})");
                    double relativeLeft = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.X, left);
                    double relativeRight = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.X, right);
                    double relativeTop = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.Y, top);
                    double relativeBottom = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.Y, bottom);
                    SalLogger.Log($"DCM: Rescan area in relative units: (Left: {relativeLeft}, Right {relativeRight}, Top: {relativeTop}, Bottom {relativeBottom})");
                    // Applied again at each preparation; the setter writes the server only when
                    // its mill time differs.
                    RescanInterval = grabSettingsDcm.RescanInterval;
                    DriftCorrectedMilling.PositionRight = relativeRight;
                    DriftCorrectedMilling.PositionLeft = relativeLeft;
                    DriftCorrectedMilling.PositionTop = relativeTop;
                    DriftCorrectedMilling.PositionBottom = relativeBottom;
                    // Clearing the reference makes the first rescan of the new run become the
                    // reference image.
                    rescanReferenceImage = null;
                    // From here on the server calls MeasureDrift on this object for each rescan.
                    DriftCorrectedMilling.MeasureDriftCallback = (IMeasureDrift)this;
                    // The fit history restarts for each run, so predictions never mix drift from
                    // two runs.
                    advancedDcmCalculator.Clear();
                }
                catch (Exception ex)
                {
                    // The error is stored on the shared state model and the run is marked failed;
                    // the caller gets no exception.
                    stateModel.LastOccurredException = ex;
                    stateModel.PatterningStateError();
                }
            }

            /// <summary>
            /// The delegate is copied first so a handler removed on another thread between the
            /// check and the call does not lead to a null call.
            /// </summary>
            protected virtual void OnDcmOffsetApplied(DcmOffsetAppliedEventArgs dcmOffsetInformation)
            {
                EventHandler<DcmOffsetAppliedEventArgs> dcmOffsetApplied = this.DcmOffsetApplied;
                if (dcmOffsetApplied != null)
                {
                    dcmOffsetApplied(this, dcmOffsetInformation);
                }
            }

            /// <summary>
            /// Returns the shift in image pixels that the aligner reports between the reference and
            /// the new image.
            /// </summary>
            private Point RescanImageUpdateDefault(DcmRescanData data)
            {
                Point result;
                // The first rescan reports zero drift and is kept; later rescans are measured
                // against that first image, not against the previous one.
                if (rescanReferenceImage == null)
                {
                    rescanReferenceImage = data.Image;
                    result = default(Point);
                }
                else
                {
                    result = myAligner.MeasureImageAlignment(rescanReferenceImage, data.Image);
                }

                return result;
            }

            /// <summary>
            /// Adds the sample to the fit history and returns coefficients fitted over it; the
            /// history persists across callbacks until the next PrepareForDcm.
            /// </summary>
            private DcmDriftCoefficientsData DriftCoefficientUpdateDefault(DcmDriftCoefficientParameters coefficientParameters)
            {
                advancedDcmCalculator.AddPoint(coefficientParameters.TimeOffset, coefficientParameters.AbsoluteDriftX, coefficientParameters.AbsoluteDriftY);
                return advancedDcmCalculator.GetCoeffiecients();
            }

            public void MeasureDrift(IRawImage2 ri, IMeasureDriftParameters driftParams)
            {
                // Server callback. The measurement is moved to a pool thread so that the server
                // call returns without waiting for image alignment.
                ThreadPool.QueueUserWorkItem(PerformMeasureDrift, new Tuple<IRawImage2, IMeasureDriftParameters>(ri, driftParams));
            }

            private void PerformMeasureDrift(object measureDriftObject)
            {
                try
                {
                    // The as cast gives null for any other state object, which is logged and
                    // dropped without failing the run.
                    Tuple<IRawImage2, IMeasureDriftParameters> tuple = measureDriftObject as Tuple<IRawImage2, IMeasureDriftParameters>;
                    if (tuple == null)
                    {
                        SalLogger.Log("The measure drift object is not of type Tuple<IRawImage2, IMeasureDriftParameters>, failed to perform DCM.");
                        return;
                    }

                    IRawImage2 rescanImage = tuple.Item1;
                    IMeasureDriftParameters measureDriftParameters = tuple.Item2;
                    SalLogger.Log($"DCM: Rescan image obtained, timestamp: {measureDriftParameters.TimeOffset}, server drift in relative units: ({measureDriftParameters.x}, {measureDriftParameters.y}).");
                    // A null image is skipped: no drift update is sent and the event is not
                    // raised.
                    if (rescanImage != null)
                    {
                        // The image is copied with read-write access, so the server buffer is not
                        // held while the delegates run.
                        RawImage image = RawImage.FromIRawImage2(rescanImage).Clone(RawImage.Access.ReadWrite);
                        int subpatternIndex = measureDriftParameters.subpatternIndex;
                        int repeatCycle = measureDriftParameters.repeatCycle;
                        // Asks the server for the next rescan position; index and subindex are
                        // only passed on in DcmRescanData.
                        DriftCorrectedMilling.GetNextRescanPosition(out var index, out var subindex);
                        DcmRescanData data = new DcmRescanData(image, subpatternIndex, repeatCycle, subindex, index);
                        // The update delegate runs on this pool thread; an exception from it fails
                        // and aborts the run through the catch below.
                        Point rescanDrift = rescanImageUpdate(data);
                        SalLogger.Log($"DCM: Drift relative to previous rescan in image units: {rescanDrift}");
                        // The measured shift is subtracted from the previous absolute drift. E.g.
                        // previous (2, 0) minus measured (0.5, -1) gives (1.5, 1).
                        Point totalDrift = new Point(absDrift.X - rescanDrift.X, absDrift.Y - rescanDrift.Y);
                        double totalDriftDacX = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.DAC, enImageAxis.X, totalDrift.X);
                        double totalDriftDacY = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.DAC, enImageAxis.Y, totalDrift.Y);
                        SalLogger.Log($"DCM: Total drift since start of patterning in DAC units: ({totalDriftDacX},{totalDriftDacY})");
                        // Converting to DAC units and back rounds the total drift to whole DAC
                        // steps, so the stored drift matches what the deflection can apply.
                        double x = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.DAC, enImageUnit.ImagePixel, enImageAxis.X, totalDriftDacX);
                        double y = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.DAC, enImageUnit.ImagePixel, enImageAxis.Y, totalDriftDacY);
                        absDrift = new Point(x, y);
                        SalLogger.Log($"DCM: Total drift since start of patterning in image units rounded to closest DAC unit: {absDrift}");
                        // These relative values are what the non-predictive branch sends as the
                        // offset.
                        double totalDriftRelativeX = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.X, absDrift.X);
                        double totalDriftRelativeY = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.Y, absDrift.Y);
                        SalLogger.Log($"DCM: Total drift since start of patterning in relative units: ({totalDriftRelativeX},{totalDriftRelativeY})");
                        // The shift of this rescan alone, in relative units, is combined with the
                        // server-reported drift below.
                        double rescanDriftRelativeX = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.X, rescanDrift.X);
                        double rescanDriftRelativeY = dcmImageUnitConversions.ConvertImageUnit(enImageUnit.ImagePixel, enImageUnit.Relative, enImageAxis.Y, rescanDrift.Y);
                        // The server drift minus the measured shift in relative units gives the
                        // drift fed to the predictive fit.
                        double calculatedDriftX = measureDriftParameters.x - rescanDriftRelativeX;
                        double calculatedDriftY = measureDriftParameters.y - rescanDriftRelativeY;
                        SalLogger.Log($"DCM: Calculated drift (server drift + pattern rec relative drift) in relative units: ({calculatedDriftX}, {calculatedDriftY}).");
                        // TimeOffset is always passed through as the server reported it.
                        PredictiveDcmParameters predictiveDcmParameters = new PredictiveDcmParameters
                        {
                            TimeOffset = measureDriftParameters.TimeOffset
                        };
                        // In predictive mode the calculated drift, not absDrift, drives the fit,
                        // so the two modes can send different offsets for the same rescan.
                        if (usePredictiveDcm)
                        {
                            DcmDriftCoefficientParameters coefficientParameters = new DcmDriftCoefficientParameters(calculatedDriftX, calculatedDriftY, measureDriftParameters.TimeOffset);
                            DcmDriftCoefficientsData dcmDriftCoefficientsData = driftCoefficientsUpdate(coefficientParameters);
                            SalLogger.Log($"DCM: Predictive DCM coefficients at time {measureDriftParameters.TimeOffset}: X0 = {dcmDriftCoefficientsData.X0}, X1 = {dcmDriftCoefficientsData.X1}, X2 = {dcmDriftCoefficientsData.X2}, X3 = {dcmDriftCoefficientsData.X3}, Y0 = {dcmDriftCoefficientsData.Y0}, Y1 = {dcmDriftCoefficientsData.Y1}, Y2 = {dcmDriftCoefficientsData.Y2}, Y3 = {dcmDriftCoefficientsData.Y3}. Reference time {advancedDcmCalculator.CurrentTimeSpan}.");
                            predictiveDcmParameters.x0 = dcmDriftCoefficientsData.X0;
                            predictiveDcmParameters.X1 = dcmDriftCoefficientsData.X1;
                            predictiveDcmParameters.X2 = dcmDriftCoefficientsData.X2;
                            predictiveDcmParameters.X3 = dcmDriftCoefficientsData.X3;
                            predictiveDcmParameters.y0 = dcmDriftCoefficientsData.Y0;
                            predictiveDcmParameters.Y1 = dcmDriftCoefficientsData.Y1;
                            predictiveDcmParameters.Y2 = dcmDriftCoefficientsData.Y2;
                            predictiveDcmParameters.Y3 = dcmDriftCoefficientsData.Y3;
                        }
                        else
                        {
                            // Without prediction only the constant offset is sent, taken from the
                            // rounded total drift.
                            predictiveDcmParameters.x0 = totalDriftRelativeX;
                            predictiveDcmParameters.y0 = totalDriftRelativeY;
                        }

                        // The redo flag is copied only when that feature is available and cleared
                        // only after the apply call returns; if applying throws, the flag stays
                        // set for the next rescan.
                        if (redoDCMImage.IsAvailable)
                        {
                            predictiveDcmParameters.RedoRescan = redoDCMImage.DoRescan;
                        }

                        DriftCorrectedMilling.ApplyDriftPredictionParameters((IDriftPredictionParameters)predictiveDcmParameters);
                        if (redoDCMImage.IsAvailable)
                        {
                            // The redo flag is consumed once the parameters carrying it have been
                            // applied.
                            redoDCMImage.DoRescan = false;
                        }

                        // The event carries the unrounded total drift in image pixels and the
                        // calculated drift in relative units.
                        OnDcmOffsetApplied(new DcmOffsetAppliedEventArgs(totalDrift, new Point(calculatedDriftX, calculatedDriftY)));
                    }
                }
                catch (Exception ex)
                {
                    // Logs the full exception text, not just its message.
                    SalLogger.Log("DCM: Exception occurred during PerformMeasureDrift thread execution: " + ex);
                    // Records the error and moves the state model to Ready with failed set before
                    // the server abort is sent.
                    stateModel.LastOccurredException = ex;
                    stateModel.PatterningStateError();
                    // Any error during a drift update fails the run and stops the server.
                    patterningEngine.DoAbortPatterning();
                }
            }
        }
    }
}
