using System;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    public interface IDMPServiceAcquisitionRunEvents
    {
        /// <summary>Raised with the version of the DMP server that the acquisition run works with.</summary>
        event Action<Version> DMPVersionChanged;
    }
}
