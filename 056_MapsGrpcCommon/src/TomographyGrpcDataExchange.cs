#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Maps.Grpc.Common {
  /// <summary>
  /// Tomography
  /// </summary>
  public static partial class TomographyGrpcDataExchange
  {
    static readonly string __ServiceName = "GrpcDataExchange.TomographyGrpcDataExchange";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.SendBatchPositionsRequest> __Marshaller_Messages_SendBatchPositionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.SendBatchPositionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.Nothing> __Marshaller_Messages_Nothing = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.Nothing.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.GetLamellaSitesRequest> __Marshaller_Messages_GetLamellaSitesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.GetLamellaSitesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.LamellaSitesResponse> __Marshaller_Messages_LamellaSitesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.LamellaSitesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.GetAreasOfInterestRequest> __Marshaller_Messages_GetAreasOfInterestRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.GetAreasOfInterestRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.AreasOfInterestResponse> __Marshaller_Messages_AreasOfInterestResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.AreasOfInterestResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.GetSitesOfInterestRequest> __Marshaller_Messages_GetSitesOfInterestRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.GetSitesOfInterestRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.SitesOfInterestResponse> __Marshaller_Messages_SitesOfInterestResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.SitesOfInterestResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.SendBatchPositionsRequest, global::Maps.Grpc.Common.Nothing> __Method_SendBatchPositions = new grpc::Method<global::Maps.Grpc.Common.SendBatchPositionsRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendBatchPositions",
        __Marshaller_Messages_SendBatchPositionsRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.GetLamellaSitesRequest, global::Maps.Grpc.Common.LamellaSitesResponse> __Method_GetLamellaSites = new grpc::Method<global::Maps.Grpc.Common.GetLamellaSitesRequest, global::Maps.Grpc.Common.LamellaSitesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLamellaSites",
        __Marshaller_Messages_GetLamellaSitesRequest,
        __Marshaller_Messages_LamellaSitesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.GetAreasOfInterestRequest, global::Maps.Grpc.Common.AreasOfInterestResponse> __Method_GetAreasOfInterest = new grpc::Method<global::Maps.Grpc.Common.GetAreasOfInterestRequest, global::Maps.Grpc.Common.AreasOfInterestResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAreasOfInterest",
        __Marshaller_Messages_GetAreasOfInterestRequest,
        __Marshaller_Messages_AreasOfInterestResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.GetSitesOfInterestRequest, global::Maps.Grpc.Common.SitesOfInterestResponse> __Method_GetSitesOfInterest = new grpc::Method<global::Maps.Grpc.Common.GetSitesOfInterestRequest, global::Maps.Grpc.Common.SitesOfInterestResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSitesOfInterest",
        __Marshaller_Messages_GetSitesOfInterestRequest,
        __Marshaller_Messages_SitesOfInterestResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Maps.Grpc.Common.GrpcDataExchangeReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of TomographyGrpcDataExchange</summary>
    [grpc::BindServiceMethod(typeof(TomographyGrpcDataExchange), "BindService")]
    public abstract partial class TomographyGrpcDataExchangeBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> SendBatchPositions(global::Maps.Grpc.Common.SendBatchPositionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.LamellaSitesResponse> GetLamellaSites(global::Maps.Grpc.Common.GetLamellaSitesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.AreasOfInterestResponse> GetAreasOfInterest(global::Maps.Grpc.Common.GetAreasOfInterestRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.SitesOfInterestResponse> GetSitesOfInterest(global::Maps.Grpc.Common.GetSitesOfInterestRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(TomographyGrpcDataExchangeBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SendBatchPositions, serviceImpl.SendBatchPositions)
          .AddMethod(__Method_GetLamellaSites, serviceImpl.GetLamellaSites)
          .AddMethod(__Method_GetAreasOfInterest, serviceImpl.GetAreasOfInterest)
          .AddMethod(__Method_GetSitesOfInterest, serviceImpl.GetSitesOfInterest).Build();
    }

    /// <summary>Register service method implementations with a service binder. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TomographyGrpcDataExchangeBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SendBatchPositions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.SendBatchPositionsRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.SendBatchPositions));
      serviceBinder.AddMethod(__Method_GetLamellaSites, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.GetLamellaSitesRequest, global::Maps.Grpc.Common.LamellaSitesResponse>(serviceImpl.GetLamellaSites));
      serviceBinder.AddMethod(__Method_GetAreasOfInterest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.GetAreasOfInterestRequest, global::Maps.Grpc.Common.AreasOfInterestResponse>(serviceImpl.GetAreasOfInterest));
      serviceBinder.AddMethod(__Method_GetSitesOfInterest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.GetSitesOfInterestRequest, global::Maps.Grpc.Common.SitesOfInterestResponse>(serviceImpl.GetSitesOfInterest));
    }

    /// <summary>Client for TomographyGrpcDataExchange</summary>
    public partial class TomographyGrpcDataExchangeClient : grpc::ClientBase<TomographyGrpcDataExchangeClient>
    {
      /// <summary>Creates a new client for TomographyGrpcDataExchange</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TomographyGrpcDataExchangeClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TomographyGrpcDataExchange that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TomographyGrpcDataExchangeClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TomographyGrpcDataExchangeClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TomographyGrpcDataExchangeClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendBatchPositions(global::Maps.Grpc.Common.SendBatchPositionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendBatchPositions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendBatchPositions(global::Maps.Grpc.Common.SendBatchPositionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SendBatchPositions, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendBatchPositionsAsync(global::Maps.Grpc.Common.SendBatchPositionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendBatchPositionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendBatchPositionsAsync(global::Maps.Grpc.Common.SendBatchPositionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendBatchPositions, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.LamellaSitesResponse GetLamellaSites(global::Maps.Grpc.Common.GetLamellaSitesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetLamellaSites(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.LamellaSitesResponse GetLamellaSites(global::Maps.Grpc.Common.GetLamellaSitesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetLamellaSites, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.LamellaSitesResponse> GetLamellaSitesAsync(global::Maps.Grpc.Common.GetLamellaSitesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetLamellaSitesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.LamellaSitesResponse> GetLamellaSitesAsync(global::Maps.Grpc.Common.GetLamellaSitesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetLamellaSites, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.AreasOfInterestResponse GetAreasOfInterest(global::Maps.Grpc.Common.GetAreasOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAreasOfInterest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.AreasOfInterestResponse GetAreasOfInterest(global::Maps.Grpc.Common.GetAreasOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAreasOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.AreasOfInterestResponse> GetAreasOfInterestAsync(global::Maps.Grpc.Common.GetAreasOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAreasOfInterestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.AreasOfInterestResponse> GetAreasOfInterestAsync(global::Maps.Grpc.Common.GetAreasOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAreasOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.SitesOfInterestResponse GetSitesOfInterest(global::Maps.Grpc.Common.GetSitesOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSitesOfInterest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.SitesOfInterestResponse GetSitesOfInterest(global::Maps.Grpc.Common.GetSitesOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetSitesOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.SitesOfInterestResponse> GetSitesOfInterestAsync(global::Maps.Grpc.Common.GetSitesOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSitesOfInterestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.SitesOfInterestResponse> GetSitesOfInterestAsync(global::Maps.Grpc.Common.GetSitesOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetSitesOfInterest, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override TomographyGrpcDataExchangeClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new TomographyGrpcDataExchangeClient(configuration);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_MIXED_SERIALIZATION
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
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage =  global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_MIXED_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }
  }
}
#endregion
