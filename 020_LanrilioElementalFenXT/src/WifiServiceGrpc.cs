#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// 
  /// / WifiService handles WiFi network operations, including scanning for networks,
  /// / managing saved networks, and controlling connections.
  /// </summary>
  public static partial class WifiService
  {
    /// <summary>
    /// This string is the first part of every call path, so calls go to
    /// "/client.v1.WifiService/AvailableNetworks" and the like. The server and every client must
    /// use exactly the same text. Changing it breaks calls in both directions even when the message
    /// types still match.
    /// </summary>
    static readonly string __ServiceName = "client.v1.WifiService";

    /// <summary>
    /// Shared serializer for every request and response type of this service. One delegate serves
    /// all fourteen marshallers, because every message here is a protobuf IMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage are written straight into the transport's buffer
      // writer, with no intermediate byte array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be announced before anything is written to the buffer writer.
        // CalculateSize walks the whole message once, so the size is known before the write
        // starts.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument ends a payload that was already written through the buffer
        // writer. The early return below keeps the message from also being sent a second time as a
        // byte array.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support. The whole message is copied into a new byte
      // array and handed over in one piece, so one allocation the size of the message is made for
      // each call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds one answer per message type T. The reflection check runs once, when the static field
    /// for that T is first used, not on every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be written and read through the buffer-based protobuf interfaces. The
      /// deserializer below branches on it.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer. The parser passed in decides the concrete message type, so each
    /// marshaller only supplies its own static Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // With buffer support, the payload is parsed from a read-only sequence over the received
      // data, without copying it into one contiguous array first.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // A malformed payload makes ParseFrom throw. gRPC reports that to the caller as a failed
        // call, not as a partly filled message.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Without buffer support, the payload is first copied into a new array and then parsed,
      // which costs one extra copy of the payload per call.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each request and response type has its own marshaller. All of them share the helpers above
    /// and differ only in the Parser they pass. A new call type needs both a request and a response
    /// marshaller declared here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest> __Marshaller_client_v1_AvailableNetworksRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest.Parser));
    /// <summary>
    /// The response marshaller is used by the server to write and by the client to read. Both sides
    /// must agree on the message layout, or fields are lost or misread.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse> __Marshaller_client_v1_AvailableNetworksResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SavedNetworksRequest> __Marshaller_client_v1_SavedNetworksRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SavedNetworksRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SavedNetworksResponse> __Marshaller_client_v1_SavedNetworksResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SavedNetworksResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.WifiStatusRequest> __Marshaller_client_v1_WifiStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.WifiStatusRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.WifiStatusResponse> __Marshaller_client_v1_WifiStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.WifiStatusResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest> __Marshaller_client_v1_RemoveNetworkRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse> __Marshaller_client_v1_RemoveNetworkResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ConnectRequest> __Marshaller_client_v1_ConnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ConnectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ConnectResponse> __Marshaller_client_v1_ConnectResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ConnectResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DisconnectRequest> __Marshaller_client_v1_DisconnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DisconnectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DisconnectResponse> __Marshaller_client_v1_DisconnectResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DisconnectResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest> __Marshaller_client_v1_SwitchWifiDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse> __Marshaller_client_v1_SwitchWifiDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse.Parser));

    /// <summary>
    /// Every call in this service is unary, one request and one response. Streaming would need a
    /// different MethodType and different client and server signatures. The method name string must
    /// match the server's name for the call exactly, including case.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest, global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse> __Method_AvailableNetworks = new grpc::Method<global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest, global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AvailableNetworks",
        __Marshaller_client_v1_AvailableNetworksRequest,
        __Marshaller_client_v1_AvailableNetworksResponse);

    /// <summary>
    /// Same pattern as AvailableNetworks. The name "SavedNetworks" becomes the last segment of the
    /// call path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SavedNetworksRequest, global::Lanrilio.Elemental.FenXT.SavedNetworksResponse> __Method_SavedNetworks = new grpc::Method<global::Lanrilio.Elemental.FenXT.SavedNetworksRequest, global::Lanrilio.Elemental.FenXT.SavedNetworksResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SavedNetworks",
        __Marshaller_client_v1_SavedNetworksRequest,
        __Marshaller_client_v1_SavedNetworksResponse);

    /// <summary>
    /// Same pattern. This Method object is shared by the client stubs and by both BindService
    /// overloads, so a change here affects both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.WifiStatusRequest, global::Lanrilio.Elemental.FenXT.WifiStatusResponse> __Method_WifiStatus = new grpc::Method<global::Lanrilio.Elemental.FenXT.WifiStatusRequest, global::Lanrilio.Elemental.FenXT.WifiStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "WifiStatus",
        __Marshaller_client_v1_WifiStatusRequest,
        __Marshaller_client_v1_WifiStatusResponse);

    /// <summary>
    /// Same pattern for forgetting a stored network.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest, global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse> __Method_RemoveNetwork = new grpc::Method<global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest, global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveNetwork",
        __Marshaller_client_v1_RemoveNetworkRequest,
        __Marshaller_client_v1_RemoveNetworkResponse);

    /// <summary>
    /// Same pattern for connecting. The request message carries whatever the server needs to pick
    /// and join a network.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ConnectRequest, global::Lanrilio.Elemental.FenXT.ConnectResponse> __Method_Connect = new grpc::Method<global::Lanrilio.Elemental.FenXT.ConnectRequest, global::Lanrilio.Elemental.FenXT.ConnectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Connect",
        __Marshaller_client_v1_ConnectRequest,
        __Marshaller_client_v1_ConnectResponse);

    /// <summary>
    /// Same pattern for disconnecting.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DisconnectRequest, global::Lanrilio.Elemental.FenXT.DisconnectResponse> __Method_Disconnect = new grpc::Method<global::Lanrilio.Elemental.FenXT.DisconnectRequest, global::Lanrilio.Elemental.FenXT.DisconnectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Disconnect",
        __Marshaller_client_v1_DisconnectRequest,
        __Marshaller_client_v1_DisconnectResponse);

    /// <summary>
    /// Same pattern for switching the wireless adapter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse> __Method_SwitchWifiDevice = new grpc::Method<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SwitchWifiDevice",
        __Marshaller_client_v1_SwitchWifiDeviceRequest,
        __Marshaller_client_v1_SwitchWifiDeviceResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index picks this service by its position among the services declared in the descriptor
      // file. Adding, removing or reordering services in that file shifts the position, and this
      // property would then return a different service's descriptor.
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[3]; }
    }

    /// <summary>Base class for server-side implementations of WifiService</summary>
    [grpc::BindServiceMethod(typeof(WifiService), "BindService")]
    public abstract partial class WifiServiceBase
    {
      /// <summary>
      /// Available WiFi Networks
      /// / This RPC returns a list of available WiFi networks sorted by signal strength.
      /// / Each network includes information about SSID, signal strength, frequency, and security status.
      /// / Duplicate SSIDs are filtered to only show the strongest signal network for each SSID.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse> AvailableNetworks(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest request, grpc::ServerCallContext context)
      {
        // The default for every call is an Unimplemented status with an empty detail. A subclass
        // has to override each call it wants to serve; a call left alone fails on the client with
        // StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Saved WiFi Networks
      /// / This RPC returns a list of WiFi networks previously added to the Dbus.
      /// / Each network includes the SSID, system index, and whether it's currently in the auto-connect whitelist.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SavedNetworksResponse> SavedNetworks(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden. Returning a response with an empty list is different
        // from this failure: the client sees a successful call.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// WiFi Status
      /// / This RPC returns the current WiFi status including power state and WiFi auto-connect status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.WifiStatusResponse> WifiStatus(global::Lanrilio.Elemental.FenXT.WifiStatusRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Remove Network
      /// / This RPC removes a network from the networks stored in the system.
      /// / It attempts to remove by UUID first (NetworkManager only), and falls back to SSID if UUID is empty.
      /// / After successful removal, the system is stopped to apply the changes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse> RemoveNetwork(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Connect to Network
      /// / This RPC connects to a specified WiFi network.
      /// / It attempts to connect where connect that has cached network information
      /// / first since it doesn't require waiting for the WiFi device to scan for networks.
      /// / If successful, the WiFi device will remember the password for future connections.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.ConnectResponse> Connect(global::Lanrilio.Elemental.FenXT.ConnectRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden. The client's deadline and cancellation reach an
        // override through the context parameter.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Disconnect from Network
      /// / This RPC disconnects from the adapter.
      /// / It attempts best-effort to continue with disconnect regardless of the current connection status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.DisconnectResponse> Disconnect(global::Lanrilio.Elemental.FenXT.DisconnectRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Switch Wi-Fi Device
      /// / This RPC switches between available Wi-Fi adapter devices.
      /// / If device_num is not specified, it automatically selects the second available adapter.
      /// / If the switch fails, the system rolls back to the previous device.
      /// / On success, it updates the machine's asset ID cache with the new device information.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse> SwitchWifiDevice(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Base class that is implemented by the generated for the client. This interface is not intended to be used directly, you should use the WifiServiceClient implementation.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public partial class WifiServiceClient : grpc::ClientBase<WifiServiceClient>
    {
      /// <summary>Creates a new client for WifiService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public WifiServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for WifiService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public WifiServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected WifiServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected WifiServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Available WiFi Networks
      /// / This RPC returns a list of available WiFi networks sorted by signal strength.
      /// / Each network includes information about SSID, signal strength, frequency, and security status.
      /// / Duplicate SSIDs are filtered to only show the strongest signal network for each SSID.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse AvailableNetworks(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional headers, deadline and token into CallOptions. A null deadline means
        // the call has no deadline and can wait without limit for the server to answer.
        return AvailableNetworks(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Available WiFi Networks
      /// / This RPC returns a list of available WiFi networks sorted by signal strength.
      /// / Each network includes information about SSID, signal strength, frequency, and security status.
      /// / Duplicate SSIDs are filtered to only show the strongest signal network for each SSID.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse AvailableNetworks(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives or the call fails. A failure is
        // thrown as RpcException carrying the server's status. The null argument means no host
        // override, so the channel's own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_AvailableNetworks, null, options, request);
      }
      /// <summary>
      /// Available WiFi Networks
      /// / This RPC returns a list of available WiFi networks sorted by signal strength.
      /// / Each network includes information about SSID, signal strength, frequency, and security status.
      /// / Duplicate SSIDs are filtered to only show the strongest signal network for each SSID.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse> AvailableNetworksAsync(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload. It forwards to the CallOptions version, so overriding that one in
        // a test double is enough to cover both.
        return AvailableNetworksAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Available WiFi Networks
      /// / This RPC returns a list of available WiFi networks sorted by signal strength.
      /// / Each network includes information about SSID, signal strength, frequency, and security status.
      /// / Duplicate SSIDs are filtered to only show the strongest signal network for each SSID.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse> AvailableNetworksAsync(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest request, grpc::CallOptions options)
      {
        // Returns at once. The caller awaits ResponseAsync for the result, and disposing the
        // returned call object cancels the call if it is still running.
        return CallInvoker.AsyncUnaryCall(__Method_AvailableNetworks, null, options, request);
      }
      /// <summary>
      /// Saved WiFi Networks
      /// / This RPC returns a list of WiFi networks previously added to the Dbus.
      /// / Each network includes the SSID, system index, and whether it's currently in the auto-connect whitelist.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SavedNetworksResponse SavedNetworks(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload; a null deadline leaves the call without a time
        // limit.
        return SavedNetworks(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Saved WiFi Networks
      /// / This RPC returns a list of WiFi networks previously added to the Dbus.
      /// / Each network includes the SSID, system index, and whether it's currently in the auto-connect whitelist.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SavedNetworksResponse SavedNetworks(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest request, grpc::CallOptions options)
      {
        // Blocking call. Don't use it on a thread that must stay responsive, because it waits for
        // the server's full answer.
        return CallInvoker.BlockingUnaryCall(__Method_SavedNetworks, null, options, request);
      }
      /// <summary>
      /// Saved WiFi Networks
      /// / This RPC returns a list of WiFi networks previously added to the Dbus.
      /// / Each network includes the SSID, system index, and whether it's currently in the auto-connect whitelist.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SavedNetworksResponse> SavedNetworksAsync(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return SavedNetworksAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Saved WiFi Networks
      /// / This RPC returns a list of WiFi networks previously added to the Dbus.
      /// / Each network includes the SSID, system index, and whether it's currently in the auto-connect whitelist.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SavedNetworksResponse> SavedNetworksAsync(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. The returned object should be awaited or disposed so that the call's
        // resources are released.
        return CallInvoker.AsyncUnaryCall(__Method_SavedNetworks, null, options, request);
      }
      /// <summary>
      /// WiFi Status
      /// / This RPC returns the current WiFi status including power state and WiFi auto-connect status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.WifiStatusResponse WifiStatus(global::Lanrilio.Elemental.FenXT.WifiStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return WifiStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// WiFi Status
      /// / This RPC returns the current WiFi status including power state and WiFi auto-connect status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.WifiStatusResponse WifiStatus(global::Lanrilio.Elemental.FenXT.WifiStatusRequest request, grpc::CallOptions options)
      {
        // Blocking call. Errors arrive as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_WifiStatus, null, options, request);
      }
      /// <summary>
      /// WiFi Status
      /// / This RPC returns the current WiFi status including power state and WiFi auto-connect status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.WifiStatusResponse> WifiStatusAsync(global::Lanrilio.Elemental.FenXT.WifiStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return WifiStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// WiFi Status
      /// / This RPC returns the current WiFi status including power state and WiFi auto-connect status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.WifiStatusResponse> WifiStatusAsync(global::Lanrilio.Elemental.FenXT.WifiStatusRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. Await or dispose the returned object.
        return CallInvoker.AsyncUnaryCall(__Method_WifiStatus, null, options, request);
      }
      /// <summary>
      /// Remove Network
      /// / This RPC removes a network from the networks stored in the system.
      /// / It attempts to remove by UUID first (NetworkManager only), and falls back to SSID if UUID is empty.
      /// / After successful removal, the system is stopped to apply the changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse RemoveNetwork(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return RemoveNetwork(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Remove Network
      /// / This RPC removes a network from the networks stored in the system.
      /// / It attempts to remove by UUID first (NetworkManager only), and falls back to SSID if UUID is empty.
      /// / After successful removal, the system is stopped to apply the changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse RemoveNetwork(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest request, grpc::CallOptions options)
      {
        // Blocking call. Removing a network changes what is stored on the server side, so a
        // timeout does not tell the caller whether the removal happened.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveNetwork, null, options, request);
      }
      /// <summary>
      /// Remove Network
      /// / This RPC removes a network from the networks stored in the system.
      /// / It attempts to remove by UUID first (NetworkManager only), and falls back to SSID if UUID is empty.
      /// / After successful removal, the system is stopped to apply the changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse> RemoveNetworkAsync(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return RemoveNetworkAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Remove Network
      /// / This RPC removes a network from the networks stored in the system.
      /// / It attempts to remove by UUID first (NetworkManager only), and falls back to SSID if UUID is empty.
      /// / After successful removal, the system is stopped to apply the changes.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse> RemoveNetworkAsync(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. Cancelling it stops the client from waiting but does not prove the
        // server did nothing.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveNetwork, null, options, request);
      }
      /// <summary>
      /// Connect to Network
      /// / This RPC connects to a specified WiFi network.
      /// / It attempts to connect where connect that has cached network information
      /// / first since it doesn't require waiting for the WiFi device to scan for networks.
      /// / If successful, the WiFi device will remember the password for future connections.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ConnectResponse Connect(global::Lanrilio.Elemental.FenXT.ConnectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload. Connecting can take a while, so choose the
        // deadline with that in mind.
        return Connect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Connect to Network
      /// / This RPC connects to a specified WiFi network.
      /// / It attempts to connect where connect that has cached network information
      /// / first since it doesn't require waiting for the WiFi device to scan for networks.
      /// / If successful, the WiFi device will remember the password for future connections.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ConnectResponse Connect(global::Lanrilio.Elemental.FenXT.ConnectRequest request, grpc::CallOptions options)
      {
        // Blocking call. A deadline that runs out ends the wait with DeadlineExceeded, while the
        // server may still finish connecting.
        return CallInvoker.BlockingUnaryCall(__Method_Connect, null, options, request);
      }
      /// <summary>
      /// Connect to Network
      /// / This RPC connects to a specified WiFi network.
      /// / It attempts to connect where connect that has cached network information
      /// / first since it doesn't require waiting for the WiFi device to scan for networks.
      /// / If successful, the WiFi device will remember the password for future connections.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ConnectResponse> ConnectAsync(global::Lanrilio.Elemental.FenXT.ConnectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return ConnectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Connect to Network
      /// / This RPC connects to a specified WiFi network.
      /// / It attempts to connect where connect that has cached network information
      /// / first since it doesn't require waiting for the WiFi device to scan for networks.
      /// / If successful, the WiFi device will remember the password for future connections.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ConnectResponse> ConnectAsync(global::Lanrilio.Elemental.FenXT.ConnectRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. Await or dispose the returned object.
        return CallInvoker.AsyncUnaryCall(__Method_Connect, null, options, request);
      }
      /// <summary>
      /// Disconnect from Network
      /// / This RPC disconnects from the adapter.
      /// / It attempts best-effort to continue with disconnect regardless of the current connection status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DisconnectResponse Disconnect(global::Lanrilio.Elemental.FenXT.DisconnectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return Disconnect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disconnect from Network
      /// / This RPC disconnects from the adapter.
      /// / It attempts best-effort to continue with disconnect regardless of the current connection status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DisconnectResponse Disconnect(global::Lanrilio.Elemental.FenXT.DisconnectRequest request, grpc::CallOptions options)
      {
        // Blocking call. Errors arrive as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_Disconnect, null, options, request);
      }
      /// <summary>
      /// Disconnect from Network
      /// / This RPC disconnects from the adapter.
      /// / It attempts best-effort to continue with disconnect regardless of the current connection status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DisconnectResponse> DisconnectAsync(global::Lanrilio.Elemental.FenXT.DisconnectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return DisconnectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disconnect from Network
      /// / This RPC disconnects from the adapter.
      /// / It attempts best-effort to continue with disconnect regardless of the current connection status.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DisconnectResponse> DisconnectAsync(global::Lanrilio.Elemental.FenXT.DisconnectRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. Await or dispose the returned object.
        return CallInvoker.AsyncUnaryCall(__Method_Disconnect, null, options, request);
      }
      /// <summary>
      /// Switch Wi-Fi Device
      /// / This RPC switches between available Wi-Fi adapter devices.
      /// / If device_num is not specified, it automatically selects the second available adapter.
      /// / If the switch fails, the system rolls back to the previous device.
      /// / On success, it updates the machine's asset ID cache with the new device information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse SwitchWifiDevice(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload. A change of adapter can take longer than the other
        // calls, so set the deadline with that in mind.
        return SwitchWifiDevice(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Switch Wi-Fi Device
      /// / This RPC switches between available Wi-Fi adapter devices.
      /// / If device_num is not specified, it automatically selects the second available adapter.
      /// / If the switch fails, the system rolls back to the previous device.
      /// / On success, it updates the machine's asset ID cache with the new device information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse SwitchWifiDevice(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest request, grpc::CallOptions options)
      {
        // Blocking call. If it times out, the client does not learn which adapter ended up active;
        // a status call afterwards can show it.
        return CallInvoker.BlockingUnaryCall(__Method_SwitchWifiDevice, null, options, request);
      }
      /// <summary>
      /// Switch Wi-Fi Device
      /// / This RPC switches between available Wi-Fi adapter devices.
      /// / If device_num is not specified, it automatically selects the second available adapter.
      /// / If the switch fails, the system rolls back to the previous device.
      /// / On success, it updates the machine's asset ID cache with the new device information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse> SwitchWifiDeviceAsync(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return SwitchWifiDeviceAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Switch Wi-Fi Device
      /// / This RPC switches between available Wi-Fi adapter devices.
      /// / If device_num is not specified, it automatically selects the second available adapter.
      /// / If the switch fails, the system rolls back to the previous device.
      /// / On success, it updates the machine's asset ID cache with the new device information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse> SwitchWifiDeviceAsync(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest request, grpc::CallOptions options)
      {
        // Non-blocking call. Await or dispose the returned object.
        return CallInvoker.AsyncUnaryCall(__Method_SwitchWifiDevice, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override WifiServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it builds a copy with changed configuration, such as a
        // different host or interceptors. The copy gets its own invoker from that configuration.
        return new WifiServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(WifiServiceBase serviceImpl)
    {
      // Registers all seven calls against one implementation instance. A call missing from this
      // list is unknown to the server and fails on the client with Unimplemented, even if the
      // instance overrides it. Each handler is bound to serviceImpl when this runs, so a null
      // instance fails here.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AvailableNetworks, serviceImpl.AvailableNetworks)
          .AddMethod(__Method_SavedNetworks, serviceImpl.SavedNetworks)
          .AddMethod(__Method_WifiStatus, serviceImpl.WifiStatus)
          .AddMethod(__Method_RemoveNetwork, serviceImpl.RemoveNetwork)
          .AddMethod(__Method_Connect, serviceImpl.Connect)
          .AddMethod(__Method_Disconnect, serviceImpl.Disconnect)
          .AddMethod(__Method_SwitchWifiDevice, serviceImpl.SwitchWifiDevice).Build();
    }

    /// <summary>Registers the service methods with a service binder, so the service can be added to a server.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, WifiServiceBase serviceImpl)
    {
      // A null implementation still registers each method, with a null handler. That lets a binder
      // list the service's methods without a service instance; a real server needs a non-null one.
      // The seven lines must cover the same calls as the builder overload above.
      serviceBinder.AddMethod(__Method_AvailableNetworks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest, global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse>(serviceImpl.AvailableNetworks));
      serviceBinder.AddMethod(__Method_SavedNetworks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SavedNetworksRequest, global::Lanrilio.Elemental.FenXT.SavedNetworksResponse>(serviceImpl.SavedNetworks));
      serviceBinder.AddMethod(__Method_WifiStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.WifiStatusRequest, global::Lanrilio.Elemental.FenXT.WifiStatusResponse>(serviceImpl.WifiStatus));
      serviceBinder.AddMethod(__Method_RemoveNetwork, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest, global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse>(serviceImpl.RemoveNetwork));
      serviceBinder.AddMethod(__Method_Connect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ConnectRequest, global::Lanrilio.Elemental.FenXT.ConnectResponse>(serviceImpl.Connect));
      serviceBinder.AddMethod(__Method_Disconnect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DisconnectRequest, global::Lanrilio.Elemental.FenXT.DisconnectResponse>(serviceImpl.Disconnect));
      serviceBinder.AddMethod(__Method_SwitchWifiDevice, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest, global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse>(serviceImpl.SwitchWifiDevice));
    }
  }
}
#endregion
