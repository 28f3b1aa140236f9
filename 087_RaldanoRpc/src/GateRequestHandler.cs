/*
 * Adapts a typed request handler to a gRPC endpoint. Handle takes a raw gRPC request through
 * deserialisation, the handler and serialisation. It turns any failure along the way into an error
 * response built by the supplied error constructor, so callers get a response instead of an
 * exception. HandleAsync hands the same synchronous pipeline to a task processor for awaiting.
 */
namespace Raldano.Rpc
{
    using System;
    using System.Threading.Tasks;

    internal class GateRequestHandler<TGrpcRequest, TRequest, TResponse, TGrpcResponse>
    {
        private readonly Func<TRequest, TResponse> subsequentRequestHandler;
        private readonly Func<TGrpcRequest, TRequest> deserializationFunction;
        private readonly Func<TResponse, TGrpcResponse> serializationFunction;
        private readonly Func<string, TResponse> errorDataConstructionFunction;
        private readonly ISynchronousTaskProcessor synchronousTaskProcessor;

        public GateRequestHandler(
            Func<TRequest, TResponse> subsequentRequestHandler,
            Func<TGrpcRequest, TRequest> deserializationFunction,
            Func<TResponse, TGrpcResponse> serializationFunction,
            Func<string, TResponse> errorDataConstructionFunction,
            ISynchronousTaskProcessor synchronousTaskProcessor = null)
        {
            this.subsequentRequestHandler = subsequentRequestHandler;
            this.deserializationFunction = deserializationFunction;
            this.serializationFunction = serializationFunction;
            this.errorDataConstructionFunction = errorDataConstructionFunction;
            // When no processor is passed, a NegligentSynchronousTaskProcessor is used, so the
            // field is never null.
            this.synchronousTaskProcessor = synchronousTaskProcessor ?? new NegligentSynchronousTaskProcessor();
        }

        public TGrpcResponse Handle(TGrpcRequest grpcRequest)
        {
            TResponse response;

            try
            {
                var deserialisedRequest = this.deserializationFunction(grpcRequest);
                response = this.subsequentRequestHandler(deserialisedRequest);
            }
            catch (Exception exception)
            {
                // Failures in deserialisation or in the handler become an error response. It
                // carries exception.ToString(), which includes the type name and stack trace.
                response = this.errorDataConstructionFunction(exception.ToString());
            }

            try
            {
                return this.serializationFunction(response);
            }
            catch (Exception exception)
            {
                // If serialising fails, a second error response carrying only the exception
                // message is serialised. If that serialisation also throws, the exception escapes
                // Handle.
                response = this.errorDataConstructionFunction(exception.Message);
                return this.serializationFunction(response);
            }
        }

        public async Task<TGrpcResponse> HandleAsync(TGrpcRequest grpcRequest)
        {
            // The synchronous Handle runs inside the processor's delegate. Its error handling
            // therefore applies unchanged to the async path.
            return await this.synchronousTaskProcessor.RunSynchronousTaskAsync(() => this.Handle(grpcRequest));
        }
    }
}
