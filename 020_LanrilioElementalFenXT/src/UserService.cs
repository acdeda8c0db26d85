using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// User Service
  /// </summary>
  public static class UserService
  {
    static readonly string __ServiceName = "client.v1.UserService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeUserRequest> __Marshaller_client_v1_InitializeUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeUserRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeUserResponse> __Marshaller_client_v1_InitializeUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeUserResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateUserRequest> __Marshaller_client_v1_CreateUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateUserRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateUserResponse> __Marshaller_client_v1_CreateUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateUserResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateUserRequest> __Marshaller_client_v1_UpdateUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateUserRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateUserResponse> __Marshaller_client_v1_UpdateUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateUserResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteUserRequest> __Marshaller_client_v1_DeleteUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteUserRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteUserResponse> __Marshaller_client_v1_DeleteUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteUserResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetUserRequest> __Marshaller_client_v1_GetUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetUserRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetUserResponse> __Marshaller_client_v1_GetUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetUserResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListUsersRequest> __Marshaller_client_v1_ListUsersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListUsersRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListUsersResponse> __Marshaller_client_v1_ListUsersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListUsersResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest> __Marshaller_client_v1_GetAvailableUserOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse> __Marshaller_client_v1_GetAvailableUserOptionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest> __Marshaller_client_v1_GetMyUserSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse> __Marshaller_client_v1_GetMyUserSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest> __Marshaller_client_v1_UpdateMyUserSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse> __Marshaller_client_v1_UpdateMyUserSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListRolesRequest> __Marshaller_client_v1_ListRolesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListRolesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListRolesResponse> __Marshaller_client_v1_ListRolesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListRolesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteRoleRequest> __Marshaller_client_v1_DeleteRoleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteRoleRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteRoleResponse> __Marshaller_client_v1_DeleteRoleResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteRoleResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeUserRequest, global::Lanrilio.Elemental.FenXT.InitializeUserResponse> __Method_InitializeUser = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeUserRequest, global::Lanrilio.Elemental.FenXT.InitializeUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeUser",
        __Marshaller_client_v1_InitializeUserRequest,
        __Marshaller_client_v1_InitializeUserResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateUserRequest, global::Lanrilio.Elemental.FenXT.CreateUserResponse> __Method_CreateUser = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateUserRequest, global::Lanrilio.Elemental.FenXT.CreateUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateUser",
        __Marshaller_client_v1_CreateUserRequest,
        __Marshaller_client_v1_CreateUserResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateUserRequest, global::Lanrilio.Elemental.FenXT.UpdateUserResponse> __Method_UpdateUser = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateUserRequest, global::Lanrilio.Elemental.FenXT.UpdateUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateUser",
        __Marshaller_client_v1_UpdateUserRequest,
        __Marshaller_client_v1_UpdateUserResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteUserRequest, global::Lanrilio.Elemental.FenXT.DeleteUserResponse> __Method_DeleteUser = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteUserRequest, global::Lanrilio.Elemental.FenXT.DeleteUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteUser",
        __Marshaller_client_v1_DeleteUserRequest,
        __Marshaller_client_v1_DeleteUserResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetUserRequest, global::Lanrilio.Elemental.FenXT.GetUserResponse> __Method_GetUser = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetUserRequest, global::Lanrilio.Elemental.FenXT.GetUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetUser",
        __Marshaller_client_v1_GetUserRequest,
        __Marshaller_client_v1_GetUserResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListUsersRequest, global::Lanrilio.Elemental.FenXT.ListUsersResponse> __Method_ListUsers = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListUsersRequest, global::Lanrilio.Elemental.FenXT.ListUsersResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListUsers",
        __Marshaller_client_v1_ListUsersRequest,
        __Marshaller_client_v1_ListUsersResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest, global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse> __Method_GetAvailableUserOptions = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest, global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAvailableUserOptions",
        __Marshaller_client_v1_GetAvailableUserOptionsRequest,
        __Marshaller_client_v1_GetAvailableUserOptionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse> __Method_GetMyUserSettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMyUserSettings",
        __Marshaller_client_v1_GetMyUserSettingsRequest,
        __Marshaller_client_v1_GetMyUserSettingsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse> __Method_UpdateMyUserSettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMyUserSettings",
        __Marshaller_client_v1_UpdateMyUserSettingsRequest,
        __Marshaller_client_v1_UpdateMyUserSettingsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListRolesRequest, global::Lanrilio.Elemental.FenXT.ListRolesResponse> __Method_ListRoles = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListRolesRequest, global::Lanrilio.Elemental.FenXT.ListRolesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListRoles",
        __Marshaller_client_v1_ListRolesRequest,
        __Marshaller_client_v1_ListRolesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteRoleRequest, global::Lanrilio.Elemental.FenXT.DeleteRoleResponse> __Method_DeleteRole = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteRoleRequest, global::Lanrilio.Elemental.FenXT.DeleteRoleResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteRole",
        __Marshaller_client_v1_DeleteRoleRequest,
        __Marshaller_client_v1_DeleteRoleResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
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
    private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Descriptor for this service.</summary>
    public static pbr::ServiceDescriptor Descriptor
    {
      get { return global::Lanrilio.Elemental.FenXT.AuthServerReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of UserService</summary>
    [grpc::BindServiceMethod(typeof(UserService), "BindService")]
    public abstract class UserServiceBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.InitializeUserResponse> InitializeUser(global::Lanrilio.Elemental.FenXT.InitializeUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.CreateUserResponse> CreateUser(global::Lanrilio.Elemental.FenXT.CreateUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.UpdateUserResponse> UpdateUser(global::Lanrilio.Elemental.FenXT.UpdateUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.DeleteUserResponse> DeleteUser(global::Lanrilio.Elemental.FenXT.DeleteUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetUserResponse> GetUser(global::Lanrilio.Elemental.FenXT.GetUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.ListUsersResponse> ListUsers(global::Lanrilio.Elemental.FenXT.ListUsersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse> GetAvailableUserOptions(global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse> GetMyUserSettings(global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse> UpdateMyUserSettings(global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.ListRolesResponse> ListRoles(global::Lanrilio.Elemental.FenXT.ListRolesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.DeleteRoleResponse> DeleteRole(global::Lanrilio.Elemental.FenXT.DeleteRoleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for UserService</summary>
    public class UserServiceClient : grpc::ClientBase<UserServiceClient>
    {
      /// <summary>Creates a new client for UserService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public UserServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for UserService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public UserServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected UserServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected UserServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeUserResponse InitializeUser(global::Lanrilio.Elemental.FenXT.InitializeUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeUserResponse InitializeUser(global::Lanrilio.Elemental.FenXT.InitializeUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeUser, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeUserResponse> InitializeUserAsync(global::Lanrilio.Elemental.FenXT.InitializeUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeUserResponse> InitializeUserAsync(global::Lanrilio.Elemental.FenXT.InitializeUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeUser, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateUserResponse CreateUser(global::Lanrilio.Elemental.FenXT.CreateUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateUserResponse CreateUser(global::Lanrilio.Elemental.FenXT.CreateUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateUser, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateUserResponse> CreateUserAsync(global::Lanrilio.Elemental.FenXT.CreateUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateUserResponse> CreateUserAsync(global::Lanrilio.Elemental.FenXT.CreateUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateUser, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateUserResponse UpdateUser(global::Lanrilio.Elemental.FenXT.UpdateUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateUserResponse UpdateUser(global::Lanrilio.Elemental.FenXT.UpdateUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateUser, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateUserResponse> UpdateUserAsync(global::Lanrilio.Elemental.FenXT.UpdateUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateUserResponse> UpdateUserAsync(global::Lanrilio.Elemental.FenXT.UpdateUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateUser, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteUserResponse DeleteUser(global::Lanrilio.Elemental.FenXT.DeleteUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteUserResponse DeleteUser(global::Lanrilio.Elemental.FenXT.DeleteUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteUser, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteUserResponse> DeleteUserAsync(global::Lanrilio.Elemental.FenXT.DeleteUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteUserResponse> DeleteUserAsync(global::Lanrilio.Elemental.FenXT.DeleteUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteUser, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetUserResponse GetUser(global::Lanrilio.Elemental.FenXT.GetUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetUserResponse GetUser(global::Lanrilio.Elemental.FenXT.GetUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetUser, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetUserResponse> GetUserAsync(global::Lanrilio.Elemental.FenXT.GetUserRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetUserResponse> GetUserAsync(global::Lanrilio.Elemental.FenXT.GetUserRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetUser, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListUsersResponse ListUsers(global::Lanrilio.Elemental.FenXT.ListUsersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListUsers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListUsersResponse ListUsers(global::Lanrilio.Elemental.FenXT.ListUsersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListUsers, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListUsersResponse> ListUsersAsync(global::Lanrilio.Elemental.FenXT.ListUsersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListUsersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListUsersResponse> ListUsersAsync(global::Lanrilio.Elemental.FenXT.ListUsersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListUsers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse GetAvailableUserOptions(global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAvailableUserOptions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse GetAvailableUserOptions(global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAvailableUserOptions, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse> GetAvailableUserOptionsAsync(global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAvailableUserOptionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse> GetAvailableUserOptionsAsync(global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAvailableUserOptions, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse GetMyUserSettings(global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMyUserSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse GetMyUserSettings(global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMyUserSettings, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse> GetMyUserSettingsAsync(global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMyUserSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse> GetMyUserSettingsAsync(global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMyUserSettings, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse UpdateMyUserSettings(global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateMyUserSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse UpdateMyUserSettings(global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateMyUserSettings, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse> UpdateMyUserSettingsAsync(global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateMyUserSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse> UpdateMyUserSettingsAsync(global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateMyUserSettings, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListRolesResponse ListRoles(global::Lanrilio.Elemental.FenXT.ListRolesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListRoles(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListRolesResponse ListRoles(global::Lanrilio.Elemental.FenXT.ListRolesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListRoles, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListRolesResponse> ListRolesAsync(global::Lanrilio.Elemental.FenXT.ListRolesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListRolesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListRolesResponse> ListRolesAsync(global::Lanrilio.Elemental.FenXT.ListRolesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListRoles, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteRoleResponse DeleteRole(global::Lanrilio.Elemental.FenXT.DeleteRoleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteRole(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteRoleResponse DeleteRole(global::Lanrilio.Elemental.FenXT.DeleteRoleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteRole, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteRoleResponse> DeleteRoleAsync(global::Lanrilio.Elemental.FenXT.DeleteRoleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteRoleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteRoleResponse> DeleteRoleAsync(global::Lanrilio.Elemental.FenXT.DeleteRoleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteRole, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override UserServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new UserServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(UserServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitializeUser, serviceImpl.InitializeUser)
          .AddMethod(__Method_CreateUser, serviceImpl.CreateUser)
          .AddMethod(__Method_UpdateUser, serviceImpl.UpdateUser)
          .AddMethod(__Method_DeleteUser, serviceImpl.DeleteUser)
          .AddMethod(__Method_GetUser, serviceImpl.GetUser)
          .AddMethod(__Method_ListUsers, serviceImpl.ListUsers)
          .AddMethod(__Method_GetAvailableUserOptions, serviceImpl.GetAvailableUserOptions)
          .AddMethod(__Method_GetMyUserSettings, serviceImpl.GetMyUserSettings)
          .AddMethod(__Method_UpdateMyUserSettings, serviceImpl.UpdateMyUserSettings)
          .AddMethod(__Method_ListRoles, serviceImpl.ListRoles)
          .AddMethod(__Method_DeleteRole, serviceImpl.DeleteRole).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, UserServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_InitializeUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeUserRequest, global::Lanrilio.Elemental.FenXT.InitializeUserResponse>(serviceImpl.InitializeUser));
      serviceBinder.AddMethod(__Method_CreateUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateUserRequest, global::Lanrilio.Elemental.FenXT.CreateUserResponse>(serviceImpl.CreateUser));
      serviceBinder.AddMethod(__Method_UpdateUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateUserRequest, global::Lanrilio.Elemental.FenXT.UpdateUserResponse>(serviceImpl.UpdateUser));
      serviceBinder.AddMethod(__Method_DeleteUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteUserRequest, global::Lanrilio.Elemental.FenXT.DeleteUserResponse>(serviceImpl.DeleteUser));
      serviceBinder.AddMethod(__Method_GetUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetUserRequest, global::Lanrilio.Elemental.FenXT.GetUserResponse>(serviceImpl.GetUser));
      serviceBinder.AddMethod(__Method_ListUsers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListUsersRequest, global::Lanrilio.Elemental.FenXT.ListUsersResponse>(serviceImpl.ListUsers));
      serviceBinder.AddMethod(__Method_GetAvailableUserOptions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsRequest, global::Lanrilio.Elemental.FenXT.GetAvailableUserOptionsResponse>(serviceImpl.GetAvailableUserOptions));
      serviceBinder.AddMethod(__Method_GetMyUserSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMyUserSettingsResponse>(serviceImpl.GetMyUserSettings));
      serviceBinder.AddMethod(__Method_UpdateMyUserSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMyUserSettingsResponse>(serviceImpl.UpdateMyUserSettings));
      serviceBinder.AddMethod(__Method_ListRoles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListRolesRequest, global::Lanrilio.Elemental.FenXT.ListRolesResponse>(serviceImpl.ListRoles));
      serviceBinder.AddMethod(__Method_DeleteRole, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteRoleRequest, global::Lanrilio.Elemental.FenXT.DeleteRoleResponse>(serviceImpl.DeleteRole));
    }

  }
}
#endregion
