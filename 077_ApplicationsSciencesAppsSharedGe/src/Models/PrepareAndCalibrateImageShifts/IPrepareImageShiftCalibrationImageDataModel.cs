namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts
{
    using Applications.SciencesAppsShared.GeneralTem.Common.Types;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Type specific interface for a 'prepare image shift data' model containing the contextual 
    /// data with a captured image.
    /// </summary>
    public interface IPrepareImageShiftCalibrationImageDataModel : IImageDataModel
    {
        /// <summary>
        /// Gets the 'image type'.
        /// </summary>
        PrepareImageShiftCalibrationImageType ImageType { get; }

        /// <summary>
        /// Gets or sets the 'stage position' model describing the instrument state at imaging time.
        /// </summary>
        IStagePositionDataModel StagePosition { get; set; }
    }
}
