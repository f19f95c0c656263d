/*
 * Client-side proxy operations for a SOAP web service, each forwarding its arguments by operation
 * name to the base SoapHttpClientProtocol, which serializes them as literal, wrapped XML and sends
 * them over HTTP. Most operations come in three forms: a blocking call through Invoke, a Begin/End
 * pair that must share one IAsyncResult, and an event-based Async overload pair whose completion
 * reaches a private On...Completed handler. Each handler lazily creates a SendOrPostCallback
 * field, casts the InvokeCompletedEventArgs it receives, and raises the matching event only if a
 * subscriber exists. Warning 1591 (missing XML doc comments on public members) is suppressed for
 * the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace Velvario.ZENBETRO.PSIWinProj {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the operation without blocking and returns at once. The reply, or any error, is
        /// delivered later by raising the completion event through
        /// OnCheckSubmittedStatusApprovalsOperationCompleted.
        /// </summary>
        public void CheckSubmittedStatusApprovalsAsync(System.Guid projectUid, object userState) {
            // The callback delegate is built on first use and kept in the field, so later calls
            // reuse the same delegate instead of allocating a new one.
            if ((this.CheckSubmittedStatusApprovalsOperationCompleted == null)) {
                this.CheckSubmittedStatusApprovalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckSubmittedStatusApprovalsOperationCompleted);
            }
            // The string must equal the name of this class's proxy method carrying the SOAP
            // attribute, because the base class finds the operation's metadata by that name. The
            // base class rejects a second pending call that reuses a non-null userState it is
            // still tracking, so concurrent calls need distinct userState objects or null.
            this.InvokeAsync("CheckSubmittedStatusApprovals", new object[] {
                        projectUid}, this.CheckSubmittedStatusApprovalsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class posts this through the synchronization context captured when InvokeAsync
        /// was called, so on a UI thread the event is raised back on that thread.
        /// </summary>
        private void OnCheckSubmittedStatusApprovalsOperationCompleted(object arg) {
            // With no subscriber the result and any error are dropped silently. The event must be
            // hooked before the Async call is made, or the outcome is lost.
            if ((this.checkSubmittedStatusApprovalsCompleted != null)) {
                // The base class always hands this callback an InvokeCompletedEventArgs, typed as
                // object only to fit the SendOrPostCallback signature.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the deserialized response values, and Error and Cancelled are
                // passed through unchanged, so subscribers check Error before reading any result.
                this.checkSubmittedStatusApprovalsCompleted(this, new CheckSubmittedStatusApprovalsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binds this method to the service operation: the first string is the SOAPAction header
        /// value, and both namespaces qualify the request and response elements. Literal use means
        /// the XmlSerializer writes the schema types directly, and Wrapped means the arguments are
        /// nested inside one element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/RequestProgr" +
            "essInformation", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RequestProgressInformation(System.Guid[] assignmentID, string message) {
            // Blocks the calling thread until the response arrives. Arguments go into the array in
            // the same order as the method's parameters; reordering either one mismatches the
            // serialized message. A SOAP fault comes back from here as a thrown exception.
            object[] results = this.Invoke("RequestProgressInformation", new object[] {
                        assignmentID,
                        message});
            // Index 0 always holds the operation's return value. The cast unboxes it, so the
            // deserialized value must already be a bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request as RequestProgressInformation but returns immediately. The caller
        /// must later pass the returned IAsyncResult to EndRequestProgressInformation to get the
        /// value and observe any error.
        /// </summary>
        public System.IAsyncResult BeginRequestProgressInformation(System.Guid[] assignmentID, string message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestProgressInformation", new object[] {
                        assignmentID,
                        message}, callback, asyncState);
        }
        
        /// <summary>
        /// If the call has not finished, EndInvoke waits for it. Any exception raised during the
        /// call is rethrown here rather than in Begin.
        /// </summary>
        public bool EndRequestProgressInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. This lets several calls run at once,
        /// since a null state is not tracked for uniqueness.
        /// </summary>
        public void RequestProgressInformationAsync(System.Guid[] assignmentID, string message) {
            this.RequestProgressInformationAsync(assignmentID, message, null);
        }
        
        /// <summary>
        /// Same lazy-callback and InvokeAsync pattern as the other Async methods. Here the boolean
        /// reply is read from the event arguments rather than returned.
        /// </summary>
        public void RequestProgressInformationAsync(System.Guid[] assignmentID, string message, object userState) {
            if ((this.RequestProgressInformationOperationCompleted == null)) {
                this.RequestProgressInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestProgressInformationOperationCompleted);
            }
            // The two-element argument array follows the order of the synchronous method's
            // parameters.
            this.InvokeAsync("RequestProgressInformation", new object[] {
                        assignmentID,
                        message}, this.RequestProgressInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler only raises the event when something has subscribed; the boolean result is
        /// reached through RequestProgressInformationCompletedEventArgs.
        /// </summary>
        private void OnRequestProgressInformationOperationCompleted(object arg) {
            if ((this.requestProgressInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.requestProgressInformationCompleted(this, new RequestProgressInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same literal, wrapped binding as the other operations; only the action name and the C#
        /// method differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/QueueApplyS" +
            "tatusApprovalsForProject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void QueueApplyStatusApprovalsForProject(System.Guid jobID, System.Guid projectID, string comment) {
            // The response has no return value, so the result array from Invoke is discarded.
            // Success is signalled only by the absence of an exception.
            this.Invoke("QueueApplyStatusApprovalsForProject", new object[] {
                        jobID,
                        projectID,
                        comment});
        }
        
        /// <summary>
        /// Three arguments go in the same order as the synchronous call. The returned handle must
        /// be passed to EndQueueApplyStatusApprovalsForProject.
        /// </summary>
        public System.IAsyncResult BeginQueueApplyStatusApprovalsForProject(System.Guid jobID, System.Guid projectID, string comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueueApplyStatusApprovalsForProject", new object[] {
                        jobID,
                        projectID,
                        comment}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing but still has to be called: it is where the wait for completion happens
        /// and where a fault or transport error is thrown.
        /// </summary>
        public void EndQueueApplyStatusApprovalsForProject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState, so several calls can be outstanding at once.
        /// </summary>
        public void QueueApplyStatusApprovalsForProjectAsync(System.Guid jobID, System.Guid projectID, string comment) {
            this.QueueApplyStatusApprovalsForProjectAsync(jobID, projectID, comment, null);
        }
        
        /// <summary>
        /// The jobID, projectID and comment values are sent in that order. Completion is reported
        /// only through the matching event.
        /// </summary>
        public void QueueApplyStatusApprovalsForProjectAsync(System.Guid jobID, System.Guid projectID, string comment, object userState) {
            if ((this.QueueApplyStatusApprovalsForProjectOperationCompleted == null)) {
                this.QueueApplyStatusApprovalsForProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueueApplyStatusApprovalsForProjectOperationCompleted);
            }
            this.InvokeAsync("QueueApplyStatusApprovalsForProject", new object[] {
                        jobID,
                        projectID,
                        comment}, this.QueueApplyStatusApprovalsForProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operations have no Results to pass on, so the plain AsyncCompletedEventArgs is used
        /// instead of a dedicated args type.
        /// </summary>
        private void OnQueueApplyStatusApprovalsForProjectOperationCompleted(object arg) {
            if ((this.queueApplyStatusApprovalsForProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState reach the subscriber, which must inspect
                // Error to learn whether the call failed.
                this.queueApplyStatusApprovalsForProjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Ping carries no data either way, so the wrapped request and response elements are both
        /// empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/Ping", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Ping() {
            // An empty array is passed rather than null, because the base class serializes one
            // element per array entry and this operation has none.
            this.Invoke("Ping", new object[0]);
        }
        
        /// <summary>
        /// Returns a handle for a parameterless call. EndPing must be called with it to complete
        /// the exchange and surface errors.
        /// </summary>
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call ends if needed, and throws whatever error the call produced.
        /// </summary>
        public void EndPing(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState through to the stateful overload.
        /// </summary>
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        /// <summary>
        /// Same lazily created callback pattern as the other Async methods. Since nothing is
        /// returned, the event only reports completion, error or cancellation.
        /// </summary>
        public void PingAsync(object userState) {
            if ((this.PingOperationCompleted == null)) {
                this.PingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPingOperationCompleted);
            }
            this.InvokeAsync("Ping", new object[0], this.PingOperationCompleted, userState);
        }
        
        /// <summary>
        /// If nothing is subscribed to the event, the outcome, including any failure, is ignored.
        /// </summary>
        private void OnPingOperationCompleted(object arg) {
            if ((this.pingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operation name is split across two string literals only for line length; the
        /// compiler joins them into one constant action string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetSupport" +
            "edDataFormatVersions", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short[] GetSupportedDataFormatVersions() {
            // Parameterless call; the single returned value sits at index 0 of the results.
            object[] results = this.Invoke("GetSupportedDataFormatVersions", new object[0]);
            // The reply is an array of short values deserialized from the response element; the
            // cast is a reference conversion, not an unboxing.
            return ((short[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the same request; pair it with EndGetSupportedDataFormatVersions.
        /// </summary>
        public System.IAsyncResult BeginGetSupportedDataFormatVersions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSupportedDataFormatVersions", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads index 0 of the completed call's results, exactly as the blocking version does.
        /// </summary>
        public short[] EndGetSupportedDataFormatVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload of the event-based call.
        /// </summary>
        public void GetSupportedDataFormatVersionsAsync() {
            this.GetSupportedDataFormatVersionsAsync(null);
        }
        
        /// <summary>
        /// Builds the completion callback once, then starts the call; the array reaches subscribers
        /// through GetSupportedDataFormatVersionsCompletedEventArgs.
        /// </summary>
        public void GetSupportedDataFormatVersionsAsync(object userState) {
            if ((this.GetSupportedDataFormatVersionsOperationCompleted == null)) {
                this.GetSupportedDataFormatVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupportedDataFormatVersionsOperationCompleted);
            }
            this.InvokeAsync("GetSupportedDataFormatVersions", new object[0], this.GetSupportedDataFormatVersionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results together with Error, Cancelled and UserState so the subscriber can read
        /// the array after checking for an error.
        /// </summary>
        private void OnGetSupportedDataFormatVersionsOperationCompleted(object arg) {
            if ((this.getSupportedDataFormatVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSupportedDataFormatVersionsCompleted(this, new GetSupportedDataFormatVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binds the job status query; its typed DataSet reply is read through the XmlSerializer
        /// like any other literal element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetQueued" +
            "JobStatus", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public QueueStatusDataSet GetQueuedJobStatus(System.Guid[] jobGuids, bool includeWaitTime) {
            // The array of job identifiers and the flag are sent in parameter order. For example,
            // an array of two job GUIDs and true become two child values of one wrapped request
            // element.
            object[] results = this.Invoke("GetQueuedJobStatus", new object[] {
                        jobGuids,
                        includeWaitTime});
            // The response DataSet arrives as index 0 and is cast to the typed QueueStatusDataSet.
            return ((QueueStatusDataSet)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetQueuedJobStatus; the DataSet is retrieved by
        /// EndGetQueuedJobStatus.
        /// </summary>
        public System.IAsyncResult BeginGetQueuedJobStatus(System.Guid[] jobGuids, bool includeWaitTime, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueuedJobStatus", new object[] {
                        jobGuids,
                        includeWaitTime}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed, then casts index 0 of the results to QueueStatusDataSet.
        /// </summary>
        public QueueStatusDataSet EndGetQueuedJobStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((QueueStatusDataSet)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState so repeated status polls can overlap without a unique state
        /// object each time.
        /// </summary>
        public void GetQueuedJobStatusAsync(System.Guid[] jobGuids, bool includeWaitTime) {
            this.GetQueuedJobStatusAsync(jobGuids, includeWaitTime, null);
        }
        
        /// <summary>
        /// Callers that poll job status with a shared, non-null userState must wait for each
        /// completion event before reusing that state object.
        /// </summary>
        public void GetQueuedJobStatusAsync(System.Guid[] jobGuids, bool includeWaitTime, object userState) {
            if ((this.GetQueuedJobStatusOperationCompleted == null)) {
                this.GetQueuedJobStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueuedJobStatusOperationCompleted);
            }
            this.InvokeAsync("GetQueuedJobStatus", new object[] {
                        jobGuids,
                        includeWaitTime}, this.GetQueuedJobStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the DataSet to subscribers through GetQueuedJobStatusCompletedEventArgs, built
        /// from the raw Results array.
        /// </summary>
        private void OnGetQueuedJobStatusOperationCompleted(object arg) {
            if ((this.getQueuedJobStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getQueuedJobStatusCompleted(this, new GetQueuedJobStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Parameterless operation whose wrapped response carries a single GUID value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetEGlob" +
            "alProjectGuid", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetEGlobalProjectGuid() {
            // No arguments are sent; the results array has the GUID at index 0.
            object[] results = this.Invoke("GetEGlobalProjectGuid", new object[0]);
            // Unboxes the value type, so a missing or mistyped response value fails here at the
            // cast.
            return ((System.Guid)(results[0]));
        }
        
        /// <summary>
        /// Starts the GUID request without blocking; complete it with EndGetEGlobalProjectGuid.
        /// </summary>
        public System.IAsyncResult BeginGetEGlobalProjectGuid(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEGlobalProjectGuid", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads and unboxes index 0 after waiting for the call to finish.
        /// </summary>
        public System.Guid EndGetEGlobalProjectGuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetEGlobalProjectGuidAsync() {
            this.GetEGlobalProjectGuidAsync(null);
        }
        
        /// <summary>
        /// Event-based version; the GUID is read from GetEGlobalProjectGuidCompletedEventArgs
        /// inside the handler.
        /// </summary>
        public void GetEGlobalProjectGuidAsync(object userState) {
            if ((this.GetEGlobalProjectGuidOperationCompleted == null)) {
                this.GetEGlobalProjectGuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEGlobalProjectGuidOperationCompleted);
            }
            this.InvokeAsync("GetEGlobalProjectGuid", new object[0], this.GetEGlobalProjectGuidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured synchronization context, only when a subscriber is attached.
        /// </summary>
        private void OnGetEGlobalProjectGuidOperationCompleted(object arg) {
            if ((this.getEGlobalProjectGuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getEGlobalProjectGuidCompleted(this, new GetEGlobalProjectGuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response is declared as an untyped DataSet, so its tables are defined by the schema
        /// the service sends with the data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetWinPr" +
            "ojInitializationData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetWinProjInitializationData() {
            // Parameterless call returning one DataSet at index 0.
            object[] results = this.Invoke("GetWinProjInitializationData", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the initialization data request; the DataSet is read via
        /// EndGetWinProjInitializationData.
        /// </summary>
        public System.IAsyncResult BeginGetWinProjInitializationData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWinProjInitializationData", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until complete if necessary and returns index 0 cast to DataSet.
        /// </summary>
        public System.Data.DataSet EndGetWinProjInitializationData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetWinProjInitializationDataAsync() {
            this.GetWinProjInitializationDataAsync(null);
        }
        
        /// <summary>
        /// Starts the call with a lazily created callback; the DataSet reaches subscribers through
        /// GetWinProjInitializationDataCompletedEventArgs.
        /// </summary>
        public void GetWinProjInitializationDataAsync(object userState) {
            if ((this.GetWinProjInitializationDataOperationCompleted == null)) {
                this.GetWinProjInitializationDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWinProjInitializationDataOperationCompleted);
            }
            this.InvokeAsync("GetWinProjInitializationData", new object[0], this.GetWinProjInitializationDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skipped entirely when no handler is attached to the event.
        /// </summary>
        private void OnGetWinProjInitializationDataOperationCompleted(object arg) {
            if ((this.getWinProjInitializationDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getWinProjInitializationDataCompleted(this, new GetWinProjInitializationDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Five-parameter lookup request; the enum parameter is written as its XML enumeration name
        /// under literal encoding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetProjec" +
            "tLookupTableValues", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WinProjProjectLookupTableValuesDataSet GetProjectLookupTableValues(int customFieldPropId, int lcid, DataStoreEnum dataStore, System.Guid sessionGuid, string sessionDescr) {
            // Argument order must stay customFieldPropId, lcid, dataStore, sessionGuid,
            // sessionDescr, matching the method signature that the base class reflects over.
            object[] results = this.Invoke("GetProjectLookupTableValues", new object[] {
                        customFieldPropId,
                        lcid,
                        dataStore,
                        sessionGuid,
                        sessionDescr});
            // Index 0 is cast to the typed lookup-table DataSet defined for this service.
            return ((WinProjProjectLookupTableValuesDataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends the same five values without waiting; the paired End call returns the DataSet.
        /// </summary>
        public System.IAsyncResult BeginGetProjectLookupTableValues(int customFieldPropId, int lcid, DataStoreEnum dataStore, System.Guid sessionGuid, string sessionDescr, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectLookupTableValues", new object[] {
                        customFieldPropId,
                        lcid,
                        dataStore,
                        sessionGuid,
                        sessionDescr}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows any failure, and casts index 0 to
        /// WinProjProjectLookupTableValuesDataSet.
        /// </summary>
        public WinProjProjectLookupTableValuesDataSet EndGetProjectLookupTableValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WinProjProjectLookupTableValuesDataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards all five values with a null userState.
        /// </summary>
        public void GetProjectLookupTableValuesAsync(int customFieldPropId, int lcid, DataStoreEnum dataStore, System.Guid sessionGuid, string sessionDescr) {
            this.GetProjectLookupTableValuesAsync(customFieldPropId, lcid, dataStore, sessionGuid, sessionDescr, null);
        }
        
        /// <summary>
        /// Same five-argument array as the blocking call, started through InvokeAsync with the
        /// shared completion callback.
        /// </summary>
        public void GetProjectLookupTableValuesAsync(int customFieldPropId, int lcid, DataStoreEnum dataStore, System.Guid sessionGuid, string sessionDescr, object userState) {
            if ((this.GetProjectLookupTableValuesOperationCompleted == null)) {
                this.GetProjectLookupTableValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectLookupTableValuesOperationCompleted);
            }
            this.InvokeAsync("GetProjectLookupTableValues", new object[] {
                        customFieldPropId,
                        lcid,
                        dataStore,
                        sessionGuid,
                        sessionDescr}, this.GetProjectLookupTableValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds GetProjectLookupTableValuesCompletedEventArgs from the raw results for
        /// subscribers.
        /// </summary>
        private void OnGetProjectLookupTableValuesOperationCompleted(object arg) {
            if ((this.getProjectLookupTableValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProjectLookupTableValuesCompleted(this, new GetProjectLookupTableValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Single-argument operation that sends a QueueMsgType value and receives an integer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetPropos" +
            "edJobWaitTime", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetProposedJobWaitTime(QueueMsgType messageType) {
            // The enum value is the only element of the argument array.
            object[] results = this.Invoke("GetProposedJobWaitTime", new object[] {
                        messageType});
            // Unboxes index 0 as an int; the value is passed through as the service returned it,
            // with no range check here.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start; EndGetProposedJobWaitTime yields the integer.
        /// </summary>
        public System.IAsyncResult BeginGetProposedJobWaitTime(QueueMsgType messageType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProposedJobWaitTime", new object[] {
                        messageType}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and unboxes index 0, throwing any error the call raised.
        /// </summary>
        public int EndGetProposedJobWaitTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void GetProposedJobWaitTimeAsync(QueueMsgType messageType) {
            this.GetProposedJobWaitTimeAsync(messageType, null);
        }
        
        /// <summary>
        /// Event-based form; the integer is read from GetProposedJobWaitTimeCompletedEventArgs.
        /// </summary>
        public void GetProposedJobWaitTimeAsync(QueueMsgType messageType, object userState) {
            if ((this.GetProposedJobWaitTimeOperationCompleted == null)) {
                this.GetProposedJobWaitTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProposedJobWaitTimeOperationCompleted);
            }
            this.InvokeAsync("GetProposedJobWaitTime", new object[] {
                        messageType}, this.GetProposedJobWaitTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the completion event only when it has a subscriber.
        /// </summary>
        private void OnGetProposedJobWaitTimeOperationCompleted(object arg) {
            if ((this.getProposedJobWaitTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProposedJobWaitTimeCompleted(this, new GetProposedJobWaitTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Operation taking a single DataStoreEnum and returning a ProjectDataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetAllPr" +
            "ojects", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectDataSet GetAllProjects(DataStoreEnum dataStore) {
            // Sends only the data store selector, serialized as its enumeration name.
            object[] results = this.Invoke("GetAllProjects", new object[] {
                        dataStore});
            // Casts index 0 to the typed ProjectDataSet.
            return ((ProjectDataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts GetAllProjects without blocking; pair it with EndGetAllProjects.
        /// </summary>
        public System.IAsyncResult BeginGetAllProjects(DataStoreEnum dataStore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllProjects", new object[] {
                        dataStore}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion and returns the ProjectDataSet from index 0.
        /// </summary>
        public ProjectDataSet EndGetAllProjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProjectDataSet)(results[0]));
        }
        
        public void GetAllProjectsAsync(DataStoreEnum dataStore) {
            this.GetAllProjectsAsync(dataStore, null);
        }
        
        /// <summary>
        /// Lazily creates the callback, then starts the call with the caller's userState.
        /// </summary>
        public void GetAllProjectsAsync(DataStoreEnum dataStore, object userState) {
            if ((this.GetAllProjectsOperationCompleted == null)) {
                this.GetAllProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllProjectsOperationCompleted);
            }
            this.InvokeAsync("GetAllProjects", new object[] {
                        dataStore}, this.GetAllProjectsOperationCompleted, userState);
        }
        
        private void OnGetAllProjectsOperationCompleted(object arg) {
            // Unlike most handlers here, this one tests the public GetAllProjectsCompleted member
            // itself rather than a lower-case field.
            if ((this.GetAllProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllProjectsCompleted(this, new GetAllProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute names the response element for the return value jobGuid, so the
        /// serializer reads that element instead of the default name formed from the method name
        /// plus Result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/PreSaveP" +
            "roject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("jobGuid")]
        public System.Guid PreSaveProject(ref System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid sessionGuid, string sessionDescr, string oldVersionStampStr, bool overwriteProject, bool isResubmit, System.Guid winprojJobGuid, out string newVersionStampStr, out int chunkSize) {
            // projGuid is sent by value in the request even though it is a ref parameter; outgoing
            // values never include the two out parameters.
            object[] results = this.Invoke("PreSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        sessionGuid,
                        sessionDescr,
                        oldVersionStampStr,
                        overwriteProject,
                        isResubmit,
                        winprojJobGuid});
            // Response values after index 0 follow the declaration order of the ref and out
            // parameters: index 1 overwrites the caller's projGuid, so a new GUID may come back.
            projGuid = ((System.Guid)(results[1]));
            // Index 2 becomes the out string and index 3 the out int. A four-value response
            // therefore maps as job GUID, project GUID, version stamp string, chunk size.
            newVersionStampStr = ((string)(results[2]));
            chunkSize = ((int)(results[3]));
            // The job GUID is returned last, after all out and ref values are assigned; if any
            // cast throws first, the return is never reached.
            return ((System.Guid)(results[0]));
        }
        
        /// <summary>
        /// The Begin form cannot take ref or out parameters, so projGuid is passed by value here
        /// and returned later by EndPreSaveProject.
        /// </summary>
        public System.IAsyncResult BeginPreSaveProject(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid sessionGuid, string sessionDescr, string oldVersionStampStr, bool overwriteProject, bool isResubmit, System.Guid winprojJobGuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PreSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        sessionGuid,
                        sessionDescr,
                        oldVersionStampStr,
                        overwriteProject,
                        isResubmit,
                        winprojJobGuid}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same four-value result layout as the blocking PreSaveProject, assigning the
        /// three out values before returning the job GUID at index 0.
        /// </summary>
        public System.Guid EndPreSaveProject(System.IAsyncResult asyncResult, out System.Guid projGuid, out string newVersionStampStr, out int chunkSize) {
            object[] results = this.EndInvoke(asyncResult);
            projGuid = ((System.Guid)(results[1]));
            newVersionStampStr = ((string)(results[2]));
            chunkSize = ((int)(results[3]));
            return ((System.Guid)(results[0]));
        }
        
        /// <summary>
        /// Forwards all ten values with a null userState.
        /// </summary>
        public void PreSaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid sessionGuid, string sessionDescr, string oldVersionStampStr, bool overwriteProject, bool isResubmit, System.Guid winprojJobGuid) {
            this.PreSaveProjectAsync(projGuid, projName, projType, isNewProj, sessionGuid, sessionDescr, oldVersionStampStr, overwriteProject, isResubmit, winprojJobGuid, null);
        }
        
        /// <summary>
        /// Event-based form: projGuid is passed by value, and the returned GUIDs, stamp and chunk
        /// size are read from PreSaveProjectCompletedEventArgs.
        /// </summary>
        public void PreSaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid sessionGuid, string sessionDescr, string oldVersionStampStr, bool overwriteProject, bool isResubmit, System.Guid winprojJobGuid, object userState) {
            if ((this.PreSaveProjectOperationCompleted == null)) {
                this.PreSaveProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPreSaveProjectOperationCompleted);
            }
            this.InvokeAsync("PreSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        sessionGuid,
                        sessionDescr,
                        oldVersionStampStr,
                        overwriteProject,
                        isResubmit,
                        winprojJobGuid}, this.PreSaveProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// The full results array, including the ref and out values, goes to
        /// PreSaveProjectCompletedEventArgs so subscribers can reach all four returned values.
        /// </summary>
        private void OnPreSaveProjectOperationCompleted(object arg) {
            if ((this.PreSaveProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PreSaveProjectCompleted(this, new PreSaveProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation with eleven parameters, including an array of GUIDs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/PostSave" +
            "Project", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostSaveProject(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, string newVersionStamp, int projFlags, System.Guid[] insertedProjects, bool overwriteProject) {
            // All eleven values are sent in signature order. Nothing in this class ties the
            // version stamp or job GUID here to the values returned by PreSaveProject; callers
            // must pass them through themselves.
            this.Invoke("PostSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        jobGuid,
                        sessionGuid,
                        sessionDescr,
                        newVersionStamp,
                        projFlags,
                        insertedProjects,
                        overwriteProject});
        }
        
        /// <summary>
        /// Non-blocking form of PostSaveProject; EndPostSaveProject must still be called to surface
        /// errors.
        /// </summary>
        public System.IAsyncResult BeginPostSaveProject(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, string newVersionStamp, int projFlags, System.Guid[] insertedProjects, bool overwriteProject, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        jobGuid,
                        sessionGuid,
                        sessionDescr,
                        newVersionStamp,
                        projFlags,
                        insertedProjects,
                        overwriteProject}, callback, asyncState);
        }
        
        /// <summary>
        /// No value is returned; the call exists to wait for completion and rethrow failures.
        /// </summary>
        public void EndPostSaveProject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null userState overload of the event-based post-save call.
        /// </summary>
        public void PostSaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, string newVersionStamp, int projFlags, System.Guid[] insertedProjects, bool overwriteProject) {
            this.PostSaveProjectAsync(projGuid, projName, projType, isNewProj, jobGuid, sessionGuid, sessionDescr, newVersionStamp, projFlags, insertedProjects, overwriteProject, null);
        }
        
        /// <summary>
        /// Starts the eleven-argument call; completion is reported only as success, error or
        /// cancellation.
        /// </summary>
        public void PostSaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, string newVersionStamp, int projFlags, System.Guid[] insertedProjects, bool overwriteProject, object userState) {
            if ((this.PostSaveProjectOperationCompleted == null)) {
                this.PostSaveProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostSaveProjectOperationCompleted);
            }
            this.InvokeAsync("PostSaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        jobGuid,
                        sessionGuid,
                        sessionDescr,
                        newVersionStamp,
                        projFlags,
                        insertedProjects,
                        overwriteProject}, this.PostSaveProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs, since the operation returns nothing.
        /// </summary>
        private void OnPostSaveProjectOperationCompleted(object arg) {
            if ((this.PostSaveProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostSaveProjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The byte array parameter is marked base64Binary, so projectData is written as base64
        /// text inside its XML element, which makes the payload about a third larger than the raw
        /// bytes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/SaveProje" +
            "ct", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveProject(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, bool isFirstPacket, bool isLastPacket, string newVersionStamp, short dataFormatVersion, bool isDataCompressed, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] projectData) {
            // Thirteen values are sent per call, and the flags mark whether this packet is first
            // or last. The proxy itself sends each call independently and keeps no packet state
            // between calls.
            this.Invoke("SaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        jobGuid,
                        sessionGuid,
                        sessionDescr,
                        isFirstPacket,
                        isLastPacket,
                        newVersionStamp,
                        dataFormatVersion,
                        isDataCompressed,
                        projectData});
        }
        
        /// <summary>
        /// Non-blocking form taking the same thirteen values; the byte array is serialized when the
        /// request is written, not copied into any state of this class.
        /// </summary>
        public System.IAsyncResult BeginSaveProject(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, bool isFirstPacket, bool isLastPacket, string newVersionStamp, short dataFormatVersion, bool isDataCompressed, byte[] projectData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveProject", new object[] {
                        projGuid,
                        projName,
                        projType,
                        isNewProj,
                        jobGuid,
                        sessionGuid,
                        sessionDescr,
                        isFirstPacket,
                        isLastPacket,
                        newVersionStamp,
                        dataFormatVersion,
                        isDataCompressed,
                        projectData}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a SaveProject started with BeginSaveProject and rethrows any failure. The
        /// operation returns no value.
        /// </summary>
        public void EndSaveProject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}

#pragma warning restore 1591
