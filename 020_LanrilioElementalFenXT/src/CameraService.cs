#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// CameraService (Replacement of the previous CameraServer)
  /// </summary>
  public static partial class CameraService
  {
    static readonly string __ServiceName = "client.v1.CameraService";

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
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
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
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StreamRequest> __Marshaller_client_v1_StreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StreamRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StreamResponse> __Marshaller_client_v1_StreamResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StreamResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CameraImageRequest> __Marshaller_client_v1_CameraImageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CameraImageRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CameraImageResponse> __Marshaller_client_v1_CameraImageResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CameraImageResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse> __Method_GetMicrocamStream = new grpc::Method<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetMicrocamStream",
        __Marshaller_client_v1_StreamRequest,
        __Marshaller_client_v1_StreamResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse> __Method_GetMacrocamStream = new grpc::Method<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetMacrocamStream",
        __Marshaller_client_v1_StreamRequest,
        __Marshaller_client_v1_StreamResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CameraImageRequest, global::Lanrilio.Elemental.FenXT.CameraImageResponse> __Method_GetMacrocamImage = new grpc::Method<global::Lanrilio.Elemental.FenXT.CameraImageRequest, global::Lanrilio.Elemental.FenXT.CameraImageResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMacrocamImage",
        __Marshaller_client_v1_CameraImageRequest,
        __Marshaller_client_v1_CameraImageResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[6]; }
    }

    #region Client
    /// <summary>Client for CameraService</summary>
    public partial class CameraServiceClient : grpc::ClientBase<CameraServiceClient>
    {
      /// <summary>Creates a new client for CameraService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CameraServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CameraService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CameraServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CameraServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CameraServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Microcam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.StreamResponse> GetMicrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMicrocamStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Microcam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.StreamResponse> GetMicrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_GetMicrocamStream, null, options, request);
      }
      /// <summary>
      /// Macrocam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.StreamResponse> GetMacrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMacrocamStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Macrocam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.StreamResponse> GetMacrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_GetMacrocamStream, null, options, request);
      }
      /// <summary>
      /// Macrocam getting device image data as a 1-time call
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CameraImageResponse GetMacrocamImage(global::Lanrilio.Elemental.FenXT.CameraImageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMacrocamImage(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Macrocam getting device image data as a 1-time call
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CameraImageResponse GetMacrocamImage(global::Lanrilio.Elemental.FenXT.CameraImageRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMacrocamImage, null, options, request);
      }
      /// <summary>
      /// Macrocam getting device image data as a 1-time call
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CameraImageResponse> GetMacrocamImageAsync(global::Lanrilio.Elemental.FenXT.CameraImageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMacrocamImageAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Macrocam getting device image data as a 1-time call
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CameraImageResponse> GetMacrocamImageAsync(global::Lanrilio.Elemental.FenXT.CameraImageRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMacrocamImage, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override CameraServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new CameraServiceClient(configuration);
      }
    }

    #endregion

    /// <summary>Base class for server-side implementations of CameraService</summary>
    [grpc::BindServiceMethod(typeof(CameraService), "BindService")]
    public abstract partial class CameraServiceBase
    {
      /// <summary>
      /// Microcam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task GetMicrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::IServerStreamWriter<global::Lanrilio.Elemental.FenXT.StreamResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Macrocam getting device image data with streaming
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task GetMacrocamStream(global::Lanrilio.Elemental.FenXT.StreamRequest request, grpc::IServerStreamWriter<global::Lanrilio.Elemental.FenXT.StreamResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Macrocam getting device image data as a 1-time call
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.CameraImageResponse> GetMacrocamImage(global::Lanrilio.Elemental.FenXT.CameraImageRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(CameraServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetMicrocamStream, serviceImpl.GetMicrocamStream)
          .AddMethod(__Method_GetMacrocamStream, serviceImpl.GetMacrocamStream)
          .AddMethod(__Method_GetMacrocamImage, serviceImpl.GetMacrocamImage).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CameraServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetMicrocamStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse>(serviceImpl.GetMicrocamStream));
      serviceBinder.AddMethod(__Method_GetMacrocamStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.StreamRequest, global::Lanrilio.Elemental.FenXT.StreamResponse>(serviceImpl.GetMacrocamStream));
      serviceBinder.AddMethod(__Method_GetMacrocamImage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CameraImageRequest, global::Lanrilio.Elemental.FenXT.CameraImageResponse>(serviceImpl.GetMacrocamImage));
    }

  }
}
#endregion
