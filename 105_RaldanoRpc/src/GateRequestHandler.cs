/*
 * Adapts one gRPC call into the domain pipeline: the incoming message is deserialized and handed
 * to the next handler, and the domain response is serialized back; any failure is turned into an
 * error response built from the exception's message.
 */
using System;

namespace Raldano.Rpc
{
	/// <summary>
	/// Handles a single incoming gRPC request on a gate and maps it to a gRPC response.
	/// </summary>
	internal class GateRequestHandler<TGrpcRequest, TRequest, TResponse, TGrpcResponse>
	{
		private readonly Func<TRequest, TResponse> subsequentRequestHandler;
		private readonly Func<TGrpcRequest, TRequest> deserializationFunction;
		private readonly Func<TResponse, TGrpcResponse> serializationFunction;
		private readonly Func<string, TResponse> errorDataConstructionFunction;

		public GateRequestHandler(Func<TRequest, TResponse> subsequentRequestHandler, Func<TGrpcRequest, TRequest> deserializationFunction,
			Func<TResponse, TGrpcResponse> serializationFunction, Func<string, TResponse> errorDataConstructionFunction)
		{
			this.subsequentRequestHandler = subsequentRequestHandler;
			this.deserializationFunction = deserializationFunction;
			this.serializationFunction = serializationFunction;
			this.errorDataConstructionFunction = errorDataConstructionFunction;
		}

		/// <summary>
		/// The two stages are guarded separately. A throw from deserialization or from the handler
		/// yields an error response that is still serialized. A throw while serializing is retried
		/// once with an error response, and a failure in that second serialization propagates to
		/// the caller.
		/// </summary>
		public TGrpcResponse Handle(TGrpcRequest grpcRequest)
		{
			TResponse response;

			try
			{
				var request = deserializationFunction.Invoke(grpcRequest);
				response = subsequentRequestHandler.Invoke(request);
			}
			catch (Exception exception)
			{
				response = errorDataConstructionFunction.Invoke(exception.Message);
			}

			try
			{
				return serializationFunction.Invoke(response);
			}
			catch (Exception exception)
			{
				response = errorDataConstructionFunction.Invoke(exception.Message);

				return serializationFunction.Invoke(response);
			}
		}
	}
}
