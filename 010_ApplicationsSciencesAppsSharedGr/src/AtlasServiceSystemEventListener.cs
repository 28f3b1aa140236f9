/*
 * Relays events from a gRPC relay service into local services. The constructor opens three calls:
 * two server-streaming subscriptions, for status updates and for instrument lock state, and one
 * duplex stream. On the duplex stream the server asks whether a column valve may be opened, and
 * the client writes back the user's answer. Each stream is read by an async loop that is started
 * and not awaited, and each message goes to the status, lock or valve notification service.
 * `_lockOwner` carries the lock token from a locked event to the next unlocked event. Dispose ends
 * the calls and cancels the token that the finished loops are blocked on.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using static Applications.SciencesAppsShared.GridAtlas.ServiceShared.SystemEventsRelaySvc;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Grpc.Core;
using Grpc.Core.Utils;
using SharedMessageSeverity = Applications.SciencesAppsShared.GridAtlas.ServiceShared.MessageSeverity;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    public class AtlasServiceSystemEventListener : IDisposable
    {
        private IStatusUpdateService StatusUpdateService {get;}
        private IInstrumentLockService InstrumentLockService {get;}
        private IColumnValvesNotificationService ColumnValvesNotificationService {get;}
        private readonly SystemEventsRelaySvcClient _systemEventsRelaySvcClient;
        private IAsyncStreamReader<StatusMessageResponse> _statusMessageStreamReader;
        private AsyncServerStreamingCall<StatusMessageResponse> _statusMessageStream;
        private IAsyncStreamReader<InstrumentLockStateChangedResponse> _instrumentLockStateStreamReader;
        private AsyncServerStreamingCall<InstrumentLockStateChangedResponse> _instrumentLockStateStream;

        /// <summary>
        /// Holds the token that `InstrumentLockService.Lock` returns. Null means this listener
        /// holds no lock. The field is passed by ref to `Unlock`, so that call can reset it.
        /// </summary>
        private object _lockOwner;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private AsyncDuplexStreamingCall<OpenColumnValveClientMessage,OpenColumnValveServerMessage> _openColumnValvesConfirmationDuplexStream;

        public AtlasServiceSystemEventListener(SystemEventsRelaySvcClient systemEventsRelaySvcClient, IStatusUpdateService statusUpdateService, IInstrumentLockService instrumentLockService, IColumnValvesNotificationService columnValvesNotificationService)
        {
            StatusUpdateService = statusUpdateService;
            InstrumentLockService = instrumentLockService;
            ColumnValvesNotificationService = columnValvesNotificationService;
            _systemEventsRelaySvcClient = systemEventsRelaySvcClient;
            _cancellationTokenSource = new CancellationTokenSource();
            // The streams are opened here, before `Logger` is assigned on the next line.
            StartListening();
            Logger = new LogMessage(nameof(Applications.SciencesAppsShared.GridAtlas.ServiceGrpc),
                typeof(AtlasServiceSystemEventListener));
        }

        internal ILogMessage Logger { get; set; }

        /// <summary>
        /// Each subscription names the caller by the current process name. Each handler runs
        /// synchronously until its first await, and then control returns here so the next call can
        /// be opened.
        /// </summary>
        private void StartListening()
        {
            _statusMessageStream =
                _systemEventsRelaySvcClient.SubscribeStatusUpdate(new SystemEventRequestor{Name = Process.GetCurrentProcess().ProcessName});

            HandleStatusUpdateResponsesAsync(_cancellationTokenSource.Token);
            _instrumentLockStateStream =
                _systemEventsRelaySvcClient.SubscribeInstrumentLockStateChanged(new SystemEventRequestor
                    { Name = Process.GetCurrentProcess().ProcessName });
            HandleInstrumentLockStateChangedResponseAsync(_cancellationTokenSource.Token);

            _openColumnValvesConfirmationDuplexStream = _systemEventsRelaySvcClient.SubscribeOpenColumnValveConfirmation();
            HandleColumnValveOpenRequestsFromServer(_cancellationTokenSource.Token);
        }

        /// <summary>
        /// Reads server prompts until the response stream ends, answering each one in turn. Any
        /// failure is logged with its message only.
        /// </summary>
        private async Task HandleColumnValveOpenRequestsFromServer(CancellationToken token)
        {
            try
            {
                await _openColumnValvesConfirmationDuplexStream.ResponseStream.ForEachAsync(OnColumnValveOpenConfirmationRequest);
            }
            catch (Exception e)
            {
                Logger.Developer2.Error("Error while handling column valve open requests from server. " + e.Message);
            }
            // Blocks the thread synchronously, not by awaiting, until Dispose cancels the token
            // source.
            token.WaitHandle.WaitOne();
        }

        /// <summary>
        /// Asks the user synchronously, passing the pressure the server sent. The returned write
        /// task is awaited by ForEachAsync, so the next server prompt is not handled until this
        /// answer is written.
        /// </summary>
        private Task OnColumnValveOpenConfirmationRequest(OpenColumnValveServerMessage arg)
        {
            var isConfirmed = ColumnValvesNotificationService.GetOpenColumnValveUserConfirmation(arg.ColValvePressure);
            return _openColumnValvesConfirmationDuplexStream.RequestStream.WriteAsync(new OpenColumnValveClientMessage()
            {
                IsConfirmed = isConfirmed
            });
        }

        /// <summary>
        /// Unlike the valve loop, this loop does not catch exceptions, so a stream or handler error
        /// ends the task before the wait.
        /// </summary>
        private async Task HandleStatusUpdateResponsesAsync(CancellationToken token)
        {
            _statusMessageStreamReader = _statusMessageStream.ResponseStream;
            await _statusMessageStreamReader.ForEachAsync(OnStatusMessageResponse);
            token.WaitHandle.WaitOne();
        }

        /// <summary>
        /// Dispatches on the oneof case that is set. `None` is ignored. An unknown case throws, and
        /// that exception leaves ForEachAsync and ends the status loop.
        /// </summary>
        private Task OnStatusMessageResponse(StatusMessageResponse arg)
        {
            switch (arg.StatusCommandCase)
            {
                case StatusMessageResponse.StatusCommandOneofCase.ReportStatus:
                    StatusUpdateService.ReportStatus(arg.ReportStatus.Message);
                    break;
                case StatusMessageResponse.StatusCommandOneofCase.ReportProgress:
                    StatusUpdateService.ReportProgress(arg.ReportProgress.Progress);
                    break;
                case StatusMessageResponse.StatusCommandOneofCase.ClearStatus:
                    StatusUpdateService.ClearStatus();
                    break;
                case StatusMessageResponse.StatusCommandOneofCase.ClearProgress:
                    StatusUpdateService.ClearProgress();
                    break;
                case StatusMessageResponse.StatusCommandOneofCase.UserNotification:
                    HandleUserNotification(arg.UserNotification);
                    break;
                case StatusMessageResponse.StatusCommandOneofCase.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// An empty caption becomes null for `Information` and `Error`. `Error` also passes true.
        /// `Message` ignores the caption, and any other severity is dropped.
        /// </summary>
        private void HandleUserNotification(UserNotification userNotification)
        {
            switch (userNotification.MessageSeverity)
            {
                case SharedMessageSeverity.Information:
                    StatusUpdateService.ReportNotification(userNotification.Message,
                        string.IsNullOrEmpty(userNotification.Caption) ? null : userNotification.Caption);
                    break;
                case SharedMessageSeverity.Message:
                    StatusUpdateService.ReportMessage(userNotification.Message);
                    break;
                case SharedMessageSeverity.Error:
                    StatusUpdateService.ReportError(userNotification.Message,
                        string.IsNullOrEmpty(userNotification.Caption) ? null : userNotification.Caption, true);
                    break;
            }
        }

        private async Task HandleInstrumentLockStateChangedResponseAsync(CancellationToken token)
        {
            _instrumentLockStateStreamReader = _instrumentLockStateStream.ResponseStream;
            await _instrumentLockStateStreamReader.ForEachAsync(OnInstrumentLockStateChanged);
            token.WaitHandle.WaitOne();
        }

        /// <summary>
        /// For example, the sequence locked, locked, unlocked calls `Lock` once, skips the second
        /// event, and then calls `Unlock` with the stored token. An unlocked event with no stored
        /// owner does nothing.
        /// </summary>
        private Task OnInstrumentLockStateChanged(InstrumentLockStateChangedResponse arg)
        {
            if (arg.IsInstrumentLocked)
            {
                // The owner token is kept so the matching Unlock can hand it back. A second locked
                // event while an owner is stored is ignored.
                if (_lockOwner == null)
                {
                    InstrumentLockService.Lock(out var lockOwner);
                    _lockOwner = lockOwner;
                }
            }
            else if(_lockOwner != null)
            {
                InstrumentLockService.Unlock(ref _lockOwner);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The calls are disposed first. Cancelling afterwards signals the token's wait handle,
        /// which releases any loop blocked in `WaitOne`.
        /// </summary>
        public void Dispose()
        {
            _statusMessageStream.Dispose();
            _instrumentLockStateStream.Dispose();
            _openColumnValvesConfirmationDuplexStream.Dispose();
            _cancellationTokenSource.Cancel();
        }
    }
}
