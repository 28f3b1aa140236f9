using System;
using Applications.SciencesAppsShared.GeneralTem.Common.Types;

namespace Applications.SciencesAppsShared.GeneralTem.Common.Events
{
    /// <summary>
    /// Tells that the acquisition of one of the image shift calibration's images started or ended.
    /// </summary>
    public class PrepareImageShiftCalibrationAcquisitionEventArgs : EventArgs
    {
        public PrepareImageShiftCalibrationAcquisitionEventArgs(PrepareImageShiftCalibrationImageType acquiredImageType, bool isAcquisitionInProgress)
        {
            AcquiredImageType = acquiredImageType;
            IsAcquisitionInProgress = isAcquisitionInProgress;
        }

        public PrepareImageShiftCalibrationImageType AcquiredImageType { get; }

        public bool IsAcquisitionInProgress { get; }
    }
}
