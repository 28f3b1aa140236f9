using System;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <summary>
/// A status update service that can hold back its updates while a scope is open and hand them on
/// when the scope is disposed.
/// </summary>
public interface ICachedStatusUpdateService : IStatusUpdateService
{
    /// <summary>
    /// Starts caching status updates until the returned scope is disposed.
    /// </summary>
    IDisposable CacheStatusUpdates();
}
