/*
 * Lets a service make blocking request-response exchanges with a client over a stream the client
 * opened. RunAsync runs once per open stream: it registers the session's writer, then reads
 * responses and completes the waiting request whose exchange ID matches. It stops when the stream
 * ends or the session's token is cancelled. Execute registers a waiter, writes the request and
 * blocks for the response that RunAsync delivers.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    /// <summary>
    /// Carries a service's requests to a client over the client's reverse stream of one kind, and
    /// matches each response that comes back to its request by exchange ID.
    /// </summary>
    internal class ReverseRequestResponseStreamProcessor<TRequest, TResponse>
    {
        private readonly string streamName;
        private readonly Func<string, CancellationToken> getCancellationToken;
        private readonly Func<TResponse, int> getExchangeId;
        /// <summary>
        /// Holds one entry per session with a stream open; a stream opened again for the same
        /// session replaces the earlier entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, SessionStream> sessionStreams = new ConcurrentDictionary<string, SessionStream>();

        public ReverseRequestResponseStreamProcessor(string streamName, Func<string, CancellationToken> getCancellationToken, Func<TResponse, int> getExchangeId)
        {
            this.streamName = streamName;
            this.getCancellationToken = getCancellationToken;
            this.getExchangeId = getExchangeId;
        }

        public async Task RunAsync(IAsyncStreamReader<TResponse> responseStream, IServerStreamWriter<TRequest> requestStream, ServerCallContext context)
        {
            var sessionId = StreamHelper.ExtractSessionIdFromMetadata(context.RequestHeaders);
            var sessionStream = new SessionStream(requestStream);
            sessionStreams[sessionId] = sessionStream;
            try
            {
                var cancellationToken = getCancellationToken(sessionId);
                while (await responseStream.MoveNext(cancellationToken))
                {
                    var response = responseStream.Current;
                    // Responses with no waiting request, such as a second response for the same
                    // exchange ID, are dropped.
                    if (sessionStream.PendingResponses.TryRemove(getExchangeId(response), out var pendingResponse))
                    {
                        pendingResponse.TrySetResult(response);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // This runs on normal end, on cancellation and on read errors alike: the session
                // is unregistered and every request still waiting gets an InfrastructureException
                // instead of a response.
                sessionStreams.TryRemove(sessionId, out _);
                foreach (var pendingResponse in sessionStream.PendingResponses.Values)
                {
                    pendingResponse.TrySetException(new InfrastructureException($"Reverse stream '{streamName}' of session '{sessionId}' has been closed."));
                }
            }
        }

        public TResponse Execute(TRequest request, string sessionId, int exchangeId)
        {
            if (!sessionStreams.TryGetValue(sessionId, out var sessionStream))
            {
                throw new InfrastructureException($"Cannot reach the client of session '{sessionId}' because its reverse stream '{streamName}' is not open.");
            }
            // Continuations run asynchronously, so completing this from the read loop does not run
            // the waiter's continuation on the reader's thread.
            var pendingResponse = new TaskCompletionSource<TResponse>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The waiter is registered before the write, so a response arriving right after the
            // write already finds it; exchange IDs must be unique among a session's pending
            // requests.
            sessionStream.PendingResponses[exchangeId] = pendingResponse;
            try
            {
                // A gRPC stream writer accepts one write at a time, so concurrent callers are
                // serialized per session.
                lock (sessionStream.WriteLock)
                {
                    sessionStream.RequestStream.WriteAsync(request).GetAwaiter().GetResult();
                }
            }
            catch (Exception exception)
            {
                sessionStream.PendingResponses.TryRemove(exchangeId, out _);
                throw new InfrastructureException($"Cannot write to reverse stream '{streamName}'. " + exception.Message);
            }
            // Blocks until RunAsync sets the response or fails it when the stream closes.
            return pendingResponse.Task.GetAwaiter().GetResult();
        }

        private class SessionStream
        {
            public SessionStream(IServerStreamWriter<TRequest> requestStream)
            {
                RequestStream = requestStream;
            }

            public IServerStreamWriter<TRequest> RequestStream { get; }

            public object WriteLock { get; } = new object();

            public ConcurrentDictionary<int, TaskCompletionSource<TResponse>> PendingResponses { get; } = new ConcurrentDictionary<int, TaskCompletionSource<TResponse>>();
        }
    }
}
