/*
 * Receives system events pushed over two gRPC server-streaming subscriptions and turns them into
 * local calls. Construction opens both subscriptions at once and starts one background loop per
 * stream. Each loop feeds every received message to a synchronous handler. Status messages go to
 * IStatusUpdateService according to their oneof case. Lock-state messages acquire or release a
 * lock through IInstrumentLockService, and the returned owner is kept in a field between messages.
 * Dispose ends both calls and cancels the shared token that the loops wait on after their streams
 * finish.
 */
namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Model {
        using System;
        using System.Diagnostics;
        using System.Threading;
        using System.Threading.Tasks;
        using Rendario.Applications.Common.Services;
        using Grpc.Core.Utils;
        using static GridAtlas.ServiceShared.SystemEventsRelaySvc;

        public class AtlasServiceSystemEventListener : IDisposable {
                private readonly SystemEventsRelaySvcClient _systemEventsRelaySvcClient;
                /// <summary>
                /// Set by HandleStatusUpdateResponsesAsync from the call's response stream and read
                /// only there.
                /// </summary>
                private Grpc.Core.IAsyncStreamReader<GridAtlas.ServiceShared.StatusMessageResponse> _statusMessageStreamReader;
                private Grpc.Core.AsyncServerStreamingCall<GridAtlas.ServiceShared.StatusMessageResponse> _statusMessageStream;
                /// <summary>
                /// Set and read only by HandleInstrumentLockStateChangedResponseAsync, like the
                /// status reader.
                /// </summary>
                private Grpc.Core.IAsyncStreamReader<GridAtlas.ServiceShared.InstrumentLockStateChangedResponse> _instrumentLockStateStreamReader;
                private Grpc.Core.AsyncServerStreamingCall<GridAtlas.ServiceShared.InstrumentLockStateChangedResponse> _instrumentLockStateStream;
                /// <summary>
                /// Holds the owner returned by InstrumentLockService.Lock.
                /// OnInstrumentLockStateChanged checks it so that a repeated locked message does
                /// not call Lock again, and hands it back to Unlock.
                /// </summary>
                private object _lockOwner;
                /// <summary>
                /// One source shared by both loops and cancelled only in Dispose, which releases
                /// the wait at the end of each loop.
                /// </summary>
                private readonly CancellationTokenSource _cancellationTokenSource;

                private IStatusUpdateService StatusUpdateService { get; }


                private IInstrumentLockService InstrumentLockService { get; }

                public AtlasServiceSystemEventListener(
                        SystemEventsRelaySvcClient systemEventsRelaySvcClient,
                        IStatusUpdateService statusUpdateService,
                        IInstrumentLockService instrumentLockService
                ) {
                        // The services are assigned before StartListening because messages can be
                        // handled as soon as the subscriptions open, and the handlers call these
                        // services.
                        StatusUpdateService = statusUpdateService;
                        InstrumentLockService = instrumentLockService;
                        _systemEventsRelaySvcClient = systemEventsRelaySvcClient;
                        // Must exist before StartListening, which passes its token to both loops.
                        _cancellationTokenSource = new CancellationTokenSource();

                        StartListening();
                }

                private void StartListening() {
                        // Opens the status subscription and names the requestor with the current
                        // process name.
                        _statusMessageStream = _systemEventsRelaySvcClient.SubscribeStatusUpdate(new GridAtlas.ServiceShared.SystemEventRequestor() { Name = Process.GetCurrentProcess().ProcessName });

                        // Discard the task as we cancel this task by cancellation token.
                        Task discarded1 = HandleStatusUpdateResponsesAsync(_cancellationTokenSource.Token);

                        _instrumentLockStateStream =
                                _systemEventsRelaySvcClient.SubscribeInstrumentLockStateChanged(new GridAtlas.ServiceShared.SystemEventRequestor() { Name = Process.GetCurrentProcess().ProcessName });

                        // Discard the task as we cancel this task by cancellation token.
                        Task discarded2 = HandleInstrumentLockStateChangedResponseAsync(_cancellationTokenSource.Token);
                }


                /// <summary>
                /// Runs synchronously up to its first await, so the reader field is set before
                /// StartListening goes on. ForEachAsync reads the stream until the server completes
                /// it. If reading or a handler throws, this task faults and the wait below is never
                /// reached.
                /// </summary>
                private async Task HandleStatusUpdateResponsesAsync(CancellationToken token) {
                        _statusMessageStreamReader = _statusMessageStream.ResponseStream;
                        await _statusMessageStreamReader.ForEachAsync(OnStatusMessageResponse);
                        // After a normal end of stream, this blocks the continuation's thread
                        // until Dispose cancels the token.
                        token.WaitHandle.WaitOne();
                }


                /// <summary>
                /// Dispatches on the message's oneof case. The work is synchronous, so a completed
                /// task is returned to ForEachAsync.
                /// </summary>
                private Task OnStatusMessageResponse(GridAtlas.ServiceShared.StatusMessageResponse arg) {
                        switch (arg.StatusCommandCase) {
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.ReportStatus:
                                        StatusUpdateService.ReportStatus(arg.ReportStatus.Message);
                                        break;
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.ReportProgress:
                                        StatusUpdateService.ReportProgress(arg.ReportProgress.Progress);
                                        break;
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.ClearStatus:
                                        StatusUpdateService.ClearStatus();
                                        break;
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.ClearProgress:
                                        StatusUpdateService.ClearProgress();
                                        break;
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.UserNotification:
                                        HandleUserNotification(arg.UserNotification);
                                        break;
                                // A message with no case set is ignored.
                                case GridAtlas.ServiceShared.StatusMessageResponse.StatusCommandOneofCase.None:
                                        break;
                                default:
                                        // An unknown case throws out of ForEachAsync and ends the
                                        // status loop.
                                        throw new ArgumentOutOfRangeException();
                        }

                        return Task.CompletedTask;
                }

                private void HandleUserNotification(GridAtlas.ServiceShared.UserNotification userNotification) {
                        switch (userNotification.MessageSeverity) {
                                case GridAtlas.ServiceShared.MessageSeverity.Notification:
                                        // A null or empty caption is passed as null. Example:
                                        // Caption "" becomes null, while Caption "Run" is passed
                                        // unchanged.
                                        StatusUpdateService.ReportNotification(userNotification.Message, string.IsNullOrEmpty(userNotification.Caption) ? null : userNotification.Caption);
                                        break;
                                case GridAtlas.ServiceShared.MessageSeverity.Message:
                                        StatusUpdateService.ReportMessage(userNotification.Message);
                                        break;
                                case GridAtlas.ServiceShared.MessageSeverity.Error:
                                        // Uses the same caption rule as notifications, and the
                                        // third argument here is always true.
                                        StatusUpdateService.ReportError(userNotification.Message, string.IsNullOrEmpty(userNotification.Caption) ? null : userNotification.Caption, true);
                                        break;
                                // Any other severity is dropped without a call.
                                default:
                                        break;
                        }

                }

                private async Task HandleInstrumentLockStateChangedResponseAsync(CancellationToken token) {
                        _instrumentLockStateStreamReader = _instrumentLockStateStream.ResponseStream;
                        // Follows the status loop's pattern: it ends with the server's stream and
                        // then waits on the token.
                        await _instrumentLockStateStreamReader.ForEachAsync(OnInstrumentLockStateChanged);
                        token.WaitHandle.WaitOne();
                }

                private Task OnInstrumentLockStateChanged(GridAtlas.ServiceShared.InstrumentLockStateChangedResponse arg) {
                        if (arg.IsInstrumentLocked) {
                                // Locks only when no owner is stored, so two locked messages in a
                                // row lead to one Lock call.
                                if (_lockOwner == null) {
                                        InstrumentLockService.Lock(out var lockOwner);
                                        _lockOwner = lockOwner;
                                }
                        } else {
                                // Passed by ref, so Unlock can change the stored owner. It is
                                // called even when no owner is stored.
                                InstrumentLockService.Unlock(ref _lockOwner);
                        }

                        return Task.CompletedTask;
                }

                /// <summary>
                /// Disposes both calls first and cancels the token last, which releases any loop
                /// waiting at its end.
                /// </summary>
                public void Dispose() {
                        _statusMessageStream.Dispose();
                        _instrumentLockStateStream.Dispose();
                        _cancellationTokenSource.Cancel();
                }
        }
}
