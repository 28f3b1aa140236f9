using System.Diagnostics.CodeAnalysis;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities;
using CameraOffloadService.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;

/// <summary>
///     Extension class used to convert a DMP link type to a camera offload service one.
/// </summary>
[ExcludeFromCodeCoverage]
public static class DMPLinksExtensions
{
    public static ActivityLinkType ToCameraOffloadServiceLinkType( this DMPLinkType linkType )
    {
        // Only these two link types have a counterpart; any other value maps to Unknown.
        switch( linkType )
        {
            case DMPLinkType.RelatesTo:
                return ActivityLinkType.RelatesTo;
            case DMPLinkType.IsSourceOf:
                return ActivityLinkType.IsSourceOf;
            default:
                return ActivityLinkType.Unknown;
        }
    }
}
