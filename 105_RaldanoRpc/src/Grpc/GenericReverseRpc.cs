#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Raldano.Rpc.Grpc {
  /// <summary>
  /// Static holder whose fields are initialized once and shared by the client stub and the binders.
  /// Editing one Method field changes the contract on both ends at once.
  /// </summary>
  public static class GenericReverseRpc
  {
    /// <summary>
    /// This must equal the proto package plus service name, because it forms the path of every
    /// method, such as Raldano.Rpc.Grpc.GenericReverseRpc/PerformCalls. A peer built from a proto that
    /// uses a different name gets Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "Raldano.Rpc.Grpc.GenericReverseRpc";

    /// <summary>
    /// Each marshaller serializes with the protobuf ToByteArray extension and parses with the
    /// message type's Parser.ParseFrom. The runtime calls these for every message on every stream
    /// of the methods that reference them.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.CallResponse> __Marshaller_Raldano_Rpc_Grpc_CallResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.CallResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.CallRequest> __Marshaller_Raldano_Rpc_Grpc_CallRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.CallRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventRegistrationResponse> __Marshaller_Raldano_Rpc_Grpc_EventRegistrationResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventRegistrationResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventRegistrationRequest> __Marshaller_Raldano_Rpc_Grpc_EventRegistrationRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventRegistrationRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventUnregistrationResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventUnregistrationRequest> __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventUnregistrationRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventInvocationRequest> __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventInvocationRequest.Parser.ParseFrom);
    /// <summary>
    /// This message type is used only as the single reply of BeginEventInvocations, never as a
    /// stream element.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventStreamingResponse> __Marshaller_Raldano_Rpc_Grpc_EventStreamingResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventStreamingResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventInvocationResponse> __Marshaller_Raldano_Rpc_Grpc_EventInvocationResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventInvocationResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectDestructionResponse.Parser.ParseFrom);
    /// <summary>
    /// This marshaller and the one above are referenced only by DestroyObjects. That method is
    /// reversed like PerformCalls, so the caller sends destruction responses and receives
    /// destruction requests.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectDestructionRequest> __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectDestructionRequest.Parser.ParseFrom);

    /// <summary>
    /// Bidirectional stream whose request type is CallResponse and response type is CallRequest.
    /// The caller writes CallResponse messages and reads CallRequest messages, so CallRequest
    /// messages flow from server to client.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.CallResponse, global::Raldano.Rpc.Grpc.CallRequest> __Method_PerformCalls = new grpc::Method<global::Raldano.Rpc.Grpc.CallResponse, global::Raldano.Rpc.Grpc.CallRequest>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "PerformCalls",
        __Marshaller_Raldano_Rpc_Grpc_CallResponse,
        __Marshaller_Raldano_Rpc_Grpc_CallRequest);

    /// <summary>
    /// Reversed like PerformCalls: the caller sends EventRegistrationResponse messages and receives
    /// EventRegistrationRequest messages over one duplex stream.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventRegistrationResponse, global::Raldano.Rpc.Grpc.EventRegistrationRequest> __Method_RegisterEvents = new grpc::Method<global::Raldano.Rpc.Grpc.EventRegistrationResponse, global::Raldano.Rpc.Grpc.EventRegistrationRequest>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "RegisterEvents",
        __Marshaller_Raldano_Rpc_Grpc_EventRegistrationResponse,
        __Marshaller_Raldano_Rpc_Grpc_EventRegistrationRequest);

    /// <summary>
    /// Reversed in the same way: unregistration requests arrive at the caller and its responses go
    /// back on the request stream.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventUnregistrationResponse, global::Raldano.Rpc.Grpc.EventUnregistrationRequest> __Method_UnregisterEvents = new grpc::Method<global::Raldano.Rpc.Grpc.EventUnregistrationResponse, global::Raldano.Rpc.Grpc.EventUnregistrationRequest>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "UnregisterEvents",
        __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationResponse,
        __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationRequest);

    /// <summary>
    /// Client streaming: the caller writes any number of EventInvocationRequest messages and gets
    /// exactly one EventStreamingResponse for the whole call.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventStreamingResponse> __Method_BeginEventInvocations = new grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventStreamingResponse>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "BeginEventInvocations",
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest,
        __Marshaller_Raldano_Rpc_Grpc_EventStreamingResponse);

    /// <summary>
    /// Duplex in the normal direction, sharing the EventInvocationRequest marshaller with
    /// BeginEventInvocations. Here each side can stream while the other does, with
    /// EventInvocationResponse messages coming back from the server.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventInvocationResponse> __Method_PerformEventInvocations = new grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventInvocationResponse>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "PerformEventInvocations",
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest,
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationResponse);

    /// <summary>
    /// Reversed duplex stream: the server side writes ObjectDestructionRequest messages and the
    /// caller answers with ObjectDestructionResponse messages.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.ObjectDestructionResponse, global::Raldano.Rpc.Grpc.ObjectDestructionRequest> __Method_DestroyObjects = new grpc::Method<global::Raldano.Rpc.Grpc.ObjectDestructionResponse, global::Raldano.Rpc.Grpc.ObjectDestructionRequest>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "DestroyObjects",
        __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionResponse,
        __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionRequest);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Picks the service by position, as the second service declared in the file descriptor.
      // Reordering or inserting services in the proto changes which descriptor this returns,
      // without any error.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of GenericReverseRpc</summary>
    [grpc::BindServiceMethod(typeof(GenericReverseRpc), "BindService")]
    public abstract class GenericReverseRpcBase
    {
      /// <summary>
      /// Each handler here throws RpcException with StatusCode.Unimplemented and an empty detail. A
      /// subclass that does not override a method makes the server reject calls to it with that
      /// status, while the other methods still work.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task PerformCalls(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.CallResponse> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.CallRequest> responseStream, grpc::ServerCallContext context)
      {
        // Because the exception is thrown rather than returned in a faulted Task, it escapes
        // directly from the call. The gRPC server turns an RpcException into that status for the
        // caller.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task RegisterEvents(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventRegistrationResponse> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.EventRegistrationRequest> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task UnregisterEvents(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.EventUnregistrationRequest> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unlike the duplex handlers, this takes no response stream. The one EventStreamingResponse
      /// sent to the caller is the value the returned Task completes with, normally after reading
      /// requestStream to its end.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.EventStreamingResponse> BeginEventInvocations(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventInvocationRequest> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task PerformEventInvocations(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventInvocationRequest> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.EventInvocationResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task DestroyObjects(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.ObjectDestructionRequest> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GenericReverseRpc</summary>
    public class GenericReverseRpcClient : grpc::ClientBase<GenericReverseRpcClient>
    {
      /// <summary>Creates a new client for GenericReverseRpc</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GenericReverseRpcClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GenericReverseRpc that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GenericReverseRpcClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GenericReverseRpcClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GenericReverseRpcClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Packs headers, deadline and token into CallOptions and delegates to the overload below. A
      /// null deadline sets no deadline, and the default token never cancels.
      /// </summary>
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.CallResponse, global::Raldano.Rpc.Grpc.CallRequest> PerformCalls(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PerformCalls(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.CallResponse, global::Raldano.Rpc.Grpc.CallRequest> PerformCalls(grpc::CallOptions options)
      {
        // A null host means the channel's own target is used. The call starts at once: write
        // CallResponse messages to RequestStream, call CompleteAsync on it when done, read
        // CallRequest messages from ResponseStream, and dispose the returned call to release it.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_PerformCalls, null, options);
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventRegistrationResponse, global::Raldano.Rpc.Grpc.EventRegistrationRequest> RegisterEvents(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same CallOptions packing as PerformCalls, so the two overloads of each method always
        // behave alike.
        return RegisterEvents(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventRegistrationResponse, global::Raldano.Rpc.Grpc.EventRegistrationRequest> RegisterEvents(grpc::CallOptions options)
      {
        // Returns a duplex call whose RequestStream carries EventRegistrationResponse messages and
        // whose ResponseStream yields EventRegistrationRequest messages.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_RegisterEvents, null, options);
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventUnregistrationResponse, global::Raldano.Rpc.Grpc.EventUnregistrationRequest> UnregisterEvents(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnregisterEvents(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventUnregistrationResponse, global::Raldano.Rpc.Grpc.EventUnregistrationRequest> UnregisterEvents(grpc::CallOptions options)
      {
        // Returns a duplex call in the reversed direction, like RegisterEvents, for unregistration
        // messages.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_UnregisterEvents, null, options);
      }
      public virtual grpc::AsyncClientStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventStreamingResponse> BeginEventInvocations(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BeginEventInvocations(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncClientStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventStreamingResponse> BeginEventInvocations(grpc::CallOptions options)
      {
        // The only client-streaming call here. Write EventInvocationRequest messages to
        // RequestStream, complete it, then await ResponseAsync for the single
        // EventStreamingResponse; a failing call surfaces there as RpcException.
        return CallInvoker.AsyncClientStreamingCall(__Method_BeginEventInvocations, null, options);
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventInvocationResponse> PerformEventInvocations(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PerformEventInvocations(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventInvocationResponse> PerformEventInvocations(grpc::CallOptions options)
      {
        // Returns a duplex call where both streams run in the normal direction: requests go out
        // and EventInvocationResponse messages come in.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_PerformEventInvocations, null, options);
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.ObjectDestructionResponse, global::Raldano.Rpc.Grpc.ObjectDestructionRequest> DestroyObjects(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyObjects(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.ObjectDestructionResponse, global::Raldano.Rpc.Grpc.ObjectDestructionRequest> DestroyObjects(grpc::CallOptions options)
      {
        // Returns a reversed duplex call for object destruction, with the same stream handling
        // rules as PerformCalls.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_DestroyObjects, null, options);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override GenericReverseRpcClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy with changed configuration, such as from
        // WithHost. A subclass that does not override it gets back a plain GenericReverseRpcClient
        // instead of its own type.
        return new GenericReverseRpcClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GenericReverseRpcBase serviceImpl)
    {
      // Registers all six handlers under their shared Method descriptors. The method group
      // conversions bind to serviceImpl, so every call is routed to that one instance and its
      // overrides, or to the Unimplemented defaults. Build freezes the definition for server
      // registration.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_PerformCalls, serviceImpl.PerformCalls)
          .AddMethod(__Method_RegisterEvents, serviceImpl.RegisterEvents)
          .AddMethod(__Method_UnregisterEvents, serviceImpl.UnregisterEvents)
          .AddMethod(__Method_BeginEventInvocations, serviceImpl.BeginEventInvocations)
          .AddMethod(__Method_PerformEventInvocations, serviceImpl.PerformEventInvocations)
          .AddMethod(__Method_DestroyObjects, serviceImpl.DestroyObjects).Build();
    }

    /// <summary>Register service method with the specified service binder with or without implementation.
    /// Useful when customizing the  service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GenericReverseRpcBase serviceImpl)
    {
      // When serviceImpl is null, each method is registered with a null handler, so the binder
      // learns the paths and message types without any code to run.
      serviceBinder.AddMethod(__Method_PerformCalls, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.CallResponse, global::Raldano.Rpc.Grpc.CallRequest>(serviceImpl.PerformCalls));
      serviceBinder.AddMethod(__Method_RegisterEvents, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.EventRegistrationResponse, global::Raldano.Rpc.Grpc.EventRegistrationRequest>(serviceImpl.RegisterEvents));
      serviceBinder.AddMethod(__Method_UnregisterEvents, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.EventUnregistrationResponse, global::Raldano.Rpc.Grpc.EventUnregistrationRequest>(serviceImpl.UnregisterEvents));
      // This is the only line that wraps a handler in ClientStreamingServerMethod. The delegate
      // type must match the MethodType of the descriptor, which is ClientStreaming for
      // BeginEventInvocations and DuplexStreaming for the rest.
      serviceBinder.AddMethod(__Method_BeginEventInvocations, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventStreamingResponse>(serviceImpl.BeginEventInvocations));
      serviceBinder.AddMethod(__Method_PerformEventInvocations, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.EventInvocationRequest, global::Raldano.Rpc.Grpc.EventInvocationResponse>(serviceImpl.PerformEventInvocations));
      serviceBinder.AddMethod(__Method_DestroyObjects, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.ObjectDestructionResponse, global::Raldano.Rpc.Grpc.ObjectDestructionRequest>(serviceImpl.DestroyObjects));
    }

  }
}
#endregion
