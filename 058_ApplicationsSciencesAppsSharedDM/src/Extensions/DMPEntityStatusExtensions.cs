/*
 * Collapses the detailed activity states reported by the DMP proxy into the smaller set of entity
 * states, using one stateless extension method and no shared data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;

/// <summary>
///     The DMPEntityStatus extension is used to map the DMPActivityStatus type to the DMPEntityStatus values.
/// </summary>
[ExcludeFromCodeCoverage]
public static class DMPEntityStatusExtensions
{
    public static DMPEntityStatus ToDMPEntityStatus( this DMPActivityStatus dmpActivityStatus )
    {
        // Several activity states share one entity state, so stacked case labels fall through to a
        // common return.
        switch( dmpActivityStatus )
        {
            // Cancelled, Aborted and both embargo states count as not started here, not as
            // warnings.
            case DMPActivityStatus.Proposed:
            case DMPActivityStatus.Accepted:
            case DMPActivityStatus.Deferred:
            case DMPActivityStatus.Cancelled:
            case DMPActivityStatus.Aborted:
            case DMPActivityStatus.EmbargoExpired:
            case DMPActivityStatus.Embargoed:
                return DMPEntityStatus.NotStarted;

            // Eligible, Completable, InProtection and Sealed are treated as still running.
            case DMPActivityStatus.InProcess:
            case DMPActivityStatus.Eligible:
            case DMPActivityStatus.Completable:
            case DMPActivityStatus.InProtection:
            case DMPActivityStatus.Sealed:
                return DMPEntityStatus.InProgress;

            case DMPActivityStatus.Suspended:
                return DMPEntityStatus.Suspended;

            // Every failure-like state, from DiskFull to AccessDenied, is reported as a Warning.
            case DMPActivityStatus.Failed:
            case DMPActivityStatus.Expired:
            case DMPActivityStatus.InError:
            case DMPActivityStatus.Invalid:
            case DMPActivityStatus.DiskFull:
            case DMPActivityStatus.Obsolete:
            case DMPActivityStatus.TimeOut:
            case DMPActivityStatus.AccessDenied:
                return DMPEntityStatus.Warning;

            case DMPActivityStatus.Completed:
                return DMPEntityStatus.Completed;

            case DMPActivityStatus.Unknown:
                return DMPEntityStatus.Unknown;
            // Any value not listed above, including new enum members, also yields Unknown, the
            // same as the explicit Unknown case.
            default:
                return DMPEntityStatus.Unknown;
        }
    }
}
