#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// Shutdown Service provides legacy mechanisms for controlling an FTC shutdown
  /// </summary>
  public static class ShutdownService
  {
    /// <summary>
    /// Keep this name the same on both sides; the shutdown call is routed by it, so changing it
    /// makes existing clients and servers stop reaching each other.
    /// </summary>
    static readonly string __ServiceName = "client.v1.ShutdownService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Buffer-capable messages are written directly into the transport buffer, avoiding the
      // temporary array the fallback below creates.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be announced before writing, because the transport reserves space from
        // it; it has to equal the bytes WriteTo then emits.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Finishes the payload already written through the buffer writer; leaving this out would
        // leave the message unsent.
        context.Complete();
        return;
      }
      // Fallback for other messages: serialize into a fresh array and hand over the whole thing.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Computed once for each message type, since every T gets its own static field, so the type
      /// check does not repeat on each call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Reads the payload in place, including when it is split over several segments.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Copies the whole payload into a new array first.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest> __Marshaller_client_v1_TriggerShutdownRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse> __Marshaller_client_v1_TriggerShutdownResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse.Parser));

    /// <summary>
    /// A unary call: one request and one response. The name "TriggerShutdown" has to match the
    /// server registration exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest, global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse> __Method_TriggerShutdown = new grpc::Method<global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest, global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TriggerShutdown",
        __Marshaller_client_v1_TriggerShutdownRequest,
        __Marshaller_client_v1_TriggerShutdownResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // This service sits at index 2 in the shared reflection descriptor; the index must follow
      // the order of the services declared there.
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[2]; }
    }

    /// <summary>Base class for server-side implementations of ShutdownService</summary>
    [grpc::BindServiceMethod(typeof(ShutdownService), "BindService")]
    public abstract class ShutdownServiceBase
    {
      /// <summary>
      /// Trigger a shutdown
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse> TriggerShutdown(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest request, grpc::ServerCallContext context)
      {
        // A server that does not override this replies with an Unimplemented status and an empty
        // message.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ShutdownService</summary>
    public class ShutdownServiceClient : grpc::ClientBase<ShutdownServiceClient>
    {
      /// <summary>Creates a new client for ShutdownService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ShutdownServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ShutdownService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ShutdownServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ShutdownServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ShutdownServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Trigger a shutdown
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse TriggerShutdown(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments become one CallOptions; leaving them null means no extra headers and
        // no deadline.
        return TriggerShutdown(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Trigger a shutdown
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse TriggerShutdown(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest request, grpc::CallOptions options)
      {
        // Blocks the caller until the server answers; an error status is raised as an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_TriggerShutdown, null, options, request);
      }
      /// <summary>
      /// Trigger a shutdown
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse> TriggerShutdownAsync(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TriggerShutdownAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Trigger a shutdown
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse> TriggerShutdownAsync(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest request, grpc::CallOptions options)
      {
        // Returns straight away; the result or error comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_TriggerShutdown, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ShutdownServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Used by ClientBase when it produces a copy of this client with a changed configuration.
        return new ShutdownServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ShutdownServiceBase serviceImpl)
    {
      // A null serviceImpl makes this throw when the method group is taken.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_TriggerShutdown, serviceImpl.TriggerShutdown).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ShutdownServiceBase serviceImpl)
    {
      // A null serviceImpl registers the method without a handler, so binding logic can list the
      // method with no server object present.
      serviceBinder.AddMethod(__Method_TriggerShutdown, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest, global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse>(serviceImpl.TriggerShutdown));
    }

  }
}
#endregion
