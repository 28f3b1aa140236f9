/*
 * Wraps one server-streaming gRPC call that delivers event invocations for a session and stream
 * id. Open must run before Read; Read blocks the calling thread on the next message and turns
 * every end of the stream into EventStreamClosedException.
 */
using System;
using Grpc.Core;

namespace Raldano.Rpc.Grpc
{
    /// <summary>
    /// The stream on which a client receives the invocations of its asynchronous events; the service
    /// waits for no answer.
    /// </summary>
    internal class AsyncEventStream
    {
        private readonly string sessionId;
        private readonly GenericRpc.GenericRpcClient grpcClient;
        private AsyncServerStreamingCall<EventInvocationRequest> call;

        public AsyncEventStream(string sessionId, int streamId, GenericRpc.GenericRpcClient grpcClient)
        {
            this.sessionId = sessionId;
            this.grpcClient = grpcClient;
            StreamId = streamId;
        }

        public int StreamId { get; }

        public void Open()
        {
            // The session and stream id go in the request message here, not in headers as for the
            // synchronous stream.
            call = grpcClient.BeginEventInvocations(new EventStreamingRequest { SessionId = sessionId, EventStreamId = (uint)StreamId });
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
                // Any other status is treated as a transport failure, not as an ordinary end.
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

        public void Close()
        {
            // Does nothing before Open; disposing cancels the call, so a blocked Read ends through
            // the closed-stream paths.
            call?.Dispose();
        }
    }
}
