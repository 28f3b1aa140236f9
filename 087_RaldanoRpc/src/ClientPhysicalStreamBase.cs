/*
 * Wraps a physical stream reader/writer and turns its exceptions into StreamStoppedException, each
 * with a StreamStopReason. The first stop, whether from an error or from Stop, records the reason
 * under a lock. Later stops do nothing, and every exception thrown afterwards reports that first
 * reason. After the first stop, the reader/writer is stopped and the Stopped event is raised. Read
 * and Write are blocking versions of the async methods.
 */
using System;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
   internal class ClientPhysicalStreamBase<TMessageRead, TMessageWritten>
      : IUndirectedPhysicalStream<TMessageRead, TMessageWritten>
   {
      private const string UnknownStopReasonErrorMessage =
            "Cannot determine a reason for which the client stream was stopped.";


      private readonly string sessionId;
      private readonly int streamId;

      private readonly IPhysicalStreamReaderWriter<TMessageRead, TMessageWritten> streamReaderWriter;

      /// <summary>
      /// Guards isStopped and the three stop fields so that only the first stop is recorded.
      /// </summary>
      private readonly object stateLock;
      private bool isStopped;

      /// <summary>
      /// Filled in by the first stop only and used to build every StreamStoppedException that
      /// follows.
      /// </summary>
      protected StreamStopReason stopReason;
      protected string stopExplanation;
      protected Exception originalStopException;


      public ClientPhysicalStreamBase(string sessionId, int streamId,
         IPhysicalStreamReaderWriter<TMessageRead, TMessageWritten> streamReaderWriter)
      {
         this.sessionId = sessionId;
         this.streamId = streamId;
         this.streamReaderWriter = streamReaderWriter;

         stateLock = new Object();
      }


      public string SessionId
      {
         get { return sessionId; }
      }

      public int StreamId
      {
         get { return streamId; }
      }


      public event EventHandler<StreamStoppedEventArgs> Stopped;


      /// <summary>
      /// Does nothing; the reader/writer needs no start step here.
      /// </summary>
      public void Start()
      {
      }

      public void Stop()
      {
         StopInternally(StreamStopReason.Cancellation);
      }

      public TMessageRead Read()
      {
         using (var envelope = new AsyncEnvelope())
         {
            // Completes the async read through the envelope, blocking the calling thread.
            return AsyncEnvelopeExtensions.Complete<TMessageRead>(ReadAsync(), envelope);
         }
      }

      public async Task<TMessageRead> ReadAsync()
      {
         try
         {
            return await streamReaderWriter.ReadAsync();
         }
         catch (ElementNotAvailableException)
         {
            StopInternally(StreamStopReason.ElementNotAvailable);
            // The exception reports the recorded reason, not necessarily this one: after an
            // earlier Stop, an element-not-available error is still reported as Cancellation.
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (TransportException)
         {
            // A TransportError reason is what ClientLogicalStreamBase treats as recoverable.
            StopInternally(StreamStopReason.TransportError);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (UnrecoverableTransportException)
         {
            StopInternally(StreamStopReason.UnrecoverableTransportError);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (OperationCanceledException)
         {
            StopInternally(StreamStopReason.Cancellation);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
      }

      public void Write(TMessageWritten message)
      {
         using (var envelope = new AsyncEnvelope())
         {
            AsyncEnvelopeExtensions.Complete(WriteAsync(message), envelope);
         }
      }

      public async Task WriteAsync(TMessageWritten message)
      {
         try
         {
            await streamReaderWriter.WriteAsync(message);
         }
         catch (ElementNotAvailableException)
         {
            StopInternally(StreamStopReason.ElementNotAvailable);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (TransportException)
         {
            StopInternally(StreamStopReason.TransportError);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (UnrecoverableTransportException)
         {
            StopInternally(StreamStopReason.UnrecoverableTransportError);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
         catch (OperationCanceledException)
         {
            StopInternally(StreamStopReason.Cancellation);
            throw new StreamStoppedException(stopReason, stopExplanation, originalStopException);
         }
      }

      private void StopInternally(StreamStopReason reason, string explanation = null, Exception originalException = null)
      {
         lock (stateLock)
         {
            // A second stop returns here, so the reader/writer is stopped and the event is raised
            // only once.
            if (isStopped)
            {
               return;
            }

            isStopped = true;

            stopReason = reason;
            stopExplanation = explanation;
            originalStopException = originalException;
         }

         // Done outside the lock, so the reader/writer's Stop and the event handlers run without
         // holding stateLock.
         streamReaderWriter.Stop();
         InvokeStoppedEvent();
      }

      private void InvokeStoppedEvent()
      {
         // The handler is copied first, so an unsubscribe between the null check and the call
         // cannot make the call fail.
         var handler = Stopped;
         if (handler != null)
         {
            handler(this, new StreamStoppedEventArgs(sessionId));
         }
      }
   }
}
