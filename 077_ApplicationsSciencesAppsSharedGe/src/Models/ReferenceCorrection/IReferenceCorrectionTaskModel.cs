using System;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection
{
    /// <summary>
    /// The reference correction calibration as its screen runs it: the images of the measurement, whether one runs,
    /// and its start and stop.
    /// </summary>
    public interface IReferenceCorrectionTaskModel
    {
        event EventHandler IsRunningChanged;

        bool IsRunning { get; }

        IImageDataModel LeftImage { get; }

        IImageDataModel RightImage { get; }

        ICrossCorrelationImageDataModel CrossCorrelationImage { get; }

        void ExecuteCalibration(string presetName, ReferenceCorrectionType correctionType, bool onlyVerifyExisting);

        void StopCalibration();
    }
}
