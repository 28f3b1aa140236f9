using System;
using System.Drawing;
using System.Threading.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment
{
    /// <summary>
    /// Aligns the optics of the atlas preset: images are acquired with it, the user marks the aperture's centre, the
    /// image shift brings the mark to the image centre, and the alignment is kept in the preset when accepted.
    /// </summary>
    public interface IAtlasOpticsAlignmentUseCase
    {
        event EventHandler CalibrationStatusUpdated;

        AtlasOpticsAlignmentStatus CurrentStatus { get; }

        bool CanAcquire { get; }

        bool CanReset { get; }

        bool CanAccept { get; }

        bool CanStop { get; }

        /// <summary>
        /// The image acquired with the atlas preset; null when the instrument is locked or the acquisition failed.
        /// </summary>
        Task<MicroscopeImage> AcquireImageAsync();

        /// <summary>
        /// Shifts the image so that the marker (pixels from the centre of the image) comes to the centre.
        /// </summary>
        void SetMarkerPosition(PointF markerFromCenter, MicroscopeImage image);

        void ResetCalibration();

        void AcceptCalibration();

        void StopCalibration();
    }
}
