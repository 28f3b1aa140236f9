// Added: what the offloading of a tilt series' images to DMP keeps during the series, written from its callers.
using System.Collections.Generic;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.Tomography.BusinessLogic.DMP;

namespace Applications.Tomography.Tasks.Data
{
    public interface IOffloadingData
    {
        IDMPSession DMPSession { get; }

        /// <summary>Starts the offloading of a position with the given exposure areas in the session.</summary>
        void Initialize(IReadOnlyCollection<string> exposureAreaNames, IDMPService dmpService, IDMPSession dmpSession);

        /// <summary>The DMP activity of the tomograph that an image file belongs to, or null when none is registered.</summary>
        IDMPAcquisitionRunActivity GetTomographActivity(string imageFileName);

        /// <summary>Keeps a failure of the DMP acquisition run, so that the series goes on without registration.</summary>
        void AddActivityException(DMPAcquisitionRunException exception);
    }
}
