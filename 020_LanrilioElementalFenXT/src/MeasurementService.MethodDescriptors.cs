#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  public static partial class MeasurementService
  {
    /// <summary>
    /// First segment of every call path: each descriptor joins it with its method name, so
    /// UpdateMeasurementSettings travels as
    /// /client.v1.MeasurementService/UpdateMeasurementSettings. The text must match, case included,
    /// the service name the peer registers, or every call fails with an Unimplemented status. It is
    /// declared before all descriptors because static initializers run top to bottom here, and a
    /// descriptor built while this field was still null would make the Method constructor throw.
    /// </summary>
    static readonly string __ServiceName = "client.v1.MeasurementService";

    /// <summary>
    /// Marshallers.Create pairs a serializer with a deserializer. The serializer is the shared
    /// __Helper_SerializeMessage method group, whose type argument the compiler infers from the
    /// marshaller's message type. The deserializer is a lambda that forwards the runtime's
    /// deserialization context together with UpdateMeasurementSettingsRequest.Parser. Passing the
    /// parser is what lets one generic helper build the right concrete message type. The marshaller
    /// is created once, during type initialization, and one instance then serves every call in the
    /// process.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsRequest> __Marshaller_client_v1_UpdateMeasurementSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsRequest.Parser));
    /// <summary>
    /// Response half of the UpdateMeasurementSettings pair. Its type argument must equal the second
    /// generic argument of the UpdateMeasurementSettings descriptor below. The compiler checks that
    /// when the descriptor's initializer is compiled, so a response marshaller of any other type is
    /// rejected before the program ever runs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsResponse> __Marshaller_client_v1_UpdateMeasurementSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsRequest> __Marshaller_client_v1_GetMeasurementSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsResponse> __Marshaller_client_v1_GetMeasurementSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsResponse.Parser));
    /// <summary>
    /// Each marshaller field name is the message name prefixed with client_v1, matching the package
    /// part of __ServiceName. The field name has no run-time role: only the type argument and the
    /// Parser named in the lambda decide how bytes are read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionRequest> __Marshaller_client_v1_PerformMeasurementFlowActionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionResponse> __Marshaller_client_v1_PerformMeasurementFlowActionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionResponse.Parser));
    /// <summary>
    /// Request marshaller of the only streaming call. The client sends exactly one
    /// MeasurementLiveDataRequest per call, so this marshaller runs once per call, like the request
    /// marshallers of the unary calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest> __Marshaller_client_v1_MeasurementLiveDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest.Parser));
    /// <summary>
    /// Runs once per streamed MeasurementLiveDataResponse rather than once per call. Its parsing
    /// work therefore grows with the number of messages the server pushes while a client keeps the
    /// stream open, and it may run zero times if the stream ends without data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse> __Marshaller_client_v1_MeasurementLiveDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest> __Marshaller_client_v1_UpdateMeasurementMetaDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse> __Marshaller_client_v1_UpdateMeasurementMetaDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse.Parser));
    /// <summary>
    /// All marshallers use the context-based overload of Marshallers.Create. The serializer
    /// receives a SerializationContext to write into and the deserializer a DeserializationContext
    /// to read from, instead of plain byte arrays going in and out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest> __Marshaller_client_v1_InitializeDataWorkflowRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse> __Marshaller_client_v1_InitializeDataWorkflowResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest> __Marshaller_client_v1_CreateDataWorkflowRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse> __Marshaller_client_v1_CreateDataWorkflowResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest> __Marshaller_client_v1_UpdateDataWorkflowRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse> __Marshaller_client_v1_UpdateDataWorkflowResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest> __Marshaller_client_v1_DeleteDataWorkflowRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse> __Marshaller_client_v1_DeleteDataWorkflowResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest> __Marshaller_client_v1_GetDataWorkflowRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse> __Marshaller_client_v1_GetDataWorkflowResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest> __Marshaller_client_v1_ListDataWorkflowsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse> __Marshaller_client_v1_ListDataWorkflowsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse.Parser));
    /// <summary>
    /// Every deserializer lambda has the same shape and differs only in the Parser it names. Naming
    /// the Parser of another message type here would make the helper's inferred type differ from
    /// InitializeProfileRequest, so a mismatched Parser fails to compile rather than misreading
    /// bytes at run time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeProfileRequest> __Marshaller_client_v1_InitializeProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeProfileResponse> __Marshaller_client_v1_InitializeProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateProfileRequest> __Marshaller_client_v1_CreateProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateProfileResponse> __Marshaller_client_v1_CreateProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateProfileRequest> __Marshaller_client_v1_UpdateProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateProfileResponse> __Marshaller_client_v1_UpdateProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteProfileRequest> __Marshaller_client_v1_DeleteProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteProfileResponse> __Marshaller_client_v1_DeleteProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetProfileRequest> __Marshaller_client_v1_GetProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetProfileResponse> __Marshaller_client_v1_GetProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListProfilesRequest> __Marshaller_client_v1_ListProfilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListProfilesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListProfilesResponse> __Marshaller_client_v1_ListProfilesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListProfilesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListObjectivesRequest> __Marshaller_client_v1_ListObjectivesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListObjectivesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListObjectivesResponse> __Marshaller_client_v1_ListObjectivesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListObjectivesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupRequest> __Marshaller_client_v1_InitializeMaterialGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupResponse> __Marshaller_client_v1_InitializeMaterialGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupRequest> __Marshaller_client_v1_CreateMaterialGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupResponse> __Marshaller_client_v1_CreateMaterialGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupRequest> __Marshaller_client_v1_UpdateMaterialGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupResponse> __Marshaller_client_v1_UpdateMaterialGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupRequest> __Marshaller_client_v1_DeleteMaterialGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupResponse> __Marshaller_client_v1_DeleteMaterialGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupResponse.Parser));
    /// <summary>
    /// A Marshaller is generic over the message type alone and carries no knowledge of a method or
    /// service. That is why the descriptors below, not these fields, bind each message type to a
    /// call name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialGroupRequest> __Marshaller_client_v1_GetMaterialGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialGroupResponse> __Marshaller_client_v1_GetMaterialGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupsRequest> __Marshaller_client_v1_ListMaterialGroupsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupsResponse> __Marshaller_client_v1_ListMaterialGroupsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsRequest> __Marshaller_client_v1_ListMaterialGroupItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsResponse> __Marshaller_client_v1_ListMaterialGroupItemsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetRequest> __Marshaller_client_v1_InitializeMaterialGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetResponse> __Marshaller_client_v1_InitializeMaterialGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetRequest> __Marshaller_client_v1_CreateMaterialGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetResponse> __Marshaller_client_v1_CreateMaterialGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetRequest> __Marshaller_client_v1_UpdateMaterialGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetResponse> __Marshaller_client_v1_UpdateMaterialGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetRequest> __Marshaller_client_v1_DeleteMaterialGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetResponse> __Marshaller_client_v1_DeleteMaterialGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetRequest> __Marshaller_client_v1_GetMaterialGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetResponse> __Marshaller_client_v1_GetMaterialGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsRequest> __Marshaller_client_v1_ListMaterialGroupSetsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsResponse> __Marshaller_client_v1_ListMaterialGroupSetsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupRequest> __Marshaller_client_v1_InitializeThresholdGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupResponse> __Marshaller_client_v1_InitializeThresholdGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupRequest> __Marshaller_client_v1_CreateThresholdGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupResponse> __Marshaller_client_v1_CreateThresholdGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupRequest> __Marshaller_client_v1_UpdateThresholdGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupResponse> __Marshaller_client_v1_UpdateThresholdGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupRequest> __Marshaller_client_v1_DeleteThresholdGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupResponse> __Marshaller_client_v1_DeleteThresholdGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetThresholdGroupRequest> __Marshaller_client_v1_GetThresholdGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetThresholdGroupRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetThresholdGroupResponse> __Marshaller_client_v1_GetThresholdGroupResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetThresholdGroupResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListThresholdGroupsRequest> __Marshaller_client_v1_ListThresholdGroupsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListThresholdGroupsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListThresholdGroupsResponse> __Marshaller_client_v1_ListThresholdGroupsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListThresholdGroupsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListPeriodicTableRequest> __Marshaller_client_v1_ListPeriodicTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListPeriodicTableRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListPeriodicTableResponse> __Marshaller_client_v1_ListPeriodicTableResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListPeriodicTableResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetRequest> __Marshaller_client_v1_InitializeThresholdGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetResponse> __Marshaller_client_v1_InitializeThresholdGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetRequest> __Marshaller_client_v1_CreateThresholdGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetResponse> __Marshaller_client_v1_CreateThresholdGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetRequest> __Marshaller_client_v1_UpdateThresholdGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetResponse> __Marshaller_client_v1_UpdateThresholdGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetRequest> __Marshaller_client_v1_DeleteThresholdGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetResponse> __Marshaller_client_v1_DeleteThresholdGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetRequest> __Marshaller_client_v1_GetThresholdGroupSetRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetResponse> __Marshaller_client_v1_GetThresholdGroupSetResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsRequest> __Marshaller_client_v1_ListThresholdGroupSetsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsResponse> __Marshaller_client_v1_ListThresholdGroupSetsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialRequest> __Marshaller_client_v1_InitializeMaterialRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.InitializeMaterialResponse> __Marshaller_client_v1_InitializeMaterialResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.InitializeMaterialResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialRequest> __Marshaller_client_v1_CreateMaterialRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.CreateMaterialResponse> __Marshaller_client_v1_CreateMaterialResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.CreateMaterialResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialRequest> __Marshaller_client_v1_UpdateMaterialRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.UpdateMaterialResponse> __Marshaller_client_v1_UpdateMaterialResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.UpdateMaterialResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialRequest> __Marshaller_client_v1_DeleteMaterialRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMaterialResponse> __Marshaller_client_v1_DeleteMaterialResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMaterialResponse.Parser));
    /// <summary>
    /// Plural GetMaterials pair. The next pair down serves the singular GetMaterial. Each lambda
    /// passes its own type's Parser, so neither marshaller can produce the other call's message
    /// type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialsRequest> __Marshaller_client_v1_GetMaterialsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialsResponse> __Marshaller_client_v1_GetMaterialsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialRequest> __Marshaller_client_v1_GetMaterialRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMaterialResponse> __Marshaller_client_v1_GetMaterialResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMaterialResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMeasurementsRequest> __Marshaller_client_v1_ListMeasurementsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMeasurementsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ListMeasurementsResponse> __Marshaller_client_v1_ListMeasurementsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ListMeasurementsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMeasurementRequest> __Marshaller_client_v1_GetMeasurementRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMeasurementRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.GetMeasurementResponse> __Marshaller_client_v1_GetMeasurementResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.GetMeasurementResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMeasurementRequest> __Marshaller_client_v1_DeleteMeasurementRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMeasurementRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.DeleteMeasurementResponse> __Marshaller_client_v1_DeleteMeasurementResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.DeleteMeasurementResponse.Parser));
    /// <summary>
    /// ClearMeasurements request marshaller, in the last pair of the list. It comes after the
    /// Measurement Get and Delete pairs and, like every marshaller, before the first descriptor
    /// that reads it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ClearMeasurementsRequest> __Marshaller_client_v1_ClearMeasurementsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ClearMeasurementsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Lanrilio.Elemental.FenXT.ClearMeasurementsResponse> __Marshaller_client_v1_ClearMeasurementsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Lanrilio.Elemental.FenXT.ClearMeasurementsResponse.Parser));

    /// <summary>
    /// Unary descriptor: one UpdateMeasurementSettingsRequest goes in and one
    /// UpdateMeasurementSettingsResponse comes out. The string argument, not the field name, is
    /// what goes on the wire. Renaming the field changes nothing for peers, while editing the
    /// string breaks calls against a server that keeps the old name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsResponse> __Method_UpdateMeasurementSettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMeasurementSettings",
        __Marshaller_client_v1_UpdateMeasurementSettingsRequest,
        __Marshaller_client_v1_UpdateMeasurementSettingsResponse);

    /// <summary>
    /// Read counterpart of the descriptor above, with its own message types; full path
    /// /client.v1.MeasurementService/GetMeasurementSettings. Both descriptors share __ServiceName,
    /// as do all 54. Changing that one field therefore moves every call here to another service at
    /// once, and a single call cannot be moved by editing it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsResponse> __Method_GetMeasurementSettings = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMeasurementSettings",
        __Marshaller_client_v1_GetMeasurementSettingsRequest,
        __Marshaller_client_v1_GetMeasurementSettingsResponse);

    /// <summary>
    /// Unary like its neighbours. If the Method constructor received a null marshaller here, it
    /// would throw ArgumentNullException. Because this runs inside static initialization, the first
    /// use of MeasurementService would instead see a TypeInitializationException, leaving every
    /// descriptor in the class unusable, not just this one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionRequest, global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionResponse> __Method_PerformMeasurementFlowAction = new grpc::Method<global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionRequest, global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PerformMeasurementFlowAction",
        __Marshaller_client_v1_PerformMeasurementFlowActionRequest,
        __Marshaller_client_v1_PerformMeasurementFlowActionResponse);

    /// <summary>
    /// The only ServerStreaming descriptor among the 54; every other one is Unary. A client sends
    /// one MeasurementLiveDataRequest and then reads a sequence of MeasurementLiveDataResponse
    /// messages until the server ends the stream. If the MethodType here changed without the server
    /// changing too, the two sides would no longer agree on how many replies the call carries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest, global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse> __Method_MeasurementLiveData = new grpc::Method<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest, global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "MeasurementLiveData",
        __Marshaller_client_v1_MeasurementLiveDataRequest,
        __Marshaller_client_v1_MeasurementLiveDataResponse);

    /// <summary>
    /// Unary. Note the casing MetaData in the call name. The string must match the server's
    /// registration letter for letter, and a variant such as UpdateMeasurementMetadata would be a
    /// different method, which the server reports as Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse> __Method_UpdateMeasurementMetaData = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMeasurementMetaData",
        __Marshaller_client_v1_UpdateMeasurementMetaDataRequest,
        __Marshaller_client_v1_UpdateMeasurementMetaDataResponse);

    /// <summary>
    /// First of six DataWorkflow descriptors (Initialize, Create, Update, Delete, Get, List), each
    /// Unary with its own request and response types. Nothing in these descriptors ties the six
    /// together or orders them. They set only names, call type and message types, so any required
    /// sequence between calls is not expressed here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse> __Method_InitializeDataWorkflow = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDataWorkflow",
        __Marshaller_client_v1_InitializeDataWorkflowRequest,
        __Marshaller_client_v1_InitializeDataWorkflowResponse);

    /// <summary>
    /// Unary. Its last two arguments read marshaller fields declared higher up; static initializers
    /// here run in textual order, so those fields are set by the time this line runs. Moving this
    /// declaration above __Marshaller_client_v1_CreateDataWorkflowRequest would hand the
    /// constructor a null and stop the type from initializing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse> __Method_CreateDataWorkflow = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDataWorkflow",
        __Marshaller_client_v1_CreateDataWorkflowRequest,
        __Marshaller_client_v1_CreateDataWorkflowResponse);

    /// <summary>
    /// Unary. A Method instance cannot change after construction. Its type, service name, name and
    /// both marshallers are set in the constructor, and FullName is built there once, here
    /// /client.v1.MeasurementService/UpdateDataWorkflow. The field is also readonly, so neither the
    /// reference nor the descriptor's contents change after type initialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse> __Method_UpdateDataWorkflow = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateDataWorkflow",
        __Marshaller_client_v1_UpdateDataWorkflowRequest,
        __Marshaller_client_v1_UpdateDataWorkflowResponse);

    /// <summary>
    /// Unary. As a static field, the descriptor exists once per process and is shared by every
    /// channel and every concurrent call that uses it. It holds no per-call state, so sharing one
    /// instance does not carry data from one call into another.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse> __Method_DeleteDataWorkflow = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDataWorkflow",
        __Marshaller_client_v1_DeleteDataWorkflowRequest,
        __Marshaller_client_v1_DeleteDataWorkflowResponse);

    /// <summary>
    /// Unary: a call either completes with exactly one GetDataWorkflowResponse or ends with a
    /// non-OK status and no response message. The response marshaller's deserializer runs only in
    /// the first case.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse> __Method_GetDataWorkflow = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDataWorkflow",
        __Marshaller_client_v1_GetDataWorkflowRequest,
        __Marshaller_client_v1_GetDataWorkflowResponse);

    /// <summary>
    /// Unary even though it returns a listing. The whole collection, however large, arrives inside
    /// one ListDataWorkflowsResponse rather than as a stream. Its size is therefore limited by the
    /// maximum receive message size configured on the receiving channel.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest, global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse> __Method_ListDataWorkflows = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest, global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDataWorkflows",
        __Marshaller_client_v1_ListDataWorkflowsRequest,
        __Marshaller_client_v1_ListDataWorkflowsResponse);

    /// <summary>
    /// First of the six Profile descriptors. Deadlines, cancellation and headers are not part of a
    /// descriptor; they travel with each call's options. This one object therefore serves calls
    /// with any deadline, and nothing changed on this line can alter a call's timeout.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeProfileRequest, global::Lanrilio.Elemental.FenXT.InitializeProfileResponse> __Method_InitializeProfile = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeProfileRequest, global::Lanrilio.Elemental.FenXT.InitializeProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeProfile",
        __Marshaller_client_v1_InitializeProfileRequest,
        __Marshaller_client_v1_InitializeProfileResponse);

    /// <summary>
    /// Unary, which pairs it with the unary call entry points of a CallInvoker, blocking or async,
    /// and with a unary handler on the server side. The streaming MeasurementLiveData descriptor
    /// instead pairs with the server-streaming entry points.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateProfileRequest, global::Lanrilio.Elemental.FenXT.CreateProfileResponse> __Method_CreateProfile = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateProfileRequest, global::Lanrilio.Elemental.FenXT.CreateProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateProfile",
        __Marshaller_client_v1_CreateProfileRequest,
        __Marshaller_client_v1_CreateProfileResponse);

    /// <summary>
    /// Unary. On the client, the request marshaller only serializes and the response marshaller
    /// only deserializes. On the server the roles flip, so UpdateProfileRequest.Parser runs on the
    /// server and UpdateProfileResponse.Parser on the client.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateProfileRequest, global::Lanrilio.Elemental.FenXT.UpdateProfileResponse> __Method_UpdateProfile = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateProfileRequest, global::Lanrilio.Elemental.FenXT.UpdateProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateProfile",
        __Marshaller_client_v1_UpdateProfileRequest,
        __Marshaller_client_v1_UpdateProfileResponse);

    /// <summary>
    /// Unary. With no access modifier, these descriptor fields are private, so only code inside
    /// MeasurementService can pass them to the runtime. Outside code cannot name them directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteProfileRequest, global::Lanrilio.Elemental.FenXT.DeleteProfileResponse> __Method_DeleteProfile = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteProfileRequest, global::Lanrilio.Elemental.FenXT.DeleteProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteProfile",
        __Marshaller_client_v1_DeleteProfileRequest,
        __Marshaller_client_v1_DeleteProfileResponse);

    /// <summary>
    /// Unary. The GeneratedCodeAttribute on each field names the tool and passes null for the
    /// version. Analyzers and coverage tools use it to treat the field as tool-produced, and it has
    /// no effect on how calls run.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetProfileRequest, global::Lanrilio.Elemental.FenXT.GetProfileResponse> __Method_GetProfile = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetProfileRequest, global::Lanrilio.Elemental.FenXT.GetProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProfile",
        __Marshaller_client_v1_GetProfileRequest,
        __Marshaller_client_v1_GetProfileResponse);

    /// <summary>
    /// Unary. Each of the 54 name strings here is distinct. If two descriptors shared a name under
    /// the same service, both would reach the same server handler whatever their message types, and
    /// one side would parse the bytes with a Parser meant for another type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListProfilesRequest, global::Lanrilio.Elemental.FenXT.ListProfilesResponse> __Method_ListProfiles = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListProfilesRequest, global::Lanrilio.Elemental.FenXT.ListProfilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListProfiles",
        __Marshaller_client_v1_ListProfilesRequest,
        __Marshaller_client_v1_ListProfilesResponse);

    /// <summary>
    /// Unary, and the only descriptor that mentions Objectives. Unlike the Profile, MaterialGroup
    /// and Threshold families, it has no Initialize, Create, Update, Delete or Get entry, so in
    /// this table objectives can only be listed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListObjectivesRequest, global::Lanrilio.Elemental.FenXT.ListObjectivesResponse> __Method_ListObjectives = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListObjectivesRequest, global::Lanrilio.Elemental.FenXT.ListObjectivesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListObjectives",
        __Marshaller_client_v1_ListObjectivesRequest,
        __Marshaller_client_v1_ListObjectivesResponse);

    /// <summary>
    /// Opens the MaterialGroup family. The Initialize request and response have their own types,
    /// each with its own marshaller pair and Parser. Passing CreateMaterialGroupRequest's
    /// marshaller here would not compile against these generic arguments.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupResponse> __Method_InitializeMaterialGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeMaterialGroup",
        __Marshaller_client_v1_InitializeMaterialGroupRequest,
        __Marshaller_client_v1_InitializeMaterialGroupResponse);

    /// <summary>
    /// Unary. The runtime sends this call on the HTTP/2 path
    /// /client.v1.MeasurementService/CreateMaterialGroup, built from a slash, __ServiceName, a
    /// slash and this name. gRPC servers match that path exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupResponse> __Method_CreateMaterialGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateMaterialGroup",
        __Marshaller_client_v1_CreateMaterialGroupRequest,
        __Marshaller_client_v1_CreateMaterialGroupResponse);

    /// <summary>
    /// Unary. No marshaller is used by more than one descriptor here: every descriptor reads its
    /// own request and response fields. A change to one pair, such as its Parser, affects this call
    /// alone and no other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupResponse> __Method_UpdateMaterialGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMaterialGroup",
        __Marshaller_client_v1_UpdateMaterialGroupRequest,
        __Marshaller_client_v1_UpdateMaterialGroupResponse);

    /// <summary>
    /// Unary. A delete carries a request message like any other call. Which item it targets is
    /// whatever DeleteMaterialGroupRequest holds; the descriptor adds nothing beyond the name and
    /// the two marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupResponse> __Method_DeleteMaterialGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteMaterialGroup",
        __Marshaller_client_v1_DeleteMaterialGroupRequest,
        __Marshaller_client_v1_DeleteMaterialGroupResponse);

    /// <summary>
    /// Unary. Get and List for material groups differ in both name and message types:
    /// GetMaterialGroup returns a GetMaterialGroupResponse, while ListMaterialGroups returns a
    /// ListMaterialGroupsResponse. Choosing the wrong descriptor field for the request a caller
    /// built gives a compile-time type mismatch, not a run-time error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupResponse> __Method_GetMaterialGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMaterialGroup",
        __Marshaller_client_v1_GetMaterialGroupRequest,
        __Marshaller_client_v1_GetMaterialGroupResponse);

    /// <summary>
    /// Unary. Its name differs from ListMaterialGroupItems and ListMaterialGroupSets only by
    /// suffix; all three are separate server methods with separate message types. A name string
    /// copied from one of them to another would send the request to a different handler, which
    /// would parse it as a different message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupsResponse> __Method_ListMaterialGroups = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListMaterialGroups",
        __Marshaller_client_v1_ListMaterialGroupsRequest,
        __Marshaller_client_v1_ListMaterialGroupsResponse);

    /// <summary>
    /// Unary, and the only Items call here. It sits with the MaterialGroup family but has no Get or
    /// Create companion for items, so in this table items are read only through this listing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsResponse> __Method_ListMaterialGroupItems = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListMaterialGroupItems",
        __Marshaller_client_v1_ListMaterialGroupItemsRequest,
        __Marshaller_client_v1_ListMaterialGroupItemsResponse);

    /// <summary>
    /// First of six MaterialGroupSet descriptors. They follow the same Initialize, Create, Update,
    /// Delete, Get, List order used by the DataWorkflow, Profile, MaterialGroup, ThresholdGroup and
    /// ThresholdGroupSet families. That order affects only initialization order here; on the wire
    /// each call stands alone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetResponse> __Method_InitializeMaterialGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeMaterialGroupSet",
        __Marshaller_client_v1_InitializeMaterialGroupSetRequest,
        __Marshaller_client_v1_InitializeMaterialGroupSetResponse);

    /// <summary>
    /// Unary. The descriptor is built during type initialization, which creates all 108 marshallers
    /// and 54 descriptors in one pass before the class is first used. Later calls reuse those
    /// objects rather than building new descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetResponse> __Method_CreateMaterialGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateMaterialGroupSet",
        __Marshaller_client_v1_CreateMaterialGroupSetRequest,
        __Marshaller_client_v1_CreateMaterialGroupSetResponse);

    /// <summary>
    /// Unary. The call's shape comes only from the MethodType argument, not from the message types:
    /// the same request and response types could be paired with a streaming type. The enum value on
    /// this line is therefore the sole statement of how many messages each side sends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetResponse> __Method_UpdateMaterialGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMaterialGroupSet",
        __Marshaller_client_v1_UpdateMaterialGroupSetRequest,
        __Marshaller_client_v1_UpdateMaterialGroupSetResponse);

    /// <summary>
    /// Unary. The name argument is a plain literal with no slashes and no service prefix, because
    /// the Method constructor adds both. Writing the full path here would double the prefix, and no
    /// server method would match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetResponse> __Method_DeleteMaterialGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteMaterialGroupSet",
        __Marshaller_client_v1_DeleteMaterialGroupSetRequest,
        __Marshaller_client_v1_DeleteMaterialGroupSetResponse);

    /// <summary>
    /// Unary. A server that does not register GetMaterialGroupSet answers calls on this descriptor
    /// with an Unimplemented status. The descriptor cannot detect that in advance, since it holds
    /// no connection and is never checked against the peer before a call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetResponse> __Method_GetMaterialGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMaterialGroupSet",
        __Marshaller_client_v1_GetMaterialGroupSetRequest,
        __Marshaller_client_v1_GetMaterialGroupSetResponse);

    /// <summary>
    /// Unary. The name is plural, ListMaterialGroupSets, while the Get call above is singular. The
    /// trailing s is part of the wire name, so dropping it would target a method this service does
    /// not describe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsResponse> __Method_ListMaterialGroupSets = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListMaterialGroupSets",
        __Marshaller_client_v1_ListMaterialGroupSetsRequest,
        __Marshaller_client_v1_ListMaterialGroupSetsResponse);

    /// <summary>
    /// Opens the ThresholdGroup family. Like every descriptor here, it is plain data: building it
    /// sends nothing and contacts no server, so type initialization succeeds even when no channel
    /// is open.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupResponse> __Method_InitializeThresholdGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeThresholdGroup",
        __Marshaller_client_v1_InitializeThresholdGroupRequest,
        __Marshaller_client_v1_InitializeThresholdGroupResponse);

    /// <summary>
    /// Unary. The request travels as one length-prefixed gRPC message whose bytes the request
    /// marshaller decides. The descriptor only chooses which marshaller runs, so a change to
    /// CreateThresholdGroupRequest's fields alters those bytes without touching this line.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupResponse> __Method_CreateThresholdGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateThresholdGroup",
        __Marshaller_client_v1_CreateThresholdGroupRequest,
        __Marshaller_client_v1_CreateThresholdGroupResponse);

    /// <summary>
    /// Unary. UpdateThresholdGroup and UpdateThresholdGroupSet differ only by the Set suffix. The
    /// compiler keeps their message types apart through the generic arguments, but nothing checks
    /// the name strings before a call reaches the server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupResponse> __Method_UpdateThresholdGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateThresholdGroup",
        __Marshaller_client_v1_UpdateThresholdGroupRequest,
        __Marshaller_client_v1_UpdateThresholdGroupResponse);

    /// <summary>
    /// Unary. If a caller cancels or its deadline passes, the call ends with a Cancelled or
    /// DeadlineExceeded status and no DeleteThresholdGroupResponse. Whether the server had already
    /// acted is not visible through this descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupResponse> __Method_DeleteThresholdGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteThresholdGroup",
        __Marshaller_client_v1_DeleteThresholdGroupRequest,
        __Marshaller_client_v1_DeleteThresholdGroupResponse);

    /// <summary>
    /// Unary. Response headers and trailers come back alongside the single
    /// GetThresholdGroupResponse, but its marshaller never sees them; it reads only the message
    /// bytes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupResponse> __Method_GetThresholdGroup = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetThresholdGroup",
        __Marshaller_client_v1_GetThresholdGroupRequest,
        __Marshaller_client_v1_GetThresholdGroupResponse);

    /// <summary>
    /// Unary, and the last ThresholdGroup call. ListPeriodicTable, which follows, belongs to no
    /// family and sits between ThresholdGroup and ThresholdGroupSet only in source order. That
    /// position carries no meaning on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListThresholdGroupsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupsResponse> __Method_ListThresholdGroups = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListThresholdGroupsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListThresholdGroups",
        __Marshaller_client_v1_ListThresholdGroupsRequest,
        __Marshaller_client_v1_ListThresholdGroupsResponse);

    /// <summary>
    /// Unary with a ListPeriodicTableRequest. Like the other List calls, the full result returns in
    /// one ListPeriodicTableResponse, so a client reads it only after the server has produced all
    /// of it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListPeriodicTableRequest, global::Lanrilio.Elemental.FenXT.ListPeriodicTableResponse> __Method_ListPeriodicTable = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListPeriodicTableRequest, global::Lanrilio.Elemental.FenXT.ListPeriodicTableResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPeriodicTable",
        __Marshaller_client_v1_ListPeriodicTableRequest,
        __Marshaller_client_v1_ListPeriodicTableResponse);

    /// <summary>
    /// Opens the ThresholdGroupSet family. There are seven Initialize calls: DataWorkflow, Profile,
    /// MaterialGroup, MaterialGroupSet, ThresholdGroup, ThresholdGroupSet and Material. They share
    /// a naming pattern but no type or marshaller, so each can change on its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetResponse> __Method_InitializeThresholdGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeThresholdGroupSet",
        __Marshaller_client_v1_InitializeThresholdGroupSetRequest,
        __Marshaller_client_v1_InitializeThresholdGroupSetResponse);

    /// <summary>
    /// Unary. Static readonly forbids reassignment outside type initialization, so no code can swap
    /// in a descriptor with another name or marshaller at run time. Changing a call's shape means
    /// changing this initializer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetResponse> __Method_CreateThresholdGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateThresholdGroupSet",
        __Marshaller_client_v1_CreateThresholdGroupSetRequest,
        __Marshaller_client_v1_CreateThresholdGroupSetResponse);

    /// <summary>
    /// Unary. Like every gRPC call, it goes out as an HTTP/2 POST whatever its name says. The
    /// Update, Get and Delete prefixes carry no HTTP verb meaning; only the server's handling of
    /// the name gives them one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetResponse> __Method_UpdateThresholdGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateThresholdGroupSet",
        __Marshaller_client_v1_UpdateThresholdGroupSetRequest,
        __Marshaller_client_v1_UpdateThresholdGroupSetResponse);

    /// <summary>
    /// Unary. Descriptors never read one another: each reads only __ServiceName and its two
    /// marshallers. Reordering descriptor fields among themselves therefore changes nothing, as
    /// long as all of them stay below the marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetResponse> __Method_DeleteThresholdGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteThresholdGroupSet",
        __Marshaller_client_v1_DeleteThresholdGroupSetRequest,
        __Marshaller_client_v1_DeleteThresholdGroupSetResponse);

    /// <summary>
    /// Unary. Compression, when enabled on a channel or call, wraps the bytes the marshaller
    /// produces. The marshaller itself always writes and reads uncompressed message bytes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetResponse> __Method_GetThresholdGroupSet = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetThresholdGroupSet",
        __Marshaller_client_v1_GetThresholdGroupSetRequest,
        __Marshaller_client_v1_GetThresholdGroupSetResponse);

    /// <summary>
    /// Unary, and the last ThresholdGroupSet call. The Material family that follows uses
    /// GetMaterials rather than a List prefix for its collection call, so naming alone does not
    /// tell which calls return collections.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsResponse> __Method_ListThresholdGroupSets = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListThresholdGroupSets",
        __Marshaller_client_v1_ListThresholdGroupSetsRequest,
        __Marshaller_client_v1_ListThresholdGroupSetsResponse);

    /// <summary>
    /// Opens the Material family. Material, MaterialGroup and MaterialGroupSet are three separate
    /// families with nested names. InitializeMaterial and InitializeMaterialGroup differ only by
    /// the Group suffix, and their message types differ in the same way.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialResponse> __Method_InitializeMaterial = new grpc::Method<global::Lanrilio.Elemental.FenXT.InitializeMaterialRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeMaterial",
        __Marshaller_client_v1_InitializeMaterialRequest,
        __Marshaller_client_v1_InitializeMaterialResponse);

    /// <summary>
    /// Unary; full path /client.v1.MeasurementService/CreateMaterial. Prefix matching plays no
    /// part: a server handler registered for CreateMaterialGroup does not answer this path, nor the
    /// reverse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialResponse> __Method_CreateMaterial = new grpc::Method<global::Lanrilio.Elemental.FenXT.CreateMaterialRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateMaterial",
        __Marshaller_client_v1_CreateMaterialRequest,
        __Marshaller_client_v1_CreateMaterialResponse);

    /// <summary>
    /// Unary. A server-side failure arrives as a status code with no UpdateMaterialResponse, so the
    /// response marshaller is skipped on that path. In Grpc.Core, callers see such a status as an
    /// RpcException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialResponse> __Method_UpdateMaterial = new grpc::Method<global::Lanrilio.Elemental.FenXT.UpdateMaterialRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateMaterial",
        __Marshaller_client_v1_UpdateMaterialRequest,
        __Marshaller_client_v1_UpdateMaterialResponse);

    /// <summary>
    /// Unary. Its marshaller pair sits at the matching place in the marshaller list, after Update
    /// and before GetMaterials, so the two lists stay parallel. The runtime does not rely on that
    /// match; initialization relies only on every marshaller sitting above every descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialResponse> __Method_DeleteMaterial = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMaterialRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteMaterial",
        __Marshaller_client_v1_DeleteMaterialRequest,
        __Marshaller_client_v1_DeleteMaterialResponse);

    /// <summary>
    /// Unary, returning one GetMaterialsResponse. Its name differs from GetMaterial below by a
    /// single trailing s, and both are real methods with different message types. A name string
    /// edited by one letter would still resolve on the server, but to the other call, which would
    /// then parse bytes meant for a different type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialsRequest, global::Lanrilio.Elemental.FenXT.GetMaterialsResponse> __Method_GetMaterials = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialsRequest, global::Lanrilio.Elemental.FenXT.GetMaterialsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMaterials",
        __Marshaller_client_v1_GetMaterialsRequest,
        __Marshaller_client_v1_GetMaterialsResponse);

    /// <summary>
    /// Unary; the singular companion of GetMaterials. Protobuf parsing tolerates unknown and
    /// missing fields, so bytes of one message type read as another often succeed with wrong or
    /// default values rather than failing. That is why the name-to-type pairing on these two lines
    /// matters.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialRequest, global::Lanrilio.Elemental.FenXT.GetMaterialResponse> __Method_GetMaterial = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMaterialRequest, global::Lanrilio.Elemental.FenXT.GetMaterialResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMaterial",
        __Marshaller_client_v1_GetMaterialRequest,
        __Marshaller_client_v1_GetMaterialResponse);

    /// <summary>
    /// Unary. Starts the Measurement group near the end of the list. It is kept apart from the
    /// settings, flow action, live data and metadata calls at the top, though all share the same
    /// service name and so the same path prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ListMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ListMeasurementsResponse> __Method_ListMeasurements = new grpc::Method<global::Lanrilio.Elemental.FenXT.ListMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ListMeasurementsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListMeasurements",
        __Marshaller_client_v1_ListMeasurementsRequest,
        __Marshaller_client_v1_ListMeasurementsResponse);

    /// <summary>
    /// Unary; full path /client.v1.MeasurementService/GetMeasurement. Unlike MeasurementLiveData,
    /// which streams, this returns a single GetMeasurementResponse. A client wanting one result and
    /// a client following live values therefore use different descriptors and different message
    /// types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.GetMeasurementRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementResponse> __Method_GetMeasurement = new grpc::Method<global::Lanrilio.Elemental.FenXT.GetMeasurementRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMeasurement",
        __Marshaller_client_v1_GetMeasurementRequest,
        __Marshaller_client_v1_GetMeasurementResponse);

    /// <summary>
    /// Unary, singular: one DeleteMeasurementRequest per call. ClearMeasurements below is a
    /// separate method with its own request type, so deleting many measurements through this
    /// descriptor takes one call each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMeasurementRequest, global::Lanrilio.Elemental.FenXT.DeleteMeasurementResponse> __Method_DeleteMeasurement = new grpc::Method<global::Lanrilio.Elemental.FenXT.DeleteMeasurementRequest, global::Lanrilio.Elemental.FenXT.DeleteMeasurementResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteMeasurement",
        __Marshaller_client_v1_DeleteMeasurementRequest,
        __Marshaller_client_v1_DeleteMeasurementResponse);

    /// <summary>
    /// Last descriptor and last static initializer here; once it runs, all 54 descriptors are
    /// built. A new call added to this class needs its two marshallers placed among the marshaller
    /// fields above the first descriptor, and its own descriptor after them, so that initialization
    /// reads non-null values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Lanrilio.Elemental.FenXT.ClearMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ClearMeasurementsResponse> __Method_ClearMeasurements = new grpc::Method<global::Lanrilio.Elemental.FenXT.ClearMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ClearMeasurementsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearMeasurements",
        __Marshaller_client_v1_ClearMeasurementsRequest,
        __Marshaller_client_v1_ClearMeasurementsResponse);
  }
}
#endregion
