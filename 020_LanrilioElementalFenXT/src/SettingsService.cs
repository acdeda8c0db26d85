#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  public static partial class SettingsService
  {
    static readonly string __ServiceName = "client.v1.SettingsService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetHostNameRequest> __Marshaller_client_v1_GetHostNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetHostNameRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetHostNameResponse> __Marshaller_client_v1_GetHostNameResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetHostNameResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetHostNameRequest> __Marshaller_client_v1_SetHostNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetHostNameRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetHostNameResponse> __Marshaller_client_v1_SetHostNameResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetHostNameResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest> __Marshaller_client_v1_GetDeviceNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse> __Marshaller_client_v1_GetDeviceNameResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest> __Marshaller_client_v1_SetDeviceNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse> __Marshaller_client_v1_SetDeviceNameResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest> __Marshaller_client_v1_SetDeviceLocaleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse> __Marshaller_client_v1_SetDeviceLocaleResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest> __Marshaller_client_v1_GetDeviceLocaleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse> __Marshaller_client_v1_GetDeviceLocaleResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest> __Marshaller_client_v1_GetPublicDeviceConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse> __Marshaller_client_v1_GetPublicDeviceConfigResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest> __Marshaller_client_v1_GetDeviceTimeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse> __Marshaller_client_v1_GetDeviceTimeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest> __Marshaller_client_v1_SetDeviceTimeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse> __Marshaller_client_v1_SetDeviceTimeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest> __Marshaller_client_v1_GetDeviceTimezoneRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse> __Marshaller_client_v1_GetDeviceTimezoneResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest> __Marshaller_client_v1_GetAllDateTimeInformationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse> __Marshaller_client_v1_GetAllDateTimeInformationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest> __Marshaller_client_v1_SetDeviceTimezoneRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse> __Marshaller_client_v1_SetDeviceTimezoneResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest> __Marshaller_client_v1_GetSafetySettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse> __Marshaller_client_v1_GetSafetySettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest> __Marshaller_client_v1_SetSafetySettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse> __Marshaller_client_v1_SetSafetySettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetHostNameRequest, global::Lanrilio.Elemental.FenXT.GetHostNameResponse> __Method_GetHostName = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetHostNameRequest, global::Lanrilio.Elemental.FenXT.GetHostNameResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHostName",
        __Marshaller_client_v1_GetHostNameRequest,
        __Marshaller_client_v1_GetHostNameResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetHostNameRequest, global::Lanrilio.Elemental.FenXT.SetHostNameResponse> __Method_SetHostName = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetHostNameRequest, global::Lanrilio.Elemental.FenXT.SetHostNameResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetHostName",
        __Marshaller_client_v1_SetHostNameRequest,
        __Marshaller_client_v1_SetHostNameResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse> __Method_GetDeviceName = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceName",
        __Marshaller_client_v1_GetDeviceNameRequest,
        __Marshaller_client_v1_GetDeviceNameResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse> __Method_SetDeviceName = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDeviceName",
        __Marshaller_client_v1_SetDeviceNameRequest,
        __Marshaller_client_v1_SetDeviceNameResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse> __Method_SetDeviceLocale = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDeviceLocale",
        __Marshaller_client_v1_SetDeviceLocaleRequest,
        __Marshaller_client_v1_SetDeviceLocaleResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse> __Method_GetDeviceLocale = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceLocale",
        __Marshaller_client_v1_GetDeviceLocaleRequest,
        __Marshaller_client_v1_GetDeviceLocaleResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse> __Method_GetPublicDeviceConfig = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPublicDeviceConfig",
        __Marshaller_client_v1_GetPublicDeviceConfigRequest,
        __Marshaller_client_v1_GetPublicDeviceConfigResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse> __Method_GetDeviceTime = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceTime",
        __Marshaller_client_v1_GetDeviceTimeRequest,
        __Marshaller_client_v1_GetDeviceTimeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse> __Method_SetDeviceTime = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDeviceTime",
        __Marshaller_client_v1_SetDeviceTimeRequest,
        __Marshaller_client_v1_SetDeviceTimeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse> __Method_GetDeviceTimezone = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceTimezone",
        __Marshaller_client_v1_GetDeviceTimezoneRequest,
        __Marshaller_client_v1_GetDeviceTimezoneResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest, global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse> __Method_GetAllDateTimeInformation = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest, global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllDateTimeInformation",
        __Marshaller_client_v1_GetAllDateTimeInformationRequest,
        __Marshaller_client_v1_GetAllDateTimeInformationResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse> __Method_SetDeviceTimezone = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDeviceTimezone",
        __Marshaller_client_v1_SetDeviceTimezoneRequest,
        __Marshaller_client_v1_SetDeviceTimezoneResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse> __Method_GetSafetySettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSafetySettings",
        __Marshaller_client_v1_GetSafetySettingsRequest,
        __Marshaller_client_v1_GetSafetySettingsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse> __Method_SetSafetySettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSafetySettings",
        __Marshaller_client_v1_SetSafetySettingsRequest,
        __Marshaller_client_v1_SetSafetySettingsResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Lanrilio.Elemental.FenXT.DeviceServerReflection.Descriptor.Services[5]; }
    }

    /// <summary>Base class for server-side implementations of SettingsService</summary>
    [grpc::BindServiceMethod(typeof(SettingsService), "BindService")]
    public abstract partial class SettingsServiceBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetHostNameResponse> GetHostName(global::Lanrilio.Elemental.FenXT.GetHostNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetHostNameResponse> SetHostName(global::Lanrilio.Elemental.FenXT.SetHostNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse> GetDeviceName(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse> SetDeviceName(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse> SetDeviceLocale(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse> GetDeviceLocale(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse> GetPublicDeviceConfig(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse> GetDeviceTime(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse> SetDeviceTime(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse> GetDeviceTimezone(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse> GetAllDateTimeInformation(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse> SetDeviceTimezone(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse> GetSafetySettings(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse> SetSafetySettings(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for SettingsService</summary>
    public partial class SettingsServiceClient : grpc::ClientBase<SettingsServiceClient>
    {
      /// <summary>Creates a new client for SettingsService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public SettingsServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for SettingsService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public SettingsServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected SettingsServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected SettingsServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// The device host name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetHostNameResponse GetHostName(global::Lanrilio.Elemental.FenXT.GetHostNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHostName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device host name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetHostNameResponse GetHostName(global::Lanrilio.Elemental.FenXT.GetHostNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetHostName, null, options, request);
      }

      /// <summary>
      /// The device host name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetHostNameResponse> GetHostNameAsync(global::Lanrilio.Elemental.FenXT.GetHostNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHostNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device host name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetHostNameResponse> GetHostNameAsync(global::Lanrilio.Elemental.FenXT.GetHostNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetHostName, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetHostNameResponse SetHostName(global::Lanrilio.Elemental.FenXT.SetHostNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetHostName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetHostNameResponse SetHostName(global::Lanrilio.Elemental.FenXT.SetHostNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetHostName, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetHostNameResponse> SetHostNameAsync(global::Lanrilio.Elemental.FenXT.SetHostNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetHostNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetHostNameResponse> SetHostNameAsync(global::Lanrilio.Elemental.FenXT.SetHostNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetHostName, null, options, request);
      }

      /// <summary>
      /// The device name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse GetDeviceName(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse GetDeviceName(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDeviceName, null, options, request);
      }

      /// <summary>
      /// The device name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse> GetDeviceNameAsync(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device name APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse> GetDeviceNameAsync(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDeviceName, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse SetDeviceName(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse SetDeviceName(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetDeviceName, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse> SetDeviceNameAsync(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse> SetDeviceNameAsync(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDeviceName, null, options, request);
      }

      /// <summary>
      /// The device locale APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse SetDeviceLocale(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceLocale(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device locale APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse SetDeviceLocale(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetDeviceLocale, null, options, request);
      }

      /// <summary>
      /// The device locale APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse> SetDeviceLocaleAsync(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceLocaleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device locale APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse> SetDeviceLocaleAsync(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDeviceLocale, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse GetDeviceLocale(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceLocale(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse GetDeviceLocale(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDeviceLocale, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse> GetDeviceLocaleAsync(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceLocaleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse> GetDeviceLocaleAsync(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDeviceLocale, null, options, request);
      }

      /// <summary>
      /// Device Config
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse GetPublicDeviceConfig(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPublicDeviceConfig(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Device Config
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse GetPublicDeviceConfig(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPublicDeviceConfig, null, options, request);
      }

      /// <summary>
      /// Device Config
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse> GetPublicDeviceConfigAsync(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPublicDeviceConfigAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Device Config
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse> GetPublicDeviceConfigAsync(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPublicDeviceConfig, null, options, request);
      }

      /// <summary>
      /// The device time APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse GetDeviceTime(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device time APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse GetDeviceTime(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDeviceTime, null, options, request);
      }

      /// <summary>
      /// The device time APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse> GetDeviceTimeAsync(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device time APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse> GetDeviceTimeAsync(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDeviceTime, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse SetDeviceTime(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse SetDeviceTime(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetDeviceTime, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse> SetDeviceTimeAsync(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse> SetDeviceTimeAsync(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDeviceTime, null, options, request);
      }

      /// <summary>
      /// The device timezone APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse GetDeviceTimezone(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceTimezone(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device timezone APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse GetDeviceTimezone(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDeviceTimezone, null, options, request);
      }

      /// <summary>
      /// The device timezone APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse> GetDeviceTimezoneAsync(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDeviceTimezoneAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// The device timezone APIs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse> GetDeviceTimezoneAsync(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDeviceTimezone, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse GetAllDateTimeInformation(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllDateTimeInformation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse GetAllDateTimeInformation(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAllDateTimeInformation, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse> GetAllDateTimeInformationAsync(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllDateTimeInformationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse> GetAllDateTimeInformationAsync(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAllDateTimeInformation, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse SetDeviceTimezone(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceTimezone(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse SetDeviceTimezone(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetDeviceTimezone, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse> SetDeviceTimezoneAsync(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDeviceTimezoneAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse> SetDeviceTimezoneAsync(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDeviceTimezone, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse GetSafetySettings(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSafetySettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse GetSafetySettings(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetSafetySettings, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse> GetSafetySettingsAsync(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSafetySettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse> GetSafetySettingsAsync(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetSafetySettings, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse SetSafetySettings(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSafetySettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse SetSafetySettings(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetSafetySettings, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse> SetSafetySettingsAsync(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSafetySettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse> SetSafetySettingsAsync(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetSafetySettings, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override SettingsServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new SettingsServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(SettingsServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetHostName, serviceImpl.GetHostName)
          .AddMethod(__Method_SetHostName, serviceImpl.SetHostName)
          .AddMethod(__Method_GetDeviceName, serviceImpl.GetDeviceName)
          .AddMethod(__Method_SetDeviceName, serviceImpl.SetDeviceName)
          .AddMethod(__Method_SetDeviceLocale, serviceImpl.SetDeviceLocale)
          .AddMethod(__Method_GetDeviceLocale, serviceImpl.GetDeviceLocale)
          .AddMethod(__Method_GetPublicDeviceConfig, serviceImpl.GetPublicDeviceConfig)
          .AddMethod(__Method_GetDeviceTime, serviceImpl.GetDeviceTime)
          .AddMethod(__Method_SetDeviceTime, serviceImpl.SetDeviceTime)
          .AddMethod(__Method_GetDeviceTimezone, serviceImpl.GetDeviceTimezone)
          .AddMethod(__Method_GetAllDateTimeInformation, serviceImpl.GetAllDateTimeInformation)
          .AddMethod(__Method_SetDeviceTimezone, serviceImpl.SetDeviceTimezone)
          .AddMethod(__Method_GetSafetySettings, serviceImpl.GetSafetySettings)
          .AddMethod(__Method_SetSafetySettings, serviceImpl.SetSafetySettings).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, SettingsServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetHostName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetHostNameRequest, global::Lanrilio.Elemental.FenXT.GetHostNameResponse>(serviceImpl.GetHostName));
      serviceBinder.AddMethod(__Method_SetHostName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetHostNameRequest, global::Lanrilio.Elemental.FenXT.SetHostNameResponse>(serviceImpl.SetHostName));
      serviceBinder.AddMethod(__Method_GetDeviceName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse>(serviceImpl.GetDeviceName));
      serviceBinder.AddMethod(__Method_SetDeviceName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest, global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse>(serviceImpl.SetDeviceName));
      serviceBinder.AddMethod(__Method_SetDeviceLocale, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse>(serviceImpl.SetDeviceLocale));
      serviceBinder.AddMethod(__Method_GetDeviceLocale, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest, global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse>(serviceImpl.GetDeviceLocale));
      serviceBinder.AddMethod(__Method_GetPublicDeviceConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest, global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse>(serviceImpl.GetPublicDeviceConfig));
      serviceBinder.AddMethod(__Method_GetDeviceTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse>(serviceImpl.GetDeviceTime));
      serviceBinder.AddMethod(__Method_SetDeviceTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse>(serviceImpl.SetDeviceTime));
      serviceBinder.AddMethod(__Method_GetDeviceTimezone, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse>(serviceImpl.GetDeviceTimezone));
      serviceBinder.AddMethod(__Method_GetAllDateTimeInformation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest, global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse>(serviceImpl.GetAllDateTimeInformation));
      serviceBinder.AddMethod(__Method_SetDeviceTimezone, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest, global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse>(serviceImpl.SetDeviceTimezone));
      serviceBinder.AddMethod(__Method_GetSafetySettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse>(serviceImpl.GetSafetySettings));
      serviceBinder.AddMethod(__Method_SetSafetySettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest, global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse>(serviceImpl.SetSafetySettings));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    private static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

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
  }
}
#endregion
