/*
 * Activity states. The simulated activities map V1 statuses onto Proposed, InProcess, Suspended,
 * Failed and Completed. A newly created simulated activity instead stores the caller's status
 * string exactly as given.
 */
namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    /// <summary>
    /// The states of a DMP V2 activity.
    /// </summary>
    public enum DMPActivityStatus
    {
        Unknown,
        Proposed,
        Accepted,
        Deferred,
        Cancelled,
        Aborted,
        EmbargoExpired,
        Embargoed,
        InProcess,
        InProgress,
        Eligible,
        Completable,
        InProtection,
        Sealed,
        Suspended,
        Failed,
        Expired,
        InError,
        Invalid,
        DiskFull,
        Obsolete,
        TimeOut,
        AccessDenied,
        Completed
    }
}
