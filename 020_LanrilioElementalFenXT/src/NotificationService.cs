#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  ///  Provides methods for sending notifications
  /// </summary>
  public static class NotificationService
  {
    /// <summary>
    /// Clients and servers must use the same service name, because gRPC builds the call path from
    /// it, for example "/client.v1.NotificationService/NotificationSubscribe".
    /// </summary>
    static readonly string __ServiceName = "client.v1.NotificationService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that support buffer writing are written straight into the transport's buffer, so
      // no separate byte array is needed.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The size is given before the buffer writer is fetched so that the transport can reserve
        // the whole payload at once.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The return is needed because Complete may be called only once per serialization, and the
        // array path below would call it a second time.
        context.Complete();
        return;
      }
      // Messages without buffer support are first copied into a new byte array and then handed
      // over whole.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This check runs once per message type, through the generic static class, and not on every
      /// call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // This must agree with the serializer's test, so that both sides of a message type use the
      // same code path.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // A payload that arrives in several segments is parsed in place, without first being
        // joined into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // This path copies the payload into a fresh array, which costs one allocation per received
      // message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Both marshallers share the same serializer and differ only in the parser used to read
    /// incoming bytes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest> __Marshaller_client_v1_NotificationSubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse> __Marshaller_client_v1_NotificationSubscribeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse.Parser));

    /// <summary>
    /// The call is server streaming: one request opens it, and responses keep coming until the
    /// server ends the call or the client cancels.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest, global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse> __Method_NotificationSubscribe = new grpc::Method<global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest, global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "NotificationSubscribe",
        __Marshaller_client_v1_NotificationSubscribeRequest,
        __Marshaller_client_v1_NotificationSubscribeResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 means this relies on the notification service being the first service in that file
      // descriptor.
      get { return global::Lanrilio.Elemental.FenXT.NotificationServerReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of NotificationService</summary>
    [grpc::BindServiceMethod(typeof(NotificationService), "BindService")]
    public abstract class NotificationServiceBase
    {
      /// <summary>
      /// Subscribe for real-time notifications
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task NotificationSubscribe(global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest request, grpc::IServerStreamWriter<global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse> responseStream, grpc::ServerCallContext context)
      {
        // A server that does not override this method replies Unimplemented to every subscriber.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for NotificationService</summary>
    public class NotificationServiceClient : grpc::ClientBase<NotificationServiceClient>
    {
      /// <summary>Creates a new client for NotificationService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public NotificationServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for NotificationService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public NotificationServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected NotificationServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected NotificationServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Subscribe for real-time notifications
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse> NotificationSubscribe(global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers and a null deadline mean the call sends no extra metadata and has no time
        // limit.
        return NotificationSubscribe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Subscribe for real-time notifications
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse> NotificationSubscribe(global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest request, grpc::CallOptions options)
      {
        // A null host makes the invoker use the channel's own target.
        return CallInvoker.AsyncServerStreamingCall(__Method_NotificationSubscribe, null, options, request);
      }

      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override NotificationServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this whenever it needs a copy of the client with changed configuration,
        // so subclasses should override it to return their own type.
        return new NotificationServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(NotificationServiceBase serviceImpl)
    {
      // This binds only the single streaming method, and the handler is the instance's override of
      // NotificationSubscribe.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_NotificationSubscribe, serviceImpl.NotificationSubscribe).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, NotificationServiceBase serviceImpl)
    {
      // A null implementation still registers the method description, which suits binders that
      // only list methods without serving them.
      serviceBinder.AddMethod(__Method_NotificationSubscribe, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.NotificationSubscribeRequest, global::Lanrilio.Elemental.FenXT.NotificationSubscribeResponse>(serviceImpl.NotificationSubscribe));
    }

  }
}
#endregion
