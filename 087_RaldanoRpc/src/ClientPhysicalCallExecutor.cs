/*
 * Runs one gRPC unary call with a fixed cancellation token and turns its failures into the
 * library's own exception types. A status of Unknown or Unavailable becomes a TransportException,
 * which is potentially recoverable. Cancellation becomes OperationCanceledException. Any other
 * status, and use of a disposed object, becomes UnrecoverableTransportException.
 */
using Grpc.Core;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
   internal class ClientPhysicalCallExecutor<TRequest, TResponse> : IClientPhysicalCallExecutor<TRequest, TResponse>
   {
      private const string GrpcUnaryCallCancelledErrorMessage = "The underlying gRPC unary call was cancelled.";

      private readonly Func<TRequest, CancellationToken, AsyncUnaryCall<TResponse>> grpcCallStarter;
      private readonly CancellationToken cancellationToken;

      public ClientPhysicalCallExecutor(Func<TRequest, CancellationToken, AsyncUnaryCall<TResponse>> grpcCallStarter, CancellationToken cancellationToken)
      {
         this.grpcCallStarter = grpcCallStarter;
         this.cancellationToken = cancellationToken;
      }

      public async Task<TResponse> PerformPhysicalCall(TRequest request)
      {
         try
         {
            // Every call uses the token supplied at construction, so cancelling it aborts every
            // call this executor starts.
            return await grpcCallStarter(request, cancellationToken);
         }
         catch (RpcException ex) when (ex.StatusCode == StatusCode.Unknown || ex.StatusCode == StatusCode.Unavailable)
         {
            // Only these two status codes are treated as transient, so only they can lead to a
            // retry.
            throw new TransportException("A potentially recoverable error occurred on gRPC level.", ex);
         }
         catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled)
         {
            throw new OperationCanceledException(GrpcUnaryCallCancelledErrorMessage, ex);
         }
         catch (RpcException ex)
         {
            // Any other gRPC status code is final.
            throw new UnrecoverableTransportException("An unknown error occurred on gRPC level.", ex);
         }
         catch (OperationCanceledException ex)
         {
            throw new OperationCanceledException(GrpcUnaryCallCancelledErrorMessage, ex);
         }
         catch (ObjectDisposedException ex)
         {
            // A disposed channel or call cannot be reused, so this is reported as unrecoverable.
            throw new UnrecoverableTransportException("An unrecoverable transport error has been encountered.", ex);
         }
      }
   }
}
