/*
 * Wraps one duplex gRPC call for a session's synchronous events: Read takes the next invocation
 * and Write sends back its response on the same call. Open must run first, reads end in the same
 * exceptions as the asynchronous stream, and a flag guarded by writeLock keeps writes off the call
 * after Close.
 */
using System;
using Grpc.Core;

namespace Raldano.Rpc.Grpc
{
    /// <summary>
    /// The stream on which a client receives the invocations of its synchronous events and sends
    /// back each response, which the service waits for.
    /// </summary>
    internal class SyncEventStream
    {
        private readonly string sessionId;
        private readonly GenericRpc.GenericRpcClient grpcClient;
        private readonly object writeLock = new object();
        private AsyncDuplexStreamingCall<EventInvocationResponse, EventInvocationRequest> call;
        private bool isClosed;

        public SyncEventStream(string sessionId, int streamId, GenericRpc.GenericRpcClient grpcClient)
        {
            this.sessionId = sessionId;
            this.grpcClient = grpcClient;
            StreamId = streamId;
        }

        public int StreamId { get; }

        public void Open()
        {
            // The ids travel as headers built by StreamHelper, in the form its Extract methods
            // read back.
            call = grpcClient.PerformEventInvocations(StreamHelper.ConstructMetadata(sessionId, StreamId));
        }

        public EventInvocationRequest Read()
        {
            bool hasNext;
            try
            {
                hasNext = call.ResponseStream.MoveNext().GetAwaiter().GetResult();
            }
            catch (RpcException exception) when (StreamHelper.IsKnownStreamStopException(exception))
            {
                throw new EventStreamClosedException();
            }
            catch (RpcException exception)
            {
                throw new TransportError("Cannot read from event stream. " + exception.Message, exception);
            }
            catch (ObjectDisposedException)
            {
                throw new EventStreamClosedException();
            }
            if (!hasNext)
            {
                throw new EventStreamClosedException();
            }
            return call.ResponseStream.Current;
        }

        public void Write(EventInvocationResponse response)
        {
            // gRPC allows one pending write per request stream, so concurrent responders take
            // turns here.
            lock (writeLock)
            {
                // Checked under the lock, so no Write reaches a disposed call.
                if (isClosed)
                {
                    throw new EventStreamClosedException();
                }
                try
                {
                    call.RequestStream.WriteAsync(response).GetAwaiter().GetResult();
                }
                catch (RpcException exception)
                {
                    // Only RpcException is wrapped; other exceptions pass through.
                    throw new TransportError("Cannot write to event stream. " + exception.Message, exception);
                }
            }
        }

        public void Close()
        {
            lock (writeLock)
            {
                // A second Close returns here without disposing twice.
                if (isClosed)
                {
                    return;
                }
                // Setting the flag under writeLock makes Close wait for a write in progress; the
                // dispose then runs outside the lock, and Close before Open only marks the stream
                // closed.
                isClosed = true;
            }
            call?.Dispose();
        }
    }
}
