using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Represents a Atlas Optics Alignment task in the GUI.
    /// </summary>
    public sealed class AtlasOpticsAlignmentTask : IAtlasOpticsAlignmentTask, INotifyPropertyChanged, IDisposable
    {
        #region Fields

        private readonly IStatusUpdateService _statusUpdateService;
        private Point? _imageShiftPoint;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="AtlasOpticsAlignmentTask"/> class.
        /// </summary>
        /// <param name="statusUpdateService">A service to indicate task statuses.</param>
        /// <param name="imageDataModelFactory">The image data model.</param>
        /// <param name="useCase">The Atlas optics alignment use case.</param>
        public AtlasOpticsAlignmentTask(IStatusUpdateService statusUpdateService, [NotNull] IImageDataModelFactory imageDataModelFactory, IAtlasOpticsAlignmentUseCase useCase)
        {
            Guard.ArgumentNotNull(imageDataModelFactory, nameof(imageDataModelFactory));
            // imageDataModelFactory is checked before the status service, so a missing factory is
            // reported first. useCase gets no null check and is dereferenced on the next line.
            _statusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            UseCase = useCase;
            // Relays every status change of the use case as StatusUpdated. Dispose removes this
            // handler again.
            UseCase.CalibrationStatusUpdated += OnStatusManagerStatusChanged;
            Image = imageDataModelFactory.CreateImageDataModel();
        }

        #endregion Constructor

        #region Properties

        private IAtlasOpticsAlignmentUseCase UseCase { get; }

        /// <summary>
        /// Gets the current alignment status.
        /// </summary>
        public AtlasOpticsAlignmentStatus State => UseCase.CurrentStatus;

        /// <summary>
        /// Gets the current status whether Aquire command can be enabled.
        /// </summary>
        public bool CanAcquire => UseCase.CanAcquire;

        /// <summary>
        /// Gets the current status whether Reset command can be enabled.
        /// </summary>
        public bool CanReset => UseCase.CanReset;

        /// <summary>
        /// Gets the current status whether accept command can be enabled.
        /// </summary>
        public bool CanAccept => UseCase.CanAccept;

        /// <summary>
        /// Gets the current status whether Stop can be enabled.
        /// </summary>
        public bool CanStop => UseCase.CanStop;

        /// <summary>
        /// Gets the image data model.
        /// </summary>
        public IImageDataModel Image { get; }

        /// <summary>
        /// Gets or sets the image shift point.
        /// </summary>
        public Point? ImageShiftPoint
        {
            get => _imageShiftPoint;
            set
            {
                // The marker moves only when SetProperty reports a change to a non-null point, so
                // setting the same point again sends nothing to the use case.
                if (this.SetProperty(PropertyChanged, ref _imageShiftPoint, value, nameof(ImageShiftPoint)) && value.HasValue)
                {
                    if (value.Value != new Point(0, 0))// ignore the one from OnImageDoubleClick. Do not update marker if mouse position doesn't change.
                    {
                        UpdateMarker();
                    }
                }
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Event raised when the status is updated.
        /// </summary>
        public event EventHandler StatusUpdated;

        /// <summary>
        /// Event raised when a property is updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Public Methods

        public async Task Acquire()
        {
            Image?.Reset();
            // Clearing the backing field skips the setter and sends no notification. The later
            // assignment of (0,0) then differs from the stored value, even when the previous point
            // was also (0,0).
            _imageShiftPoint = null;
            // Read before the await, because acquiring can change CurrentStatus. The instruction
            // is a notification only when alignment was not already under way; otherwise it goes
            // to the status line only.
            var shouldShowMessage = UseCase.CurrentStatus != AtlasOpticsAlignmentStatus.Aligning;
            using (var acquiredImage = await UseCase.AcquireImageAsync())
            {
                // A null image ends here with no report and no StatusUpdated, and the image model
                // stays reset.
                if (acquiredImage != null)
                {
                    if (Image != null)
                    {
                        Image.MicroscopeImage = acquiredImage;
                    }
                    // The origin clears the point without moving the marker, because the setter
                    // skips (0,0).
                    ImageShiftPoint = new Point(0.0, 0.0);
                    _statusUpdateService.ReportStatus("Image acquired");
                    if (shouldShowMessage)
                    {
                        _statusUpdateService.ReportNotification("Move the marker to the center of the aperture by double-clicking on the image, or accept the current alignment.");
                    }
                    else
                    {
                        _statusUpdateService.ReportStatus("Move the marker to the center of the aperture by double-clicking on the image, or accept the current alignment.");
                    }
                    StatusUpdated?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void Reset()
        {
            UseCase.ResetCalibration();
            Image?.Reset();
        }

        public void Accept()
        {
            UseCase.AcceptCalibration();
            Image?.Reset();
        }

        public void Stop()
        {
            UseCase.StopCalibration();
            Image?.Reset();
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Needs both an image and a point, since the marker is set against the displayed image.
        /// </summary>
        private void UpdateMarker()
        {
            if (Image?.MicroscopeImage != null && _imageShiftPoint != null)
            {
                UseCase.SetMarkerPosition(_imageShiftPoint.Value.ToPointF(), Image.MicroscopeImage);
                StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
        private void OnStatusManagerStatusChanged(object sender, EventArgs e)
        {
            StatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        #endregion Private Methods

        #region IDisposable

        /// <summary>
        /// Dispose unmanaged resources
        /// </summary>
        public void Dispose()
        {
            Image?.Dispose();
            UseCase.CalibrationStatusUpdated -= OnStatusManagerStatusChanged;
        }

        #endregion IDisposable
    }
}
