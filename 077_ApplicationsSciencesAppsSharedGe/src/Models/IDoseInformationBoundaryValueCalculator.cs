namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using Applications.SciencesAppsShared.Types.Enums;
    using Rendario.Applications.Common.Omp.Interface;

    /// <summary>
    /// This is an interface for Dose Information BoundaryValue Calculator
    /// </summary>
    public interface IDoseInformationBoundaryValueCalculator
    {
        /// <summary>
        /// Updates the dose information.
        /// </summary>
        /// <param name="doseInformationDataModel">The dose information data model.</param>
        /// <param name="cameraDetector">The camera detector.</param>
        /// <param name="cameraMode">The camera mode.</param>
        void UpdateDoseInformation(DoseInformationDataModel doseInformationDataModel, ICameraDetector cameraDetector, DirectDetectionCameraMode cameraMode);
    }
}
