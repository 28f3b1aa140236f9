using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
    /// <summary>
    /// Camera offloading API class 7.
    /// </summary>
    public class AcquisitionRunOffloading7 : AcquisitionRunOffloading6, IAcquisitionRunOffloading7
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dependencies">Dependencies instance.</param>
        public AcquisitionRunOffloading7(AcquisitionRunOffloadingDependencies dependencies)
            : base(dependencies)
        {
        }

        #endregion

        #region v7 Interface Methods

        /// <summary>
        /// Start an acquisition run activity.
        /// </summary>
        /// <param name="parameters">Acquisition run activity parameters model instance.</param>
        /// <returns>Result of creating an acquisition run activity. The acquisition run activity model instance is provided on success.</returns>
        Result<StartAcquisitionRunActivityParameters2> IAcquisitionRunOffloading7.StartAcquisitionRunActivity(StartAcquisitionRunActivityParameters2 parameters)
        {
            // Version 2 activity parameters match the internal model, so no clone is needed.
            return InternalStartAcquisitionRunActivity(parameters);
        }

        /// <summary>
        /// Get an acquisition run activity.
        /// </summary>
        /// <param name="acquisitionRunActivityId">Acquisition run activity ID.</param>
        /// <returns>Result of getting an acquisition run activity. The acquisition run activity model instance is provided on success.</returns>
        Result<AcquisitionRunActivityModel2> IAcquisitionRunOffloading7.GetAcquisitionRunActivity(string acquisitionRunActivityId)
        {
            // The internal version 2 activity model is returned directly, without cloning.
            return InternalGetAcquisitionRunActivity(acquisitionRunActivityId);
        }

        #endregion
    }
}
