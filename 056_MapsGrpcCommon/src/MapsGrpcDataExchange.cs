#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Maps.Grpc.Common {
  public static partial class MapsGrpcDataExchange
  {
    static readonly string __ServiceName = "GrpcDataExchange.MapsGrpcDataExchange";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.GetBatchPositionsRequest> __Marshaller_Messages_GetBatchPositionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.GetBatchPositionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.BatchPositionsResponse> __Marshaller_Messages_BatchPositionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.BatchPositionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.SendLamellaSitesRequest> __Marshaller_Messages_SendLamellaSitesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.SendLamellaSitesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.Nothing> __Marshaller_Messages_Nothing = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.Nothing.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.SendAreasOfInterestRequest> __Marshaller_Messages_SendAreasOfInterestRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.SendAreasOfInterestRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Maps.Grpc.Common.SendSitesOfInterestRequest> __Marshaller_Messages_SendSitesOfInterestRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Maps.Grpc.Common.SendSitesOfInterestRequest.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.GetBatchPositionsRequest, global::Maps.Grpc.Common.BatchPositionsResponse> __Method_GetBatchPositions = new grpc::Method<global::Maps.Grpc.Common.GetBatchPositionsRequest, global::Maps.Grpc.Common.BatchPositionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBatchPositions",
        __Marshaller_Messages_GetBatchPositionsRequest,
        __Marshaller_Messages_BatchPositionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.SendLamellaSitesRequest, global::Maps.Grpc.Common.Nothing> __Method_SendLamellaSites = new grpc::Method<global::Maps.Grpc.Common.SendLamellaSitesRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendLamellaSites",
        __Marshaller_Messages_SendLamellaSitesRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.SendAreasOfInterestRequest, global::Maps.Grpc.Common.Nothing> __Method_SendAreasOfInterest = new grpc::Method<global::Maps.Grpc.Common.SendAreasOfInterestRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendAreasOfInterest",
        __Marshaller_Messages_SendAreasOfInterestRequest,
        __Marshaller_Messages_Nothing);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Maps.Grpc.Common.SendSitesOfInterestRequest, global::Maps.Grpc.Common.Nothing> __Method_SendSitesOfInterest = new grpc::Method<global::Maps.Grpc.Common.SendSitesOfInterestRequest, global::Maps.Grpc.Common.Nothing>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendSitesOfInterest",
        __Marshaller_Messages_SendSitesOfInterestRequest,
        __Marshaller_Messages_Nothing);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Maps.Grpc.Common.GrpcDataExchangeReflection.Descriptor.Services[2]; }
    }

    /// <summary>Base class for server-side implementations of MapsGrpcDataExchange</summary>
    [grpc::BindServiceMethod(typeof(MapsGrpcDataExchange), "BindService")]
    public abstract partial class MapsGrpcDataExchangeBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.BatchPositionsResponse> GetBatchPositions(global::Maps.Grpc.Common.GetBatchPositionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> SendLamellaSites(global::Maps.Grpc.Common.SendLamellaSitesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> SendAreasOfInterest(global::Maps.Grpc.Common.SendAreasOfInterestRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Maps.Grpc.Common.Nothing> SendSitesOfInterest(global::Maps.Grpc.Common.SendSitesOfInterestRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MapsGrpcDataExchange</summary>
    public partial class MapsGrpcDataExchangeClient : grpc::ClientBase<MapsGrpcDataExchangeClient>
    {
      /// <summary>Creates a new client for MapsGrpcDataExchange</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public MapsGrpcDataExchangeClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MapsGrpcDataExchange that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public MapsGrpcDataExchangeClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected MapsGrpcDataExchangeClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected MapsGrpcDataExchangeClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.BatchPositionsResponse GetBatchPositions(global::Maps.Grpc.Common.GetBatchPositionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetBatchPositions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.BatchPositionsResponse GetBatchPositions(global::Maps.Grpc.Common.GetBatchPositionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetBatchPositions, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.BatchPositionsResponse> GetBatchPositionsAsync(global::Maps.Grpc.Common.GetBatchPositionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetBatchPositionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.BatchPositionsResponse> GetBatchPositionsAsync(global::Maps.Grpc.Common.GetBatchPositionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetBatchPositions, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendLamellaSites(global::Maps.Grpc.Common.SendLamellaSitesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendLamellaSites(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendLamellaSites(global::Maps.Grpc.Common.SendLamellaSitesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SendLamellaSites, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendLamellaSitesAsync(global::Maps.Grpc.Common.SendLamellaSitesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendLamellaSitesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendLamellaSitesAsync(global::Maps.Grpc.Common.SendLamellaSitesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendLamellaSites, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendAreasOfInterest(global::Maps.Grpc.Common.SendAreasOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendAreasOfInterest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendAreasOfInterest(global::Maps.Grpc.Common.SendAreasOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SendAreasOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendAreasOfInterestAsync(global::Maps.Grpc.Common.SendAreasOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendAreasOfInterestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendAreasOfInterestAsync(global::Maps.Grpc.Common.SendAreasOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendAreasOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendSitesOfInterest(global::Maps.Grpc.Common.SendSitesOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendSitesOfInterest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Maps.Grpc.Common.Nothing SendSitesOfInterest(global::Maps.Grpc.Common.SendSitesOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SendSitesOfInterest, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendSitesOfInterestAsync(global::Maps.Grpc.Common.SendSitesOfInterestRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendSitesOfInterestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Maps.Grpc.Common.Nothing> SendSitesOfInterestAsync(global::Maps.Grpc.Common.SendSitesOfInterestRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendSitesOfInterest, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override MapsGrpcDataExchangeClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new MapsGrpcDataExchangeClient(configuration);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MapsGrpcDataExchangeBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetBatchPositions, serviceImpl.GetBatchPositions)
          .AddMethod(__Method_SendLamellaSites, serviceImpl.SendLamellaSites)
          .AddMethod(__Method_SendAreasOfInterest, serviceImpl.SendAreasOfInterest)
          .AddMethod(__Method_SendSitesOfInterest, serviceImpl.SendSitesOfInterest).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MapsGrpcDataExchangeBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetBatchPositions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.GetBatchPositionsRequest, global::Maps.Grpc.Common.BatchPositionsResponse>(serviceImpl.GetBatchPositions));
      serviceBinder.AddMethod(__Method_SendLamellaSites, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.SendLamellaSitesRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.SendLamellaSites));
      serviceBinder.AddMethod(__Method_SendAreasOfInterest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.SendAreasOfInterestRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.SendAreasOfInterest));
      serviceBinder.AddMethod(__Method_SendSitesOfInterest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Maps.Grpc.Common.SendSitesOfInterestRequest, global::Maps.Grpc.Common.Nothing>(serviceImpl.SendSitesOfInterest));
    }

  }
}
#endregion
