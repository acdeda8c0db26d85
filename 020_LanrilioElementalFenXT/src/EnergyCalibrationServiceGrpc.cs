#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// Service for starting, stopping and monitoring energy calibration.
  /// </summary>
  public static partial class EnergyCalibrationService
  {
    /// <summary>
    /// This name and the method names below form the wire path, such as
    /// "client.v1.EnergyCalibrationService/StartEnergyCalibration". Client and server must agree on
    /// it exactly, so changing it breaks calls to devices that still use the old path.
    /// </summary>
    static readonly string __ServiceName = "client.v1.EnergyCalibrationService";

    /// <summary>
    /// This is the shared serializer for every marshaller in this class. It works for any protobuf
    /// message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // A buffer-capable message can be written straight into the transport's buffer writer. Any
      // other message is first turned into a whole byte array, which is a second copy of the
      // payload.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be set before writing to the buffer writer, because the context uses it
        // to size the frame. Writing first and then setting the length would leave the frame
        // header inconsistent.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete must be called exactly once on every path. Without it the message is never
        // handed to the transport and the call stalls.
        context.Complete();
        // This return stops the byte-array path below from completing the context a second time.
        return;
      }
      // This is the fallback for messages that only implement IMessage. The whole payload is built
      // in memory and handed over in one piece.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// This is a per-type cache, so the interface check runs once for each message type and not
    /// once per message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This is evaluated once per closed message type and cached in a static field.
      /// Deserialization then skips the reflection check on every call. The flag only says whether
      /// T implements the buffer interface, not anything about an instance.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// This is the shared deserializer. The parser passed in picks the concrete message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Buffer-capable messages are parsed straight from the payload sequence without copying it.
      // Other messages need the payload copied into a new byte array first, which costs one
      // allocation the size of the message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // The read-only sequence may be spread over several segments. The parser reads it in
        // place, so the message must be fully parsed before the context goes away.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // PayloadAsNewBuffer allocates a fresh array for each message, so this path costs more for
      // large calibration payloads.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with one type's parser. Using a parser for the
    /// wrong type here would decode bytes into the wrong message without any error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest> __Marshaller_client_v1_StartEnergyCalibrationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse> __Marshaller_client_v1_StartEnergyCalibrationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest> __Marshaller_client_v1_StopEnergyCalibrationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse> __Marshaller_client_v1_StopEnergyCalibrationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest> __Marshaller_client_v1_EnergyCalibrationLiveDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest.Parser));
    /// <summary>
    /// The response marshaller for the live-data stream is applied to every message the server
    /// streams, not only the first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse> __Marshaller_client_v1_EnergyCalibrationLiveDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse.Parser));

    /// <summary>
    /// This is a unary call: one request and one response. The method type has to match the
    /// server's definition, or the call fails at runtime.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse> __Method_StartEnergyCalibration = new grpc::Method<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartEnergyCalibration",
        __Marshaller_client_v1_StartEnergyCalibrationRequest,
        __Marshaller_client_v1_StartEnergyCalibrationResponse);

    /// <summary>
    /// This is also unary. Stopping gives one response, not a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse> __Method_StopEnergyCalibration = new grpc::Method<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopEnergyCalibration",
        __Marshaller_client_v1_StopEnergyCalibrationRequest,
        __Marshaller_client_v1_StopEnergyCalibrationResponse);

    /// <summary>
    /// This is server-streaming. The client sends one request and then reads many responses until
    /// the server ends the stream or the call is cancelled.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest, global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse> __Method_EnergyCalibrationLiveData = new grpc::Method<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest, global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "EnergyCalibrationLiveData",
        __Marshaller_client_v1_EnergyCalibrationLiveDataRequest,
        __Marshaller_client_v1_EnergyCalibrationLiveDataResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index 1 depends on the order of services in that file descriptor. If a service is
      // added, removed or reordered ahead of this one, this getter returns a different service's
      // descriptor without any error.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementServerReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of EnergyCalibrationService</summary>
    [grpc::BindServiceMethod(typeof(EnergyCalibrationService), "BindService")]
    public abstract partial class EnergyCalibrationServiceBase
    {
      /// <summary>
      ///Begin energy calibration measurement
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse> StartEnergyCalibration(global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest request, grpc::ServerCallContext context)
      {
        // A handler that is not overridden answers with status Unimplemented and an empty detail
        // text. The server keeps running.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Stop energy calibration measurement
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse> StopEnergyCalibration(global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest request, grpc::ServerCallContext context)
      {
        // The same as above: if Stop is not overridden, clients get Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Stream real-time energy calibration data
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task EnergyCalibrationLiveData(global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest request, grpc::IServerStreamWriter<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse> responseStream, grpc::ServerCallContext context)
      {
        // If this is not overridden, the stream ends with Unimplemented before any data is sent.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for EnergyCalibrationService</summary>
    public partial class EnergyCalibrationServiceClient : grpc::ClientBase<EnergyCalibrationServiceClient>
    {
      /// <summary>Creates a new client for EnergyCalibrationService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EnergyCalibrationServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EnergyCalibrationService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EnergyCalibrationServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EnergyCalibrationServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EnergyCalibrationServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///Begin energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse StartEnergyCalibration(global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload packs the loose arguments into CallOptions. A null deadline means the call
        // has no deadline of its own, so it can wait as long as the server takes.
        return StartEnergyCalibration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Begin energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse StartEnergyCalibration(global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the response arrives or the call fails. Failures
        // are raised as RpcException. Host is null, so the channel's default target is used.
        return CallInvoker.BlockingUnaryCall(__Method_StartEnergyCalibration, null, options, request);
      }
      /// <summary>
      ///Begin energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse> StartEnergyCalibrationAsync(global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This is the async version of the same call. It uses the same options packing as the
        // blocking overload.
        return StartEnergyCalibrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Begin energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse> StartEnergyCalibrationAsync(global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest request, grpc::CallOptions options)
      {
        // This returns at once. The response and any RpcException come through the returned call
        // object, which should be disposed once it is done with.
        return CallInvoker.AsyncUnaryCall(__Method_StartEnergyCalibration, null, options, request);
      }
      /// <summary>
      ///Stop energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse StopEnergyCalibration(global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The same options packing as for Start. Only the method descriptor differs.
        return StopEnergyCalibration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Stop energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse StopEnergyCalibration(global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest request, grpc::CallOptions options)
      {
        // This blocking stop call has the same threading and error behaviour as the blocking start
        // call.
        return CallInvoker.BlockingUnaryCall(__Method_StopEnergyCalibration, null, options, request);
      }
      /// <summary>
      ///Stop energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse> StopEnergyCalibrationAsync(global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This is the async stop call, built the same way as the async start call.
        return StopEnergyCalibrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Stop energy calibration measurement
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse> StopEnergyCalibrationAsync(global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest request, grpc::CallOptions options)
      {
        // This returns the call object without waiting. Errors come only when the result is
        // awaited.
        return CallInvoker.AsyncUnaryCall(__Method_StopEnergyCalibration, null, options, request);
      }
      /// <summary>
      ///Stream real-time energy calibration data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse> EnergyCalibrationLiveData(global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // There is no blocking version of a streaming call. The caller has to read the response
        // stream to get data.
        return EnergyCalibrationLiveData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Stream real-time energy calibration data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse> EnergyCalibrationLiveData(global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest request, grpc::CallOptions options)
      {
        // The returned call holds the stream open until it is read to the end, cancelled or
        // disposed. Leaving it unread keeps the server-side stream alive.
        return CallInvoker.AsyncServerStreamingCall(__Method_EnergyCalibrationLiveData, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EnergyCalibrationServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to make configured copies, for example with added interceptors.
        // Without it those copies could not be created with this client type.
        return new EnergyCalibrationServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EnergyCalibrationServiceBase serviceImpl)
    {
      // The methods are added in the same order as the descriptor. Each method name can be
      // registered only once per service definition.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartEnergyCalibration, serviceImpl.StartEnergyCalibration)
          .AddMethod(__Method_StopEnergyCalibration, serviceImpl.StopEnergyCalibration)
          .AddMethod(__Method_EnergyCalibrationLiveData, serviceImpl.EnergyCalibrationLiveData).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EnergyCalibrationServiceBase serviceImpl)
    {
      // When serviceImpl is null, each method is registered with a null handler. This lets a
      // binder list the methods without an implementation.
      serviceBinder.AddMethod(__Method_StartEnergyCalibration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StartEnergyCalibrationResponse>(serviceImpl.StartEnergyCalibration));
      serviceBinder.AddMethod(__Method_StopEnergyCalibration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationRequest, global::Lanrilio.Elemental.FenXT.StopEnergyCalibrationResponse>(serviceImpl.StopEnergyCalibration));
      // The delegate type has to match the streaming kind in the method descriptor. A unary
      // delegate here would not bind.
      serviceBinder.AddMethod(__Method_EnergyCalibrationLiveData, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataRequest, global::Lanrilio.Elemental.FenXT.EnergyCalibrationLiveDataResponse>(serviceImpl.EnergyCalibrationLiveData));
    }

  }
}
#endregion
