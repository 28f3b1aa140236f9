#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Raldano.Rpc.Grpc {
  /// <summary>
  /// Interface exported by the server.
  /// </summary>
  public static partial class GenericRpc
  {
    /// <summary>
    /// Together with each method name this forms the call path, e.g.
    /// "/Raldano.Rpc.Grpc.GenericRpc/BeginSession". Client and server match calls on that exact string.
    /// Renaming it, or any method name below, breaks interoperability with peers built from the old
    /// definition, and the mismatch surfaces as Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "Raldano.Rpc.Grpc.GenericRpc";

    /// <summary>
    /// Serialization calls Google.Protobuf's ToByteArray, and deserialization hands the received
    /// bytes to the type's own static Parser.ParseFrom. That is why every message type needs its
    /// own marshaller rather than one shared instance. Static initializers in a single declaration
    /// run in textual order, and the Method fields below read these marshallers. Moving a Method
    /// field above a marshaller it uses would capture null.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.SessionBeginRequest> __Marshaller_Raldano_Rpc_Grpc_SessionBeginRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.SessionBeginRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.SessionBeginResponse> __Marshaller_Raldano_Rpc_Grpc_SessionBeginResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.SessionBeginResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.SessionEndRequest> __Marshaller_Raldano_Rpc_Grpc_SessionEndRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.SessionEndRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.SessionEndResponse> __Marshaller_Raldano_Rpc_Grpc_SessionEndResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.SessionEndResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectCreationRequest> __Marshaller_Raldano_Rpc_Grpc_ObjectCreationRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectCreationRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectCreationResponse> __Marshaller_Raldano_Rpc_Grpc_ObjectCreationResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectCreationResponse.Parser.ParseFrom);
    /// <summary>
    /// CallRequest and CallResponse are the payloads of PerformCall, the one method whose message
    /// names carry no session, object or event wording; the descriptor at the PerformCall field
    /// pairs these two marshallers.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.CallRequest> __Marshaller_Raldano_Rpc_Grpc_CallRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.CallRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.CallResponse> __Marshaller_Raldano_Rpc_Grpc_CallResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.CallResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventRegistrationRequest> __Marshaller_Raldano_Rpc_Grpc_EventRegistrationRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventRegistrationRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventRegistrationResponse> __Marshaller_Raldano_Rpc_Grpc_EventRegistrationResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventRegistrationResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventUnregistrationRequest> __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventUnregistrationRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventUnregistrationResponse.Parser.ParseFrom);
    /// <summary>
    /// Used only as the single inbound request of BeginEventInvocations; no other descriptor or
    /// handler takes this type.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventStreamingRequest> __Marshaller_Raldano_Rpc_Grpc_EventStreamingRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventStreamingRequest.Parser.ParseFrom);
    /// <summary>
    /// Despite the Request suffix, this type flows from server to client: it is the response
    /// element type of both BeginEventInvocations and PerformEventInvocations.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventInvocationRequest> __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventInvocationRequest.Parser.ParseFrom);
    /// <summary>
    /// Likewise inverted: this Response type is what the client sends up the duplex
    /// PerformEventInvocations stream, not something the server returns.
    /// </summary>
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.EventInvocationResponse> __Marshaller_Raldano_Rpc_Grpc_EventInvocationResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.EventInvocationResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectDestructionRequest> __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionRequest = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectDestructionRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionResponse = grpc::Marshallers.Create(arg => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Raldano.Rpc.Grpc.ObjectDestructionResponse.Parser.ParseFrom);

    /// <summary>
    /// Arguments are call type, service name, method name, request marshaller, then response
    /// marshaller. Swapping the two marshallers would make each side parse bytes with the other
    /// message's parser. Unary means exactly one request and one response per call.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.SessionBeginRequest, global::Raldano.Rpc.Grpc.SessionBeginResponse> __Method_BeginSession = new grpc::Method<global::Raldano.Rpc.Grpc.SessionBeginRequest, global::Raldano.Rpc.Grpc.SessionBeginResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "BeginSession",
        __Marshaller_Raldano_Rpc_Grpc_SessionBeginRequest,
        __Marshaller_Raldano_Rpc_Grpc_SessionBeginResponse);

    /// <summary>
    /// Same unary shape as BeginSession; the pairing of session begin and end calls is not enforced
    /// by anything here.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.SessionEndRequest, global::Raldano.Rpc.Grpc.SessionEndResponse> __Method_EndSession = new grpc::Method<global::Raldano.Rpc.Grpc.SessionEndRequest, global::Raldano.Rpc.Grpc.SessionEndResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EndSession",
        __Marshaller_Raldano_Rpc_Grpc_SessionEndRequest,
        __Marshaller_Raldano_Rpc_Grpc_SessionEndResponse);

    /// <summary>
    /// Unary descriptor for object creation; clients reach it through CreateObject and
    /// CreateObjectAsync, servers through the CreateObject override.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.ObjectCreationRequest, global::Raldano.Rpc.Grpc.ObjectCreationResponse> __Method_CreateObject = new grpc::Method<global::Raldano.Rpc.Grpc.ObjectCreationRequest, global::Raldano.Rpc.Grpc.ObjectCreationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateObject",
        __Marshaller_Raldano_Rpc_Grpc_ObjectCreationRequest,
        __Marshaller_Raldano_Rpc_Grpc_ObjectCreationResponse);

    /// <summary>
    /// Unary descriptor for PerformCall, built from the CallRequest and CallResponse marshallers.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse> __Method_PerformCall = new grpc::Method<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PerformCall",
        __Marshaller_Raldano_Rpc_Grpc_CallRequest,
        __Marshaller_Raldano_Rpc_Grpc_CallResponse);

    /// <summary>
    /// Unary descriptor for event registration, paired with UnregisterEvent below; the two use
    /// distinct message types.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse> __Method_RegisterEvent = new grpc::Method<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterEvent",
        __Marshaller_Raldano_Rpc_Grpc_EventRegistrationRequest,
        __Marshaller_Raldano_Rpc_Grpc_EventRegistrationResponse);

    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse> __Method_UnregisterEvent = new grpc::Method<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnregisterEvent",
        __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationRequest,
        __Marshaller_Raldano_Rpc_Grpc_EventUnregistrationResponse);

    /// <summary>
    /// ServerStreaming: the client sends one EventStreamingRequest and then receives any number of
    /// EventInvocationRequest messages, until the server handler's task completes or the call is
    /// cancelled.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventStreamingRequest, global::Raldano.Rpc.Grpc.EventInvocationRequest> __Method_BeginEventInvocations = new grpc::Method<global::Raldano.Rpc.Grpc.EventStreamingRequest, global::Raldano.Rpc.Grpc.EventInvocationRequest>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "BeginEventInvocations",
        __Marshaller_Raldano_Rpc_Grpc_EventStreamingRequest,
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest);

    /// <summary>
    /// DuplexStreaming with roles reversed: the request element type is EventInvocationResponse and
    /// the response element type is EventInvocationRequest. The server pushes invocation requests
    /// down, the client streams answers up, and the two streams run independently of each other.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationResponse, global::Raldano.Rpc.Grpc.EventInvocationRequest> __Method_PerformEventInvocations = new grpc::Method<global::Raldano.Rpc.Grpc.EventInvocationResponse, global::Raldano.Rpc.Grpc.EventInvocationRequest>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "PerformEventInvocations",
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationResponse,
        __Marshaller_Raldano_Rpc_Grpc_EventInvocationRequest);

    /// <summary>
    /// Unary descriptor for DestroyObject; it is the last one registered in both BindService
    /// overloads.
    /// </summary>
    static readonly grpc::Method<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse> __Method_DestroyObject = new grpc::Method<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DestroyObject",
        __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionRequest,
        __Marshaller_Raldano_Rpc_Grpc_ObjectDestructionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Takes index 0 of the Services list from the file-level reflection descriptor. It therefore
      // describes GenericRpc only while GenericRpc is the first service in that list.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of GenericRpc</summary>
    [grpc::BindServiceMethod(typeof(GenericRpc), "BindService")]
    public abstract partial class GenericRpcBase
    {
      /// <summary>
      /// The default body throws instead of returning a faulted task. The gRPC server turns the
      /// RpcException into an Unimplemented status with an empty detail string for the caller.
      /// Overrides normally return a task; throwing RpcException with another StatusCode from an
      /// override is how a handler reports a specific failure.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.SessionBeginResponse> BeginSession(global::Raldano.Rpc.Grpc.SessionBeginRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same Unimplemented default; an override receives the decoded SessionEndRequest and the
      /// per-call context carrying headers, deadline and cancellation.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.SessionEndResponse> EndSession(global::Raldano.Rpc.Grpc.SessionEndRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overriding this is required before clients can create objects; otherwise every
      /// CreateObject call fails with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.ObjectCreationResponse> CreateObject(global::Raldano.Rpc.Grpc.ObjectCreationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for PerformCall; the context's CancellationToken fires when the client cancels or
      /// the deadline passes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.CallResponse> PerformCall(global::Raldano.Rpc.Grpc.CallRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for RegisterEvent; it throws before touching the request, so even a malformed
      /// registration gets Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.EventRegistrationResponse> RegisterEvent(global::Raldano.Rpc.Grpc.EventRegistrationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for UnregisterEvent, same Unimplemented behaviour as the other unary handlers.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> UnregisterEvent(global::Raldano.Rpc.Grpc.EventUnregistrationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// No response value is returned here. The handler writes each EventInvocationRequest to
      /// responseStream, and the stream ends for the client when the returned task completes. In
      /// gRPC only one WriteAsync may be outstanding at a time, so writes must be awaited in turn.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task BeginEventInvocations(global::Raldano.Rpc.Grpc.EventStreamingRequest request, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.EventInvocationRequest> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The override reads client messages with requestStream.MoveNext and Current and writes to
      /// responseStream, possibly concurrently. MoveNext returning false means the client has
      /// completed its side, and the call finishes when the returned task completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task PerformEventInvocations(grpc::IAsyncStreamReader<global::Raldano.Rpc.Grpc.EventInvocationResponse> requestStream, grpc::IServerStreamWriter<global::Raldano.Rpc.Grpc.EventInvocationRequest> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for DestroyObject, same Unimplemented status as the other unary defaults.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> DestroyObject(global::Raldano.Rpc.Grpc.ObjectDestructionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GenericRpc</summary>
    public partial class GenericRpcClient : grpc::ClientBase<GenericRpcClient>
    {
      /// <summary>Creates a new client for GenericRpc</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GenericRpcClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GenericRpc that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GenericRpcClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GenericRpcClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GenericRpcClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload: a null headers value sends no extra metadata, a null deadline sets
      /// no deadline, and the default token never cancels. All three are packed into CallOptions
      /// and passed to the options overload, which overrides should target.
      /// </summary>
      public virtual global::Raldano.Rpc.Grpc.SessionBeginResponse BeginSession(global::Raldano.Rpc.Grpc.SessionBeginRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BeginSession(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.SessionBeginResponse BeginSession(global::Raldano.Rpc.Grpc.SessionBeginRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, so the channel's default target is used.
        // BlockingUnaryCall holds the calling thread until the response arrives, and turns any
        // non-OK status into an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_BeginSession, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.SessionBeginResponse> BeginSessionAsync(global::Raldano.Rpc.Grpc.SessionBeginRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BeginSessionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.SessionBeginResponse> BeginSessionAsync(global::Raldano.Rpc.Grpc.SessionBeginRequest request, grpc::CallOptions options)
      {
        // Returns immediately; the result exposes ResponseAsync, response headers and the final
        // status. Disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_BeginSession, null, options, request);
      }
      public virtual global::Raldano.Rpc.Grpc.SessionEndResponse EndSession(global::Raldano.Rpc.Grpc.SessionEndRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token the same way as BeginSession, then calls the blocking
        // options overload.
        return EndSession(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.SessionEndResponse EndSession(global::Raldano.Rpc.Grpc.SessionEndRequest request, grpc::CallOptions options)
      {
        // Blocking EndSession: failures arrive as RpcException carrying the server's status code.
        return CallInvoker.BlockingUnaryCall(__Method_EndSession, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.SessionEndResponse> EndSessionAsync(global::Raldano.Rpc.Grpc.SessionEndRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EndSessionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.SessionEndResponse> EndSessionAsync(global::Raldano.Rpc.Grpc.SessionEndRequest request, grpc::CallOptions options)
      {
        // Async EndSession through the same descriptor; await ResponseAsync to get the
        // SessionEndResponse.
        return CallInvoker.AsyncUnaryCall(__Method_EndSession, null, options, request);
      }
      public virtual global::Raldano.Rpc.Grpc.ObjectCreationResponse CreateObject(global::Raldano.Rpc.Grpc.ObjectCreationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.ObjectCreationResponse CreateObject(global::Raldano.Rpc.Grpc.ObjectCreationRequest request, grpc::CallOptions options)
      {
        // Blocking CreateObject; a server that leaves the handler unoverridden makes this throw
        // RpcException with StatusCode.Unimplemented.
        return CallInvoker.BlockingUnaryCall(__Method_CreateObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.ObjectCreationResponse> CreateObjectAsync(global::Raldano.Rpc.Grpc.ObjectCreationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.ObjectCreationResponse> CreateObjectAsync(global::Raldano.Rpc.Grpc.ObjectCreationRequest request, grpc::CallOptions options)
      {
        // Async CreateObject, same host and options handling as the other unary calls.
        return CallInvoker.AsyncUnaryCall(__Method_CreateObject, null, options, request);
      }
      public virtual global::Raldano.Rpc.Grpc.CallResponse PerformCall(global::Raldano.Rpc.Grpc.CallRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PerformCall(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.CallResponse PerformCall(global::Raldano.Rpc.Grpc.CallRequest request, grpc::CallOptions options)
      {
        // Blocking PerformCall; a past or elapsed deadline in options ends the call with
        // DeadlineExceeded instead of a response.
        return CallInvoker.BlockingUnaryCall(__Method_PerformCall, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.CallResponse> PerformCallAsync(global::Raldano.Rpc.Grpc.CallRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PerformCallAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.CallResponse> PerformCallAsync(global::Raldano.Rpc.Grpc.CallRequest request, grpc::CallOptions options)
      {
        // Async PerformCall returning an AsyncUnaryCall wrapping the CallResponse.
        return CallInvoker.AsyncUnaryCall(__Method_PerformCall, null, options, request);
      }
      public virtual global::Raldano.Rpc.Grpc.EventRegistrationResponse RegisterEvent(global::Raldano.Rpc.Grpc.EventRegistrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.EventRegistrationResponse RegisterEvent(global::Raldano.Rpc.Grpc.EventRegistrationRequest request, grpc::CallOptions options)
      {
        // Blocking RegisterEvent using the shared registration descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_RegisterEvent, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.EventRegistrationResponse> RegisterEventAsync(global::Raldano.Rpc.Grpc.EventRegistrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.EventRegistrationResponse> RegisterEventAsync(global::Raldano.Rpc.Grpc.EventRegistrationRequest request, grpc::CallOptions options)
      {
        // Async RegisterEvent; cancelling the token in options aborts the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_RegisterEvent, null, options, request);
      }
      public virtual global::Raldano.Rpc.Grpc.EventUnregistrationResponse UnregisterEvent(global::Raldano.Rpc.Grpc.EventUnregistrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnregisterEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.EventUnregistrationResponse UnregisterEvent(global::Raldano.Rpc.Grpc.EventUnregistrationRequest request, grpc::CallOptions options)
      {
        // Blocking UnregisterEvent through its own descriptor, not the registration one.
        return CallInvoker.BlockingUnaryCall(__Method_UnregisterEvent, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> UnregisterEventAsync(global::Raldano.Rpc.Grpc.EventUnregistrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnregisterEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.EventUnregistrationResponse> UnregisterEventAsync(global::Raldano.Rpc.Grpc.EventUnregistrationRequest request, grpc::CallOptions options)
      {
        // Async UnregisterEvent, same pattern as the other unary async calls.
        return CallInvoker.AsyncUnaryCall(__Method_UnregisterEvent, null, options, request);
      }
      public virtual grpc::AsyncServerStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest> BeginEventInvocations(global::Raldano.Rpc.Grpc.EventStreamingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BeginEventInvocations(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationRequest> BeginEventInvocations(global::Raldano.Rpc.Grpc.EventStreamingRequest request, grpc::CallOptions options)
      {
        // Sends the single request at once. The caller then loops on ResponseStream.MoveNext to
        // receive each EventInvocationRequest, and MoveNext returning false marks normal end of
        // stream. Disposing the call object cancels the stream.
        return CallInvoker.AsyncServerStreamingCall(__Method_BeginEventInvocations, null, options, request);
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationResponse, global::Raldano.Rpc.Grpc.EventInvocationRequest> PerformEventInvocations(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Takes no request argument, because duplex messages are written after the call starts
        // rather than passed in.
        return PerformEventInvocations(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncDuplexStreamingCall<global::Raldano.Rpc.Grpc.EventInvocationResponse, global::Raldano.Rpc.Grpc.EventInvocationRequest> PerformEventInvocations(grpc::CallOptions options)
      {
        // The caller writes EventInvocationResponse messages to RequestStream and must call
        // CompleteAsync on it to signal it has finished sending. EventInvocationRequest messages
        // arrive on ResponseStream at the same time.
        return CallInvoker.AsyncDuplexStreamingCall(__Method_PerformEventInvocations, null, options);
      }
      public virtual global::Raldano.Rpc.Grpc.ObjectDestructionResponse DestroyObject(global::Raldano.Rpc.Grpc.ObjectDestructionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Raldano.Rpc.Grpc.ObjectDestructionResponse DestroyObject(global::Raldano.Rpc.Grpc.ObjectDestructionRequest request, grpc::CallOptions options)
      {
        // Blocking DestroyObject using the last descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_DestroyObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> DestroyObjectAsync(global::Raldano.Rpc.Grpc.ObjectDestructionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Raldano.Rpc.Grpc.ObjectDestructionResponse> DestroyObjectAsync(global::Raldano.Rpc.Grpc.ObjectDestructionRequest request, grpc::CallOptions options)
      {
        // Async DestroyObject; like the others, it shares this client's CallInvoker and so its
        // channel.
        return CallInvoker.AsyncUnaryCall(__Method_DestroyObject, null, options, request);
      }
      protected override GenericRpcClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when deriving a client with changed configuration, for example
        // through WithHost. A subclass that does not override it gets a plain GenericRpcClient
        // back.
        return new GenericRpcClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GenericRpcBase serviceImpl)
    {
      // Registers all nine handlers, including ones never overridden, which therefore answer
      // Unimplemented rather than being unknown paths. Method groups become delegates bound to
      // serviceImpl, so a null serviceImpl throws NullReferenceException here. The
      // BindServiceMethod attribute on GenericRpcBase names BindService by string, so renaming
      // this method breaks that reference.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_BeginSession, serviceImpl.BeginSession)
          .AddMethod(__Method_EndSession, serviceImpl.EndSession)
          .AddMethod(__Method_CreateObject, serviceImpl.CreateObject)
          .AddMethod(__Method_PerformCall, serviceImpl.PerformCall)
          .AddMethod(__Method_RegisterEvent, serviceImpl.RegisterEvent)
          .AddMethod(__Method_UnregisterEvent, serviceImpl.UnregisterEvent)
          .AddMethod(__Method_BeginEventInvocations, serviceImpl.BeginEventInvocations)
          .AddMethod(__Method_PerformEventInvocations, serviceImpl.PerformEventInvocations)
          .AddMethod(__Method_DestroyObject, serviceImpl.DestroyObject).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GenericRpcBase serviceImpl)
    {
      // With a null serviceImpl each descriptor is still added, but with a null handler, so the
      // binder learns every method's shape without an implementation. Each delegate type must
      // match the descriptor's MethodType: unary handlers take a request and context and return a
      // response task.
      serviceBinder.AddMethod(__Method_BeginSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.SessionBeginRequest, global::Raldano.Rpc.Grpc.SessionBeginResponse>(serviceImpl.BeginSession));
      serviceBinder.AddMethod(__Method_EndSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.SessionEndRequest, global::Raldano.Rpc.Grpc.SessionEndResponse>(serviceImpl.EndSession));
      serviceBinder.AddMethod(__Method_CreateObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.ObjectCreationRequest, global::Raldano.Rpc.Grpc.ObjectCreationResponse>(serviceImpl.CreateObject));
      serviceBinder.AddMethod(__Method_PerformCall, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.CallRequest, global::Raldano.Rpc.Grpc.CallResponse>(serviceImpl.PerformCall));
      serviceBinder.AddMethod(__Method_RegisterEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.EventRegistrationRequest, global::Raldano.Rpc.Grpc.EventRegistrationResponse>(serviceImpl.RegisterEvent));
      serviceBinder.AddMethod(__Method_UnregisterEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.EventUnregistrationRequest, global::Raldano.Rpc.Grpc.EventUnregistrationResponse>(serviceImpl.UnregisterEvent));
      // Server-streaming delegate: the handler gets the single request plus an IServerStreamWriter
      // of EventInvocationRequest.
      serviceBinder.AddMethod(__Method_BeginEventInvocations, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Raldano.Rpc.Grpc.EventStreamingRequest, global::Raldano.Rpc.Grpc.EventInvocationRequest>(serviceImpl.BeginEventInvocations));
      // Duplex delegate whose request-reader element type is EventInvocationResponse and whose
      // writer element type is EventInvocationRequest, mirroring the inverted types of the
      // descriptor.
      serviceBinder.AddMethod(__Method_PerformEventInvocations, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::Raldano.Rpc.Grpc.EventInvocationResponse, global::Raldano.Rpc.Grpc.EventInvocationRequest>(serviceImpl.PerformEventInvocations));
      // Last of the nine registrations; a new service method needs a descriptor and a line in both
      // BindService overloads, or the two binding paths disagree.
      serviceBinder.AddMethod(__Method_DestroyObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Raldano.Rpc.Grpc.ObjectDestructionRequest, global::Raldano.Rpc.Grpc.ObjectDestructionResponse>(serviceImpl.DestroyObject));
    }

  }
}
#endregion
