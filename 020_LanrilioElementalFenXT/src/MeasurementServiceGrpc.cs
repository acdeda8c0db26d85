#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  public static partial class MeasurementService
  {
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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
      get { return MeasurementServerReflection.Descriptor.Services[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MeasurementServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_UpdateMeasurementSettings, serviceImpl.UpdateMeasurementSettings)
          .AddMethod(__Method_GetMeasurementSettings, serviceImpl.GetMeasurementSettings)
          .AddMethod(__Method_PerformMeasurementFlowAction, serviceImpl.PerformMeasurementFlowAction)
          .AddMethod(__Method_MeasurementLiveData, serviceImpl.MeasurementLiveData)
          .AddMethod(__Method_UpdateMeasurementMetaData, serviceImpl.UpdateMeasurementMetaData)
          .AddMethod(__Method_InitializeDataWorkflow, serviceImpl.InitializeDataWorkflow)
          .AddMethod(__Method_CreateDataWorkflow, serviceImpl.CreateDataWorkflow)
          .AddMethod(__Method_UpdateDataWorkflow, serviceImpl.UpdateDataWorkflow)
          .AddMethod(__Method_DeleteDataWorkflow, serviceImpl.DeleteDataWorkflow)
          .AddMethod(__Method_GetDataWorkflow, serviceImpl.GetDataWorkflow)
          .AddMethod(__Method_ListDataWorkflows, serviceImpl.ListDataWorkflows)
          .AddMethod(__Method_InitializeProfile, serviceImpl.InitializeProfile)
          .AddMethod(__Method_CreateProfile, serviceImpl.CreateProfile)
          .AddMethod(__Method_UpdateProfile, serviceImpl.UpdateProfile)
          .AddMethod(__Method_DeleteProfile, serviceImpl.DeleteProfile)
          .AddMethod(__Method_GetProfile, serviceImpl.GetProfile)
          .AddMethod(__Method_ListProfiles, serviceImpl.ListProfiles)
          .AddMethod(__Method_ListObjectives, serviceImpl.ListObjectives)
          .AddMethod(__Method_InitializeMaterialGroup, serviceImpl.InitializeMaterialGroup)
          .AddMethod(__Method_CreateMaterialGroup, serviceImpl.CreateMaterialGroup)
          .AddMethod(__Method_UpdateMaterialGroup, serviceImpl.UpdateMaterialGroup)
          .AddMethod(__Method_DeleteMaterialGroup, serviceImpl.DeleteMaterialGroup)
          .AddMethod(__Method_GetMaterialGroup, serviceImpl.GetMaterialGroup)
          .AddMethod(__Method_ListMaterialGroups, serviceImpl.ListMaterialGroups)
          .AddMethod(__Method_ListMaterialGroupItems, serviceImpl.ListMaterialGroupItems)
          .AddMethod(__Method_InitializeMaterialGroupSet, serviceImpl.InitializeMaterialGroupSet)
          .AddMethod(__Method_CreateMaterialGroupSet, serviceImpl.CreateMaterialGroupSet)
          .AddMethod(__Method_UpdateMaterialGroupSet, serviceImpl.UpdateMaterialGroupSet)
          .AddMethod(__Method_DeleteMaterialGroupSet, serviceImpl.DeleteMaterialGroupSet)
          .AddMethod(__Method_GetMaterialGroupSet, serviceImpl.GetMaterialGroupSet)
          .AddMethod(__Method_ListMaterialGroupSets, serviceImpl.ListMaterialGroupSets)
          .AddMethod(__Method_InitializeThresholdGroup, serviceImpl.InitializeThresholdGroup)
          .AddMethod(__Method_CreateThresholdGroup, serviceImpl.CreateThresholdGroup)
          .AddMethod(__Method_UpdateThresholdGroup, serviceImpl.UpdateThresholdGroup)
          .AddMethod(__Method_DeleteThresholdGroup, serviceImpl.DeleteThresholdGroup)
          .AddMethod(__Method_GetThresholdGroup, serviceImpl.GetThresholdGroup)
          .AddMethod(__Method_ListThresholdGroups, serviceImpl.ListThresholdGroups)
          .AddMethod(__Method_ListPeriodicTable, serviceImpl.ListPeriodicTable)
          .AddMethod(__Method_InitializeThresholdGroupSet, serviceImpl.InitializeThresholdGroupSet)
          .AddMethod(__Method_CreateThresholdGroupSet, serviceImpl.CreateThresholdGroupSet)
          .AddMethod(__Method_UpdateThresholdGroupSet, serviceImpl.UpdateThresholdGroupSet)
          .AddMethod(__Method_DeleteThresholdGroupSet, serviceImpl.DeleteThresholdGroupSet)
          .AddMethod(__Method_GetThresholdGroupSet, serviceImpl.GetThresholdGroupSet)
          .AddMethod(__Method_ListThresholdGroupSets, serviceImpl.ListThresholdGroupSets)
          .AddMethod(__Method_InitializeMaterial, serviceImpl.InitializeMaterial)
          .AddMethod(__Method_CreateMaterial, serviceImpl.CreateMaterial)
          .AddMethod(__Method_UpdateMaterial, serviceImpl.UpdateMaterial)
          .AddMethod(__Method_DeleteMaterial, serviceImpl.DeleteMaterial)
          .AddMethod(__Method_GetMaterials, serviceImpl.GetMaterials)
          .AddMethod(__Method_GetMaterial, serviceImpl.GetMaterial)
          .AddMethod(__Method_ListMeasurements, serviceImpl.ListMeasurements)
          .AddMethod(__Method_GetMeasurement, serviceImpl.GetMeasurement)
          .AddMethod(__Method_DeleteMeasurement, serviceImpl.DeleteMeasurement)
          .AddMethod(__Method_ClearMeasurements, serviceImpl.ClearMeasurements).Build();
    }
  }
}
#endregion
