/*
 * Exposes remote SOAP operations on the WinProj client proxy: publish queueing, queue depth,
 * resource lookup, resource check-out and check-in, and group and permission checks. Each
 * operation has four forms. One is a blocking call through Invoke. Another is a Begin/End pair on
 * the IAsyncResult pattern. The last is an event-based Async pair whose reply passes through a
 * private On…OperationCompleted handler into a typed event-args object. Every form sends its
 * arguments as a positional object array keyed by the operation name string. Replies come back as
 * an object array whose slot 0 is the return value and whose later slots hold any out parameters.
 */
namespace Velvario.ZENBETRO.PSIWinProj {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;

    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/QueuePubli" +
            "sh", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet QueuePublish(System.Guid jobUid, System.Guid projectUid, bool fullPublish, string WssURL) {
            // The name string must match this method's own name, because Invoke finds the SOAP
            // action and message layout from the attribute on the method with that name. The array
            // order must follow the parameter list. The call blocks the current thread until the
            // reply arrives and throws a SoapException when the server answers with a fault.
            object[] results = this.Invoke("QueuePublish", new object[] {
                        jobUid,
                        projectUid,
                        fullPublish,
                        WssURL});
            // Slot 0 holds the deserialized return value. The cast assumes the reply carried a
            // ProjectRelationsDataSet, and a null reply stays null.
            return ((Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueuePublish(System.Guid jobUid, System.Guid projectUid, bool fullPublish, string WssURL, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as QueuePublish but returns at once. The returned
            // IAsyncResult must be handed to EndQueuePublish to collect the data set or the
            // exception.
            return this.BeginInvoke("QueuePublish", new object[] {
                        jobUid,
                        projectUid,
                        fullPublish,
                        WssURL}, callback, asyncState);
        }
        
        /// <remarks/>
        public Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet EndQueuePublish(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running. Any transport error or SOAP fault from
            // the request is rethrown here, not in BeginQueuePublish.
            object[] results = this.EndInvoke(asyncResult);
            // Slot 0 is read the same way as in the blocking form, so both paths yield the same
            // data set for the same reply.
            return ((Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void QueuePublishAsync(System.Guid jobUid, System.Guid projectUid, bool fullPublish, string WssURL) {
            // Forwards a null user state. That is enough when only one call runs at a time and the
            // handler does not need to tell completions apart.
            this.QueuePublishAsync(jobUid, projectUid, fullPublish, WssURL, null);
        }
        
        /// <remarks/>
        public void QueuePublishAsync(System.Guid jobUid, System.Guid projectUid, bool fullPublish, string WssURL, object userState) {
            // The callback delegate is built on the first event-based call and cached in this
            // field, so later calls reuse the same instance instead of allocating one each time.
            if ((this.QueuePublishOperationCompleted == null)) {
                this.QueuePublishOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueuePublishOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply, an error or a cancellation arrives, the
            // cached callback runs with an InvokeCompletedEventArgs, posted through the
            // synchronization context captured at this call, so a UI caller gets it on its own
            // thread.
            this.InvokeAsync("QueuePublish", new object[] {
                        jobUid,
                        projectUid,
                        fullPublish,
                        WssURL}, this.QueuePublishOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion from InvokeAsync into the typed queuePublishCompleted
        /// event.
        /// </summary>
        private void OnQueuePublishOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, is dropped silently. The check
            // runs at completion time, so a handler attached after the call started still receives
            // it.
            if ((this.queuePublishCompleted != null)) {
                // InvokeAsync hands its callback this args type, so the cast matches what the
                // proxy base class supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged. The sender
                // is this proxy, so one handler can serve several proxy instances.
                this.queuePublishCompleted(this, new QueuePublishCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetTotalU" +
            "nprocessedJobsInQueue", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetTotalUnprocessedJobsInQueue(Velvario.ZENBETRO.PSIWinProj.QueueID queueId) {
            // Only queueId is sent, and the reply carries a single count.
            object[] results = this.Invoke("GetTotalUnprocessedJobsInQueue", new object[] {
                        queueId});
            // Unboxes the count exactly as the server sent it. Nothing here checks its range, so
            // zero simply means the server reported no unprocessed jobs.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTotalUnprocessedJobsInQueue(Velvario.ZENBETRO.PSIWinProj.QueueID queueId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the queue-count request. The handle it returns is what
            // EndGetTotalUnprocessedJobsInQueue needs.
            return this.BeginInvoke("GetTotalUnprocessedJobsInQueue", new object[] {
                        queueId}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetTotalUnprocessedJobsInQueue(System.IAsyncResult asyncResult) {
            // Waits if needed, then unboxes slot 0 as the blocking form does. A fault raised by
            // the request surfaces at this point.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetTotalUnprocessedJobsInQueueAsync(Velvario.ZENBETRO.PSIWinProj.QueueID queueId) {
            // Delegates with a null user state, leaving completions indistinguishable by state.
            this.GetTotalUnprocessedJobsInQueueAsync(queueId, null);
        }
        
        /// <remarks/>
        public void GetTotalUnprocessedJobsInQueueAsync(Velvario.ZENBETRO.PSIWinProj.QueueID queueId, object userState) {
            // Lazily creates and caches the completion delegate for this operation. The same
            // pattern is repeated for each operation so that each has its own handler.
            if ((this.GetTotalUnprocessedJobsInQueueOperationCompleted == null)) {
                this.GetTotalUnprocessedJobsInQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTotalUnprocessedJobsInQueueOperationCompleted);
            }
            // The wrapped queueId goes out without blocking. Its outcome is routed to
            // OnGetTotalUnprocessedJobsInQueueOperationCompleted.
            this.InvokeAsync("GetTotalUnprocessedJobsInQueue", new object[] {
                        queueId}, this.GetTotalUnprocessedJobsInQueueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the untyped completion into getTotalUnprocessedJobsInQueueCompleted, wrapping the
        /// result array in the operation's own args type.
        /// </summary>
        private void OnGetTotalUnprocessedJobsInQueueOperationCompleted(object arg) {
            // Skips raising the event when nobody subscribed, so an unobserved failure is lost.
            if ((this.getTotalUnprocessedJobsInQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array is handed on, and the typed args object reads the count
                // from it.
                this.getTotalUnprocessedJobsInQueueCompleted(this, new GetTotalUnprocessedJobsInQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ListUserA" +
            "ssignableResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet ListUserAssignableResources() {
            // An empty array, not null, is passed so that Invoke sees zero arguments for this
            // parameterless signature. Since no argument identifies a caller, any per-caller
            // difference in the result can only come from the proxy's own connection settings.
            object[] results = this.Invoke("ListUserAssignableResources", new object[0]);
            // The reply is cast to the typed ResourceDataSet, and a null reply stays null.
            return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListUserAssignableResources(System.AsyncCallback callback, object asyncState) {
            // Uses the same empty argument array for the non-blocking start.
            return this.BeginInvoke("ListUserAssignableResources", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet EndListUserAssignableResources(System.IAsyncResult asyncResult) {
            // Collects the outcome of BeginListUserAssignableResources, rethrowing any fault from
            // the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ListUserAssignableResourcesAsync() {
            // Forwards a null user state to the overload below.
            this.ListUserAssignableResourcesAsync(null);
        }
        
        /// <remarks/>
        public void ListUserAssignableResourcesAsync(object userState) {
            // Builds the completion delegate once and reuses it for every later call of this
            // operation.
            if ((this.ListUserAssignableResourcesOperationCompleted == null)) {
                this.ListUserAssignableResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListUserAssignableResourcesOperationCompleted);
            }
            // Starts the parameterless request in the background. The reply reaches
            // OnListUserAssignableResourcesOperationCompleted.
            this.InvokeAsync("ListUserAssignableResources", new object[0], this.ListUserAssignableResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the untyped completion into the listUserAssignableResourcesCompleted event.
        /// </summary>
        private void OnListUserAssignableResourcesOperationCompleted(object arg) {
            // Does nothing when no handler is attached at the moment the reply arrives.
            if ((this.listUserAssignableResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes error, cancellation and user state through so handlers can check them
                // before touching the resource data.
                this.listUserAssignableResourcesCompleted(this, new ListUserAssignableResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetMatchi" +
            "ngResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMatchingResources(string[] resNames, System.Guid[] resGuids) {
            // The two arrays are sent as given. Nothing here checks their lengths against each
            // other or tests them for null, so any pairing rule between names and GUIDs is left to
            // the server.
            object[] results = this.Invoke("GetMatchingResources", new object[] {
                        resNames,
                        resGuids});
            // The reply is an untyped DataSet rather than a typed one, so callers must find its
            // tables and columns by name.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMatchingResources(string[] resNames, System.Guid[] resGuids, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start with the same two arrays. Keep the argument order identical to
            // the blocking form.
            return this.BeginInvoke("GetMatchingResources", new object[] {
                        resNames,
                        resGuids}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetMatchingResources(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows its fault if the server rejected the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetMatchingResourcesAsync(string[] resNames, System.Guid[] resGuids) {
            // Forwards a null user state.
            this.GetMatchingResourcesAsync(resNames, resGuids, null);
        }
        
        /// <remarks/>
        public void GetMatchingResourcesAsync(string[] resNames, System.Guid[] resGuids, object userState) {
            // Caches the completion delegate on first use.
            if ((this.GetMatchingResourcesOperationCompleted == null)) {
                this.GetMatchingResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMatchingResourcesOperationCompleted);
            }
            // Starts the lookup in the background. The untyped DataSet reaches the handler below
            // inside the results array.
            this.InvokeAsync("GetMatchingResources", new object[] {
                        resNames,
                        resGuids}, this.GetMatchingResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the untyped completion onto getMatchingResourcesCompleted.
        /// </summary>
        private void OnGetMatchingResourcesOperationCompleted(object arg) {
            // Without a subscriber, the lookup outcome is discarded.
            if ((this.getMatchingResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results so the handler sees the DataSet together with the error,
                // cancellation and state.
                this.getMatchingResourcesCompleted(this, new GetMatchingResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetTeamB" +
            "uilderEntResourcesAndAvailability", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet GetTeamBuilderEntResourcesAndAvailability(bool includeProposedBookings, bool getAvailability, string resName, int resTest, System.Guid[] customFieldGuids, int[] cfTests, string[] customFieldValues, int[] cfOps, int numResources, System.Guid projectUid, string filter, string projTeam, uint startDate, uint endDate) {
            // Fourteen arguments go in this exact order, and reordering the array, even with the
            // same values, would misalign them with the message parts. The four custom-field
            // arrays are sent independently with no length check here. The uint dates and the int
            // counts pass through unchanged.
            object[] results = this.Invoke("GetTeamBuilderEntResourcesAndAvailability", new object[] {
                        includeProposedBookings,
                        getAvailability,
                        resName,
                        resTest,
                        customFieldGuids,
                        cfTests,
                        customFieldValues,
                        cfOps,
                        numResources,
                        projectUid,
                        filter,
                        projTeam,
                        startDate,
                        endDate});
            // Slot 0 is cast to the typed ResourceDataSet.
            return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTeamBuilderEntResourcesAndAvailability(bool includeProposedBookings, bool getAvailability, string resName, int resTest, System.Guid[] customFieldGuids, int[] cfTests, string[] customFieldValues, int[] cfOps, int numResources, System.Guid projectUid, string filter, string projTeam, uint startDate, uint endDate, System.AsyncCallback callback, object asyncState) {
            // Same fourteen arguments in the same order, followed by the callback and async state
            // that BeginInvoke keeps for completion.
            return this.BeginInvoke("GetTeamBuilderEntResourcesAndAvailability", new object[] {
                        includeProposedBookings,
                        getAvailability,
                        resName,
                        resTest,
                        customFieldGuids,
                        cfTests,
                        customFieldValues,
                        cfOps,
                        numResources,
                        projectUid,
                        filter,
                        projTeam,
                        startDate,
                        endDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet EndGetTeamBuilderEntResourcesAndAvailability(System.IAsyncResult asyncResult) {
            // Ends the pending call and surfaces any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the data set from slot 0 as the blocking form does.
            return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTeamBuilderEntResourcesAndAvailabilityAsync(bool includeProposedBookings, bool getAvailability, string resName, int resTest, System.Guid[] customFieldGuids, int[] cfTests, string[] customFieldValues, int[] cfOps, int numResources, System.Guid projectUid, string filter, string projTeam, uint startDate, uint endDate) {
            // Forwards all fourteen arguments plus a null user state. When the parameter list
            // changes, this call and the overload below must change together.
            this.GetTeamBuilderEntResourcesAndAvailabilityAsync(includeProposedBookings, getAvailability, resName, resTest, customFieldGuids, cfTests, customFieldValues, cfOps, numResources, projectUid, filter, projTeam, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void GetTeamBuilderEntResourcesAndAvailabilityAsync(bool includeProposedBookings, bool getAvailability, string resName, int resTest, System.Guid[] customFieldGuids, int[] cfTests, string[] customFieldValues, int[] cfOps, int numResources, System.Guid projectUid, string filter, string projTeam, uint startDate, uint endDate, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.GetTeamBuilderEntResourcesAndAvailabilityOperationCompleted == null)) {
                this.GetTeamBuilderEntResourcesAndAvailabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTeamBuilderEntResourcesAndAvailabilityOperationCompleted);
            }
            // The argument array mirrors the blocking form exactly. The reply arrives at
            // OnGetTeamBuilderEntResourcesAndAvailabilityOperationCompleted.
            this.InvokeAsync("GetTeamBuilderEntResourcesAndAvailability", new object[] {
                        includeProposedBookings,
                        getAvailability,
                        resName,
                        resTest,
                        customFieldGuids,
                        cfTests,
                        customFieldValues,
                        cfOps,
                        numResources,
                        projectUid,
                        filter,
                        projTeam,
                        startDate,
                        endDate}, this.GetTeamBuilderEntResourcesAndAvailabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the untyped completion to getTeamBuilderEntResourcesAndAvailabilityCompleted.
        /// </summary>
        private void OnGetTeamBuilderEntResourcesAndAvailabilityOperationCompleted(object arg) {
            // Stays silent when no handler is attached.
            if ((this.getTeamBuilderEntResourcesAndAvailabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries the results array and status into the operation's typed args.
                this.getTeamBuilderEntResourcesAndAvailabilityCompleted(this, new GetTeamBuilderEntResourcesAndAvailabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetResour" +
            "ceUids", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetResourceUids(int[] resIDs) {
            // resIDs is sent whole. Any rule linking the order or count of the input IDs to the
            // returned GUIDs is set by the server, not checked here.
            object[] results = this.Invoke("GetResourceUids", new object[] {
                        resIDs});
            // The reply is cast directly to a GUID array, and a null reply stays null.
            return ((System.Guid[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResourceUids(int[] resIDs, System.AsyncCallback callback, object asyncState) {
            // Starts the ID-to-GUID lookup without blocking.
            return this.BeginInvoke("GetResourceUids", new object[] {
                        resIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid[] EndGetResourceUids(System.IAsyncResult asyncResult) {
            // Completes the lookup and rethrows any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        /// <remarks/>
        public void GetResourceUidsAsync(int[] resIDs) {
            // Forwards a null user state.
            this.GetResourceUidsAsync(resIDs, null);
        }
        
        /// <remarks/>
        public void GetResourceUidsAsync(int[] resIDs, object userState) {
            // Builds the completion delegate only on the first call.
            if ((this.GetResourceUidsOperationCompleted == null)) {
                this.GetResourceUidsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceUidsOperationCompleted);
            }
            // Starts the lookup in the background. Completion goes to
            // OnGetResourceUidsOperationCompleted.
            this.InvokeAsync("GetResourceUids", new object[] {
                        resIDs}, this.GetResourceUidsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion into getResourceUidsCompleted.
        /// </summary>
        private void OnGetResourceUidsOperationCompleted(object arg) {
            // No subscriber means the GUIDs, or the error, are dropped.
            if ((this.getResourceUidsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw results together with the status fields.
                this.getResourceUidsCompleted(this, new GetResourceUidsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/IsMember" +
            "OfGroup", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsMemberOfGroup(System.Guid groupGuid) {
            // Sends the single group GUID, and the reply is a single bool.
            object[] results = this.Invoke("IsMemberOfGroup", new object[] {
                        groupGuid});
            // Unboxes the server's answer with no local interpretation.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsMemberOfGroup(System.Guid groupGuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the membership check.
            return this.BeginInvoke("IsMemberOfGroup", new object[] {
                        groupGuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsMemberOfGroup(System.IAsyncResult asyncResult) {
            // Blocks until the check finishes if needed. A fault is rethrown here instead of being
            // turned into false.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsMemberOfGroupAsync(System.Guid groupGuid) {
            // Forwards a null user state.
            this.IsMemberOfGroupAsync(groupGuid, null);
        }
        
        /// <remarks/>
        public void IsMemberOfGroupAsync(System.Guid groupGuid, object userState) {
            // Caches the completion delegate on first use.
            if ((this.IsMemberOfGroupOperationCompleted == null)) {
                this.IsMemberOfGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsMemberOfGroupOperationCompleted);
            }
            // Starts the membership check in the background.
            this.InvokeAsync("IsMemberOfGroup", new object[] {
                        groupGuid}, this.IsMemberOfGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion into the isMemberOfGroupCompleted event.
        /// </summary>
        private void OnIsMemberOfGroupOperationCompleted(object arg) {
            // Raises nothing when no handler is attached.
            if ((this.isMemberOfGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the boolean result inside the raw results array to the typed args.
                this.isMemberOfGroupCompleted(this, new IsMemberOfGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/SetUserNT" +
            "Account", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]

        public void SetUserNTAccount(System.Guid resGuid, string ntAccount) {
            // There is no return value, so the result array is ignored. Success shows only as
            // Invoke returning without an exception.
            this.Invoke("SetUserNTAccount", new object[] {
                        resGuid,
                        ntAccount});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSetUserNTAccount(System.Guid resGuid, string ntAccount, System.AsyncCallback callback, object asyncState) {
            // Starts the account update without blocking.
            return this.BeginInvoke("SetUserNTAccount", new object[] {
                        resGuid,
                        ntAccount}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetUserNTAccount(System.IAsyncResult asyncResult) {
            // EndInvoke must still be called, because a server fault surfaces here and would
            // otherwise go unobserved.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetUserNTAccountAsync(System.Guid resGuid, string ntAccount) {
            // Forwards a null user state.
            this.SetUserNTAccountAsync(resGuid, ntAccount, null);
        }
        
        /// <remarks/>
        public void SetUserNTAccountAsync(System.Guid resGuid, string ntAccount, object userState) {
            // Creates the completion delegate once and keeps it for later calls.
            if ((this.SetUserNTAccountOperationCompleted == null)) {
                this.SetUserNTAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserNTAccountOperationCompleted);
            }
            // Starts the update in the background. Completion is reported by
            // OnSetUserNTAccountOperationCompleted.
            this.InvokeAsync("SetUserNTAccount", new object[] {
                        resGuid,
                        ntAccount}, this.SetUserNTAccountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completion into setUserNTAccountCompleted.
        /// </summary>
        private void OnSetUserNTAccountOperationCompleted(object arg) {
            // Without a subscriber, even a failed update goes unreported.
            if ((this.setUserNTAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to carry, so the plain AsyncCompletedEventArgs is used with
                // only error, cancellation and user state.
                this.setUserNTAccountCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckOut" +
            "Resources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckOutResources(System.Guid[] array) {
            // The whole GUID array goes out in one request. Nothing here splits it, removes
            // duplicates or handles an empty array specially.
            this.Invoke("CheckOutResources", new object[] {
                        array});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckOutResources(System.Guid[] array, System.AsyncCallback callback, object asyncState) {
            // Starts the check-out without blocking.
            return this.BeginInvoke("CheckOutResources", new object[] {
                        array}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckOutResources(System.IAsyncResult asyncResult) {
            // Completing the call is the only way a fault from the check-out reaches the caller.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckOutResourcesAsync(System.Guid[] array) {
            // Forwards a null user state.
            this.CheckOutResourcesAsync(array, null);
        }
        
        /// <remarks/>
        public void CheckOutResourcesAsync(System.Guid[] array, object userState) {
            // Caches the completion delegate on the first event-based call.
            if ((this.CheckOutResourcesOperationCompleted == null)) {
                this.CheckOutResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckOutResourcesOperationCompleted);
            }
            // Starts the check-out in the background.
            this.InvokeAsync("CheckOutResources", new object[] {
                        array}, this.CheckOutResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion through checkOutResourcesCompleted.
        /// </summary>
        private void OnCheckOutResourcesOperationCompleted(object arg) {
            // Does nothing when no handler is subscribed.
            if ((this.checkOutResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no result, so the base completion args are enough.
                this.checkOutResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckInR" +
            "esources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInResources(System.Guid[] array, bool force) {
            // The force flag travels as a plain bool next to the array, and its effect is decided
            // entirely by the server.
            this.Invoke("CheckInResources", new object[] {
                        array,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInResources(System.Guid[] array, bool force, System.AsyncCallback callback, object asyncState) {
            // Non-blocking check-in with the same two arguments in the same order.
            return this.BeginInvoke("CheckInResources", new object[] {
                        array,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckInResources(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the check-in. There is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckInResourcesAsync(System.Guid[] array, bool force) {
            // Forwards a null user state.
            this.CheckInResourcesAsync(array, force, null);
        }
        
        /// <remarks/>
        public void CheckInResourcesAsync(System.Guid[] array, bool force, object userState) {
            // Builds the completion delegate once per proxy.
            if ((this.CheckInResourcesOperationCompleted == null)) {
                this.CheckInResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInResourcesOperationCompleted);
            }
            // Starts the check-in in the background.
            this.InvokeAsync("CheckInResources", new object[] {
                        array,
                        force}, this.CheckInResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion into checkInResourcesCompleted.
        /// </summary>
        private void OnCheckInResourcesOperationCompleted(object arg) {
            // Silent when nobody listens.
            if ((this.checkInResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no result to pass on, it carries only error, cancellation and user state.
                this.checkInResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckUser" +
            "GlobalPermission", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckUserGlobalPermission(System.Guid globalPermissionUid) {
            // Sends the permission GUID and receives one bool in reply.
            object[] results = this.Invoke("CheckUserGlobalPermission", new object[] {
                        globalPermissionUid});
            // Unboxes the server's answer as-is.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckUserGlobalPermission(System.Guid globalPermissionUid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the global permission check.
            return this.BeginInvoke("CheckUserGlobalPermission", new object[] {
                        globalPermissionUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckUserGlobalPermission(System.IAsyncResult asyncResult) {
            // Completes the check. A fault is rethrown rather than reported as false.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckUserGlobalPermissionAsync(System.Guid globalPermissionUid) {
            // Forwards a null user state.
            this.CheckUserGlobalPermissionAsync(globalPermissionUid, null);
        }
        
        /// <remarks/>
        public void CheckUserGlobalPermissionAsync(System.Guid globalPermissionUid, object userState) {
            // Caches the completion delegate on first use.
            if ((this.CheckUserGlobalPermissionOperationCompleted == null)) {
                this.CheckUserGlobalPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserGlobalPermissionOperationCompleted);
            }
            // Starts the permission check in the background.
            this.InvokeAsync("CheckUserGlobalPermission", new object[] {
                        globalPermissionUid}, this.CheckUserGlobalPermissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion into checkUserGlobalPermissionCompleted.
        /// </summary>
        private void OnCheckUserGlobalPermissionOperationCompleted(object arg) {
            // Drops the outcome when no handler is attached.
            if ((this.checkUserGlobalPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results for the typed args.
                this.checkUserGlobalPermissionCompleted(this, new CheckUserGlobalPermissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/IsGlobalPe" +
            "rmissionDeniedOnUser", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsGlobalPermissionDeniedOnUser(System.Guid globalPermissionUid) {
            // Sends the same kind of argument as CheckUserGlobalPermission but asks a separate
            // server operation, so the two bools can differ and one is not the negation of the
            // other.
            object[] results = this.Invoke("IsGlobalPermissionDeniedOnUser", new object[] {
                        globalPermissionUid});
            // Unboxes the server's bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsGlobalPermissionDeniedOnUser(System.Guid globalPermissionUid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the denial check.
            return this.BeginInvoke("IsGlobalPermissionDeniedOnUser", new object[] {
                        globalPermissionUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsGlobalPermissionDeniedOnUser(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsGlobalPermissionDeniedOnUserAsync(System.Guid globalPermissionUid) {
            // Forwards a null user state.
            this.IsGlobalPermissionDeniedOnUserAsync(globalPermissionUid, null);
        }
        
        /// <remarks/>
        public void IsGlobalPermissionDeniedOnUserAsync(System.Guid globalPermissionUid, object userState) {
            // Builds the completion delegate once.
            if ((this.IsGlobalPermissionDeniedOnUserOperationCompleted == null)) {
                this.IsGlobalPermissionDeniedOnUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsGlobalPermissionDeniedOnUserOperationCompleted);
            }
            // Starts the denial check in the background.
            this.InvokeAsync("IsGlobalPermissionDeniedOnUser", new object[] {
                        globalPermissionUid}, this.IsGlobalPermissionDeniedOnUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion into isGlobalPermissionDeniedOnUserCompleted.
        /// </summary>
        private void OnIsGlobalPermissionDeniedOnUserOperationCompleted(object arg) {
            // Raises nothing without a subscriber.
            if ((this.isGlobalPermissionDeniedOnUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries the result array and status into the typed args.
                this.isGlobalPermissionDeniedOnUserCompleted(this, new IsGlobalPermissionDeniedOnUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckUser" +
            "ProjectPermissions", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool[] CheckUserProjectPermissions(System.Guid projectUid, System.Guid[] categoryPermissionUids) {
            // Sends one project GUID and an array of permission GUIDs in a single request.
            object[] results = this.Invoke("CheckUserProjectPermissions", new object[] {
                        projectUid,
                        categoryPermissionUids});
            // The reply is a bool array. Its pairing with categoryPermissionUids is decided by the
            // server, and nothing here checks that the two arrays have equal length.
            return ((bool[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckUserProjectPermissions(System.Guid projectUid, System.Guid[] categoryPermissionUids, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. It keeps the same argument order as the blocking call.
            return this.BeginInvoke("CheckUserProjectPermissions", new object[] {
                        projectUid,
                        categoryPermissionUids}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool[] EndCheckUserProjectPermissions(System.IAsyncResult asyncResult) {
            // Completes the call and returns the bool array from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool[])(results[0]));
        }
        
        /// <remarks/>
        public void CheckUserProjectPermissionsAsync(System.Guid projectUid, System.Guid[] categoryPermissionUids) {
            // Forwards a null user state.
            this.CheckUserProjectPermissionsAsync(projectUid, categoryPermissionUids, null);
        }
        
        /// <remarks/>
        public void CheckUserProjectPermissionsAsync(System.Guid projectUid, System.Guid[] categoryPermissionUids, object userState) {
            // Caches the completion delegate on the first call.
            if ((this.CheckUserProjectPermissionsOperationCompleted == null)) {
                this.CheckUserProjectPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserProjectPermissionsOperationCompleted);
            }
            // Starts the multi-permission check in the background.
            this.InvokeAsync("CheckUserProjectPermissions", new object[] {
                        projectUid,
                        categoryPermissionUids}, this.CheckUserProjectPermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the completion to checkUserProjectPermissionsCompleted.
        /// </summary>
        private void OnCheckUserProjectPermissionsOperationCompleted(object arg) {
            // The outcome is lost when no handler is attached.
            if ((this.checkUserProjectPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results and status on to the typed args.
                this.checkUserProjectPermissionsCompleted(this, new CheckUserProjectPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethod("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckSubmi" +
            "ttedStatusApprovals", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckSubmittedStatusApprovals(System.Guid projectUid, out int submittedCount, out int processingCount) {
            // Only projectUid is sent. The two out parameters are not request parts and arrive
            // only in the reply.
            object[] results = this.Invoke("CheckSubmittedStatusApprovals", new object[] {
                        projectUid});
            // Out values follow the return value in parameter order. For a reply of [true, 3, 1]
            // this yields submittedCount 3, then processingCount 1, then a return of true.
            submittedCount = ((int)(results[1]));
            processingCount = ((int)(results[2]));
            // The return value is read last, but it still comes from slot 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckSubmittedStatusApprovals(System.Guid projectUid, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes no out parameters, and their values are delivered only through
            // EndCheckSubmittedStatusApprovals.
            return this.BeginInvoke("CheckSubmittedStatusApprovals", new object[] {
                        projectUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckSubmittedStatusApprovals(System.IAsyncResult asyncResult, out int submittedCount, out int processingCount) {
            // Waits if needed and rethrows any fault before any out parameter is assigned.
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same slot layout as the blocking form: slot 1 holds the submitted count and
            // slot 2 the processing count.
            submittedCount = ((int)(results[1]));
            processingCount = ((int)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckSubmittedStatusApprovalsAsync(System.Guid projectUid) {
            // Forwards projectUid with a null user state to the overload that takes a state
            // object.
            this.CheckSubmittedStatusApprovalsAsync(projectUid, null);
        }
    }
}
