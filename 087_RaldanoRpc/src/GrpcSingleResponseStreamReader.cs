/*
 * Presents a client-streaming gRPC call as a stream reader that never yields an element. MoveNext
 * waits for the call's single response, discards it and reports the end of the sequence.
 * Cancelling the token passed to MoveNext runs the supplied cancellation action.
 */
using Raldano.Rpc.Grpc;
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Raldano.Rpc
{
    internal class GrpcSingleResponseStreamReader : global::Grpc.Core.IAsyncStreamReader<EventInvocationResponse>
    {
        public GrpcSingleResponseStreamReader(global::Grpc.Core.AsyncClientStreamingCall<EventInvocationRequest, EventStreamingResponse> grpcStream, Action grpcStreamCancellationAction)
        {
            this.grpcStream = grpcStream;
            this.grpcStreamCancellationAction = grpcStreamCancellationAction;
        }

        /// <summary>
        /// Always throws, because MoveNext never returns true.
        /// </summary>
        public EventInvocationResponse Current => throw new InvalidOperationException();

        public async Task<bool> MoveNext(CancellationToken cancellationToken)
        {
            cancellationToken.Register(() =>
            {
                grpcStreamCancellationAction.Invoke();
            });

            await grpcStream.ResponseAsync;

            return false;
        }

        private readonly global::Grpc.Core.AsyncClientStreamingCall<EventInvocationRequest, EventStreamingResponse> grpcStream;
        private readonly Action grpcStreamCancellationAction;
    }
}
