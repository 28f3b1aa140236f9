/*
 * Declares two option flags of the DMP service, UseEQM and UseTQM.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Configuration
{
    public interface IDMPServiceOptionsConfiguration
    {
        bool UseEQM { get; }
        bool UseTQM { get; }
    }
}
