#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  public static partial class BluetoothService
  {
    static readonly string __ServiceName = "client.v1.BluetoothService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest> __Marshaller_client_v1_AvailableDevicesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse> __Marshaller_client_v1_AvailableDevicesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SavedDevicesRequest> __Marshaller_client_v1_SavedDevicesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SavedDevicesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SavedDevicesResponse> __Marshaller_client_v1_SavedDevicesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SavedDevicesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest> __Marshaller_client_v1_BluetoothStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse> __Marshaller_client_v1_BluetoothStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest> __Marshaller_client_v1_RemoveDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse> __Marshaller_client_v1_RemoveDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest> __Marshaller_client_v1_ConnectBluetoothRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse> __Marshaller_client_v1_ConnectBluetoothResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest> __Marshaller_client_v1_DisconnectBluetoothRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse> __Marshaller_client_v1_DisconnectBluetoothResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest> __Marshaller_client_v1_SwitchBluetoothDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse> __Marshaller_client_v1_SwitchBluetoothDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest, global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse> __Method_AvailableDevices = new grpc::Method<global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest, global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "AvailableDevices",
        __Marshaller_client_v1_AvailableDevicesRequest,
        __Marshaller_client_v1_AvailableDevicesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SavedDevicesRequest, global::Lanrilio.Elemental.FenXT.SavedDevicesResponse> __Method_SavedDevices = new grpc::Method<global::Lanrilio.Elemental.FenXT.SavedDevicesRequest, global::Lanrilio.Elemental.FenXT.SavedDevicesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SavedDevices",
        __Marshaller_client_v1_SavedDevicesRequest,
        __Marshaller_client_v1_SavedDevicesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest, global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse> __Method_BluetoothStatus = new grpc::Method<global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest, global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "BluetoothStatus",
        __Marshaller_client_v1_BluetoothStatusRequest,
        __Marshaller_client_v1_BluetoothStatusResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest, global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse> __Method_RemoveDevice = new grpc::Method<global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest, global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDevice",
        __Marshaller_client_v1_RemoveDeviceRequest,
        __Marshaller_client_v1_RemoveDeviceResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse> __Method_ConnectBluetooth = new grpc::Method<global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ConnectBluetooth",
        __Marshaller_client_v1_ConnectBluetoothRequest,
        __Marshaller_client_v1_ConnectBluetoothResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse> __Method_DisconnectBluetooth = new grpc::Method<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisconnectBluetooth",
        __Marshaller_client_v1_DisconnectBluetoothRequest,
        __Marshaller_client_v1_DisconnectBluetoothResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse> __Method_SwitchBluetoothDevice = new grpc::Method<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SwitchBluetoothDevice",
        __Marshaller_client_v1_SwitchBluetoothDeviceRequest,
        __Marshaller_client_v1_SwitchBluetoothDeviceResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_MEMORY_BUFFER_WRITER_PAYLOADS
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
    private static class __Helper_MessageCache<T>
        where T : global::Google.Protobuf.IMessage<T>
    {
        public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_MEMORY_BUFFER_WRITER_PAYLOADS
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[4]; }
    }

    /// <summary>Base class for server-side implementations of BluetoothService</summary>
    [grpc::BindServiceMethod(typeof(BluetoothService), "BindService")]
    public abstract partial class BluetoothServiceBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task AvailableDevices(global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest request, grpc::IServerStreamWriter<global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SavedDevicesResponse> SavedDevices(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse> BluetoothStatus(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse> RemoveDevice(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse> ConnectBluetooth(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse> DisconnectBluetooth(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse> SwitchBluetoothDevice(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for BluetoothService</summary>
    public partial class BluetoothServiceClient : grpc::ClientBase<BluetoothServiceClient>
    {
      /// <summary>Creates a new client for BluetoothService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public BluetoothServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for BluetoothService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public BluetoothServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected BluetoothServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected BluetoothServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Returns the devices that are available only (not saved)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse> AvailableDevices(global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AvailableDevices(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the devices that are available only (not saved)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse> AvailableDevices(global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_AvailableDevices, null, options, request);
      }
      /// <summary>
      /// Returns the devices that are saved to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SavedDevicesResponse SavedDevices(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavedDevices(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the devices that are saved to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SavedDevicesResponse SavedDevices(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SavedDevices, null, options, request);
      }
      /// <summary>
      /// Returns the devices that are saved to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SavedDevicesResponse> SavedDevicesAsync(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavedDevicesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the devices that are saved to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SavedDevicesResponse> SavedDevicesAsync(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SavedDevices, null, options, request);
      }
      /// <summary>
      /// Checks if the device is connected to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse BluetoothStatus(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BluetoothStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Checks if the device is connected to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse BluetoothStatus(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_BluetoothStatus, null, options, request);
      }
      /// <summary>
      /// Checks if the device is connected to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse> BluetoothStatusAsync(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return BluetoothStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Checks if the device is connected to the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse> BluetoothStatusAsync(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_BluetoothStatus, null, options, request);
      }
      /// <summary>
      /// Removes a device from the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse RemoveDevice(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDevice(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Removes a device from the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse RemoveDevice(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveDevice, null, options, request);
      }
      /// <summary>
      /// Removes a device from the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse> RemoveDeviceAsync(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDeviceAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Removes a device from the device server
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse> RemoveDeviceAsync(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveDevice, null, options, request);
      }
      /// <summary>
      /// Connects to a Bluetooth device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse ConnectBluetooth(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ConnectBluetooth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Connects to a Bluetooth device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse ConnectBluetooth(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ConnectBluetooth, null, options, request);
      }
      /// <summary>
      /// Connects to a Bluetooth device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse> ConnectBluetoothAsync(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ConnectBluetoothAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Connects to a Bluetooth device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse> ConnectBluetoothAsync(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ConnectBluetooth, null, options, request);
      }
      /// <summary>
      /// Disconnects from the device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse DisconnectBluetooth(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DisconnectBluetooth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disconnects from the device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse DisconnectBluetooth(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DisconnectBluetooth, null, options, request);
      }
      /// <summary>
      /// Disconnects from the device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse> DisconnectBluetoothAsync(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DisconnectBluetoothAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disconnects from the device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse> DisconnectBluetoothAsync(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DisconnectBluetooth, null, options, request);
      }
      /// <summary>
      /// Switches the device server to use another device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse SwitchBluetoothDevice(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SwitchBluetoothDevice(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Switches the device server to use another device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse SwitchBluetoothDevice(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SwitchBluetoothDevice, null, options, request);
      }
      /// <summary>
      /// Switches the device server to use another device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse> SwitchBluetoothDeviceAsync(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SwitchBluetoothDeviceAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Switches the device server to use another device
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse> SwitchBluetoothDeviceAsync(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SwitchBluetoothDevice, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override BluetoothServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new BluetoothServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(BluetoothServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AvailableDevices, serviceImpl.AvailableDevices)
          .AddMethod(__Method_SavedDevices, serviceImpl.SavedDevices)
          .AddMethod(__Method_BluetoothStatus, serviceImpl.BluetoothStatus)
          .AddMethod(__Method_RemoveDevice, serviceImpl.RemoveDevice)
          .AddMethod(__Method_ConnectBluetooth, serviceImpl.ConnectBluetooth)
          .AddMethod(__Method_DisconnectBluetooth, serviceImpl.DisconnectBluetooth)
          .AddMethod(__Method_SwitchBluetoothDevice, serviceImpl.SwitchBluetoothDevice).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, BluetoothServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_AvailableDevices, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest, global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse>(serviceImpl.AvailableDevices));
      serviceBinder.AddMethod(__Method_SavedDevices, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SavedDevicesRequest, global::Lanrilio.Elemental.FenXT.SavedDevicesResponse>(serviceImpl.SavedDevices));
      serviceBinder.AddMethod(__Method_BluetoothStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest, global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse>(serviceImpl.BluetoothStatus));
      serviceBinder.AddMethod(__Method_RemoveDevice, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest, global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse>(serviceImpl.RemoveDevice));
      serviceBinder.AddMethod(__Method_ConnectBluetooth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse>(serviceImpl.ConnectBluetooth));
      serviceBinder.AddMethod(__Method_DisconnectBluetooth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest, global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse>(serviceImpl.DisconnectBluetooth));
      serviceBinder.AddMethod(__Method_SwitchBluetoothDevice, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse>(serviceImpl.SwitchBluetoothDevice));
    }

  }
}
#endregion
