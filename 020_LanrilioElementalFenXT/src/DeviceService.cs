#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// Device Service provides information about the device
  /// </summary>
  public static class DeviceService
  {
    /// <summary>
    /// The full name "client.v1.DeviceService" forms the path of every call, so client and server
    /// must agree on it exactly; renaming it breaks calls between builds that differ.
    /// </summary>
    static readonly string __ServiceName = "client.v1.DeviceService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Buffer-capable messages are written straight into the transport's buffer writer, which
      // skips the intermediate byte array that the fallback path below allocates.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be set before anything is written, since the transport sizes
        // its buffer from it; a size that differs from what WriteTo produces would corrupt the
        // frame.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument tells the transport that the payload is already in the buffer
        // writer; without it the call would never finish serializing.
        context.Complete();
        return;
      }
      // Messages that are not buffer-capable are first copied into a new byte array and handed
      // over whole, which costs one extra allocation per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Checked once per message type, because a static field of a generic class is held
      /// separately for each T; this keeps reflection out of the per-call path.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parsing from the read-only sequence reads the received payload in place, even when it
        // arrived in several segments.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // The fallback copies the whole payload into one new array before parsing it.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type, built once and shared; every call method below refers to
    /// these instances and never creates its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest> __Marshaller_client_v1_GetPublicDeviceInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse> __Marshaller_client_v1_GetPublicDeviceInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest> __Marshaller_client_v1_GetPrivateDeviceInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse> __Marshaller_client_v1_GetPrivateDeviceInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest> __Marshaller_client_v1_GetDeviceStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse> __Marshaller_client_v1_GetDeviceStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse.Parser));

    /// <summary>
    /// The method name and the service name together must match the server's registration exactly;
    /// a mismatch surfaces at call time as an unimplemented or not-found status, not at compile
    /// time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse> __Method_GetPublicDeviceInfo = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPublicDeviceInfo",
        __Marshaller_client_v1_GetPublicDeviceInfoRequest,
        __Marshaller_client_v1_GetPublicDeviceInfoResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse> __Method_GetPrivateDeviceInfo = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPrivateDeviceInfo",
        __Marshaller_client_v1_GetPrivateDeviceInfoRequest,
        __Marshaller_client_v1_GetPrivateDeviceInfoResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest, global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse> __Method_GetDeviceStatus = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest, global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceStatus",
        __Marshaller_client_v1_GetDeviceStatusRequest,
        __Marshaller_client_v1_GetDeviceStatusResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index selects this service by its position in the reflection descriptor's service
      // list, so reordering the services there would point this property at the wrong one.
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of DeviceService</summary>
    [grpc::BindServiceMethod(typeof(DeviceService), "BindService")]
    public abstract class DeviceServiceBase
    {
      /// <summary>
      /// Get the non-sensitive information about the device
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse> GetPublicDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest request, grpc::ServerCallContext context)
      {
        // Any method a derived server leaves unoverridden answers the client with an Unimplemented
        // status and an empty message rather than failing on the server side.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the private information about the device
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse> GetPrivateDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the device status
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse> GetDeviceStatus(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DeviceService</summary>
    public class DeviceServiceClient : grpc::ClientBase<DeviceServiceClient>
    {
      /// <summary>Creates a new client for DeviceService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DeviceServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DeviceService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DeviceServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DeviceServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DeviceServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Get the non-sensitive information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse GetPublicDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers, deadline and cancellation token are folded into one CallOptions; the default
        // null values mean no extra headers and no deadline.
        return GetPublicDeviceInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the non-sensitive information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse GetPublicDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives; a failed call is raised here as an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetPublicDeviceInfo, null, options, request);
      }
      /// <summary>
      /// Get the non-sensitive information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse> GetPublicDeviceInfoAsync(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPublicDeviceInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the non-sensitive information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse> GetPublicDeviceInfoAsync(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest request, grpc::CallOptions options)
      {
        // Returns at once; the response and any failure come through the returned call object,
        // which should be disposed if it is dropped early.
        return CallInvoker.AsyncUnaryCall(__Method_GetPublicDeviceInfo, null, options, request);
      }
      /// <summary>
      /// Get the private information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse GetPrivateDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPrivateDeviceInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the private information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse GetPrivateDeviceInfo(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPrivateDeviceInfo, null, options, request);
      }
      /// <summary>
      /// Get the private information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse> GetPrivateDeviceInfoAsync(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPrivateDeviceInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the private information about the device
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse> GetPrivateDeviceInfoAsync(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPrivateDeviceInfo, null, options, request);
      }
      /// <summary>
      /// Get the device status
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse GetDeviceStatus(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the device status
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse GetDeviceStatus(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDeviceStatus, null, options, request);
      }
      /// <summary>
      /// Get the device status
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse> GetDeviceStatusAsync(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the device status
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse> GetDeviceStatusAsync(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDeviceStatus, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DeviceServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it makes a derived client, such as one with extra call
        // options, so each such client shares the configuration passed in here.
        return new DeviceServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DeviceServiceBase serviceImpl)
    {
      // All three methods are registered, even those left unoverridden; those still reply with
      // Unimplemented. A null serviceImpl fails here when a method group is taken from it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetPublicDeviceInfo, serviceImpl.GetPublicDeviceInfo)
          .AddMethod(__Method_GetPrivateDeviceInfo, serviceImpl.GetPrivateDeviceInfo)
          .AddMethod(__Method_GetDeviceStatus, serviceImpl.GetDeviceStatus).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DeviceServiceBase serviceImpl)
    {
      // A null serviceImpl registers each method with no handler, which lets a binder record the
      // method list without a server object.
      serviceBinder.AddMethod(__Method_GetPublicDeviceInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse>(serviceImpl.GetPublicDeviceInfo));
      serviceBinder.AddMethod(__Method_GetPrivateDeviceInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest, global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse>(serviceImpl.GetPrivateDeviceInfo));
      serviceBinder.AddMethod(__Method_GetDeviceStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest, global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse>(serviceImpl.GetDeviceStatus));
    }

  }
}
#endregion
