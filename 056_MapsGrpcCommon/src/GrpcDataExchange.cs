#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Maps.Grpc.Common {
  public static class GrpcDataExchange
  {
    static readonly string __ServiceName = "GrpcDataExchange.GrpcDataExchange";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ChannelRequest> __Marshaller_Messages_ChannelRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ChannelRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.Nothing> __Marshaller_Messages_Nothing = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.Nothing.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ClientDetails> __Marshaller_Messages_ClientDetails = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ClientDetails.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ClientsResponse> __Marshaller_Messages_ClientsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ClientsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ChannelsResponse> __Marshaller_Messages_ChannelsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ChannelsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.NotificationsRequest> __Marshaller_Messages_NotificationsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.NotificationsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.NotificationsResponse> __Marshaller_Messages_NotificationsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.NotificationsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ServerVersionResponse> __Marshaller_Messages_ServerVersionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ServerVersionResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ChannelRawDataRequest> __Marshaller_Messages_ChannelRawDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ChannelRawDataRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ChannelRawDataResponse> __Marshaller_Messages_ChannelRawDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ChannelRawDataResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.ServerStateResponse> __Marshaller_Messages_ServerStateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.ServerStateResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing> __Method_AddAnnouncer = new grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddAnnouncer",
        __Marshaller_Messages_ChannelRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing> __Method_AddListener = new grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddListener",
        __Marshaller_Messages_ChannelRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing> __Method_RemoveAnnouncer = new grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveAnnouncer",
        __Marshaller_Messages_ChannelRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing> __Method_RemoveListener = new grpc::Method<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveListener",
        __Marshaller_Messages_ChannelRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ClientsResponse> __Method_GetClients = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ClientsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetClients",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_ClientsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ChannelsResponse> __Method_GetChannels = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ChannelsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChannels",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_ChannelsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.NotificationsRequest, global::Maps.Grpc.Common.NotificationsResponse> __Method_GetNotifications = new grpc::Method<global::Maps.Grpc.Common.NotificationsRequest, global::Maps.Grpc.Common.NotificationsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotifications",
        __Marshaller_Messages_NotificationsRequest,
        __Marshaller_Messages_NotificationsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerVersionResponse> __Method_GetServerVersion = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerVersionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_ServerVersionResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing> __Method_StopServer = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopServer",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ChannelRawDataRequest, global::Maps.Grpc.Common.ChannelRawDataResponse> __Method_GetChannelRawData = new grpc::Method<global::Maps.Grpc.Common.ChannelRawDataRequest, global::Maps.Grpc.Common.ChannelRawDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChannelRawData",
        __Marshaller_Messages_ChannelRawDataRequest,
        __Marshaller_Messages_ChannelRawDataResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerStateResponse> __Method_GetServerState = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerStateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerState",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_ServerStateResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing> __Method_DisconnectClient = new grpc::Method<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisconnectClient",
        __Marshaller_Messages_ClientDetails,
        __Marshaller_Messages_Nothing);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Maps.Grpc.Common.GrpcDataExchangeReflection.Descriptor.Services[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>Base class for server-side implementations of GrpcDataExchange</summary>
    [grpc::BindServiceMethod(typeof(GrpcDataExchange), "BindService")]
    public abstract class GrpcDataExchangeBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> AddAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> AddListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> RemoveAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> RemoveListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.ClientsResponse> GetClients(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.ChannelsResponse> GetChannels(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.NotificationsResponse> GetNotifications(global::Maps.Grpc.Common.NotificationsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.ServerVersionResponse> GetServerVersion(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> StopServer(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.ChannelRawDataResponse> GetChannelRawData(global::Maps.Grpc.Common.ChannelRawDataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.ServerStateResponse> GetServerState(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> DisconnectClient(global::Maps.Grpc.Common.ClientDetails request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GrpcDataExchange</summary>
    public class GrpcDataExchangeClient : grpc::ClientBase<GrpcDataExchangeClient>
    {
      /// <summary>Creates a new client for GrpcDataExchange</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GrpcDataExchangeClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GrpcDataExchange that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GrpcDataExchangeClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GrpcDataExchangeClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GrpcDataExchangeClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing AddAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddAnnouncer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing AddAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddAnnouncer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> AddAnnouncerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddAnnouncerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> AddAnnouncerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddAnnouncer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing AddListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddListener(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing AddListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddListener, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> AddListenerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddListenerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> AddListenerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddListener, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing RemoveAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveAnnouncer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing RemoveAnnouncer(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveAnnouncer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> RemoveAnnouncerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveAnnouncerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> RemoveAnnouncerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveAnnouncer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing RemoveListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveListener(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing RemoveListener(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveListener, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> RemoveListenerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveListenerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> RemoveListenerAsync(global::Maps.Grpc.Common.ChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveListener, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ClientsResponse GetClients(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetClients(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ClientsResponse GetClients(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetClients, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ClientsResponse> GetClientsAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetClientsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ClientsResponse> GetClientsAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetClients, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ChannelsResponse GetChannels(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChannels(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ChannelsResponse GetChannels(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetChannels, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ChannelsResponse> GetChannelsAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChannelsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ChannelsResponse> GetChannelsAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetChannels, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.NotificationsResponse GetNotifications(global::Maps.Grpc.Common.NotificationsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetNotifications(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.NotificationsResponse GetNotifications(global::Maps.Grpc.Common.NotificationsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetNotifications, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.NotificationsResponse> GetNotificationsAsync(global::Maps.Grpc.Common.NotificationsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetNotificationsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.NotificationsResponse> GetNotificationsAsync(global::Maps.Grpc.Common.NotificationsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetNotifications, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ServerVersionResponse GetServerVersion(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServerVersion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ServerVersionResponse GetServerVersion(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ServerVersionResponse> GetServerVersionAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServerVersionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ServerVersionResponse> GetServerVersionAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing StopServer(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing StopServer(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StopServer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> StopServerAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> StopServerAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopServer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ChannelRawDataResponse GetChannelRawData(global::Maps.Grpc.Common.ChannelRawDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChannelRawData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ChannelRawDataResponse GetChannelRawData(global::Maps.Grpc.Common.ChannelRawDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetChannelRawData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ChannelRawDataResponse> GetChannelRawDataAsync(global::Maps.Grpc.Common.ChannelRawDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChannelRawDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ChannelRawDataResponse> GetChannelRawDataAsync(global::Maps.Grpc.Common.ChannelRawDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetChannelRawData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ServerStateResponse GetServerState(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServerState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.ServerStateResponse GetServerState(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetServerState, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ServerStateResponse> GetServerStateAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServerStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.ServerStateResponse> GetServerStateAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetServerState, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing DisconnectClient(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DisconnectClient(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing DisconnectClient(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DisconnectClient, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> DisconnectClientAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DisconnectClientAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> DisconnectClientAsync(global::Maps.Grpc.Common.ClientDetails request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DisconnectClient, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override GrpcDataExchangeClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new GrpcDataExchangeClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(GrpcDataExchangeBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AddAnnouncer, serviceImpl.AddAnnouncer)
          .AddMethod(__Method_AddListener, serviceImpl.AddListener)
          .AddMethod(__Method_RemoveAnnouncer, serviceImpl.RemoveAnnouncer)
          .AddMethod(__Method_RemoveListener, serviceImpl.RemoveListener)
          .AddMethod(__Method_GetClients, serviceImpl.GetClients)
          .AddMethod(__Method_GetChannels, serviceImpl.GetChannels)
          .AddMethod(__Method_GetNotifications, serviceImpl.GetNotifications)
          .AddMethod(__Method_GetServerVersion, serviceImpl.GetServerVersion)
          .AddMethod(__Method_StopServer, serviceImpl.StopServer)
          .AddMethod(__Method_GetChannelRawData, serviceImpl.GetChannelRawData)
          .AddMethod(__Method_GetServerState, serviceImpl.GetServerState)
          .AddMethod(__Method_DisconnectClient, serviceImpl.DisconnectClient).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GrpcDataExchangeBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_AddAnnouncer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.AddAnnouncer));
      serviceBinder.AddMethod(__Method_AddListener, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.AddListener));
      serviceBinder.AddMethod(__Method_RemoveAnnouncer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.RemoveAnnouncer));
      serviceBinder.AddMethod(__Method_RemoveListener, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ChannelRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.RemoveListener));
      serviceBinder.AddMethod(__Method_GetClients, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ClientsResponse>(serviceImpl.GetClients));
      serviceBinder.AddMethod(__Method_GetChannels, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ChannelsResponse>(serviceImpl.GetChannels));
      serviceBinder.AddMethod(__Method_GetNotifications, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.NotificationsRequest, global::Maps.Grpc.Common.NotificationsResponse>(serviceImpl.GetNotifications));
      serviceBinder.AddMethod(__Method_GetServerVersion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerVersionResponse>(serviceImpl.GetServerVersion));
      serviceBinder.AddMethod(__Method_StopServer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing>(serviceImpl.StopServer));
      serviceBinder.AddMethod(__Method_GetChannelRawData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ChannelRawDataRequest, global::Maps.Grpc.Common.ChannelRawDataResponse>(serviceImpl.GetChannelRawData));
      serviceBinder.AddMethod(__Method_GetServerState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.ServerStateResponse>(serviceImpl.GetServerState));
      serviceBinder.AddMethod(__Method_DisconnectClient, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.ClientDetails, global::Maps.Grpc.Common.Nothing>(serviceImpl.DisconnectClient));
    }

  }
}
#endregion
