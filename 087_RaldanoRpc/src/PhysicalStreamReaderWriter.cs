/*
 * Wraps a gRPC stream reader and writer pair. Reads are serialised through one async lock and
 * writes through another, so concurrent callers take turns in each direction while a read and a
 * write can overlap. Each gRPC failure is translated by status code: Unimplemented becomes
 * ElementNotAvailableException, Unknown and Unavailable become TransportException, and Cancelled
 * becomes OperationCanceledException. Any other status, IOException or InvalidOperationException
 * becomes UnrecoverableTransportException. Read and Write are synchronous wrappers around
 * ReadAsync and WriteAsync. Stop cancels the token that every read passes to MoveNext, then
 * completes the writer if it is a client stream writer.
 */
using Grpc.Core;
using Nito.AsyncEx;
using Raldano.Rpc.Grpc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
    internal class PhysicalStreamReaderWriter<TMessageRead, TMessageWritten> : IPhysicalStreamReaderWriter<TMessageRead, TMessageWritten>
    {
        /// <summary>
        /// Owns a fresh token source, so only Stop cancels pending reads.
        /// </summary>
        public PhysicalStreamReaderWriter(IAsyncStreamReader<TMessageRead> grpcStreamReader, IAsyncStreamWriter<TMessageWritten> grpcStreamWriter)
        {
            Initialize(grpcStreamReader, grpcStreamWriter);

            cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// The token source is linked to the caller's token, so either cancelling that token or
        /// calling Stop cancels pending reads.
        /// </summary>
        public PhysicalStreamReaderWriter(IAsyncStreamReader<TMessageRead> grpcStreamReader, IAsyncStreamWriter<TMessageWritten> grpcStreamWriter, CancellationToken cancellationToken)
        {
            Initialize(grpcStreamReader, grpcStreamWriter);

            cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        }

        /// <summary>
        /// Neither constructor checks its stream arguments for null; these properties report which
        /// directions were supplied.
        /// </summary>
        public bool CanRead => grpcStreamReader != null;

        public bool CanWrite => grpcStreamWriter != null;

        /// <summary>
        /// Cancelling first ends a read blocked in MoveNext. Completing the writer afterwards waits
        /// for the write lock, so it happens after any write already in progress.
        /// </summary>
        public void Stop()
        {
            cancellationTokenSource.Cancel();
            StopStreamWriter();
        }

        public TMessageRead Read()
        {
            using (var envelope = new AsyncEnvelope())
            {
                // The message comes from ReadAsync, completed through an AsyncEnvelope scoped to
                // this call.
                return ReadAsync().Complete(envelope);
            }
        }

        public async Task<TMessageRead> ReadAsync()
        {
            try
            {
                // The lock is held across MoveNext and Current, so one reader cannot read the
                // message that another reader's MoveNext produced.
                using (await readLock.LockAsync())
                {
                    var canContinue = await grpcStreamReader.MoveNext(cancellationTokenSource.Token);
                    // A reader that has ended, such as GrpcSingleResponseStreamReader after its
                    // response, surfaces as a cancellation rather than a default message. The
                    // OperationCanceledException catch below then rewraps it with the
                    // cancelled-call message.
                    if (!canContinue)
                    {
                        throw new OperationCanceledException("End of sequence was reached on gRPC level.");
                    }
                    return grpcStreamReader.Current;
                }
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Unimplemented)
            {
                throw new ElementNotAvailableException();
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Unknown || rpcException.StatusCode == StatusCode.Unavailable)
            {
                // Unknown and Unavailable are reported as possibly recoverable, unlike the
                // failures handled in the clauses further down.
                throw new TransportException("A potentially recoverable error occurred on gRPC level.", rpcException);
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Cancelled)
            {
                throw new OperationCanceledException(GrpcStreamingCallCancelledErrorMessage, rpcException);
            }
            catch (RpcException rpcException)
            {
                // Reached for any status not filtered above, for example DeadlineExceeded or
                // PermissionDenied; the filtered clauses must stay before this one.
                throw new UnrecoverableTransportException("An unknown error occurred on gRPC level.", rpcException);
            }
            catch (OperationCanceledException operationCanceledException)
            {
                // This also catches TaskCanceledException raised through the token and the
                // end-of-sequence exception thrown above. In each case the message is replaced and
                // the original is kept as the inner exception.
                throw new OperationCanceledException(GrpcStreamingCallCancelledErrorMessage, operationCanceledException);
            }
            catch (System.IO.IOException iOException)
            {
                throw new UnrecoverableTransportException(GrpcOperationFailedErrorMessage, iOException);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                throw new UnrecoverableTransportException(GrpcOperationFailedErrorMessage, invalidOperationException);
            }
        }

        public void Write(TMessageWritten message)
        {
            using (var envelope = new AsyncEnvelope())
            {
                WriteAsync(message).Complete(envelope);
            }
        }

        public async Task WriteAsync(TMessageWritten message)
        {
            try
            {
                // gRPC stream writers allow only one pending write at a time, so concurrent
                // writers are queued here.
                using (await writeLock.LockAsync())
                {
                    await grpcStreamWriter.WriteAsync(message);
                }
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Unimplemented)
            {
                // The status-code mapping is the same as in ReadAsync.
                throw new ElementNotAvailableException();
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Unknown || rpcException.StatusCode == StatusCode.Unavailable)
            {
                throw new TransportException("A potentially recoverable error occurred on gRPC level.", rpcException);
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.Cancelled)
            {
                throw new OperationCanceledException(GrpcStreamingCallCancelledErrorMessage, rpcException);
            }
            catch (RpcException rpcException)
            {
                throw new UnrecoverableTransportException("An unknown error occurred on gRPC level.", rpcException);
            }
            catch (OperationCanceledException operationCanceledException)
            {
                throw new OperationCanceledException(GrpcStreamingCallCancelledErrorMessage, operationCanceledException);
            }
            catch (System.IO.IOException iOException)
            {
                throw new UnrecoverableTransportException(GrpcOperationFailedErrorMessage, iOException);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                throw new UnrecoverableTransportException(GrpcOperationFailedErrorMessage, invalidOperationException);
            }
        }

        /// <summary>
        /// Shared by both constructors, so each instance gets its own pair of locks.
        /// </summary>
        private void Initialize(IAsyncStreamReader<TMessageRead> streamReader, IAsyncStreamWriter<TMessageWritten> streamWriter)
        {
            grpcStreamReader = streamReader;
            grpcStreamWriter = streamWriter;
            readLock = new AsyncLock();
            writeLock = new AsyncLock();
        }

        private void StopStreamWriter()
        {
            try
            {
                // Only a client stream writer can be completed. A server-side writer or a null
                // writer leaves Stop with cancellation only.
                if (grpcStreamWriter is IClientStreamWriter<TMessageWritten> concreteStreamWriter)
                {
                    // Taking the write lock first keeps completion from overlapping a pending
                    // WriteAsync.
                    using (var envelope = new AsyncEnvelope())
                    using (writeLock.LockAsync().Complete(envelope))
                    {
                        concreteStreamWriter.CompleteAsync().Complete(envelope);
                    }
                }
            }
            catch (RpcException rpcException) when (IsExpectedStreamStopException(rpcException))
            { }
            catch (InvalidOperationException)
            { }
            catch (OperationCanceledException)
            { }
        }

        /// <summary>
        /// These statuses mean the stream is already gone, so Stop swallows them; any other
        /// RpcException propagates out of Stop.
        /// </summary>
        private bool IsExpectedStreamStopException(RpcException grpcException)
        {
            var expectedStatusCodes = new List<StatusCode>()
            {
                StatusCode.Unimplemented,
                StatusCode.Unknown,
                StatusCode.Unavailable,
                StatusCode.Cancelled,
            };

            return expectedStatusCodes.Contains(grpcException.StatusCode);
        }

        private const string GrpcOperationFailedErrorMessage = "An operation failed in the underlying gRPC component.";
        private const string GrpcStreamingCallCancelledErrorMessage = "The underlying gRPC streaming call was cancelled.";

        /// <summary>
        /// Its token is passed only to MoveNext, so Stop does not cancel a write in progress.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private AsyncLock readLock;
        private AsyncLock writeLock;

        private IAsyncStreamReader<TMessageRead> grpcStreamReader;
        IAsyncStreamWriter<TMessageWritten> grpcStreamWriter;
    }
}
