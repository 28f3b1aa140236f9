/*
 * Runs a getter or setter so that any exception is reported as an error through the status update
 * service instead of reaching the caller. The message combines the given display name with the
 * exception's message. A failed getter returns default(T), for example null for a reference type
 * or 0 for int.
 */
using System;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public class TryCatchHelper : ITryCatchHelper
{
    private IStatusUpdateService StatusUpdateService { get; }

    /// <inheritdoc />
    public TryCatchHelper(IStatusUpdateService statusUpdateService)
    {
        StatusUpdateService = statusUpdateService;
    }

    /// <inheritdoc />
    public T ExecuteGetInTryCatchAll<T>(Func<T> function, string nameToBeShownInTheUI)
    {
        try
        {
            return function();
        }
        catch (Exception ex)
        {
            StatusUpdateService.ReportError($"Error while retrieving the {nameToBeShownInTheUI}: {ex.Message}", null, true);
        }

        return default;
    }

    /// <inheritdoc />
    public void ExecuteSetInTryCatchAll(Action action, string nameToBeShownInTheUI)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            StatusUpdateService.ReportError($"Error while setting the {nameToBeShownInTheUI}: {ex.Message}", null, true);
        }
    }
}
