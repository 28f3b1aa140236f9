/*
 * Runs the alignment as a small state machine: the constructor reads NotAligned or Aligned from
 * the stored Atlas preset, a first successful AcquireImageAsync switches to Aligning, marker moves
 * adjust the live projection image shift, and AcceptCalibration or StopCalibration end it. Between
 * calls it keeps only the starting image shift and the status. Status changes and marker moves
 * both raise CalibrationStatusUpdated, so views can read the Can properties again.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment
{
    /// <summary>
    /// The atlas optics alignment on the program's instrument (the one <see cref="OmpFactory"/> holds). The first acquisition of an alignment sets the atlas
    /// preset's optics (its stored image shift among them) and keeps the image shift it started from; each marker
    /// moves the projection's image shift by the marker's distance from the image centre (pixels times the pixel size
    /// on the specimen: the camera's pixel times the binning over the magnification). Accepting stores the image shift
    /// in the preset, stopping puts back the one it started from, resetting clears the stored one. The instrument is
    /// locked only while an image is acquired.
    /// </summary>
    public class AtlasOpticsAlignmentUseCase : IAtlasOpticsAlignmentUseCase
    {
        public const string AtlasPresetName = "Atlas";

        private readonly IMicroscopeConfigRepository _presets;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IInstrumentLockService _lockService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        /// <summary>
        /// The projection image shift read on the first acquisition of an alignment; later
        /// acquisitions in the same alignment leave it unchanged, so StopCalibration restores the
        /// shift from before the alignment began.
        /// </summary>
        private SizeF _imageShiftBeforeAlignment;
        private AtlasOpticsAlignmentStatus _status;

        public AtlasOpticsAlignmentUseCase(IMicroscopeConfigRepository presets, ITaskExecutionService taskExecutionService, IInstrumentLockService lockService,
            IStatusUpdateService statusUpdateService, IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            _presets = presets ?? throw new ArgumentNullException(nameof(presets));
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _lockService = lockService ?? throw new ArgumentNullException(nameof(lockService));
            // These two are not null-checked: every use of the status service goes through ?., so
            // without it errors and messages are simply not reported.
            _statusUpdateService = statusUpdateService;
            _acquireImageTaskFactory = acquireImageTaskFactory;
            // The field is set directly, so construction raises no event, and an alignment stored
            // earlier shows as Aligned from the start.
            _status = StoredStatus;
        }

        public event EventHandler CalibrationStatusUpdated;

        public AtlasOpticsAlignmentStatus CurrentStatus
        {
            get => _status;
            private set
            {
                // Raised on every assignment, even when the value stays the same, as when
                // StopCalibration sets Aligned again.
                _status = value;
                CalibrationStatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanAcquire => _presets.GetAvailablePresets().ContainsKey(AtlasPresetName);

        public bool CanReset => CurrentStatus == AtlasOpticsAlignmentStatus.Aligned;

        public bool CanAccept => CurrentStatus == AtlasOpticsAlignmentStatus.Aligning;

        public bool CanStop => CurrentStatus == AtlasOpticsAlignmentStatus.Aligning;

        private MicroscopeSettings Atlas => _presets.GetSettingsForPreset(AtlasPresetName);

        /// <summary>
        /// The ContainsKey test comes first, so Atlas is read only when the preset exists; a shift
        /// of PointD.Empty, as ResetCalibration writes, reads as NotAligned.
        /// </summary>
        private AtlasOpticsAlignmentStatus StoredStatus =>
            _presets.GetAvailablePresets().ContainsKey(AtlasPresetName) && Atlas.Optics.ImageShift != PointD.Empty
                ? AtlasOpticsAlignmentStatus.Aligned
                : AtlasOpticsAlignmentStatus.NotAligned;

        private IProjection Projection => OmpFactory.Instrument.Column.Optics.Projection;

        public async Task<MicroscopeImage> AcquireImageAsync()
        {
            // Decided on the calling thread before the background work: any acquisition outside
            // Aligning, Aligned included, starts a new alignment and captures the starting shift
            // again.
            bool starting = CurrentStatus != AtlasOpticsAlignmentStatus.Aligning;
            var image = await Task.Run(() =>
            {
                // A null token means the lock was not granted; the method then reports it and
                // returns null without touching the optics.
                object token = _lockService.Lock(nameof(AtlasOpticsAlignmentUseCase));
                if (token == null)
                {
                    _statusUpdateService?.ReportError("Cannot acquire image. Instrument is locked.");
                    return null;
                }

                try
                {
                    var atlas = Atlas;
                    if (starting)
                    {
                        _imageShiftBeforeAlignment = Projection.ImageShift;
                        _taskExecutionService.SetOptics(atlas.Optics, 1);
                        // Written after SetOptics, so the projection ends up at the preset's
                        // stored shift and the first image shows the previously accepted
                        // alignment.
                        Projection.ImageShift = new SizeF((float)atlas.Optics.ImageShift.X, (float)atlas.Optics.ImageShift.Y);
                    }

                    // Later acquisitions skip the block above and image at the current projection
                    // shift, with every marker move applied.
                    return _taskExecutionService.AcquireCcdImage(atlas.Optics, atlas.Acquisition, "Atlas optics alignment", _acquireImageTaskFactory, false,
                        AcquireCcdImageOptions.AcquireInitialImageOnly, _statusUpdateService);
                }
                catch (Exception e)
                {
                    _statusUpdateService?.ReportError($"Error when acquiring image! {e.Message}");
                    return null;
                }
                finally
                {
                    // In finally, so the lock is released after a successful acquisition and after
                    // a caught exception alike.
                    _lockService.Unlock(ref token);
                }
            });
            // Only a non-null first image switches to Aligning; after a failed start the status
            // stays as it was.
            if (image != null && starting)
            {
                CurrentStatus = AtlasOpticsAlignmentStatus.Aligning;
            }

            return image;
        }

        public void SetMarkerPosition(PointF markerFromCenter, MicroscopeImage image)
        {
            // Outside Aligning, or when the image has no spatial scale to convert pixels with, the
            // marker is ignored.
            if (CurrentStatus != AtlasOpticsAlignmentStatus.Aligning || image?.SpatialScale == null)
            {
                return;
            }

            var pixelSize = image.SpatialScale.Value.PixelSize;
            var shift = Projection.ImageShift;
            // The offset in pixels times the pixel size is subtracted: a marker at (10, -4) with a
            // pixel size of 2e-9 changes the shift by -2e-8 in X and +8e-9 in Y.
            Projection.ImageShift = new SizeF((float)(shift.Width - markerFromCenter.X * pixelSize.X), (float)(shift.Height - markerFromCenter.Y * pixelSize.Y));
            // Raised directly because the status stays Aligning and so the CurrentStatus setter is
            // not used.
            CalibrationStatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void AcceptCalibration()
        {
            var shift = Projection.ImageShift;
            // Reads the live projection shift, so the shift the markers moved it to is what is
            // stored and saved with the repository.
            Atlas.Optics.ImageShift = new PointD(shift.Width, shift.Height);
            _presets.Save();
            _statusUpdateService?.ReportStatus("Atlas optics alignment stored.");
            CurrentStatus = AtlasOpticsAlignmentStatus.Aligned;
        }

        public void StopCalibration()
        {
            if (CurrentStatus == AtlasOpticsAlignmentStatus.Aligning)
            {
                // Only an alignment in progress is undone; from any other status the projection is
                // left as it is.
                Projection.ImageShift = _imageShiftBeforeAlignment;
            }

            // Recomputed from the preset, so stopping returns to Aligned or NotAligned according
            // to what is stored.
            CurrentStatus = StoredStatus;
        }

        public void ResetCalibration()
        {
            // Only the stored shift is cleared; the projection's live image shift is not changed.
            Atlas.Optics.ImageShift = PointD.Empty;
            _presets.Save();
            _statusUpdateService?.ReportStatus("Atlas optics alignment reset.");
            CurrentStatus = AtlasOpticsAlignmentStatus.NotAligned;
        }
    }
}
