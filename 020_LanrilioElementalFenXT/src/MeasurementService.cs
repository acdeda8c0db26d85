#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  public static partial class MeasurementService
  {
    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MeasurementServiceBase serviceImpl)
    {
      // The null test has to come before the delegate is built, because creating a delegate from a
      // method on a null instance throws. Without the test, binding with no implementation would
      // fail on this first call. A null serviceBinder fails here too, since nothing earlier checks
      // it. The delegate is bound to the serviceImpl object passed in, so swapping that object out
      // later does not change what this registration calls.
      serviceBinder.AddMethod(__Method_UpdateMeasurementSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementSettingsResponse>(serviceImpl.UpdateMeasurementSettings));
      // AddMethod takes the descriptor and the handler with one pair of type parameters. The
      // request and response types named in UnaryServerMethod must therefore match those of
      // __Method_GetMeasurementSettings. Changing a message type in only one of the two places
      // stops this line from compiling.
      serviceBinder.AddMethod(__Method_GetMeasurementSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementSettingsResponse>(serviceImpl.GetMeasurementSettings));
      // A unary handler receives the request and a ServerCallContext and returns a task of the
      // response. For a PerformMeasurementFlowAction call, the binder routes the request here,
      // serviceImpl.PerformMeasurementFlowAction(request, context) runs, and the one
      // PerformMeasurementFlowActionResponse its task yields is sent back.
      serviceBinder.AddMethod(__Method_PerformMeasurementFlowAction, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionRequest, global::Lanrilio.Elemental.FenXT.PerformMeasurementFlowActionResponse>(serviceImpl.PerformMeasurementFlowAction));
      // This is the only server-streaming registration in the method. Its handler gets the
      // request, an IServerStreamWriter for responses and the call context, and it returns a plain
      // Task rather than a response. Any number of MeasurementLiveDataResponse messages, zero
      // included, can be written before that task completes and the stream ends. Its handler must
      // keep the three-argument streaming signature; a unary one would not fit
      // ServerStreamingServerMethod.
      serviceBinder.AddMethod(__Method_MeasurementLiveData, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest, global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse>(serviceImpl.MeasurementLiveData));
      // From here to the end every registration is unary again, and only the descriptor, the
      // message pair and the handler change from call to call.
      serviceBinder.AddMethod(__Method_UpdateMeasurementMetaData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest, global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse>(serviceImpl.UpdateMeasurementMetaData));
      // This call starts a block of six data workflow RPCs: Initialize, Create, Update, Delete,
      // Get and List. The same six verbs recur below for profiles, material groups, material group
      // sets, threshold groups and threshold group sets. Each verb has its own request and
      // response types, so pairing a descriptor with the wrong verb's handler does not compile.
      serviceBinder.AddMethod(__Method_InitializeDataWorkflow, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse>(serviceImpl.InitializeDataWorkflow));
      serviceBinder.AddMethod(__Method_CreateDataWorkflow, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse>(serviceImpl.CreateDataWorkflow));
      serviceBinder.AddMethod(__Method_UpdateDataWorkflow, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse>(serviceImpl.UpdateDataWorkflow));
      serviceBinder.AddMethod(__Method_DeleteDataWorkflow, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse>(serviceImpl.DeleteDataWorkflow));
      serviceBinder.AddMethod(__Method_GetDataWorkflow, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest, global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse>(serviceImpl.GetDataWorkflow));
      // ListDataWorkflows has its own message pair, separate from GetDataWorkflow, so list and
      // single-item lookups are handled by different methods on serviceImpl.
      serviceBinder.AddMethod(__Method_ListDataWorkflows, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest, global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse>(serviceImpl.ListDataWorkflows));
      // This call starts the profile block, which follows the same six-verb pattern as data
      // workflows.
      serviceBinder.AddMethod(__Method_InitializeProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeProfileRequest, global::Lanrilio.Elemental.FenXT.InitializeProfileResponse>(serviceImpl.InitializeProfile));
      serviceBinder.AddMethod(__Method_CreateProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateProfileRequest, global::Lanrilio.Elemental.FenXT.CreateProfileResponse>(serviceImpl.CreateProfile));
      serviceBinder.AddMethod(__Method_UpdateProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateProfileRequest, global::Lanrilio.Elemental.FenXT.UpdateProfileResponse>(serviceImpl.UpdateProfile));
      serviceBinder.AddMethod(__Method_DeleteProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteProfileRequest, global::Lanrilio.Elemental.FenXT.DeleteProfileResponse>(serviceImpl.DeleteProfile));
      serviceBinder.AddMethod(__Method_GetProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetProfileRequest, global::Lanrilio.Elemental.FenXT.GetProfileResponse>(serviceImpl.GetProfile));
      serviceBinder.AddMethod(__Method_ListProfiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListProfilesRequest, global::Lanrilio.Elemental.FenXT.ListProfilesResponse>(serviceImpl.ListProfiles));
      // ListObjectives sits after the profile block but is a stand-alone RPC with its own
      // ListObjectivesRequest and ListObjectivesResponse pair.
      serviceBinder.AddMethod(__Method_ListObjectives, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListObjectivesRequest, global::Lanrilio.Elemental.FenXT.ListObjectivesResponse>(serviceImpl.ListObjectives));
      // This call starts the material group block with the same six verbs.
      serviceBinder.AddMethod(__Method_InitializeMaterialGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupResponse>(serviceImpl.InitializeMaterialGroup));
      serviceBinder.AddMethod(__Method_CreateMaterialGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupResponse>(serviceImpl.CreateMaterialGroup));
      serviceBinder.AddMethod(__Method_UpdateMaterialGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupResponse>(serviceImpl.UpdateMaterialGroup));
      serviceBinder.AddMethod(__Method_DeleteMaterialGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupResponse>(serviceImpl.DeleteMaterialGroup));
      serviceBinder.AddMethod(__Method_GetMaterialGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMaterialGroupRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupResponse>(serviceImpl.GetMaterialGroup));
      serviceBinder.AddMethod(__Method_ListMaterialGroups, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListMaterialGroupsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupsResponse>(serviceImpl.ListMaterialGroups));
      // ListMaterialGroupItems is registered apart from ListMaterialGroups, with different message
      // types, so its handler is a separate method on serviceImpl.
      serviceBinder.AddMethod(__Method_ListMaterialGroupItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupItemsResponse>(serviceImpl.ListMaterialGroupItems));
      // This call starts the material group set block, again with Initialize, Create, Update,
      // Delete, Get and List.
      serviceBinder.AddMethod(__Method_InitializeMaterialGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialGroupSetResponse>(serviceImpl.InitializeMaterialGroupSet));
      serviceBinder.AddMethod(__Method_CreateMaterialGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialGroupSetResponse>(serviceImpl.CreateMaterialGroupSet));
      serviceBinder.AddMethod(__Method_UpdateMaterialGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialGroupSetResponse>(serviceImpl.UpdateMaterialGroupSet));
      serviceBinder.AddMethod(__Method_DeleteMaterialGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialGroupSetResponse>(serviceImpl.DeleteMaterialGroupSet));
      serviceBinder.AddMethod(__Method_GetMaterialGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetMaterialGroupSetResponse>(serviceImpl.GetMaterialGroupSet));
      serviceBinder.AddMethod(__Method_ListMaterialGroupSets, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListMaterialGroupSetsResponse>(serviceImpl.ListMaterialGroupSets));
      // This call starts the threshold group block, which follows the same six-verb layout.
      serviceBinder.AddMethod(__Method_InitializeThresholdGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupResponse>(serviceImpl.InitializeThresholdGroup));
      serviceBinder.AddMethod(__Method_CreateThresholdGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupResponse>(serviceImpl.CreateThresholdGroup));
      serviceBinder.AddMethod(__Method_UpdateThresholdGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupResponse>(serviceImpl.UpdateThresholdGroup));
      serviceBinder.AddMethod(__Method_DeleteThresholdGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupResponse>(serviceImpl.DeleteThresholdGroup));
      serviceBinder.AddMethod(__Method_GetThresholdGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetThresholdGroupRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupResponse>(serviceImpl.GetThresholdGroup));
      serviceBinder.AddMethod(__Method_ListThresholdGroups, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListThresholdGroupsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupsResponse>(serviceImpl.ListThresholdGroups));
      // ListPeriodicTable is a stand-alone RPC placed among the threshold group calls, with its
      // own ListPeriodicTableRequest and ListPeriodicTableResponse pair.
      serviceBinder.AddMethod(__Method_ListPeriodicTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListPeriodicTableRequest, global::Lanrilio.Elemental.FenXT.ListPeriodicTableResponse>(serviceImpl.ListPeriodicTable));
      // This call starts the threshold group set block, the last one that uses all six verbs.
      serviceBinder.AddMethod(__Method_InitializeThresholdGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.InitializeThresholdGroupSetResponse>(serviceImpl.InitializeThresholdGroupSet));
      serviceBinder.AddMethod(__Method_CreateThresholdGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.CreateThresholdGroupSetResponse>(serviceImpl.CreateThresholdGroupSet));
      serviceBinder.AddMethod(__Method_UpdateThresholdGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.UpdateThresholdGroupSetResponse>(serviceImpl.UpdateThresholdGroupSet));
      serviceBinder.AddMethod(__Method_DeleteThresholdGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.DeleteThresholdGroupSetResponse>(serviceImpl.DeleteThresholdGroupSet));
      serviceBinder.AddMethod(__Method_GetThresholdGroupSet, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetRequest, global::Lanrilio.Elemental.FenXT.GetThresholdGroupSetResponse>(serviceImpl.GetThresholdGroupSet));
      serviceBinder.AddMethod(__Method_ListThresholdGroupSets, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsRequest, global::Lanrilio.Elemental.FenXT.ListThresholdGroupSetsResponse>(serviceImpl.ListThresholdGroupSets));
      // The material block differs from the others: after Initialize, Create, Update and Delete it
      // has GetMaterials and GetMaterial instead of a Get and List pair. Each has its own message
      // types, so the two cannot be swapped without a compile error.
      serviceBinder.AddMethod(__Method_InitializeMaterial, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.InitializeMaterialRequest, global::Lanrilio.Elemental.FenXT.InitializeMaterialResponse>(serviceImpl.InitializeMaterial));
      serviceBinder.AddMethod(__Method_CreateMaterial, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.CreateMaterialRequest, global::Lanrilio.Elemental.FenXT.CreateMaterialResponse>(serviceImpl.CreateMaterial));
      serviceBinder.AddMethod(__Method_UpdateMaterial, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.UpdateMaterialRequest, global::Lanrilio.Elemental.FenXT.UpdateMaterialResponse>(serviceImpl.UpdateMaterial));
      serviceBinder.AddMethod(__Method_DeleteMaterial, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteMaterialRequest, global::Lanrilio.Elemental.FenXT.DeleteMaterialResponse>(serviceImpl.DeleteMaterial));
      // GetMaterials, with a plural name, is a distinct RPC from GetMaterial on the next call.
      // Both must stay bound to their own descriptors.
      serviceBinder.AddMethod(__Method_GetMaterials, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMaterialsRequest, global::Lanrilio.Elemental.FenXT.GetMaterialsResponse>(serviceImpl.GetMaterials));
      serviceBinder.AddMethod(__Method_GetMaterial, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMaterialRequest, global::Lanrilio.Elemental.FenXT.GetMaterialResponse>(serviceImpl.GetMaterial));
      // The measurement calls register List, Get, Delete and Clear, with no Initialize, Create or
      // Update.
      serviceBinder.AddMethod(__Method_ListMeasurements, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ListMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ListMeasurementsResponse>(serviceImpl.ListMeasurements));
      serviceBinder.AddMethod(__Method_GetMeasurement, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.GetMeasurementRequest, global::Lanrilio.Elemental.FenXT.GetMeasurementResponse>(serviceImpl.GetMeasurement));
      serviceBinder.AddMethod(__Method_DeleteMeasurement, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.DeleteMeasurementRequest, global::Lanrilio.Elemental.FenXT.DeleteMeasurementResponse>(serviceImpl.DeleteMeasurement));
      // ClearMeasurements is the last registration. BindService returns nothing, so all of its
      // effect lies in what these AddMethod calls have recorded on serviceBinder.
      serviceBinder.AddMethod(__Method_ClearMeasurements, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Lanrilio.Elemental.FenXT.ClearMeasurementsRequest, global::Lanrilio.Elemental.FenXT.ClearMeasurementsResponse>(serviceImpl.ClearMeasurements));
    }
  }
}
#endregion
