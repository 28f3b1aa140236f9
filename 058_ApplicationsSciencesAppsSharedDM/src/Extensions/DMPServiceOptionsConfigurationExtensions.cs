/*
 * Decides whether post-processing can run from the EQM and TQM flags of the service options.
 */
using System.Diagnostics.CodeAnalysis;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Configuration;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;

[ExcludeFromCodeCoverage]
public static class DMPServiceOptionsConfigurationExtensions
{
    public static bool IsPostProcessingPossible( this IDMPServiceOptionsConfiguration dmpServiceOptionsConfiguration )
    {
        // Needs only one flag; when both are false the result is false.
        return dmpServiceOptionsConfiguration.UseEQM || dmpServiceOptionsConfiguration.UseTQM;
    }
}
