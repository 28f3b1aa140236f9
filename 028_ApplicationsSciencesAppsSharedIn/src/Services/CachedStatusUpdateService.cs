using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <summary>
/// Decorator for the IStatusUpdateService that allows grouping up status update. 
/// When grouping is active, the messages, notifications and errors are cached and passed along when  the request for grouping ends. 
/// When a report is received that is equal to a cached report, it's not added to the cache (to limit the number of unneccessary updates)
/// Equal means: the same type, message and caption.
/// When grouping is NOT active all reports are directly passed along.
/// This service always passes along status and progress updates.
/// </summary>
public sealed class CachedStatusUpdateService : DisposableObjectBase, ICachedStatusUpdateService
{
    /// <summary>
    /// The explicit interface events forward to private events, so subscribers only receive what
    /// this wrapper re-raises from the wrapped service.
    /// </summary>
    event EventHandler<StatusUpdateEventArgs> IStatusUpdateService.StatusUpdatePosted
    {
        add
        {
            this.StatusUpdatePosted += value;
        }

        remove
        {
            this.StatusUpdatePosted -= value;
        }
    }

    event EventHandler<MessageReportedEventArgs> IStatusUpdateService.MessageReported
    {
        add
        {
            this.MessageReported += value;
        }

        remove
        {
            this.MessageReported -= value;
        }
    }

    private event EventHandler<StatusUpdateEventArgs> StatusUpdatePosted;
    private event EventHandler<MessageReportedEventArgs> MessageReported;

    public CachedStatusUpdateService(IStatusUpdateService statusUpdateService)
    {
        // Subscribing here relays the wrapped service's events to this wrapper's subscribers until
        // disposal.
        this.RealStatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));

        this.RealStatusUpdateService.StatusUpdatePosted += this.OnStatusUpdatePosted;
        this.RealStatusUpdateService.MessageReported += this.OnMessageReported;
    }

    // The service that actually does the status update (and thus needs to be up-to-date)
    private IStatusUpdateService RealStatusUpdateService { get; }
    private List<StatusUpdateDetails> StatusUpdates { get; } = [];
    private bool CacheStatusUpdates { get; set; }

    #region IDisposable Members interface

    protected override void Dispose(bool disposing)
    {
        // Stops the handlers from being removed a second time when Dispose is called more than
        // once.
        if (IsDisposed)
        {
            return;
        }

        // Handlers are removed only on explicit disposal, not when called with disposing false.
        if (disposing)
        {
            // Unsubscribe from the statusupdate and messagereported event
            this.RealStatusUpdateService.StatusUpdatePosted -= this.OnStatusUpdatePosted;
            this.RealStatusUpdateService.MessageReported -= this.OnMessageReported;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region ICachedStatusUpdateService interface

    IDisposable ICachedStatusUpdateService.CacheStatusUpdates()
    {
        // The lock keeps the check of the caching flag in step with the report methods, which read
        // it under the same lock.
        lock (this.StatusUpdates)
        {
            return StartCacheStatusUpdates();
        }
    }

    #endregion

    #region Reports

    /// <summary>
    /// Intercepts the message report and caches it or passes it along
    /// </summary>
    void IReporting.ReportMessage(string message)
    {
        lock (this.StatusUpdates)
        {
            // Under the lock, a report either joins the cache or is passed along at once, never
            // both.
            this.CacheReport(new StatusUpdateDetails
            {
                Type = StatusUpdateType.Message,
                Message = message,
                ReportAction = () => this.RealStatusUpdateService.ReportMessage(message)
            });
        }
    }

    /// <summary>
    /// Postpones the notification message or dialog until the caching is stopped.
    /// </summary>
    void IReporting.ReportNotification(string notificationMessage, string? caption)
    {
        lock (this.StatusUpdates)
        {
            this.CacheReport(new StatusUpdateDetails
            {
                Type = StatusUpdateType.Notification,
                Message = notificationMessage,
                Caption = caption,
                ReportAction = () => this.RealStatusUpdateService.ReportNotification(notificationMessage, caption)
            });
        }
    }

    void IReporting.ReportError(string errorMessage, string? caption, bool reportStatusMessage)
    {
        lock (this.StatusUpdates)
        {
            this.CacheReport(new StatusUpdateDetails
            {
                Type = StatusUpdateType.Error,
                Message = errorMessage,
                Caption = caption,
                ReportAction = () => this.RealStatusUpdateService.ReportError(errorMessage, caption, reportStatusMessage)
            });
        }
    }

    /// <summary>
    /// Progress and status are never held back, so they stay current while other reports are being
    /// grouped.
    /// </summary>
    void IReporting.ReportProgress(double progressAsPercentage)
    {
        this.RealStatusUpdateService.ReportProgress(progressAsPercentage);
    }

    void IStatusUpdateService.ReportStatus(string message)
    {
        this.RealStatusUpdateService.ReportStatus(message);
    }

    void IStatusUpdateService.ReportStatus(string message, double progressAsPercentage)
    {
        this.RealStatusUpdateService.ReportStatus(message, progressAsPercentage);
    }

    void IStatusUpdateService.ReportStatus(bool clearStatus, string message)
    {
        this.RealStatusUpdateService.ReportStatus(clearStatus, message);
    }

    void IStatusUpdateService.ReportStatus(bool clearStatus, string message, double progressAsPercentage)
    {
        this.RealStatusUpdateService.ReportStatus(clearStatus, message, progressAsPercentage);
    }

    void IStatusUpdateService.ClearStatus()
    {
        this.RealStatusUpdateService.ClearStatus();
    }

    void IStatusUpdateService.ReportProgress(bool clearProgress, double progressAsPercentage)
    {
        this.RealStatusUpdateService.ReportProgress(clearProgress, progressAsPercentage);
    }

    void IStatusUpdateService.ClearProgress()
    {
        this.RealStatusUpdateService.ClearProgress();
    }
    #endregion

    #region Helpers

    // Pass along the statusupdate event (this service doesn't change the status updates)
    private void OnStatusUpdatePosted(object sender, StatusUpdateEventArgs e)
    {
        // The sender is passed on unchanged, so handlers see the wrapped service as the source.
        this.StatusUpdatePosted?.Invoke(sender, e);
    }

    // Pass along the messagereport event (this service doesn't change the messages)
    private void OnMessageReported(object sender, MessageReportedEventArgs e)
    {
        MessageReported?.Invoke(sender, e);
    }

    /// <summary>
    /// Start caching the messages, notifications and errors
    /// </summary>
    private void StartCaching()
    {
        // Anything left from an earlier group is dropped before a new group begins.
        this.StatusUpdates.Clear();
        CacheStatusUpdates = true;
    }

    /// <summary>
    /// Stops caching the Status updates and the messages and passes them along (but only one of each)
    /// </summary>
    private void StopCaching()
    {
        lock (this.StatusUpdates)
        {
        // Returns early when caching is not active, so a second stop reports nothing again.
        if (!CacheStatusUpdates) return;

        // Report the messages and the statusupdates
        foreach (var details in this.StatusUpdates)
        {
            // Reports go out in the order they first arrived; a duplicate keeps the place of its
            // first occurrence.
            details.ReportAction();
        }

        // Clear the list, and start passing along the messages direct again.
        this.StatusUpdates.Clear();
        CacheStatusUpdates = false;
        }
    }

    /// <summary>
    /// Starts caching the messages, notifications and errors.
    /// Ending/disposing the returned disposable stops the caching and passes along the cached reports.
    /// </summary>
    private IDisposable StartCacheStatusUpdates()
    {
        
        // Only one group may be active at a time; asking for a second one while caching throws.
        if (CacheStatusUpdates) 
            throw new InvalidOperationException("Already caching");

        // StartCaching and StopCaching are handed to the returned object, whose disposal ends the
        // group and passes the cached reports along.
        return new DisposableAction(StartCaching, StopCaching);
    }

    /// <summary>
    /// Caches the report when caching is active, otherwise report directly
    /// </summary>
    /// <param name="details"></param>
    private void CacheReport(StatusUpdateDetails details)
    {
        if (CacheStatusUpdates)
            AddWhenNotPresentAlready(details);
        else
            details.ReportAction();
    }

    /// <summary>
    /// Only add the status update details when it's not allready added
    /// </summary>
    /// <param name="statusUpdateDetails"></param>
    private void AddWhenNotPresentAlready(StatusUpdateDetails statusUpdateDetails)
    {
        // The check compares against every cached report, so the cost grows with the cache. A
        // third identical error after two cached ones is dropped.
        if (this.StatusUpdates.Any(x => x.IsEqualTo(statusUpdateDetails))) return;

        this.StatusUpdates.Add(statusUpdateDetails);
    }

    /// <summary>
    /// Holds what identifies a report, together with the deferred call that delivers it.
    /// </summary>
    private class StatusUpdateDetails
    {
        public StatusUpdateType Type { get; set; }
        public string Message { get; set; }
        public string? Caption { get; set; }
        public Action ReportAction { get; set; }
        /// <summary>
        /// ReportAction is not compared, so two errors with the same text and caption but a
        /// different reportStatusMessage count as one, and the first one's flag is kept.
        /// </summary>
        public bool IsEqualTo(StatusUpdateDetails other)
        {
            return this.Type == other.Type &&
                   this.Message == other.Message &&
                   this.Caption == other.Caption;
        }
    }

    /// <summary>
    /// The type takes part in equality, so an error and a notification with the same text are both
    /// kept.
    /// </summary>
    private enum StatusUpdateType
    {
        Message,
        Notification,
        Error
    }

    #endregion
}
