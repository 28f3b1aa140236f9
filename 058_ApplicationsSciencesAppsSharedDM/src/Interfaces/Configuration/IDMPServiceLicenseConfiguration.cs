/*
 * Declares one license setting of the DMP service: whether it is offline.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Configuration
{
    public interface IDMPServiceLicenseConfiguration
    {
        bool IsOffline { get; }
    }
}
