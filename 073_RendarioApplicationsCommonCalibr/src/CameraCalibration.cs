/*
 * Reads camera and magnification calibrations for an imaging context from an IServerCalibrations
 * source and converts the results to drawing types. Most public methods log an empty camera name,
 * call the server, and rewrap any COMException as CalibrationsAccessException. Magnification
 * queries all pass through one private overload that fetches the server's list and can narrow it
 * by optical mode and a selection predicate. Nearest-match lookups, calibration checks and
 * pixel-size lookups all build on that list. Context fields become CalGetter arguments through
 * Conversions, with high tension sent in whole kilovolts. A static reference image size and the
 * TEM server version decide how FluCam pixel sizes are scaled or corrected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Uec;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using CalGetterRCW;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    class CameraCalibration : ICameraCalibration
    {
        #region Static members

        private static readonly LogMessage _log = new LogMessage("JalsaFenCommon.OMP", typeof(CameraCalibration));

        /// <summary>
        /// Predicates handed to the private GetCalibratedMagnifications overload; they are only
        /// consulted for entries that match the context's optical mode and have a non-null
        /// sub-mode.
        /// </summary>
        private static class MagnificationFilterPredicate
        {
            public static readonly Predicate<CalibratedMagnification> NoFilter =
                mag => true;

            /// <summary>
            /// Keeps every entry except a Jeol-mode Holography entry whose predecessor has the same
            /// sub-mode, and even such an entry is kept when its nominal value exceeds the
            /// predecessor's. Example: with a predecessor at nominal 5000, an entry at 4000 is
            /// dropped and one at 6000 is kept. The right-hand comparison is only reached when the
            /// left part is false, which requires Previous to be non-null.
            /// </summary>
            public static readonly Predicate<CalibratedMagnification> ExcludeHolography =
                mag => !(mag.OpticalMode == OpticalMode.Jeol &&
                         mag.OpticalSubMode == OpticalSubMode.Holography &&
                         mag.Previous != null &&
                         mag.OpticalSubMode == mag.Previous.OpticalSubMode) ||
                       mag.NominalValue > mag.Previous.NominalValue;
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Static, so the lazily chosen size is shared by every instance; Size.Empty marks it as
        /// not yet chosen.
        /// </summary>
        private static Size _fluCamReferenceImageSize;
        private readonly IServerCalibrations _serverCalibrations;

        #region Flucam and Ceta Reference Image Size

        /// <summary>
        /// Chosen on first read: 1024 by 1024 when the TEM server version is 7.20 or later,
        /// otherwise 512 by 512. The result is cached, so TemServerVersion is only consulted on the
        /// first call.
        /// </summary>
        public SizeF FlucamReferenceImageSize
        {
            get
            {
                if (_fluCamReferenceImageSize == Size.Empty)
                {
                    _fluCamReferenceImageSize = TemServerVersion >= TemServerVersion720
                        ? new Size(1024, 1024)
                        : new Size(512, 512);
                }

                return _fluCamReferenceImageSize;
            }
        }

        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Internal constructor for CameraCalibration
        /// </summary>
        internal CameraCalibration(IServerCalibrations serverCalibrations)
        {
            // A null source is rejected here, so every other member can use _serverCalibrations
            // without checking it.
            if (serverCalibrations == null)
                throw new CalibrationsAccessException("Cannot get access to IServerCalibrations");

            _serverCalibrations = serverCalibrations;
        }
        #endregion

        #region Public methods

        public SizeF GetCameraPixelSize(string cameraName)
        {
            try
            {
                // Only logs when the name is null, empty or whitespace; the server call still goes
                // ahead with that name.
                _log.WriteCameraNameIfEmpty(cameraName);
                var (width, height) = _serverCalibrations.GetCameraPixelSize(cameraName);
                return new SizeF((float)width, (float)height);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Imaging mode uses the nominal magnification of the current index. In diffraction mode, a
        /// STEM instrument whose camera name denotes STEM imaging (null, empty or "STEM") also uses
        /// the nominal magnification, and any other diffraction case sends the magnification index
        /// itself. Other projection modes throw.
        /// </summary>
        public SizeF GetPhysicalPixelSize(IMicroscopeImagingContext context)
        {
            switch (context.ProjectorMode)
            {
                case ProjectionMode.Imaging:
                    return GetPhysicalPixelSizeUsingNominalMagnification(context);
                case ProjectionMode.Diffraction:
                    if (context.InstrumentMode == InstrumentMode.STEM && IsPixelSizeForStemImage(context))
                        return GetPhysicalPixelSizeUsingNominalMagnification(context);
                    else
                        return GetPhysicalPixelSizeUsingMagnificationIndex(context);
                default:
                    throw new CalibrationsAccessException("ProjectionMode " + context.ProjectorMode + " not supported.");
            }
        }

        public double GetCameraRotation(string cameraName)
        {
            try
            {
                _log.WriteCameraNameIfEmpty(cameraName);
                return _serverCalibrations.GetCameraRotation(cameraName);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Looks up the entry in the unfiltered list whose index equals the context's
        /// MagnificationIndex; when none matches, the value is read from a placeholder built with
        /// CalibratedMagnification(0, 0, 0) instead of throwing.
        /// </summary>
        public double GetCalibratedMagnification(IMicroscopeImagingContext context)
        {
            try
            {
                return GetCalibratedMagnifications(context)
                        .FindOrNonNullDefault(magnification => magnification.Index == context.MagnificationIndex)
                        .CalibratedValue;
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Picks the entry whose nominal value is closest to nominalValue. OrderBy is stable, so on
        /// a tie the earlier list entry wins: for target 1000 and entries 800 then 1200, both are
        /// 200 away and 800 is returned. A null or empty list gives a placeholder built from (0, 0,
        /// 0).
        /// </summary>
        public CalibratedMagnification GetNearestCalibratedMagnification(IMicroscopeImagingContext context, int nominalValue, OpticalModeFilter filter = OpticalModeFilter.All)
        {
            var list = GetCalibratedMagnifications(context, filter);
            if (list == null || !list.Any())
                return new CalibratedMagnification(0, 0, 0);

            return list.OrderBy(x => Math.Abs(x.NominalValue - nominalValue)).First();
        }

        /// <summary>
        /// Same nearest-match rule as the overload above, with the selection filter applied to the
        /// list before distances are measured.
        /// </summary>
        public CalibratedMagnification GetNearestCalibratedMagnification(IMicroscopeImagingContext context, int nominalValue, OpticalModeFilter filter, MagnificationSelectionFilter magFilter)
        {
            var list = GetCalibratedMagnifications(context, filter, magFilter);
            if (list == null || !list.Any())
                return new CalibratedMagnification(0, 0, 0);

            return list.OrderBy(x => Math.Abs(x.NominalValue - nominalValue)).First();
        }

        public List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context,
                                                                         OpticalModeFilter filter)
        {
            return GetCalibratedMagnifications(context, filter, MagnificationSelectionFilter.NoFilter);
        }

        /// <summary>
        /// Turns the selection filter enum into a predicate; an unknown value throws
        /// InvalidOperationException before the server is queried.
        /// </summary>
        public List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context,
                                                                         OpticalModeFilter filter,
                                                                         MagnificationSelectionFilter magFilter)
        {
            return GetCalibratedMagnifications(context, filter, GetMagnificationFilterPredicate(magFilter));
        }

        /// <summary>
        /// Unfiltered list: every server entry for the context, whatever its optical mode.
        /// </summary>
        public List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context)
        {
            return GetCalibratedMagnifications(context, OpticalModeFilter.All, MagnificationSelectionFilter.NoFilter);
        }

        public PointF GetCameraPosition(string cameraName)
        {
            try
            {
                _log.WriteCameraNameIfEmpty(cameraName);
                var (x, y) = _serverCalibrations.GetCameraPosition(cameraName);
                return new PointF((float)x, (float)y);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Binning and highTension are forwarded to the server as given, unlike the context-based
        /// calls that derive kilovolts themselves.
        /// </summary>
        public double GetCountsToElectrons(string cameraName, int binning, int highTension)
        {
            try
            {
                _log.WriteCameraNameIfEmpty(cameraName);
                return _serverCalibrations.GetCountsToElectrons(cameraName, binning, highTension);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        public double GetCameraMagnificationFactor(string cameraName)
        {
            try
            {
                _log.WriteCameraNameIfEmpty(cameraName);
                return _serverCalibrations.GetCameraMagnificationFactor(cameraName);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Magnification, OpticalMode and OpticalModeExcludeHolography are answered from the
        /// magnification list, while CountsToElectrons and CameraLength ask the server directly.
        /// Any other type throws.
        /// </summary>
        public bool IsCalibrated(IMicroscopeImagingContext context, CameraCalibrationType calType)
        {
            try
            {
                CalibrationStatus status = CalibrationStatus.NotCalibrated;

                switch (calType)
                {
                    case CameraCalibrationType.Magnification:
                        // Calibrated when the unfiltered list contains an entry with the current
                        // index.
                        int magnIndex = context.MagnificationIndex;
                        if (GetCalibratedMagnifications(context).Any(calMag => calMag.Index.Equals(magnIndex)))
                            status = CalibrationStatus.Calibrated;
                        break;
                    case CameraCalibrationType.OpticalMode:
                        // Calibrated when at least one entry exists for the context's optical
                        // mode, whatever the index.
                        status = GetCalibratedMagnifications(context, OpticalModeFilter.Filtered, MagnificationSelectionFilter.NoFilter).Count > 0
                                     ? CalibrationStatus.Calibrated
                                     : CalibrationStatus.NotCalibrated;
                        break;
                    case CameraCalibrationType.OpticalModeExcludeHolography:
                        // As above, but Jeol holography entries that follow an entry with the same
                        // sub-mode and are not larger than it do not count.
                        status = GetCalibratedMagnifications(context, OpticalModeFilter.Filtered, MagnificationSelectionFilter.ExcludeHolography).Count > 0
                                     ? CalibrationStatus.Calibrated
                                     : CalibrationStatus.NotCalibrated;
                        break;
                    case CameraCalibrationType.CountsToElectrons:
                        _log.WriteCameraNameIfEmpty(context.CameraName);
                        // High tension goes out in whole kilovolts, truncated: 299999.9 becomes
                        // 299.
                        status = _serverCalibrations.GetIsCalibrated(
                            CalibrationTypes.CountsToElectrons,
                            context.CameraName,
                            Conversions.CalGetterModeType(context),
                            context.MagnificationIndex,
                            0.0,
                            Conversions.ConvertEnum(context.LensSeries),
                            Conversions.ConvertEnum(context.LorentzMode),
                            (int)(context.HighTension / 1000.0));
                        break;
                    case CameraCalibrationType.CameraLength:
                        _log.WriteCameraNameIfEmpty(context.CameraName);
                        // Same query as above, but keyed by CameraLengthIndex instead of
                        // MagnificationIndex.
                        status = _serverCalibrations.GetIsCalibrated(
                            CalibrationTypes.CameraLength,
                            context.CameraName,
                            Conversions.CalGetterModeType(context),
                            context.CameraLengthIndex,
                            0.0,
                            Conversions.ConvertEnum(context.LensSeries),
                            Conversions.ConvertEnum(context.LorentzMode),
                            (int)(context.HighTension / 1000.0));
                        break;
                    default:
                        throw new CalibrationsAccessException("CameraCalibrationsAccess IsCalibrated(..): Unknown calibration type specified ");
                }

                return status == CalibrationStatus.Calibrated;
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }

        }

        /// <summary>
        /// The server picks the magnification whose pixel size is nearest to desiredPixelSize. Only
        /// its index and actual pixel size are used from the four returned values. The index is
        /// then resolved against the unfiltered server list, where List.Find yields null if that
        /// index is absent.
        /// </summary>
        public void GetNearestMagnification(IMicroscopeImagingContext context, double desiredPixelSize, out CalibratedMagnification magnification, out double calibratedPixelSize)
        {
            try
            {
                _log.WriteCameraNameIfEmpty(context.CameraName);
                var (magnificationIndex, _, _, actualPixelSize) = _serverCalibrations.GetNearestMagnification(
                    context.CameraName,
                    Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000.0), desiredPixelSize);
                magnification = GetCalibratedMagnification(magnificationIndex, context);
                calibratedPixelSize = actualPixelSize;
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Scales each component by imageSize over the reference size. Example: with a 1024
        /// reference and a 2048-wide image, a width of 1 becomes 2.
        /// </summary>
        public SizeF ScaleToFluCamReferenceImageSize(SizeF pixelVector, Size imageSize)
        {
            return new SizeF
            {
                Width = pixelVector.Width * imageSize.Width / FlucamReferenceImageSize.Width,
                Height = pixelVector.Height * imageSize.Height / FlucamReferenceImageSize.Height
            };
        }

        /// <summary>
        /// Inverse of ScaleToFluCamReferenceImageSize: it multiplies by the reference size and
        /// divides by imageSize, so 2 on a 2048-wide image with a 1024 reference becomes 1.
        /// </summary>
        public SizeF ScaleFromFluCamReferenceImageSize(SizeF pixelVector, Size imageSize)
        {
            return new SizeF
            {
                Width = pixelVector.Width * FlucamReferenceImageSize.Width / imageSize.Width,
                Height = pixelVector.Height * FlucamReferenceImageSize.Height / imageSize.Height
            };
        }

        /// <summary>
        /// Searches the unfiltered server list directly, without the COMException wrapping used
        /// elsewhere, and returns null when no entry has magIndex.
        /// </summary>
        public CalibratedMagnification GetCalibratedMagnification(int magIndex, IMicroscopeImagingContext context)
        {
            return _serverCalibrations
                .GetMagnifications(context)
                .Find(cm => cm.Index == magIndex);
        }

        #endregion

        #region Non public methods

        /// <summary>
        /// Shared core of every magnification query. With OpticalModeFilter.Filtered it keeps
        /// entries in the context's optical mode and applies magFilter only to entries that have a
        /// sub-mode, so entries with a null sub-mode pass without it. With any other filter value
        /// the server list is returned as is and magFilter is ignored.
        /// </summary>
        private List<CalibratedMagnification> GetCalibratedMagnifications(
                IMicroscopeImagingContext context, OpticalModeFilter filter, Predicate<CalibratedMagnification> magFilter)
        {
            try
            {
                List<CalibratedMagnification> magnifications = _serverCalibrations.GetMagnifications(context);

                if (filter == OpticalModeFilter.Filtered)
                {
                    magnifications = (from magnification in magnifications
                                      where magnification.OpticalMode == context.OpticalMode &&
                                      (magnification.OpticalSubMode == null || magFilter(magnification))
                                      select magnification).ToList();
                }

                return magnifications;
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// A null or empty camera name, or "STEM" in any letter case, counts as a STEM image
        /// request; Conversions.UseStemImaging applies a matching rule when picking the CalGetter
        /// mode.
        /// </summary>
        internal static bool IsPixelSizeForStemImage(IMicroscopeImagingContext context) =>
            string.IsNullOrEmpty(context.CameraName) ||
                string.Equals(context.CameraName, "STEM", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Passing no magnification makes GetPhysicalPixelSize send the context's magnification
        /// index instead.
        /// </summary>
        private SizeF GetPhysicalPixelSizeUsingMagnificationIndex(IMicroscopeImagingContext context)
        {
            return GetPhysicalPixelSize(context, magnification: null);
        }

        private SizeF GetPhysicalPixelSizeUsingNominalMagnification(IMicroscopeImagingContext context)
        {
            try
            {
                // If the current index is not in the list, the placeholder from
                // FindOrNonNullDefault supplies the nominal value instead of a null.
                var calibratedMagnification = GetCalibratedMagnifications(context).FindOrNonNullDefault(cm => cm.Index == context.MagnificationIndex);

                return GetPhysicalPixelSize(context, calibratedMagnification.NominalValue);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", ex);
            }
        }

        /// <summary>
        /// Only one of index and magnification value carries meaning per call: with a value the
        /// index goes out as 0, and without one the index goes out and the value is 0. Example:
        /// magnification 5000 sends index 0 and 5000, while null at index 12 sends 12 and 0.
        /// </summary>
        private SizeF GetPhysicalPixelSize(IMicroscopeImagingContext context, double? magnification)
        {
            _log.WriteCameraNameIfEmpty(context.CameraName);
            var (width, height) = _serverCalibrations.GetPhysicalPixelSize(
                context.CameraName,
                Conversions.CalGetterModeType(context),
                magnification.HasValue ? 0 : context.MagnificationIndex,
                magnification ?? 0,
                Conversions.ConvertEnum(context.LensSeries),
                Conversions.ConvertEnum(context.LorentzMode),
                (int)(context.HighTension / 1000.0));
            return new SizeF((float)width, (float)height);
        }

        private static Predicate<CalibratedMagnification> GetMagnificationFilterPredicate(MagnificationSelectionFilter filter)
        {
            switch (filter)
            {
                case MagnificationSelectionFilter.NoFilter:
                    return MagnificationFilterPredicate.NoFilter;
                case MagnificationSelectionFilter.ExcludeHolography:
                    return MagnificationFilterPredicate.ExcludeHolography;
                default:
                    throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Read from the instrument configuration on every access; FlucamReferenceImageSize and
        /// FixMicroscopeImageFluCamPixelSize both compare it with 7.20.
        /// </summary>
        private static Version TemServerVersion => OmpFactory.Instrument.Configuration.TemServerVersion;
        private static Version TemServerVersion720 => new Version(7, 20);

        /// <summary>
        /// From server version 7.20 on, the pixel size is doubled only when correctPixelSize is
        /// false. Before 7.20, it is halved only when correctPixelSize is true. The other two
        /// combinations leave the image untouched. Example: version 7.20 with correctPixelSize
        /// false turns 5 nm into 10 nm.
        /// </summary>
        public void FixMicroscopeImageFluCamPixelSize(MicroscopeImage microscopeImage, bool correctPixelSize = true)
        {
            const double pixelSizeMultiplier = 2;

            if (TemServerVersion >= TemServerVersion720)
            {
                if (!correctPixelSize)
                {
                    MultiplyPixelSizeWith(microscopeImage, pixelSizeMultiplier);
                }
            }
            else
            {
                if (correctPixelSize)
                {
                    MultiplyPixelSizeWith(microscopeImage, 0.5);
                }
            }
        }

        private static void MultiplyPixelSizeWith(MicroscopeImage microscopeImage, double pixelSizeMultiplier)
        {
            // Images without a spatial scale are left unchanged, including their
            // CalibrationImageSize.
            if (!microscopeImage.SpatialScale.HasValue)
            {
                return;
            }

            var pixelSize = microscopeImage.SpatialScale.Value.PixelSize;
            var offset = microscopeImage.SpatialScale.Value.Offset;
            // A new SpatialScale is built with only the pixel size values scaled; both units and
            // the offset carry over.
            microscopeImage.SpatialScale = new SpatialScale(
                new PhysicalPoint(
                    new PhysicalValue(pixelSize.X.Value * pixelSizeMultiplier, pixelSize.X.Unit),
                    new PhysicalValue(pixelSize.Y.Value * pixelSizeMultiplier, pixelSize.Y.Unit)),
                offset);

            // Also need to keep the image dimensions coupled
            // to the calibration size for geoprojection to work.
            microscopeImage.CalibrationImageSize = microscopeImage.Size;
        }

        #endregion
    }
}
