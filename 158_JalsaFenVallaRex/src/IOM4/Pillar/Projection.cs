/*
 * Implements projection-system control for one microscope platform by turning the generic
 * projection properties into calls on the optics and column objects. It covers magnification and
 * camera-length selection, focus and defocus, image and diffraction shifts, stigmators and
 * projection mode. Magnification and camera-length tables are fetched from the optics per
 * objective lens mode and held in two cached buffers. Every index- or list-based accessor first
 * calls InvalidateBuffers with the column mode, so the buffers are rebuilt when that mode or the
 * magnification series changes. Focus accessors choose TEM or STEM focus by instrument mode and
 * fall back to intensity focus when the objective call throws. Magnification and scan field events
 * from the optics are subscribed in the constructor and re-raised through the base class.
 */
namespace JalsaFen.VallaRex.IOM4.Pillar
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Omp.Interface.HelperClasses;
    using Rendario.Applications.Common.Omp.Interface.Interface;
    using Rendario.SharedObjects;
    using Generic.Pillar;
    using Interfaces;
    using IomOpticsRCW;
    using JalsaFen.Core.Utilities.Extensions;
    using JalsaFen.VallaRex.Extensions;
    using JalsaFen.VallaRex.IOM4.Extensions;
    using Generic = System.Collections.Generic;
    using ICameraLength = Rendario.Applications.Common.Omp.Interface.Interface.ICameraLength;
    using IMagnification = Rendario.Applications.Common.Omp.Interface.Interface.IMagnification;

    /// <summary>
    /// The implementation of the optical column projection control for the pillar platform
    /// </summary>
    public class Projection : Base.ProjectionBase<IColumn2_5, IOptics3>
    {
        /// <summary>
        /// Message used when a buffer is read before InvalidateBuffers has put one in the cache.
        /// </summary>
        private const string InvalidateBuffersNotCalled = "InvalidateBuffers needs to be called first.";

        /// <summary>
        /// If the cache holds no magnification buffer, the factory runs and throws
        /// InvalidOperationException, so InvalidateBuffers must run before every read of this
        /// property.
        /// </summary>
        private MagnificationBuffer MagnificationBuffer
        {
            get { return CacheProperty(() => { throw new InvalidOperationException(InvalidateBuffersNotCalled); }); }
        }

        /// <summary>
        /// Same contract as MagnificationBuffer: reading it only succeeds after
        /// InvalidateCameraLengthBuffer has cached a buffer.
        /// </summary>
        private CameraLengthBuffer CameraLengthBuffer
        {
            get { return CacheProperty(() => { throw new InvalidOperationException(InvalidateBuffersNotCalled); }); }
        }

        /// <summary>
        /// Fetched from the optics on every access rather than stored, so each call works on the
        /// focus object the optics currently return.
        /// </summary>
        protected ITemFocus3 IOMITemFocus3
        {
            get { return IOMOptics.TemFocus.As<ITemFocus3>(); }
        }

        protected IStemFocus3 IOMIStemFocus3
        {
            get { return IOMOptics.StemFocus.As<IStemFocus3>(); }
        }

        /// <summary>
        /// Set once in the constructor from the optics' deflector collection; IOMImageDcDeflector
        /// looks its entry up here on each access.
        /// </summary>
        protected IDeflectorCollection2 IOMIDeflectorCollection2 { get; }

        protected IStigmatorCollection IOMIStigmatorCollection { get; }

        /// <summary>
        /// The same deflector serves ImageShift through its RawShift and DiffractionShift through
        /// its Tilt.
        /// </summary>
        protected IImageDcDeflector3 IOMImageDcDeflector
        {
            get
            {
                return IOMIDeflectorCollection2[enDeflector.ImageDc].As<IImageDcDeflector3>().ThrowWhenNull(
                    nameof(Alignments));
            }
        }

        protected ILens IOMObjectiveLens
        {
            get { return IOMOptics.Lenses.As<ILensCollection>()[enLens.Objective]; }
        }

        /// <summary>
        /// Read only by the CameraLengthIndex setter, to decide whether to wait after changing the
        /// camera length.
        /// </summary>
        protected INormalization IOMINormalization
        {
            get
            {
                return IOMColumn.Normalization.As<INormalization>().ThrowWhenNull(nameof(IOMINormalization));
            }
        }

        /// <summary>
        /// The accessors below use this with SetColumnMode as a read-modify-write pair: they change
        /// one field on the returned mode and pass it back.
        /// </summary>
        protected IColumnMode2 GetColumnMode()
        {
            return IOMColumn.GetMode().As<IColumnMode2>().ThrowWhenNull(nameof(GetColumnMode));
        }

        protected void SetColumnMode(IColumnMode2 mode)
        {
            IOMColumn.SetMode(mode);
        }

        /// <summary>
        /// Built on first access and then served from the cache.
        /// </summary>
        protected override IProjectionAlignments Alignments =>
            CacheProperty(() => new ProjectionAlignments(DisposeStack, PlatformAccess, Instrument, IOMOptics));

        /// <summary>
        /// The getter returns 0 outside imaging projection instead of throwing, unlike the setter.
        /// </summary>
        protected override uint MagnificationIndex
        {
            get
            {
                var mode = Instrument.Column.Mode;
                if (mode.ProjectorMode != ProjectorMode.Imaging)
                {
                    return 0;
                }

                // Brings the cached tables in line with the current objective lens mode and series
                // before the lookup.
                InvalidateBuffers(mode);
                var currentMagnification = IOMOptics.GetMagnification();
                // Matches on objective lens mode, displayed value and submode. The index returned
                // is global across all objective modes: after 20 imaging entries, the first
                // low-mag entry has index 21.
                var current = MagnificationBuffer.Find(
                    mode.ObjectiveLensMode,
                    currentMagnification.DisplayValue,
                    currentMagnification.MagnificationSubMode.ToOmpOpticalSubMode());
                // A magnification reported by the optics that has no entry in the buffer is
                // treated as an error, not as 0.
                if (current == null)
                {
                    throw new ProjectionException("Could not find index in list of magnifications");
                }

                return current.Index;
            }
            set
            {
                var currentMode = Instrument.Column.Mode;
                if (currentMode.ProjectorMode != ProjectorMode.Imaging)
                {
                    throw new ProjectionException("MagnificationIndex can only be accessed in imaging mode.");
                }

                InvalidateBuffers(currentMode);
                // Because indices are unique across all objective mode lists, the index alone
                // picks the entry and its mode; null means the index lies outside every list.
                var newMagnification = MagnificationBuffer[value];
                if (newMagnification == null)
                {
                    throw new ProjectionException("index is out of range");
                }

                // The objective lens mode is switched first, and only when it differs, so the
                // magnification is applied in the mode its table entry belongs to.
                if (currentMode.ObjectiveLensMode != newMagnification.ObjectiveLensMode)
                {
                    currentMode.ObjectiveLensMode = newMagnification.ObjectiveLensMode;
                    Instrument.Column.Mode = currentMode;
                }

                IOMOptics.SetMagnification(newMagnification.IOMSource);
            }
        }

        protected override double Magnification
        {
            get
            {
                // A null magnification from the optics reads as 0.
                var value = IOMOptics.GetMagnification();
                return value?.DisplayValue ?? 0.0d;
            }

            set
            {
                var currentMode = Instrument.Column.Mode;
                if (currentMode.ProjectorMode != ProjectorMode.Imaging)
                {
                    throw new ProjectionException("Magnification level can only be accessed in imaging mode.");
                }

                // Low-mag and Lorentz form the low side; which of the two is searched depends on
                // whether the column is in Lorentz mode now.
                var isImagingMode = currentMode.ObjectiveLensMode == ObjectiveLensMode.Imaging;
                var isLorentzMode = currentMode.ObjectiveLensMode == ObjectiveLensMode.Lorentz;

                InvalidateBuffers(currentMode);

                // The nearest entry is found on both sides so the setter can decide whether to
                // cross between imaging and the low side.
                var closestHighMagnification = MagnificationBuffer.FindClosestMagnificationForMode(
                    ObjectiveLensMode.Imaging, value);
                var closestLowMagnification = MagnificationBuffer.FindClosestMagnificationForMode(
                    isLorentzMode ? ObjectiveLensMode.Lorentz : ObjectiveLensMode.Lowmag, value);

                // Outside the overlap, the side with the nearer nominal value wins and the
                // objective mode changes. For a target of 1000 with nearest imaging 1200 and
                // nearest low 900, 100 < 200 picks the low side; a tie picks imaging.
                if (!MagnificationBuffer.IsMagnificationValueInOverlappingRange(value))
                {
                    // switch between imaging and low/lorentz
                    if (Math.Abs(closestLowMagnification.NominalMagnification - value)
                            < Math.Abs(closestHighMagnification.NominalMagnification - value))
                    {
                        SetClosestMagnification(
                            currentMode,
                            isLorentzMode ? ObjectiveLensMode.Lorentz : ObjectiveLensMode.Lowmag,
                            closestLowMagnification);
                    }
                    else
                    {
                        SetClosestMagnification(
                            currentMode,
                            ObjectiveLensMode.Imaging,
                            closestHighMagnification);
                    }

                    // Returns here so the branch below does not apply a second magnification.
                    return;
                }

                // Inside the overlap the objective mode is kept and the nearest value from its own
                // side is applied.
                IOMOptics.SetMagnification(isImagingMode
                                               ? closestHighMagnification.IOMSource
                                               : closestLowMagnification.IOMSource);
            }
        }

        /// <summary>
        /// In TEM mode raw TEM focus is used. Otherwise the STEM focus strategy selects objective
        /// focus (Probe, Auto and any other value) or intensity focus.
        /// </summary>
        protected override double Focus
        {
            get
            {
                if (Instrument.Mode == InstrumentMode.Tem)
                {
                    return IOMITemFocus3.GetRawFocus();
                }

                // An exception from any branch, the intensity one included, is logged and answered
                // with intensity focus; an exception from that fallback call propagates.
                try
                {
                    switch (Instrument.Column.Optics.Illumination.StemFocusStrategy)
                    {
                        case StemFocusMechanism.Probe:
                        case StemFocusMechanism.Auto:
                            return IOMIStemFocus3.GetRawObjectiveFocus();
                        case StemFocusMechanism.Intensity:
                            return IOMIStemFocus3.GetRawIntensityFocus();
                        default:
                            return IOMIStemFocus3.GetRawObjectiveFocus();
                    }
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective focus is not available in this mode. Falling back to intensity focus.",
                        exception,
                        nameof(Focus));
                    return IOMIStemFocus3.GetRawIntensityFocus();
                }
            }
            // Mirrors the getter: the value goes to the focus chosen by mode and strategy, and to
            // intensity focus if that first write throws.
            set
            {
                if (Instrument.Mode == InstrumentMode.Tem)
                {
                    IOMITemFocus3.SetRawFocus(value);
                    return;
                }

                try
                {
                    switch (Instrument.Column.Optics.Illumination.StemFocusStrategy)
                    {
                        case StemFocusMechanism.Probe:
                        case StemFocusMechanism.Auto:
                            IOMIStemFocus3.SetRawObjectiveFocus(value);
                            break;
                        case StemFocusMechanism.Intensity:
                            IOMIStemFocus3.SetRawIntensityFocus(value);
                            break;
                        default:
                            IOMIStemFocus3.SetRawObjectiveFocus(value);
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective focus is not available in this mode. Falling back to intensity focus.",
                        exception,
                        nameof(Focus));
                    IOMIStemFocus3.SetRawIntensityFocus(value);
                }
            }
        }

        /// <summary>
        /// Same mode and strategy selection and fallback as Focus, applied to defocus values
        /// instead of raw focus.
        /// </summary>
        protected override double DeFocus
        {
            get
            {
                if (Instrument.Mode == InstrumentMode.Tem)
                {
                    return IOMITemFocus3.GetDefocus();
                }

                try
                {
                    switch (Instrument.Column.Optics.Illumination.StemFocusStrategy)
                    {
                        case StemFocusMechanism.Probe:
                        case StemFocusMechanism.Auto:
                            return IOMIStemFocus3.GetObjectiveDefocus();
                        case StemFocusMechanism.Intensity:
                            return IOMIStemFocus3.GetIntensityDefocus();
                        default:
                            return IOMIStemFocus3.GetObjectiveDefocus();
                    }
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective defocus is not available in this mode. Falling back to intensity defocus.",
                        exception,
                        nameof(DeFocus));
                    return IOMIStemFocus3.GetIntensityDefocus();
                }
            }
            set
            {
                // TEM writes return at once and never reach the STEM fallback.
                if (Instrument.Mode == InstrumentMode.Tem)
                {
                    IOMITemFocus3.SetDefocus(value);
                    return;
                }

                try
                {
                    switch (Instrument.Column.Optics.Illumination.StemFocusStrategy)
                    {
                        case StemFocusMechanism.Probe:
                        case StemFocusMechanism.Auto:
                            IOMIStemFocus3.SetObjectiveDefocus(value);
                            break;
                        case StemFocusMechanism.Intensity:
                            IOMIStemFocus3.SetIntensityDefocus(value);
                            break;
                        default:
                            IOMIStemFocus3.SetObjectiveDefocus(value);
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective defocus is not available in this mode. Falling back to intensity defocus.",
                        exception,
                        nameof(DeFocus));
                    IOMIStemFocus3.SetIntensityDefocus(value);
                }
            }
        }

        /// <summary>
        /// Setters convert the X/Y pair to a coordinate object and dispose it as soon as the
        /// assignment completes.
        /// </summary>
        protected override SizeF ImageBeamShift
        {
            get { return IOMOptics.RawImageBeamShift.ToSizeF(firstIsXAxis: true); }
            set
            {
                using (var coordinate = value.ToCoordinateFloat())
                {
                    IOMOptics.RawImageBeamShift = coordinate.Object;
                }
            }
        }

        protected override SizeF ImageShift
        {
            // Reads the deflector's raw shift; DiffractionShift below reads the tilt of the same
            // deflector.
            get { return IOMImageDcDeflector.RawShift.ToSizeF(firstIsXAxis: true); }
            set
            {
                using (var coordinate = value.ToCoordinateFloat())
                {
                    IOMImageDcDeflector.RawShift = coordinate.Object;
                }
            }
        }

        protected override SizeF DiffractionShift
        {
            get { return IOMImageDcDeflector.Tilt.ToSizeF(firstIsXAxis: true); }
            set
            {
                using (var coordinate = value.ToCoordinateFloat())
                {
                    IOMImageDcDeflector.Tilt = coordinate.Object;
                }
            }
        }

        protected override MagnificationSeries MagnificationSeries
        {
            // Maps the column's EFTEM mode to a magnification series; the setter changes only that
            // field and writes the mode back.
            get { return GetColumnMode().EftemMode.ToOmpMagnificationSeries(); }
            set
            {
                var columnMode = GetColumnMode();
                columnMode.EftemMode = value.ToIomEftemMode();
                SetColumnMode(columnMode);
            }
        }

        /// <summary>
        /// SkipOpticalSubMode avoids a magnification query, because only the mode half of the
        /// result is used.
        /// </summary>
        protected override OpticalMode OpticalMode => GetOpticalModes(SkipOpticalSubMode).Item1;

        /// <summary>
        /// The current magnification is queried only in low-mag or Lorentz diffraction; every other
        /// branch of GetOpticalModes fixes the submode.
        /// </summary>
        protected override OpticalSubMode OpticalSubMode =>
            GetOpticalModes(GetOpticalSubModeBasedOnCurrentMagnification).Item2;

        /// <summary>
        /// Reads the objective lens output directly, with no mode check.
        /// </summary>
        protected override double ObjectiveExcitation => IOMObjectiveLens.OutputValue;

        protected override ProjectionMode Mode
        {
            // The setter changes only the projector mode of the current column mode and writes it
            // back.
            get { return GetColumnMode().ProjectorMode.ToOmpProjectionMode(); }
            set
            {
                var columnMode = GetColumnMode();
                columnMode.ProjectorMode = value.ToIomProjectorMode();
                SetColumnMode(columnMode);
            }
        }

        protected override double CameraLength
        {
            get
            {
                // Outside diffraction there is no camera length, so 0 is returned without querying
                // the optics.
                if (Mode != ProjectionMode.Diffraction)
                {
                    return 0.0d;
                }

                return IOMOptics.GetCameraLength().DisplayValue;
            }
        }

        protected override uint CameraLengthIndex
        {
            get
            {
                var mode = Instrument.Column.Mode;
                // Like MagnificationIndex, returns 0 outside diffraction instead of throwing.
                if (mode.ProjectorMode != ProjectorMode.Diffraction)
                {
                    return 0;
                }

                InvalidateBuffers(mode);
                // CameraLength is this class's property and is already known to be in diffraction
                // here. Camera-length indices restart at 1 in each objective mode's list, so the
                // mode is part of the lookup.
                var cameraLength = CameraLengthBuffer.Find(mode.ObjectiveLensMode, CameraLength);

                if (cameraLength == null)
                {
                    throw new ProjectionException("Could not find index in list of camera lengths.");
                }

                return cameraLength.Index;
            }
            set
            {
                var currentMode = Instrument.Column.Mode;
                if (currentMode.ProjectorMode != ProjectorMode.Diffraction)
                {
                    throw new ProjectionException("CameraLengthIndex can only be accessed in diffraction mode.");
                }

                InvalidateBuffers(currentMode);
                // The index is resolved within the current objective lens mode's list, because the
                // same index appears in every mode's list.
                var newCameraLength = CameraLengthBuffer.GetCameraLength(currentMode.ObjectiveLensMode, value);
                if (newCameraLength == null)
                {
                    throw new ProjectionException("index is out of range");
                }

                // The mode is switched only when the entry found belongs to another objective lens
                // mode.
                if (currentMode.ObjectiveLensMode != newCameraLength.ObjectiveLensMode)
                {
                    currentMode.ObjectiveLensMode = newCameraLength.ObjectiveLensMode;
                    Instrument.Column.Mode = currentMode;
                }

                IOMOptics.SetCameraLength(newCameraLength.IOMSource);

                // Without auto-normalization the setter returns as soon as the camera length is
                // set.
                if (!IOMINormalization.AutoNormalizeEnabled)
                {
                    return;
                }

                // With auto-normalization on, the calling thread blocks for the fixed
                // stabilization time before the setter returns.
                Task.Delay(TimeSpan.FromSeconds(Constants.CameraLengthStabilizationTimeInSeconds)).Wait();
            }
        }

        protected override IEnumerable<ICameraLength> CameraLengths
        {
            get
            {
                var mode = Instrument.Column.Mode;
                if (mode.ProjectorMode != ProjectorMode.Diffraction)
                {
                    // Outside diffraction the list is empty rather than an error.
                    return Enumerable.Empty<ICameraLength>();
                }

                InvalidateBuffers(mode);
                return CameraLengthBuffer.GetCameraLengths(mode.ObjectiveLensMode);
            }
        }

        /// <summary>
        /// Unlike Focus, TemFocus and TemDefocus always use TEM focus, whatever the instrument
        /// mode.
        /// </summary>
        protected override double TemFocus
        {
            get { return IOMITemFocus3.GetRawFocus(); }
            set { IOMITemFocus3.SetRawFocus(value); }
        }

        protected override double TemDefocus
        {
            get { return IOMITemFocus3.GetDefocus(); }
            set { IOMITemFocus3.SetDefocus(value); }
        }

        protected override void ResetTemDefocus()
        {
            IOMITemFocus3.ResetDefocus();
        }

        /// <summary>
        /// Works on objective defocus rather than raw focus, and falls back to intensity defocus
        /// when the objective call throws.
        /// </summary>
        protected override double StemFocus
        {
            get
            {
                try
                {
                    return IOMIStemFocus3.GetObjectiveDefocus();
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective defocus is not available in this mode. Falling back to intensity defocus.",
                        exception,
                        nameof(StemFocus));
                    return IOMIStemFocus3.GetIntensityDefocus();
                }
            }
            set
            {
                try
                {
                    IOMIStemFocus3.SetObjectiveDefocus(value);
                }
                catch (Exception exception)
                {
                    Log.Developer2.Exception(
                        "Objective defocus is not available in this mode. Falling back to intensity defocus.",
                        exception,
                        nameof(StemFocus));
                    IOMIStemFocus3.SetIntensityDefocus(value);
                }
            }
        }

        /// <summary>
        /// Stigmators come from the collection captured in the constructor, selected by enStigmator
        /// value and exchanged as X/Y pairs.
        /// </summary>
        protected override SizeF DiffractionStigmator
        {
            get
            {
                return IOMIStigmatorCollection[enStigmator.Diffraction].InputValue.ToSizeF(
                    firstIsXAxis: true);
            }
            set
            {
                using (var coordinate = value.ToCoordinateFloat())
                {
                    IOMIStigmatorCollection[enStigmator.Diffraction].InputValue = coordinate.Object;
                }
            }
        }

        protected override SizeF ObjectiveStigmator
        {
            get
            {
                return IOMIStigmatorCollection[enStigmator.Objective].InputValue.ToSizeF(
                    firstIsXAxis: true);
            }
            set
            {
                using (var coordinate = value.ToCoordinateFloat())
                {
                    IOMIStigmatorCollection[enStigmator.Objective].InputValue = coordinate.Object;
                }
            }
        }

        /// <summary>
        /// Always reported available; ObjectiveFocus uses raw STEM objective focus with no
        /// fallback.
        /// </summary>
        protected override bool IsObjectiveFocusAvailable => true;

        protected override double ObjectiveFocus
        {
            get { return IOMIStemFocus3.GetRawObjectiveFocus(); }
            set { IOMIStemFocus3.SetRawObjectiveFocus(value); }
        }

        /// <summary>
        /// Evaluates OpticalMode, and so reads the column mode, on each call; objective defocus is
        /// reported unavailable in the TEM and EFTEM optical modes.
        /// </summary>
        protected override bool IsObjectiveDeFocusAvailable => OpticalMode != OpticalMode.Tem && OpticalMode != OpticalMode.Eftem;

        /// <summary>
        /// No intensity fallback here, unlike StemFocus and ChangeStemFocus.
        /// </summary>
        protected override double ObjectiveDeFocus
        {
            get { return IOMIStemFocus3.GetObjectiveDefocus(); }
            set { IOMIStemFocus3.SetObjectiveDefocus(value); }
        }

        protected override void ResetObjectiveDefocus()
        {
            IOMIStemFocus3.ResetObjectiveDefocus();
        }

        /// <summary>
        /// Captures the deflector and stigmator collections once, then subscribes to optics events;
        /// the events cast goes through ThrowWhenNull before the subscription.
        /// </summary>
        public Projection(
            JalsaFen.Core.Utilities.Interfaces.IDisposeStack disposeStack,
            IPlatformAccess platformAccess,
            IInstrument instrument,
            IColumn2_5 iomColumn,
            IOptics3 iomOptics)
            : base(disposeStack, platformAccess, instrument, iomColumn, iomOptics)
        {
            IOMIDeflectorCollection2 = IOMOptics.Deflectors.As<IDeflectorCollection2>();
            IOMIStigmatorCollection = IOMOptics.Stigmators.As<IStigmatorCollection>();

            var events = iomOptics.As<IOptics2Events_Event>().ThrowWhenNull("IOMIOptics2Events");
            SubscribeToEvents(events);
        }

        /// <summary>
        /// Adjusts a mode to diffraction projection to select the list: with a probe mode it
        /// selects the low-mag list, without one the imaging list. The adjusted mode is used only
        /// for InvalidateBuffers and the lookup, and this method never assigns it to
        /// Instrument.Column.Mode.
        /// </summary>
        protected override IEnumerable<ICameraLength> GetCameraLengths(
            ProbeMode? probeMode = null)
        {
            var mode = Instrument.Column.Mode;

            mode.ProjectorMode = ProjectorMode.Diffraction;
            if (probeMode.HasValue)
            {
                mode.ProbeMode = probeMode.Value;
                mode.ObjectiveLensMode = ObjectiveLensMode.Lowmag;
            }
            else
            {
                mode.ObjectiveLensMode = ObjectiveLensMode.Imaging;
            }

            InvalidateBuffers(mode);
            return CameraLengthBuffer.GetCameraLengths(mode.ObjectiveLensMode);
        }

        /// <summary>
        /// Returns the camera lengths of any objective lens mode, not just the current one; the
        /// current mode's EFTEM flag still selects the series.
        /// </summary>
        protected override IEnumerable<ICameraLength> GetCameraLengths(ObjectiveLensMode objectiveLensMode)
        {
            var mode = Instrument.Column.Mode;
            mode.ObjectiveLensMode = objectiveLensMode;
            InvalidateBuffers(mode);
            return CameraLengthBuffer.GetCameraLengths(mode.ObjectiveLensMode);
        }

        /// <summary>
        /// Keys are the Index values assigned in RetrieveMagnifications, so they follow the global
        /// numbering across objective modes.
        /// </summary>
        protected override IReadOnlyDictionary<uint, IMagnification> GetTemMagnifications(ObjectiveLensMode objectiveLensMode)
        {
            InvalidateBuffers(Instrument.Column.Mode);
            var magnifications = MagnificationBuffer.GetTemMagnifications(objectiveLensMode);
            return magnifications.ToDictionary(x => x.Index, x => (IMagnification)x);
        }

        /// <summary>
        /// Applies a relative change: objective defocus 50 with a change of -20 is written back as
        /// 30. If either call throws, the same step is repeated on intensity defocus.
        /// </summary>
        protected override void ChangeStemFocus(double deFocusChange)
        {
            try
            {
                var currentDeFocus = IOMIStemFocus3.GetObjectiveDefocus();
                IOMIStemFocus3.SetObjectiveDefocus(currentDeFocus + deFocusChange);
            }
            catch (Exception exception)
            {
                Log.Developer2.Exception(
                    "Objective defocus is not available in this mode. Falling back to intensity defocus.",
                    exception,
                    nameof(ChangeStemFocus));
                var currentDeFocus = IOMIStemFocus3.GetIntensityDefocus();
                IOMIStemFocus3.SetIntensityDefocus(currentDeFocus + deFocusChange);
            }
        }

        /// <summary>
        /// Series2 is chosen when EFTEM is on and Series1 otherwise. The magnification buffer is
        /// checked against the whole mode, the camera-length buffer only against the series.
        /// </summary>
        private void InvalidateBuffers(ColumnMode mode)
        {
            var currentSeries = mode.Eftem ? MagnificationSeries.Series2 : MagnificationSeries.Series1;
            InvalidateMagnificationBuffer(mode);
            InvalidateCameraLengthBuffer(currentSeries);
        }

        /// <summary>
        /// A buffer still valid for the mode is kept. Otherwise the old one is disposed through the
        /// dispose stack and removed from the cache before a new one is built, so no stale buffer
        /// stays in either place.
        /// </summary>
        private void InvalidateMagnificationBuffer(ColumnMode mode)
        {
            var isCached = IsCached(nameof(MagnificationBuffer));
            if (isCached && MagnificationBuffer.IsMagnificationBufferValid(mode))
            {
                return;
            }

            if (isCached)
            {
                DisposeStack.DisposeItem(MagnificationBuffer);
                InvalidateCacheProperty(nameof(MagnificationBuffer));
            }

            // Building the buffer queries the optics for every objective mode's magnification
            // list, which is why it happens only when the buffer is missing or invalid.
            CacheProperty(() => new MagnificationBuffer(
                              DisposeStack,
                              BuildMagnificationCollection(),
                              mode), nameof(MagnificationBuffer));
        }

        /// <summary>
        /// Same pattern as InvalidateMagnificationBuffer, but validity depends only on the
        /// magnification series.
        /// </summary>
        private void InvalidateCameraLengthBuffer(MagnificationSeries series)
        {
            var isCached = IsCached(nameof(CameraLengthBuffer));
            if (IsCached(nameof(CameraLengthBuffer)) && CameraLengthBuffer.MagnificationModeSeries == series)
            {
                return;
            }

            if (isCached)
            {
                DisposeStack.DisposeItem(CameraLengthBuffer);
                InvalidateCacheProperty(nameof(CameraLengthBuffer));
            }

            CacheProperty(() => new CameraLengthBuffer(
                              DisposeStack,
                              BuildCameraLengthCollection(),
                              series), nameof(CameraLengthBuffer));
        }

        /// <summary>
        /// Retrieves each objective mode's magnifications using the mode from GetColumnMode with
        /// projector mode set to diffraction; that mode is not passed to SetColumnMode. Numbering
        /// runs on across modes: with 20 imaging and 10 low-mag entries, imaging gets 1 to 20,
        /// low-mag 21 to 30 and Lorentz starts at 31.
        /// </summary>
        private Generic.IDictionary<ObjectiveLensMode, Generic.ICollection<Magnification>>
            BuildMagnificationCollection()
        {
            var collection = new Generic.Dictionary<ObjectiveLensMode, Generic.ICollection<Magnification>>();

            var columnMode = GetColumnMode();
            columnMode.ProjectorMode = enProjectorMode.Diffraction;

            // Imaging mode
            columnMode.ObjectiveMode = enObjectiveMode.Imaging;
            // ToList runs the lazy iterator so Count is known for the next start index; Count
            // covers only entries that passed IsMagnificationValid.
            var imagingListOfMagnifications = RetrieveMagnifications(columnMode, 1).ToList();
            collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), imagingListOfMagnifications);

            // lomag
            columnMode.ObjectiveMode = enObjectiveMode.Lowmag;
            var lomagListOfMagnifications =
                RetrieveMagnifications(columnMode, imagingListOfMagnifications.Count + 1).ToList();
            collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), lomagListOfMagnifications);

            // lorentz
            if (Instrument.Configuration.IsLorentzModeAvailable)
            {
                columnMode.ObjectiveMode = enObjectiveMode.Lorentz;
                var lorentzListOfMagnifications =
                    RetrieveMagnifications(columnMode, imagingListOfMagnifications.Count + lomagListOfMagnifications.Count + 1)
                        .ToList();
                collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), lorentzListOfMagnifications);
            }

            return collection;
        }

        /// <summary>
        /// Lazily converts each accepted optics magnification to the client type and stamps it with
        /// a running index; rejected entries use up no index.
        /// </summary>
        private IEnumerable<Magnification> RetrieveMagnifications(IColumnMode2 columnMode, int startIndex)
        {
            var objectiveLensMode = columnMode.ObjectiveMode.ToOmpObjectiveLensMode();
            foreach (var item in IOMOptics.GetMagnifications(columnMode))
            {
                if (!IsMagnificationValid(columnMode, item))
                {
                    continue;
                }

                var magnification = item.ToOmpMagnification(objectiveLensMode);
                magnification.Index = (uint)startIndex++;
                yield return magnification;
            }
        }

        /// <summary>
        /// Rejects diffraction and magnification-mode-diffraction entries when the mode is TEM with
        /// a diffraction projector, and accepts every other entry. BuildMagnificationCollection
        /// always sets the diffraction projector, so the filter applies whenever the operating mode
        /// is TEM.
        /// </summary>
        private bool IsMagnificationValid(IColumnMode2 columnMode, IomOpticsRCW.IMagnification magnification)
        {
            if (columnMode.ColumnOperatingMode == enColumnOperatingMode.Tem
                && columnMode.ProjectorMode == enProjectorMode.Diffraction
                && (magnification.MagnificationSubMode == enMagnificationSubMode.Diffraction
                    || magnification.MagnificationSubMode == enMagnificationSubMode.MagnificationModeDiffraction))
            {
                return false;
            }

            return true;
        }

        private Generic.IDictionary<ObjectiveLensMode, Generic.ICollection<CameraLength>>
            BuildCameraLengthCollection()
        {
            var collection = new Generic.Dictionary<ObjectiveLensMode, Generic.ICollection<CameraLength>>();

            // Unlike the magnification table, each objective mode's list starts again at index 1,
            // so a camera-length lookup needs both the objective lens mode and the index.
            var columnMode = GetColumnMode();
            // Camera lengths are queried from a fixed TEM, parallel-probe, diffraction-projector mode
            // copy; only the objective mode varies between the three lists.
            columnMode.ColumnOperatingMode = enColumnOperatingMode.Tem;
            columnMode.ProbeMode = enProbeMode.Parallel;
            columnMode.ProjectorMode = enProjectorMode.Diffraction;

            // Imaging mode
            columnMode.ObjectiveMode = enObjectiveMode.Imaging;
            var imagingListOfCameraLength = RetrieveCameraLengths(columnMode, 1).ToList();
            collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), imagingListOfCameraLength);

            // lomag
            columnMode.ObjectiveMode = enObjectiveMode.Lowmag;
            var lomagListOfMagnifications = RetrieveCameraLengths(columnMode, 1).ToList();
            collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), lomagListOfMagnifications);

            // lorentz
            if (Instrument.Configuration.IsLorentzModeAvailable)
            {
                columnMode.ObjectiveMode = enObjectiveMode.Lorentz;
                var lorentzListOfMagnifications = RetrieveCameraLengths(columnMode, 1).ToList();
                collection.Add(columnMode.ObjectiveMode.ToOmpObjectiveLensMode(), lorentzListOfMagnifications);
            }

            return collection;
        }

        /// <summary>
        /// No entry is filtered out here, so the indices run 1, 2, 3 with no gaps.
        /// </summary>
        private IEnumerable<CameraLength> RetrieveCameraLengths(IColumnMode2 columnMode, int startIndex)
        {
            var objectiveLensMode = columnMode.ObjectiveMode.ToOmpObjectiveLensMode();
            foreach (var item in IOMOptics.GetCameraLengths(columnMode))
            {
                var cameraLength = item.ToOmpCameraLength(objectiveLensMode);
                cameraLength.Index = (uint)startIndex++;
                yield return cameraLength;
            }
        }

        /// <summary>
        /// Writes the objective lens mode to the column before applying the magnification, the same
        /// order the MagnificationIndex setter uses.
        /// </summary>
        private void SetClosestMagnification(
            ColumnMode mode,
            ObjectiveLensMode objectiveLensMode,
            Magnification closestMagnification)
        {
            mode.ObjectiveLensMode = objectiveLensMode;
            Instrument.Column.Mode = mode;
            IOMOptics.SetMagnification(closestMagnification.IOMSource);
        }

        /// <summary>
        /// Determines the optical mode and if possible optical submode.
        /// </summary>
        /// <param name="opticalSubModeBasedOnCurrentMagnificationFunc">A function to get the optical submode based on the current magnification</param>
        /// <returns>The optical mode and optical submode.</returns>
        private (OpticalMode, OpticalSubMode) GetOpticalModes(Func<OpticalSubMode> opticalSubModeBasedOnCurrentMagnificationFunc)
        {
            // get the relevant parameter used to determine the optical mode
            var columnMode = GetColumnMode();
            var projectorMode = columnMode.ProjectorMode;
            var objectiveMode = columnMode.ObjectiveMode;

            // convert the parameters to the client facing type
            var opticalMode = objectiveMode.ToOmpOpticalMode(projectorMode);
            // The submode is Image in every case except low-mag or Lorentz diffraction, where the
            // supplied function decides, and the final branch, which overrides both values.
            OpticalSubMode opticalSubMode;

            if (projectorMode == enProjectorMode.Imaging && objectiveMode == enObjectiveMode.Imaging)
            {
                // imaging mode conditions
                //      projector mode == imaging
                //      && objective mode == imaging
                opticalSubMode = OpticalSubMode.Image;
            }
            else if (projectorMode == enProjectorMode.Imaging &&
                    (objectiveMode == enObjectiveMode.Lowmag || objectiveMode == enObjectiveMode.Lorentz))
            {
                // LowMag conditions
                // Projector mode == imaging
                //       && objective mode == lowmag or lorentz
                opticalSubMode = OpticalSubMode.Image;
            }
            else if (projectorMode == enProjectorMode.Diffraction && objectiveMode == enObjectiveMode.Imaging)
            {
                // Diffraction mode conditions
                //      projector mode == diffraction
                //      && objective mode == imaging
                opticalSubMode = OpticalSubMode.Image;
            }
            else if (
                projectorMode == enProjectorMode.Diffraction &&
                (objectiveMode == enObjectiveMode.Lowmag || objectiveMode == enObjectiveMode.Lorentz))
            {
                // Low Mag diffraction mode conditions
                // Projector mode == diffraction
                //      && objective mode == lowmag or lorentz
                opticalSubMode = opticalSubModeBasedOnCurrentMagnificationFunc();
            }
            else
            {
                // not sure if it is possible to have these conditions
                opticalMode = OpticalMode.Estem;
                // Replaces the optical mode computed from the objective and projector modes as
                // well as the submode.
                opticalSubMode = OpticalSubMode.RampedEstem;
            }

            return (opticalMode, opticalSubMode);
        }

        /// <summary>
        /// Returns Image without touching the optics; OpticalMode passes it because it discards the
        /// submode.
        /// </summary>
        private OpticalSubMode SkipOpticalSubMode()
        {
            return OpticalSubMode.Image;
        }

        /// <summary>
        /// Queries the optics for the current magnification and converts its submode to the client
        /// type.
        /// </summary>
        private OpticalSubMode GetOpticalSubModeBasedOnCurrentMagnification()
        {
            return IOMOptics.GetMagnification().MagnificationSubMode.ToOmpOpticalSubMode();
        }
        #region event subscriptions

        /// <summary>
        /// The association returned for both handlers is pushed onto the dispose stack, which ties
        /// the subscription's lifetime to that stack.
        /// </summary>
        private void SubscribeToEvents(IOptics2Events_Event events)
        {
            DisposeStack.Push(events.Associate(MagnificationChangedController, FullScanFieldOfViewChangedController));
        }

        /// <summary>
        /// The new magnification value is ignored; the base class event is raised without it.
        /// </summary>
        private void OnMagnificationChanged(IomOpticsRCW.IMagnification value)
        {
            RaiseMagnificationChanged();
        }

        /// <summary>
        /// The coordinate value is ignored; only the notification is forwarded.
        /// </summary>
        private void OnFullScanFieldOfViewChanged(Rendario.Common.gen.CoordinateFloat value)
        {
            RaiseFullScanFieldOfViewChanged();
        }

        #endregion
    }
}
