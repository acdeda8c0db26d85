#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// MeasurementService provides procedures for controlling the measurement api.
  /// </summary>
  public static partial class MeasurementService
  {
    public partial class MeasurementServiceClient : grpc::ClientBase<MeasurementServiceClient>
    {
      /// <summary>
      /// Opens a server-streaming call in which one request can yield many
      /// MeasurementLiveDataResponse messages. They are read from ResponseStream by looping on
      /// MoveNext and Current until MoveNext returns false. A null headers value sends no extra
      /// metadata, a null deadline sets no time limit, and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse> MeasurementLiveData(global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Folding the three loose arguments into one CallOptions gives both overloads a single
        // path to the invoker, so behavior differs only in how the options were built.
        return MeasurementLiveData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Disposing the returned call before the stream ends cancels it from the client side. A
      /// cancelled token or an expired deadline makes further reads throw RpcException with status
      /// Cancelled or DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Lanrilio.Elemental.FenXT.MeasurementLiveDataResponse> MeasurementLiveData(global::Lanrilio.Elemental.FenXT.MeasurementLiveDataRequest request, grpc::CallOptions options) {
        // The null host lets the channel use its own target. The descriptor's marshallers
        // serialize the single request and parse each streamed response in arrival order.
        return CallInvoker.AsyncServerStreamingCall(__Method_MeasurementLiveData, null, options, request);
      }
      /// <summary>
      /// Blocks the calling thread until the server answers, so it must not run on a thread that
      /// has to stay responsive. A non-OK status arrives as an RpcException, not as a null or empty
      /// response.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse UpdateMeasurementMetaData(global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // For example, passing DateTime.UtcNow.AddSeconds(5) as the deadline makes the call fail
        // with DeadlineExceeded if no reply arrives within five seconds.
        return UpdateMeasurementMetaData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Taking CallOptions directly lets callers also set things the loose-argument form cannot,
      /// such as per-call credentials or write options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse UpdateMeasurementMetaData(global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest request, grpc::CallOptions options) {
        // BlockingUnaryCall sends exactly one request and returns exactly one response. The sync
        // and async forms of this call share one descriptor, so both always target the same remote
        // method.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateMeasurementMetaData, null, options, request);
      }
      /// <summary>
      /// Returns at once with an AsyncUnaryCall. Awaiting it, or its ResponseAsync, yields the
      /// response or throws RpcException. ResponseHeadersAsync exposes the server's headers before
      /// the body arrives.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse> UpdateMeasurementMetaDataAsync(global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return UpdateMeasurementMetaDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// GetStatus and GetTrailers on the returned object are valid only after the call has
      /// finished; calling them earlier throws InvalidOperationException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataResponse> UpdateMeasurementMetaDataAsync(global::Lanrilio.Elemental.FenXT.UpdateMeasurementMetaDataRequest request, grpc::CallOptions options) {
        // Disposing the returned object cancels the call if it is still running and does nothing
        // if it already completed, so a caller who abandons it early should dispose it.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateMeasurementMetaData, null, options, request);
      }
      /// <summary>
      /// Blocking form of the workflow-initialize call, sent as one request and one reply. Any
      /// server-side meaning of "initialize" is decided remotely, not in this client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse InitializeDataWorkflow(global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Null headers and deadline here become an empty CallOptions apart from the token, which
        // matches calling the options overload with default(CallOptions).
        return InitializeDataWorkflow(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Can be overridden like every method in this class because it is virtual, which lets a test
      /// double return a canned InitializeDataWorkflowResponse without any channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse InitializeDataWorkflow(global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest request, grpc::CallOptions options) {
        // The thread stays blocked until the reply, the deadline or the token ends the call,
        // whichever comes first.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Non-blocking form of the workflow-initialize call. The returned object can be awaited
      /// directly because AsyncUnaryCall supplies an awaiter over its response task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse> InitializeDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return InitializeDataWorkflowAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Same descriptor as the blocking form. Only the invoker entry point differs, so both reach
      /// the same remote method with identical serialization.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowResponse> InitializeDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.InitializeDataWorkflowRequest request, grpc::CallOptions options) {
        // If the token given through options is cancelled before the reply, awaiting the result
        // throws RpcException with status Cancelled.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Blocking create call for a data workflow. The request travels whole in one message, and
      /// whatever it carries is serialized by the descriptor's request marshaller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse CreateDataWorkflow(global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload so any override of that overload also covers
        // callers who use loose arguments.
        return CreateDataWorkflow(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// A failed create surfaces only as RpcException; the method never returns a partial
      /// CreateDataWorkflowResponse.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse CreateDataWorkflow(global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest request, grpc::CallOptions options) {
        // The null host argument keeps the channel's configured target; passing a host string
        // instead would override it for this call alone.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Asynchronous create call. It returns before any network reply, so errors appear only when
      /// the result is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse> CreateDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return CreateDataWorkflowAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overriding this overload alone is enough to intercept every asynchronous create, because
      /// the convenience overload above routes here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateDataWorkflowResponse> CreateDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.CreateDataWorkflowRequest request, grpc::CallOptions options) {
        // The call starts when AsyncUnaryCall is invoked, not when the result is awaited, so an
        // unawaited result still sends the request.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Blocking update call for a data workflow, one request in and one
      /// UpdateDataWorkflowResponse out.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse UpdateDataWorkflow(global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Example: a token cancelled after two seconds on a call the server answers in five makes
        // this throw RpcException with status Cancelled at about two seconds.
        return UpdateDataWorkflow(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Callers holding a CallOptions from elsewhere can reuse it here unchanged; its headers,
      /// deadline and token all apply to this single call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse UpdateDataWorkflow(global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest request, grpc::CallOptions options) {
        // The blocking path waits for both the response message and the final status before
        // returning.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Asynchronous update call; the awaitable resolves once the server sends its single reply
      /// and an OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse> UpdateDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return UpdateDataWorkflowAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Accepts fully built CallOptions, the single route by which the other asynchronous update
      /// overload reaches the invoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowResponse> UpdateDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.UpdateDataWorkflowRequest request, grpc::CallOptions options) {
        // The descriptor fixes the response type as UpdateDataWorkflowResponse; a reply that fails
        // to parse ends the call with an error instead of a value.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Blocking delete call for a data workflow. Whether deleting an absent item is an error is
      /// decided by the server's status, which arrives here as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse DeleteDataWorkflow(global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // With no deadline supplied, this call may wait until the server or channel ends it, so
        // callers that need a bound should pass one.
        return DeleteDataWorkflow(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options overload for the blocking delete, reachable directly or through the loose-argument
      /// form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse DeleteDataWorkflow(global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest request, grpc::CallOptions options) {
        // Returns the reply only after an OK status; any other status code is thrown rather than
        // returned.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Asynchronous delete. The request is sent immediately, so cancelling afterwards may not
      /// undo work the server has already done.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse> DeleteDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return DeleteDataWorkflowAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based asynchronous delete, used by the overload above and by callers that prebuild
      /// CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowResponse> DeleteDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.DeleteDataWorkflowRequest request, grpc::CallOptions options) {
        // Reuses the delete descriptor shared with the blocking form, so the same message types
        // and method name go out on the wire.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Blocking fetch of one data workflow, one request in and one GetDataWorkflowResponse out.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse GetDataWorkflow(global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards the loose arguments unchanged into CallOptions; no defaults are added beyond
        // those CallOptions itself applies.
        return GetDataWorkflow(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Virtual options overload for the blocking fetch, the point to override when stubbing
      /// single-workflow reads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse GetDataWorkflow(global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest request, grpc::CallOptions options) {
        // Blocks until the fetch completes or fails, then returns the parsed response object.
        return CallInvoker.BlockingUnaryCall(__Method_GetDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Asynchronous fetch of one data workflow; awaiting the result gives the response or throws
      /// RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse> GetDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return GetDataWorkflowAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options overload for the asynchronous fetch; every asynchronous fetch made through this
      /// class passes here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetDataWorkflowResponse> GetDataWorkflowAsync(global::Lanrilio.Elemental.FenXT.GetDataWorkflowRequest request, grpc::CallOptions options) {
        // Reply headers and trailers of this fetch can be read from the returned call object,
        // trailers only after it completes.
        return CallInvoker.AsyncUnaryCall(__Method_GetDataWorkflow, null, options, request);
      }
      /// <summary>
      /// Blocking list call for data workflows. Whether results come in one reply or pages is set
      /// by the message types, which this client passes through unchanged.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse ListDataWorkflows(global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Packs the loose arguments into one CallOptions, as every convenience overload in this
        // class does.
        return ListDataWorkflows(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking list call; override it to supply a fixed list in tests.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse ListDataWorkflows(global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest request, grpc::CallOptions options) {
        // The whole ListDataWorkflowsResponse is received before returning; it is one unary reply,
        // not a stream.
        return CallInvoker.BlockingUnaryCall(__Method_ListDataWorkflows, null, options, request);
      }
      /// <summary>
      /// Asynchronous list of data workflows, resolved by awaiting the returned call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse> ListDataWorkflowsAsync(global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return ListDataWorkflowsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based asynchronous list, the single route by which the loose-argument form reaches
      /// the invoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListDataWorkflowsResponse> ListDataWorkflowsAsync(global::Lanrilio.Elemental.FenXT.ListDataWorkflowsRequest request, grpc::CallOptions options) {
        // Unlike the live-data call, this call uses AsyncUnaryCall, so exactly one response
        // arrives rather than a sequence.
        return CallInvoker.AsyncUnaryCall(__Method_ListDataWorkflows, null, options, request);
      }
      /// <summary>
      /// Blocking profile-initialize call. The client adds nothing to the request; its fields go to
      /// the server exactly as set.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeProfileResponse InitializeProfile(global::Lanrilio.Elemental.FenXT.InitializeProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Turns headers, deadline and token into CallOptions before dispatch, the same as the
        // other convenience overloads.
        return InitializeProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile-initialize call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.InitializeProfileResponse InitializeProfile(global::Lanrilio.Elemental.FenXT.InitializeProfileRequest request, grpc::CallOptions options) {
        // Waits on the calling thread for the single InitializeProfileResponse or throws on a
        // non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeProfile, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile-initialize call, returning before the server replies.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeProfileResponse> InitializeProfileAsync(global::Lanrilio.Elemental.FenXT.InitializeProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return InitializeProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile-initialize call, the route taken by the
      /// convenience overload above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.InitializeProfileResponse> InitializeProfileAsync(global::Lanrilio.Elemental.FenXT.InitializeProfileRequest request, grpc::CallOptions options) {
        // Shares its descriptor with the blocking form, so both send the same method name to the
        // service.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeProfile, null, options, request);
      }
      /// <summary>
      /// Blocking create call for a profile, one request and one CreateProfileResponse.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateProfileResponse CreateProfile(global::Lanrilio.Elemental.FenXT.CreateProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // A deadline already in the past still starts the call, which then fails promptly with
        // DeadlineExceeded.
        return CreateProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile create; overriding it covers both blocking entry
      /// points.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.CreateProfileResponse CreateProfile(global::Lanrilio.Elemental.FenXT.CreateProfileRequest request, grpc::CallOptions options) {
        // Returns only after the create has an OK status, so a returned value means the server
        // reported success.
        return CallInvoker.BlockingUnaryCall(__Method_CreateProfile, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile create; exceptions surface when the result is awaited, not at this
      /// call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateProfileResponse> CreateProfileAsync(global::Lanrilio.Elemental.FenXT.CreateProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return CreateProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile create.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.CreateProfileResponse> CreateProfileAsync(global::Lanrilio.Elemental.FenXT.CreateProfileRequest request, grpc::CallOptions options) {
        // The request is serialized and sent as soon as the invoker runs, before the caller awaits
        // anything.
        return CallInvoker.AsyncUnaryCall(__Method_CreateProfile, null, options, request);
      }
      /// <summary>
      /// Blocking profile update, one request and one UpdateProfileResponse.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateProfileResponse UpdateProfile(global::Lanrilio.Elemental.FenXT.UpdateProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the options overload so that headers, deadline and token follow one path.
        return UpdateProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile update.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.UpdateProfileResponse UpdateProfile(global::Lanrilio.Elemental.FenXT.UpdateProfileRequest request, grpc::CallOptions options) {
        // Blocks until the update finishes; a non-OK status is thrown as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateProfile, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile update; the returned object can be awaited or disposed to cancel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateProfileResponse> UpdateProfileAsync(global::Lanrilio.Elemental.FenXT.UpdateProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return UpdateProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile update, also reached from the loose-argument
      /// overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.UpdateProfileResponse> UpdateProfileAsync(global::Lanrilio.Elemental.FenXT.UpdateProfileRequest request, grpc::CallOptions options) {
        // Same descriptor as the blocking update, so the method name and message types match
        // across both forms.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateProfile, null, options, request);
      }
      /// <summary>
      /// Blocking profile delete; whether a missing profile is an error depends on the status the
      /// server returns.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteProfileResponse DeleteProfile(global::Lanrilio.Elemental.FenXT.DeleteProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Packs the loose arguments into CallOptions; the default token means the call is never
        // cancelled from the client.
        return DeleteProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile delete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.DeleteProfileResponse DeleteProfile(global::Lanrilio.Elemental.FenXT.DeleteProfileRequest request, grpc::CallOptions options) {
        // Waits for the delete reply and final status before returning the DeleteProfileResponse.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteProfile, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile delete; cancelling after the request is sent may not stop the
      /// server's work.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteProfileResponse> DeleteProfileAsync(global::Lanrilio.Elemental.FenXT.DeleteProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return DeleteProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile delete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.DeleteProfileResponse> DeleteProfileAsync(global::Lanrilio.Elemental.FenXT.DeleteProfileRequest request, grpc::CallOptions options) {
        // The null host keeps the channel's target, as in every invoker call in this class.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteProfile, null, options, request);
      }
      /// <summary>
      /// Blocking fetch of one profile, returning GetProfileResponse or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetProfileResponse GetProfile(global::Lanrilio.Elemental.FenXT.GetProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards the loose arguments as one CallOptions to the overload below.
        return GetProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile fetch; override it to stub profile reads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.GetProfileResponse GetProfile(global::Lanrilio.Elemental.FenXT.GetProfileRequest request, grpc::CallOptions options) {
        // The calling thread stays blocked until the fetch completes, fails, is cancelled or
        // reaches its deadline.
        return CallInvoker.BlockingUnaryCall(__Method_GetProfile, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile fetch, resolved by awaiting the returned call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetProfileResponse> GetProfileAsync(global::Lanrilio.Elemental.FenXT.GetProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return GetProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile fetch.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.GetProfileResponse> GetProfileAsync(global::Lanrilio.Elemental.FenXT.GetProfileRequest request, grpc::CallOptions options) {
        // Headers sent through options travel as call metadata alongside this single request.
        return CallInvoker.AsyncUnaryCall(__Method_GetProfile, null, options, request);
      }
      /// <summary>
      /// Blocking list of profiles, received as one ListProfilesResponse.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListProfilesResponse ListProfiles(global::Lanrilio.Elemental.FenXT.ListProfilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Wraps the loose arguments in CallOptions before reaching the invoker.
        return ListProfiles(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking profile list.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListProfilesResponse ListProfiles(global::Lanrilio.Elemental.FenXT.ListProfilesRequest request, grpc::CallOptions options) {
        // Returns the complete reply at once rather than streaming items.
        return CallInvoker.BlockingUnaryCall(__Method_ListProfiles, null, options, request);
      }
      /// <summary>
      /// Asynchronous profile list; awaiting the result yields the single response.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListProfilesResponse> ListProfilesAsync(global::Lanrilio.Elemental.FenXT.ListProfilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return ListProfilesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the asynchronous profile list.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListProfilesResponse> ListProfilesAsync(global::Lanrilio.Elemental.FenXT.ListProfilesRequest request, grpc::CallOptions options) {
        // Uses the profile-list descriptor shared with the blocking form.
        return CallInvoker.AsyncUnaryCall(__Method_ListProfiles, null, options, request);
      }
      /// <summary>
      /// Blocking list of objectives, one request and one ListObjectivesResponse, with the same
      /// defaults for headers, deadline and token as the other calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListObjectivesResponse ListObjectives(global::Lanrilio.Elemental.FenXT.ListObjectivesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the options overload below, so an override there also covers this entry
        // point.
        return ListObjectives(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking objectives list; the invoker call below is the only work it
      /// does.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Lanrilio.Elemental.FenXT.ListObjectivesResponse ListObjectives(global::Lanrilio.Elemental.FenXT.ListObjectivesRequest request, grpc::CallOptions options) {
        // Blocks until the objectives reply arrives or the call fails with an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ListObjectives, null, options, request);
      }
      /// <summary>
      /// Asynchronous list of objectives; the result resolves once the single reply arrives.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Lanrilio.Elemental.FenXT.ListObjectivesResponse> ListObjectivesAsync(global::Lanrilio.Elemental.FenXT.ListObjectivesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Builds CallOptions from the three arguments and forwards to the options-based
        // ListObjectivesAsync overload.
        return ListObjectivesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
