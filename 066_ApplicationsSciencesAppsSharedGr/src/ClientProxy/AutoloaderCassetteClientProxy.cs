/*
 * Wraps the autoloader cassette gRPC client. Each query method makes one blocking unary call and
 * maps the reply, turning slot state strings into AutoloaderSlotState by name. The constructor
 * opens two server streams whose messages are turned into .NET events. Each stream is read by a
 * handler task that is started but never awaited. When its stream ends or fails, the handler
 * blocks a thread on the shared cancellation token until Dispose cancels it, so Dispose must run
 * to end both subscriptions and free those threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf.Collections;
using static Applications.SciencesAppsShared.GridAtlas.ServiceShared.AutoloaderCassetteSvc;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Grpc.Core;
using Grpc.Core.Utils;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy
{
    public class AutoloaderCassetteClientProxy : IDisposable
    {
        private static readonly ILogMessage _logMessage = new LogMessage("ClientProxy", typeof(AutoloaderCassetteClientProxy));
        private readonly AutoloaderCassetteSvcClient _autoloaderCassetteSvcClient;
        /// <summary>
        /// One token shared by both stream handlers and cancelled only in Dispose; it marks stream
        /// errors after that point as expected and releases the wait at the end of each handler.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        private IAsyncStreamReader<CassetteUpdatedMessage> _cassetteUpdatedStreamReader;
        /// <summary>
        /// The call object owns the response stream; disposing it in Dispose stops the read loop
        /// that consumes it.
        /// </summary>
        private readonly AsyncServerStreamingCall<CassetteUpdatedMessage> _cassetteUpdatedStream;

        private IAsyncStreamReader<SlotCartridgeOnStageMessage> _cartridgeOnStageUpdatedStreamReader;
        private readonly AsyncServerStreamingCall<SlotCartridgeOnStageMessage> _cartridgeOnStageUpdatedStream;

        /// <summary>
        /// Raised with a newly built map from slot number to parsed state for each autoloader-type
        /// cassette message.
        /// </summary>
        public event EventHandler<IReadOnlyDictionary<int, AutoloaderSlotState>> AutoloaderCassetteSlotsUpdated;
        /// <summary>
        /// Carries no data; it only signals that a semi-autoloader cassette message arrived.
        /// </summary>
        public event EventHandler SemiAutoloaderCassetteStateUpdated;
        /// <summary>
        /// Carries the slot number taken from each cartridge-on-stage message.
        /// </summary>
        public event EventHandler<int> SlotCartridgeOnStageUpdated;

        public AutoloaderCassetteClientProxy(AutoloaderCassetteSvcClient autoloaderCassetteSvcClient)
        {
            _autoloaderCassetteSvcClient = autoloaderCassetteSvcClient;
            _cancellationTokenSource = new CancellationTokenSource();

            // Subscribe to cassette updates
            _cassetteUpdatedStream = _autoloaderCassetteSvcClient.SubscribeCassetteUpdate(new CassetteSubscriber()
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });
            // Not awaited, so the handler runs synchronously up to its first await, taking the
            // reader before the second subscription opens. The returned task is discarded, so any
            // exception that escapes it goes unobserved.
            HandleCassetteUpdate(_cancellationTokenSource.Token);

            _cartridgeOnStageUpdatedStream = _autoloaderCassetteSvcClient.SubscribeCartridgeOnStageUpdate(new CartridgeOnStageSubscriber()
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });
            // Events are raised on the thread that runs each stream loop, and a message that
            // arrives before any listener attaches raises nothing and is not kept.
            HandleCartridgeOnStageUpdate(_cancellationTokenSource.Token);
        }

        public bool GetIsAvailable()
        {
            // Blocks until the server answers; a failed call surfaces to the caller as an
            // RpcException, as in the other query methods.
            var result = _autoloaderCassetteSvcClient.GetIsAvailable(new GetIsAvailableRequestMessage
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });

            return result.IsAvailable;
        }

        public bool GetIsFullyAutomatedLoader()
        {
            var result = _autoloaderCassetteSvcClient.GetIsFullyAutomatedLoader(new GetIsFullyAutomatedLoaderRequestMessage
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });

            return result.IsFullyAutomatedLoader;
        }

        public IReadOnlyDictionary<int, AutoloaderSlotState> GetAutoloaderCassetteSlots()
        {
            // Protobuf map keys are unique, so ToDictionary meets no duplicate. Enum.Parse is
            // case-sensitive and throws ArgumentException for a name outside the enum, while
            // numeric text such as "3" parses to value 3 even if no member has it.
            var result = _autoloaderCassetteSvcClient.GetAutoloaderCassetteSlots(new GetAutoloaderCassetteSlotsRequestMessage
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });

            // Convert the message contents to a dictionary using our 
            // AutoloaderSlotState enum rather than a simple string.

            return result.AutoloaderSlots.ToDictionary(
                x => x.Key,
                y => (AutoloaderSlotState)Enum.Parse(typeof(AutoloaderSlotState), y.Value));
        }

        public IList<AutoloaderSlotDetailsDto> GetAutoloaderCassetteSlotsDetails()
        {
            // Uses the same request message type as the slot map query.
            var result = _autoloaderCassetteSvcClient.GetAutoloaderCassetteSlotDetails(new GetAutoloaderCassetteSlotsRequestMessage
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });

            var details = result.SlotDetails;
            // Select is lazy, so the enum parsing, and any exception from it, happens only when
            // ToList runs below.
            var dtos = details.Select(x => new AutoloaderSlotDetailsDto
            {
                SlotNumber = x.SlotNumber,
                SlotDescription = x.SlotDescription,
                AutoloaderSlotState = (AutoloaderSlotState)Enum.Parse(typeof(AutoloaderSlotState), x.AutoloaderSlotState),
                AtlasAcquisitionStatus = x.SlotAcquisitionState,
                ContainsValidAtlasImage = x.ContainsValidAtlasImage
            });

            return dtos.ToList();
        }

        public int GetSlotCartridgeOnStage()
        {
            var result = _autoloaderCassetteSvcClient.GetSlotCartridgeOnStage(new GetSlotCartridgeOnStageRequestMessage()
            {
                RequestorName = nameof(AutoloaderCassetteClientProxy)
            });

            return result.SlotCartridgeOnStage;
        }

        private async Task HandleCassetteUpdate(CancellationToken token)
        {
            _cassetteUpdatedStreamReader = _cassetteUpdatedStream.ResponseStream;
            // Completes when the server ends the stream; an error on the stream, or a message that
            // can't be read, ends the updates and is logged, unless Dispose stopped the stream.
            try
            {
                await _cassetteUpdatedStreamReader.ForEachAsync(OnCassetteUpdated);
            }
            catch (Exception e) when (!token.IsCancellationRequested)
            {
                // After Dispose has cancelled, the filter is false, so the exception leaves the
                // method unlogged and faults the discarded task instead.
                _logMessage.Developer1.Error(nameof(HandleCassetteUpdate), $"Cassette updates stopped: {e}");
            }
            // Reached whether the stream ended normally or its error was logged. WaitOne blocks
            // synchronously rather than awaiting, so the thread is held until Dispose cancels the
            // token.
            token.WaitHandle.WaitOne();
        }

        private async Task HandleCartridgeOnStageUpdate(CancellationToken token)
        {
            _cartridgeOnStageUpdatedStreamReader = _cartridgeOnStageUpdatedStream.ResponseStream;
            try
            {
                // Same pattern as the cassette handler: read until the stream ends or fails, log
                // unexpected errors, then wait on the token.
                await _cartridgeOnStageUpdatedStreamReader.ForEachAsync(OnCartridgeOnStageUpdated);
            }
            catch (Exception e) when (!token.IsCancellationRequested)
            {
                _logMessage.Developer1.Error(nameof(HandleCartridgeOnStageUpdate), $"Cartridge on stage updates stopped: {e}");
            }
            token.WaitHandle.WaitOne();
        }

        private Task OnCassetteUpdated(CassetteUpdatedMessage arg)
        {
            // Loader types other than the two below raise no event, and the message is dropped.
            switch (arg.SampleLoaderType)
            {
                case SampleLoaderType.Autoloader:
                    // An unparsable state name throws here, inside the stream loop, and ends all
                    // further cassette updates.
                    AutoloaderCassetteSlotsUpdated?.Invoke(this, arg.AutoloaderSlots
                        .ToDictionary(
                            x => x.Key,
                            y => (AutoloaderSlotState)Enum.Parse(typeof(AutoloaderSlotState), y.Value)));
                    break;

                case SampleLoaderType.SemiAutoloader:
                    SemiAutoloaderCassetteStateUpdated?.Invoke(this, EventArgs.Empty);
                    break;
            }
            // ForEachAsync awaits this task before reading the next message, so listeners run one
            // message at a time and a slow listener delays the stream.
            return Task.CompletedTask;
        }
        
        private Task OnCartridgeOnStageUpdated(SlotCartridgeOnStageMessage arg)
        {
            SlotCartridgeOnStageUpdated?.Invoke(this, arg.SlotCartridgeOnStage);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Cancelling first releases any handler thread still waiting on the token and tells the
        /// handlers that the streams are stopped on purpose; disposing the calls then stops them.
        /// </summary>
        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            // Disposing a call that is still streaming cancels it, which makes the pending read
            // throw into the handler's filtered catch.
            _cassetteUpdatedStream.Dispose();
            _cartridgeOnStageUpdatedStream.Dispose();
        }
    }
}
