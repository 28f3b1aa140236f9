// Added: what the offloading of a tilt series' images to DMP keeps during the series, written from its callers.
using System.Collections.Generic;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.Tomography.Tasks.Data
{
    public interface IOffloadingData
    {
        IDMPSession DMPSession { get; }

        /// <summary>Starts the offloading of a position with the given exposure areas in the session.</summary>
        void Initialize(IReadOnlyCollection<string> exposureAreaNames, IDMPService dmpService, IDMPSession dmpSession);
    }
}
