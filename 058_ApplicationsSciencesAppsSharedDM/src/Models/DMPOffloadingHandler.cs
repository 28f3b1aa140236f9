using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The offloading handler that the DMP module hands to the microscope service and the sample-generating test image
    /// service: the acquisition runs of the DMP service, which the detectors' offloading reports to.
    /// </summary>
    public sealed class DMPOffloadingHandler : IOffloadingHandler
    {
        public Interfaces.Activities.IDMPAcquisitionRunActivities Activities { get; }

        public DMPOffloadingHandler(Interfaces.Activities.IDMPAcquisitionRunActivities activities)
        {
            Activities = activities;
        }
    }
}
