/*
 * Exposes a cassette service over gRPC: each unary call reads one value from the service and wraps
 * it in its message, with slot states sent as enum names. The two subscription calls attach
 * handlers to the service's events, turn each event into a message in a BlockingCollection, and
 * hand that queue to StreamAsync. StreamAsync writes queued messages to the client one at a time
 * until the call is cancelled or a write fails, then detaches the handlers. Events raised while
 * nothing is waiting to take them stay queued and are sent later in order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Grpc.Core;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// gRPC adapter of the cassette service: slot states cross as their names, and the two
    /// subscriptions stream the service's events until the client ends the call.
    /// </summary>
    public class AutoloaderCassetteServiceImpl : AutoloaderCassetteSvc.AutoloaderCassetteSvcBase
    {
        /// <summary>
        /// The service whose values and events are forwarded; it is passed in and never disposed
        /// here.
        /// </summary>
        private readonly IAutoloaderCassetteService _cassetteService;

        public AutoloaderCassetteServiceImpl(IAutoloaderCassetteService cassetteService)
        {
            _cassetteService = cassetteService;
        }

        /// <summary>
        /// Unary calls run synchronously and return an already completed task through
        /// Task.FromResult.
        /// </summary>
        public override Task<GetIsAvailableResultMessage> GetIsAvailable(GetIsAvailableRequestMessage request, ServerCallContext context)
        {
            return Task.FromResult(new GetIsAvailableResultMessage { IsAvailable = _cassetteService.GetIsAvailable() });
        }

        public override Task<GetIsFullyAutomatedLoaderResultMessage> GetIsFullyAutomatedLoader(GetIsFullyAutomatedLoaderRequestMessage request, ServerCallContext context)
        {
            return Task.FromResult(new GetIsFullyAutomatedLoaderResultMessage { IsFullyAutomatedLoader = _cassetteService.GetIsFullyAutomatedLoader() });
        }

        /// <summary>
        /// Sends each slot number with its state's name instead of the enum value itself.
        /// </summary>
        public override Task<AutoloaderCassetteSlotsMessage> GetAutoloaderCassetteSlots(GetAutoloaderCassetteSlotsRequestMessage request, ServerCallContext context)
        {
            var message = new AutoloaderCassetteSlotsMessage();
            message.AutoloaderSlots.Add(ToSlotNames(_cassetteService.GetAutoloaderCassetteSlots()));
            return Task.FromResult(message);
        }

        public override Task<AutoloaderCassetteSlotDetailsMessage> GetAutoloaderCassetteSlotDetails(GetAutoloaderCassetteSlotsRequestMessage request, ServerCallContext context)
        {
            var message = new AutoloaderCassetteSlotDetailsMessage();
            // Null descriptions and statuses become empty strings, since protobuf string fields
            // throw on null.
            message.SlotDetails.Add(_cassetteService.GetAutoloaderCassetteSlotsDetails().Select(x => new AutoloaderSlotDetailsMessage
            {
                SlotNumber = x.SlotNumber,
                SlotDescription = x.SlotDescription ?? string.Empty,
                AutoloaderSlotState = x.AutoloaderSlotState.ToString(),
                SlotAcquisitionState = x.AtlasAcquisitionStatus ?? string.Empty,
                ContainsValidAtlasImage = x.ContainsValidAtlasImage
            }));
            return Task.FromResult(message);
        }

        public override Task<SlotCartridgeOnStageMessage> GetSlotCartridgeOnStage(GetSlotCartridgeOnStageRequestMessage request, ServerCallContext context)
        {
            return Task.FromResult(new SlotCartridgeOnStageMessage { SlotCartridgeOnStage = _cassetteService.GetSlotCartridgeOnStage() });
        }

        /// <summary>
        /// Streams a message for each autoloader slot update and each semi-autoloader state change
        /// until the client cancels.
        /// </summary>
        public override Task SubscribeCassetteUpdate(CassetteSubscriber request, IServerStreamWriter<CassetteUpdatedMessage> responseStream, ServerCallContext context)
        {
            // Unbounded, so Add never blocks the thread that raises the event; messages wait here
            // until StreamAsync takes them.
            var updates = new BlockingCollection<CassetteUpdatedMessage>();
            // Runs on whatever thread raises the event and only queues, leaving the network write
            // to StreamAsync.
            EventHandler<IReadOnlyDictionary<int, AutoloaderSlotState>> onSlots = (s, slots) =>
            {
                var message = new CassetteUpdatedMessage { SampleLoaderType = SampleLoaderType.Autoloader };
                message.AutoloaderSlots.Add(ToSlotNames(slots));
                updates.Add(message);
            };
            // This event carries no slot data, so its message sets only the loader type.
            EventHandler onSemiAutoloader = (s, e) => updates.Add(new CassetteUpdatedMessage { SampleLoaderType = SampleLoaderType.SemiAutoloader });
            // Handlers are attached before streaming starts; events raised before the first Take
            // are queued, not lost.
            _cassetteService.AutoloaderCassetteSlotsUpdated += onSlots;
            _cassetteService.SemiAutoloaderCassetteStateUpdated += onSemiAutoloader;
            // The unsubscribe action runs in StreamAsync's finally block, so both handlers are
            // removed however the stream ends.
            return StreamAsync(updates, responseStream, context, () =>
            {
                _cassetteService.AutoloaderCassetteSlotsUpdated -= onSlots;
                _cassetteService.SemiAutoloaderCassetteStateUpdated -= onSemiAutoloader;
            });
        }

        /// <summary>
        /// Streams the slot number of the cartridge on the stage each time the service reports a
        /// change.
        /// </summary>
        public override Task SubscribeCartridgeOnStageUpdate(CartridgeOnStageSubscriber request, IServerStreamWriter<SlotCartridgeOnStageMessage> responseStream, ServerCallContext context)
        {
            var updates = new BlockingCollection<SlotCartridgeOnStageMessage>();
            EventHandler<int> onStage = (s, slot) => updates.Add(new SlotCartridgeOnStageMessage { SlotCartridgeOnStage = slot });
            _cassetteService.SlotCartridgeOnStageUpdated += onStage;
            return StreamAsync(updates, responseStream, context, () => _cassetteService.SlotCartridgeOnStageUpdated -= onStage);
        }

        /// <summary>
        /// Keeps each slot number as key and replaces its state by the enum name from ToString; a
        /// state value without a name would appear as its number in text.
        /// </summary>
        private static Dictionary<int, string> ToSlotNames(IReadOnlyDictionary<int, AutoloaderSlotState> slots)
        {
            return slots.ToDictionary(x => x.Key, x => x.Value.ToString());
        }

        /// <summary>
        /// Writes the updates one at a time, in the order the events came, until the call is cancelled.
        /// </summary>
        private static async Task StreamAsync<T>(BlockingCollection<T> updates, IServerStreamWriter<T> responseStream, ServerCallContext context, Action unsubscribe)
        {
            try
            {
                // Checked before each Take so a call cancelled after a write ends without waiting
                // again.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    T update;
                    try
                    {
                        // Take blocks a thread until an item arrives or the token is cancelled, so
                        // it runs on the thread pool through Task.Run rather than on the calling
                        // thread; cancellation surfaces as OperationCanceledException.
                        update = await Task.Run(() => updates.Take(context.CancellationToken)).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation ends the stream as a normal completion, not as an error.
                        break;
                    }
                    // Awaiting each write before the next Take keeps only one write pending, as
                    // the gRPC stream writer requires.
                    await responseStream.WriteAsync(update).ConfigureAwait(false);
                }
            }
            finally
            {
                // Runs after cancellation and also when WriteAsync throws, such as for a dropped
                // client, so later events no longer reach this queue.
                unsubscribe();
            }
        }
    }
}
