/*
 * Keeps a client-side logical stream running over a chain of physical streams, replacing each one
 * that fails with a transport error. Start takes the first physical stream from the factory and
 * launches a background loop that sleeps on stateMonitor until the current stream is gone or
 * marked failed, or the stream is stopped or cancelled. Reads and writes record stream ids: a
 * successful read raises successfulPhysicalStreamId, and a transport error raises
 * failedPhysicalStreamId and pulses the monitor, which wakes the loop. The loop then asks the
 * session's recovery strategy whether to wait and retry or give up, and attaches a fresh stream
 * from the factory. Any other stop reason ends the logical stream itself.
 */
using Grpc.Core;
using Raldano.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
   internal abstract class ClientLogicalStreamBase<TMessageRead, TMessageWritten>
      : LogicalStreamBase<TMessageRead, TMessageWritten>
   {
      /// <summary>
      /// Kept for derived classes as well; this class reads the recovery strategy from it.
      /// </summary>
      protected readonly IClientSessionResources clientSession;

      /// <summary>
      /// Called once in Start for the first physical stream and again for every replacement the
      /// recovery loop attaches.
      /// </summary>
      private readonly Func<IUndirectedPhysicalStream<TMessageRead, TMessageWritten>> physicalStreamFactory;
      /// <summary>
      /// Stop blocks on this task, so the recovery loop has exited before Stop returns.
      /// </summary>
      private Task physicalStreamInitiationTask;

      /// <summary>
      /// Highest stream ids known to have worked or failed; both only grow because they are set
      /// through Math.Max, and the loop ignores ids of 0 or below.
      /// </summary>
      protected int successfulPhysicalStreamId;
      protected int failedPhysicalStreamId;

      /// <summary>
      /// Count of consecutive recovery attempts handed to the recovery strategy; it is reset when
      /// the stream that failed had worked before.
      /// </summary>
      private int recoveryStepNumber;


      public ClientLogicalStreamBase(IClientSessionResources clientSession,
         Func<IUndirectedPhysicalStream<TMessageRead, TMessageWritten>> physicalStreamFactory,
         CancellationToken cancellationToken)
            : base(clientSession, cancellationToken)
      {
         this.clientSession = clientSession;
         this.physicalStreamFactory = physicalStreamFactory;
      }


      public override void Start()
      {
         // Set before the loop starts, so the loop's first check finds a stream and waits on it
         // instead of treating a null stream as needing recovery.
         currentPhysicalStream = physicalStreamFactory();
         base.Start();
         
         physicalStreamInitiationTask = Task.Run(() => InititatePhysicalStreamsAsync());
      }

      public override void Stop()
      {
         base.Stop();
         // Returns only once the loop sees the stop flag or the cancelled token, which it checks
         // every time it wakes.
         physicalStreamInitiationTask.Wait();
      }

      public override void ProcessInboundSessionStatusUpdate(SessionStatusUpdate sessionStatusUpdate)
      {
         base.ProcessInboundSessionStatusUpdate(sessionStatusUpdate);
         // A status update from the server counts as proof that the current stream works; with no
         // stream the id is 0, which Math.Max leaves without effect.
         MarkPhysicalStreamAsSuccessful(currentPhysicalStream?.StreamId ?? 0);
      }


      private async Task InititatePhysicalStreamsAsync()
      {
         // One pass per replacement: wait for a reason to act, then either stop or attach a new
         // physical stream.
         while (true)
         {
            bool hadPhysicalStream = false;
            bool hadGoodPhysicalStream = false;
            bool isCancellationRequested = false;

            while (true)
            {
               bool needsRecovery;

               using (await stateMonitor.EnterAsync())
               {
                  hadPhysicalStream = currentPhysicalStream != null;
                  // Example: if stream 3 is current and failedPhysicalStreamId is 3, recovery
                  // starts; if the failed id is still 2, the loop keeps waiting.
                  needsRecovery = currentPhysicalStream == null || (currentPhysicalStream.StreamId > 0 && currentPhysicalStream.StreamId == failedPhysicalStreamId);
                  hadGoodPhysicalStream = currentPhysicalStream != null && currentPhysicalStream.StreamId > 0 && currentPhysicalStream.StreamId == successfulPhysicalStreamId;
                  isCancellationRequested = cancellationTokenSource.IsCancellationRequested || isStopped;

                  if (needsRecovery || isCancellationRequested)
                  {
                     break;
                  }

                  // Sleeps until the monitor is pulsed, for example by MarkPhysicalStreamAsFailed,
                  // and then checks the state again.
                  await stateMonitor.WaitAsync();
               }
            }

            if (isCancellationRequested)
            {
               StopInternally(StreamStopReason.Cancellation);
               break;
            }

            // With no stream at all, a new one is attached at once without asking the recovery
            // strategy.
            if (hadPhysicalStream)
            {
               if (hadGoodPhysicalStream)
               {
                  // A failure after a working stream starts counting again, so the next call to
                  // the strategy gets step 1.
                  recoveryStepNumber = 0;
               }

               bool shouldWait;
               int waitTime;
               // Pre-increment: two failures in a row on streams that never worked pass steps 1
               // and then 2.
               clientSession.RecoveryStrategy.DetermineNextStep(++recoveryStepNumber, out shouldWait, out waitTime);

               if (shouldWait)
               {
                  try
                  {
                     // A cancellation during the back-off delay ends the stream with reason
                     // Cancellation instead of attaching another stream.
                     await Task.Delay(waitTime, cancellationTokenSource.Token);
                  }
                  catch (OperationCanceledException ex)
                  {
                     StopInternally(StreamStopReason.Cancellation, null, ex);
                     break;
                  }
               }
               else
               {
                  // The strategy declined to retry, so the logical stream ends for good.
                  StopInternally(StreamStopReason.RecoveryFailure,
                     "Transport error(s) occurred and the operation could not be recovered.");
                  break;
               }
            }

            var currentPhysicalStreamOnExit = physicalStreamFactory();
            AttachPhysicalStreamInternally(currentPhysicalStreamOnExit);
         }
      }


      private void MarkPhysicalStreamAsSuccessful(int streamId)
      {
         // Math.Max means a late success reported by an older stream cannot lower the value: a
         // success on 2 after 3 is recorded leaves 3.
         successfulPhysicalStreamId = Math.Max(streamId, successfulPhysicalStreamId);
      }

      private void MarkPhysicalStreamAsFailed(int streamId)
      {
         // Done under the monitor so that PulseAll can wake the recovery loop waiting in
         // WaitAsync.
         using (stateMonitor.Enter())
         {
            failedPhysicalStreamId = Math.Max(streamId, failedPhysicalStreamId);
            stateMonitor.PulseAll();
         }
      }


      protected override async Task<TMessageRead> ReadInternallyAsync(IUndirectedPhysicalStream<TMessageRead, TMessageWritten> physicalStream)
      {
         try
         {
            TMessageRead received = await physicalStream.ReadAsync();
            MarkPhysicalStreamAsSuccessful(physicalStream.StreamId);

            return received;
         }
         catch (StreamStoppedException ex) when (ex.Reason == StreamStopReason.TransportError)
         {
            // A transport error only marks this physical stream as failed and raises a recoverable
            // exception, instead of ending the logical stream.
            MarkPhysicalStreamAsFailed(physicalStream.StreamId);
            throw new RecoverablePhysicalStreamReadWriteException();
         }
         catch (StreamStoppedException ex)
         {
            // Other stop reasons end the logical stream; the exception thrown carries the reason
            // recorded on this logical stream, which may come from an earlier stop.
            StopInternally(ex.Reason, "The underlying physical stream was stopped.", ex);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
      }

      protected override async Task WriteInternallyAsync(IUndirectedPhysicalStream<TMessageRead, TMessageWritten> physicalStream, TMessageWritten message)
      {
         try
         {
            await physicalStream.WriteAsync(message);
         }
         catch (StreamStoppedException ex) when (ex.Reason == StreamStopReason.TransportError)
         {
            // Writes handle errors the same way as reads: transport errors are recoverable and all
            // other stops end the stream.
            MarkPhysicalStreamAsFailed(physicalStream.StreamId);
            throw new RecoverablePhysicalStreamReadWriteException();
         }
         catch (StreamStoppedException ex)
         {
            StopInternally(ex.Reason, "The underlying physical stream was stopped.", ex);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
      }
   }
}
