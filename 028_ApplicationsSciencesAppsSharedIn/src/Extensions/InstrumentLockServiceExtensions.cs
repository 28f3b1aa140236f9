using JalsaFen.Core.Utilities.Tasks;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

/// <summary>
/// Locks the instrument for one piece of work and releases it again with the result of the lock.
/// </summary>
public static class InstrumentLockServiceExtensions
{
    /// <summary>
    /// Fails when the instrument is locked already; the result holds the lock token otherwise.
    /// </summary>
    public static Result<object> LockInstrument(this IInstrumentLockService lockService)
    {
        lockService.Lock(out object token);
        return token != null ? Result.Ok(token) : Result.Failed("The instrument is locked by another task.");
    }

    /// <summary>
    /// Releases the lock that <see cref="LockInstrument"/> took; a failed lock releases nothing.
    /// </summary>
    public static void UnlockInstrument(this IInstrumentLockService lockService, Result<object> lockResult)
    {
        if (lockResult.Succeeded)
        {
            var token = lockResult.Value;
            lockService.Unlock(ref token);
        }
    }
}
