/*
 * Client-side logical streams for both directions of an exchange, plus the physical stream types
 * that fix the direction for the generic base. The inbound stream reads requests and writes
 * responses. When recovery is supported, its tracker removes duplicates from requests that are
 * replayed after a reconnect: new ones are returned to the caller, ones still being handled get
 * their response written again, and finished ones are dropped. The outbound stream runs
 * synchronous exchanges: PerformExchange stamps a generated exchange id on the request, tracks it,
 * writes it and blocks. A background pull task delivers each response by id, after which the
 * exchange is untracked and reported finished. When a new physical stream is attached, every
 * request still tracked is written again.
 */
using Raldano.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
   internal class ClientInboundLogicalStream<TRequest, TResponse>
      : ClientLogicalStreamBase<TRequest, TResponse>, IInboundLogicalStream<TRequest, TResponse>
   {
      private readonly OperationType operationType;
      /// <summary>
      /// These two selectors read the exchange id out of a request or a response, so both can be
      /// matched to the same tracked exchange.
      /// </summary>
      private readonly Func<TRequest, uint> requestExchangeIdSelector;
      private readonly Func<TResponse, uint> responseExchangeIdSelector;
      /// <summary>
      /// The factory gives a real tracker only when recovery is supported; otherwise
      /// CheckInRequestAsync and CheckOutResponse return before they use it.
      /// </summary>
      protected IInboundExchangeTracker<TRequest, TResponse> exchangeTracker;

      public ClientInboundLogicalStream(IClientSessionResources clientSession,
         Func<IUndirectedPhysicalStream<TRequest, TResponse>> physicalStreamFactory, CancellationToken cancellationToken)
            : base(clientSession, physicalStreamFactory, cancellationToken)
      {
         operationType = OperationTypeHelper.DetermineOperationType(typeof(TRequest), EventMode.Synchronous);
         requestExchangeIdSelector = MessageExchangeIdSelectorPool.GetSelector<TRequest>();
         responseExchangeIdSelector = MessageExchangeIdSelectorPool.GetSelector<TResponse>();
         exchangeTracker = ExchangeTrackerFactory.CreateInboundExchangeTracker<TRequest, TResponse>(
            clientSession.IsRecoverySupported);
      }


      /// <summary>
      /// Reads again whenever check-in rejects a request, so callers see each exchange at most
      /// once.
      /// </summary>
      public override async Task<TRequest> ReadAsync()
      {
         while (true)
         {
            TRequest request = await base.ReadAsync();

            bool checkInSuccessful = await CheckInRequestAsync(request);
            if (checkInSuccessful)
            {
               return request;
            }
         }
      }

      public override Task WriteAsync(TResponse response)
      {
         // The response is recorded before it is written, so a replayed copy of a request that is
         // still being handled can get the same response.
         CheckOutResponse(response);
         return base.WriteAsync(response);
      }

      public override void ProcessInboundSessionStatusUpdate(SessionStatusUpdate sessionStatusUpdate)
      {
         base.ProcessInboundSessionStatusUpdate(sessionStatusUpdate);

         // Tells the tracker which exchanges the server reports as finished; replays of those
         // requests are then expected to check in as Finished and be discarded.
         var finishedExchangeIds = sessionStatusUpdate.GetFinishedExchangeIds(operationType);
         exchangeTracker.MarkExchangesAsFinished(finishedExchangeIds);
      }


      private async Task<bool> CheckInRequestAsync(TRequest request)
      {
         if (!clientSession.IsRecoverySupported)
         {
            return true; // received messages are processed without any checks
         }

         uint requestExchangeId = requestExchangeIdSelector(request);
         ITrackedExchange<TRequest, TResponse> exchange;

         var exchangeState = exchangeTracker.StartTrackingExchange(requestExchangeId, request, out exchange);
         if (exchangeState == TrackedExchangeState.ToBeProcessed)
         {
            return true; // requests to be processed are processed
         }

         if (exchangeState == TrackedExchangeState.BeingProcessed)
         {
            // The original request is still being handled: wait for its response, send it again
            // for this replay, and keep the duplicate away from the caller.
            TResponse response = await exchange.WaitForResponseAsync();
            await WriteAsync(response);

            return false;
         }

         if (exchangeState == TrackedExchangeState.Finished)
         {
            return false; // already processed requests are silently discarded
         }

         // Any state other than the three handled above is treated as an error.
         throw new InvalidOperationException(String.Format(
            "Cannot check in request for exchange '{0}' in a state of '{1}'. Stream: '{2}'.",
            requestExchangeId, exchangeState, GetType().Name));
      }

      private void CheckOutResponse(TResponse response)
      {
         if (!clientSession.IsRecoverySupported)
         {
            return; // no exchange for the response is being tracked and no notification is sent back to the client
         }

         uint responseExchangeId = responseExchangeIdSelector(response);
         ITrackedExchange<TRequest, TResponse> exchange;

         // A response whose exchange is not tracked is still written, but it is not recorded.
         if (exchangeTracker.TryGetExchange(responseExchangeId, out exchange))
         {
            exchange.SetResponse(response);
         }
      }
   }


   internal class ClientInboundPhysicalStream<TRequest, TResponse>
      : ClientPhysicalStreamBase<TRequest, TResponse>, IInboundPhysicalStream<TRequest, TResponse>
   {
      public ClientInboundPhysicalStream(string sessionId, int streamId,
         IPhysicalStreamReaderWriter<TRequest, TResponse> streamReaderWriter)
            : base(sessionId, streamId, streamReaderWriter)
      {
      }
   }


   /// <summary>
   /// The base type arguments are swapped: this stream reads TResponse and writes TRequest.
   /// </summary>
   internal class ClientOutboundLogicalStream<TRequest, TResponse>
      : ClientLogicalStreamBase<TResponse, TRequest>, IOutboundLogicalStream<TRequest, TResponse>
   {
      private readonly OperationType operationType;
      private readonly Action<TRequest, uint> requestExchangeIdModifier;
      private readonly Func<TResponse, uint> responseExchangeIdSelector;
      private readonly SequenceNumberGenerator exchangeIdGenerator;
      private readonly IOutboundExchangeTracker<TRequest, TResponse> exchangeTracker;
      /// <summary>
      /// Background loop that reads responses and hands them to waiting exchanges; Stop waits for
      /// it.
      /// </summary>
      private Task responsePullTask;

      public ClientOutboundLogicalStream(IClientSessionResources clientSession,
         Func<IUndirectedPhysicalStream<TResponse, TRequest>> physicalStreamFactory, CancellationToken cancellationToken)
            : base(clientSession, physicalStreamFactory, cancellationToken)
      {
         operationType = OperationTypeHelper.DetermineOperationType(typeof(TRequest), EventMode.Synchronous);
         requestExchangeIdModifier = MessageExchangeIdModifierPool.GetModifier<TRequest>();
         responseExchangeIdSelector = MessageExchangeIdSelectorPool.GetSelector<TResponse>();
         exchangeIdGenerator = new SequenceNumberGenerator();
         exchangeTracker = ExchangeTrackerFactory.CreateOutboundExchangeTracker<TRequest, TResponse>(
            operationType, clientSession.IsRecoverySupported);
      }


      public override void Start()
      {
         base.Start();
         responsePullTask = Task.Run(() => PullResponsesAsync());
      }

      public override void Stop()
      {
         base.Stop();
         // Null-conditional, so Stop also works if Start never assigned the pull task.
         responsePullTask?.Wait();
      }


      public TResponse PerformExchange(TRequest request)
      {
         // The id is written into the request, so the server's response carries it back and
         // PullResponsesAsync can match it.
         uint exchangeId = (uint)exchangeIdGenerator.GenerateSequenceNumber();
         requestExchangeIdModifier(request, exchangeId);

         ITrackedExchange<TRequest, TResponse> exchange;
         // Tracking starts before the write, so a quick response, or a replay after the stream is
         // reattached, finds the exchange.
         exchangeTracker.StartTrackingExchange(exchangeId, request, out exchange);

         Write(request);

         // Blocks the calling thread until the pull task sets the response or the stream's token
         // is cancelled.
         var response = WaitForResponse(exchange);

         // The exchange is untracked first, so later reattachments do not replay it, and only then
         // reported finished.
         exchangeTracker.StopTrackingExchange(exchangeId);
         NotifyExchangeCompletion(exchangeId);

         return response;
      }


      /// <summary>
      /// Responses with an unknown id are dropped; for example, a duplicate response for exchange 5
      /// that arrives after PerformExchange stopped tracking 5 is ignored.
      /// </summary>
      private async Task PullResponsesAsync()
      {
         try
         {
            while (true)
            {
               TResponse response = await ReadAsync();

               uint exchangeId = responseExchangeIdSelector(response);
               ITrackedExchange<TRequest, TResponse> exchange;

               if (exchangeTracker.TryGetExchange(exchangeId, out exchange))
               {
                  exchange.SetResponse(response);
               }
            }
         }
         catch (StreamStoppedException)
         {
            // stream has been stopped => stop pulling responses
         }
         catch (OperationCanceledException)
         {
            // client has been stopped (no longer interested in pulling responses) => stop pulling responses
         }
      }

      private TResponse WaitForResponse(ITrackedExchange<TRequest, TResponse> exchange)
      {
         try
         {
            return exchange.WaitForResponse(cancellationTokenSource.Token);
         }
         catch (OperationCanceledException ex)
         {
            // Cancellation while waiting stops the whole logical stream with reason Cancellation
            // and is turned into StreamStoppedException.
            StopInternally(StreamStopReason.Cancellation, originalException: ex);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
      }

      private void NotifyExchangeCompletion(uint finishedExchangeId)
      {
         if (!IsRecoverySupported)
         {
            return;
         }

         // Reports the single finished id to the session, which passes it on to the server in
         // status updates.
         clientSession.StatusUpdater.ReportFinishedExchangeIds(operationType, new uint[] { finishedExchangeId });
      }


      /// <summary>
      /// Runs when a physical stream is attached; requests that were sent but never answered are
      /// sent again over the new stream.
      /// </summary>
      protected override void ReflectPhysicalStreamAttachment()
      {
         if (!clientSession.IsRecoverySupported)
         {
            return; // transport errors are not recoverable by design => do not reflect attached physical stream
         }

         try
         {
            // replay all requests being tracked (that have been sent to the server but a response has not arrived yet)
            foreach (ITrackedExchange<TRequest, TResponse> exchange in exchangeTracker.GetAllExchanges())
            {
               // Replay ends quietly at the first write that finds the stream stopped.
               Write(exchange.Request);
            }
         }
         catch (StreamStoppedException)
         {
            // stream has been stopped => stop replaying requests
         }
      }
   }


   internal class ClientOutboundPhysicalStream<TRequest, TResponse>
      : ClientPhysicalStreamBase<TResponse, TRequest>, IOutboundPhysicalStream<TRequest, TResponse>
   {
      public ClientOutboundPhysicalStream(string sessionId, int streamId,
         IPhysicalStreamReaderWriter<TResponse, TRequest> streamReaderWriter)
            : base(sessionId, streamId, streamReaderWriter)
      {
      }
   }
}
