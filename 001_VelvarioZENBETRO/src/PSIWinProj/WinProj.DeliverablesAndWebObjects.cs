/*
 * Client-side wrappers on the WinProj SOAP proxy that call server operations for lookup tables,
 * deliverables, commitment and web-object links, tracking information and master/child project
 * checks. Most operations come in three styles that share one operation name: a blocking call
 * through Invoke, a Begin/End pair over IAsyncResult, and event-based Async overloads. The
 * SoapDocumentMethodAttribute on the blocking method sets the action, namespaces, literal use and
 * wrapped parameter style, and the other styles reach those settings by passing the same name.
 * Each Async overload creates one SendOrPostCallback field per operation on first use and then
 * reuses it. That callback unpacks the InvokeCompletedEventArgs and raises the matching completion
 * member only when a handler is attached.
 */
namespace Velvario.ZENBETRO.PSIWinProj {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void DeleteLookupTablesAsync(System.Guid[] ltGuids, object userState) {
            // The SendOrPostCallback is created on the first DeleteLookupTablesAsync call and
            // stored in DeleteLookupTablesOperationCompleted, so each later call on this instance
            // reuses the same delegate rather than allocating one per request.
            if ((this.DeleteLookupTablesOperationCompleted == null)) {
                this.DeleteLookupTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteLookupTablesOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the callback is
            // posted through the SynchronizationContext that was current when this call was made.
            // userState comes back unchanged as UserState, so a handler can tell overlapping calls
            // apart. The whole ltGuids array is sent as the single wrapped parameter.
            this.InvokeAsync("DeleteLookupTables", new object[] {
                        ltGuids}, this.DeleteLookupTablesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync produced for one
        /// DeleteLookupTables request, on the context that request captured.
        /// </summary>
        private void OnDeleteLookupTablesOperationCompleted(object arg) {
            // The outcome, including any error, reaches the caller only through DeleteLookupTablesCompleted. While DeleteLookupTablesCompleted is
            // null it is dropped and nothing is rethrown.
            if ((this.DeleteLookupTablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so no Results are read, and plain
                // AsyncCompletedEventArgs carries just the error, the cancelled flag and the
                // caller's state.
                this.DeleteLookupTablesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/UpdateLook" +
            "upTables", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLookupTables(LookupTableDataSet ltds, bool validateOnly, bool autoCheckIn, int language) {
            // The four arguments are packed in signature order, and the serializer maps them to
            // request elements by position, so the array must change together with the parameter
            // list. No value is returned: success means Invoke came back without throwing, and a
            // SOAP fault from the server surfaces here as an exception.
            this.Invoke("UpdateLookupTables", new object[] {
                        ltds,
                        validateOnly,
                        autoCheckIn,
                        language});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateLookupTables(LookupTableDataSet ltds, bool validateOnly, bool autoCheckIn, int language, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that
            // EndUpdateLookupTables requires. callback runs when the call finishes, and asyncState
            // is exposed as that result's AsyncState without being sent to the server.
            return this.BeginInvoke("UpdateLookupTables", new object[] {
                        ltds,
                        validateOnly,
                        autoCheckIn,
                        language}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateLookupTables(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginUpdateLookupTables finishes, if it has not
            // already, and throws any error that call met. A failed update is therefore only
            // noticed once this is called with the matching IAsyncResult.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateLookupTablesAsync(LookupTableDataSet ltds, bool validateOnly, bool autoCheckIn, int language) {
            // Forwards with a null userState, so handlers of UpdateLookupTablesCompleted see
            // UserState as null and cannot tell concurrent updates apart by state.
            this.UpdateLookupTablesAsync(ltds, validateOnly, autoCheckIn, language, null);
        }
        
        /// <remarks/>
        public void UpdateLookupTablesAsync(LookupTableDataSet ltds, bool validateOnly, bool autoCheckIn, int language, object userState) {
            // Lazy one-time setup: UpdateLookupTablesOperationCompleted is shared by each
            // UpdateLookupTablesAsync call on this client instance.
            if ((this.UpdateLookupTablesOperationCompleted == null)) {
                this.UpdateLookupTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLookupTablesOperationCompleted);
            }
            // validateOnly, autoCheckIn and language are boxed into the array beside ltds, in the
            // same order the blocking call uses. This client only forwards them and gives them no
            // meaning of its own.
            this.InvokeAsync("UpdateLookupTables", new object[] {
                        ltds,
                        validateOnly,
                        autoCheckIn,
                        language}, this.UpdateLookupTablesOperationCompleted, userState);
        }
        
        private void OnUpdateLookupTablesOperationCompleted(object arg) {
            // While UpdateLookupTablesCompleted is null the outcome, error included, is dropped.
            if ((this.UpdateLookupTablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A handler must check Error and Cancelled to learn whether the update took
                // effect, since these arguments carry no result value.
                this.UpdateLookupTablesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetCommit" +
            "mentProjects", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCommitmentProjects(System.Guid projectGuid, bool includeAllVisibleProjects) {
            // Sends projectGuid and includeAllVisibleProjects as two wrapped elements, in that
            // order. Invoke blocks until the reply has been parsed into the results array.
            object[] results = this.Invoke("GetCommitmentProjects", new object[] {
                        projectGuid,
                        includeAllVisibleProjects});
            // The return value sits at index 0 of the results array. Because string is a reference
            // type, a null there passes through the cast as null instead of throwing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCommitmentProjects(System.Guid projectGuid, bool includeAllVisibleProjects, System.AsyncCallback callback, object asyncState) {
            // Begin half of the pair: the IAsyncResult returned here must be passed to
            // EndGetCommitmentProjects to get the string.
            return this.BeginInvoke("GetCommitmentProjects", new object[] {
                        projectGuid,
                        includeAllVisibleProjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetCommitmentProjects(System.IAsyncResult asyncResult) {
            // EndInvoke yields the same results layout as Invoke, so the string is again read from
            // index 0. A failure during the call is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCommitmentProjectsAsync(System.Guid projectGuid, bool includeAllVisibleProjects) {
            // Convenience overload that passes a null userState.
            this.GetCommitmentProjectsAsync(projectGuid, includeAllVisibleProjects, null);
        }
        
        /// <remarks/>
        public void GetCommitmentProjectsAsync(System.Guid projectGuid, bool includeAllVisibleProjects, object userState) {
            // GetCommitmentProjectsOperationCompleted is created only once; later calls find it
            // already set and reuse it.
            if ((this.GetCommitmentProjectsOperationCompleted == null)) {
                this.GetCommitmentProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCommitmentProjectsOperationCompleted);
            }
            // Uses the same operation name as the blocking method, so that method's
            // SoapDocumentMethodAttribute settings also govern this asynchronous request.
            this.InvokeAsync("GetCommitmentProjects", new object[] {
                        projectGuid,
                        includeAllVisibleProjects}, this.GetCommitmentProjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Typed completion: GetCommitmentProjectsCompletedEventArgs is given the results array in
        /// addition to the error, cancelled flag and state that each completion in this class
        /// carries.
        /// </summary>
        private void OnGetCommitmentProjectsOperationCompleted(object arg) {
            if ((this.GetCommitmentProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed on unread, so a failed call reaches GetCommitmentProjectsCompleted through
                // Error instead of throwing here.
                this.GetCommitmentProjectsCompleted(this, new GetCommitmentProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadDelive" +
            "rable", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadDeliverable(System.Guid projectUid, System.Guid deliverableUid) {
            // Returns an untyped System.Data.DataSet, so the cast accepts whatever tables the
            // reply describes. The two Guids go out in the order projectUid, deliverableUid.
            object[] results = this.Invoke("ReadDeliverable", new object[] {
                        projectUid,
                        deliverableUid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadDeliverable(System.Guid projectUid, System.Guid deliverableUid, System.AsyncCallback callback, object asyncState) {
            // Nonblocking start of ReadDeliverable. Pair it with EndReadDeliverable, where the
            // DataSet and any error come out.
            return this.BeginInvoke("ReadDeliverable", new object[] {
                        projectUid,
                        deliverableUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadDeliverable(System.IAsyncResult asyncResult) {
            // Blocks, if needed, until the request completes, then reads the DataSet from index 0
            // of the returned array.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadDeliverableAsync(System.Guid projectUid, System.Guid deliverableUid) {
            // Passes null as userState, which then appears as UserState on the completion
            // arguments.
            this.ReadDeliverableAsync(projectUid, deliverableUid, null);
        }
        
        /// <remarks/>
        public void ReadDeliverableAsync(System.Guid projectUid, System.Guid deliverableUid, object userState) {
            // ReadDeliverableOperationCompleted is assigned on first use only, and the delegate it
            // holds always targets OnReadDeliverableOperationCompleted.
            if ((this.ReadDeliverableOperationCompleted == null)) {
                this.ReadDeliverableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadDeliverableOperationCompleted);
            }
            // Returns immediately. The DataSet is delivered later through
            // OnReadDeliverableOperationCompleted instead of being returned here.
            this.InvokeAsync("ReadDeliverable", new object[] {
                        projectUid,
                        deliverableUid}, this.ReadDeliverableOperationCompleted, userState);
        }
        
        private void OnReadDeliverableOperationCompleted(object arg) {
            // While ReadDeliverableCompleted is null the returned DataSet and any error are dropped.
            if ((this.ReadDeliverableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ReadDeliverableCompletedEventArgs receives the raw results array rather than the
                // DataSet itself; the DataSet is still element 0 of that array.
                this.ReadDeliverableCompleted(this, new ReadDeliverableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadProjec" +
            "tDeliverableSettings", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadProjectDeliverableSettings(System.Guid projectUid) {
            // Only projectUid is sent, as a one-element array, and the reply is read back as an
            // untyped DataSet.
            object[] results = this.Invoke("ReadProjectDeliverableSettings", new object[] {
                        projectUid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadProjectDeliverableSettings(System.Guid projectUid, System.AsyncCallback callback, object asyncState) {
            // Begins the same one-argument request. asyncState is not sent to the server; it stays
            // on the returned IAsyncResult.
            return this.BeginInvoke("ReadProjectDeliverableSettings", new object[] {
                        projectUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadProjectDeliverableSettings(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginReadProjectDeliverableSettings. Errors from
            // the server call are thrown from here.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadProjectDeliverableSettingsAsync(System.Guid projectUid) {
            // Same as the two-argument overload with userState set to null.
            this.ReadProjectDeliverableSettingsAsync(projectUid, null);
        }
        
        /// <remarks/>
        public void ReadProjectDeliverableSettingsAsync(System.Guid projectUid, object userState) {
            // One completion delegate per client instance for this operation, built lazily here.
            if ((this.ReadProjectDeliverableSettingsOperationCompleted == null)) {
                this.ReadProjectDeliverableSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadProjectDeliverableSettingsOperationCompleted);
            }
            // The single projectUid element goes out under the operation name shared with the
            // blocking method.
            this.InvokeAsync("ReadProjectDeliverableSettings", new object[] {
                        projectUid}, this.ReadProjectDeliverableSettingsOperationCompleted, userState);
        }
        
        private void OnReadProjectDeliverableSettingsOperationCompleted(object arg) {
            // While ReadProjectDeliverableSettingsCompleted is null the returned DataSet and any error are dropped.
            if ((this.ReadProjectDeliverableSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives ReadProjectDeliverableSettingsCompletedEventArgs built from
                // the results array, so the DataSet is element 0 of what it is given.
                this.ReadProjectDeliverableSettingsCompleted(this, new ReadProjectDeliverableSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadAllDel" +
            "iverables", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadAllDeliverables(System.Guid projectUid, long afterTimeStamp) {
            // projectUid and afterTimeStamp are sent in that order; the long is boxed into the
            // object array and written as a 64-bit integer element. This client does not interpret
            // afterTimeStamp, so any value, including zero or a negative one, reaches the server
            // unchanged.
            object[] results = this.Invoke("ReadAllDeliverables", new object[] {
                        projectUid,
                        afterTimeStamp});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadAllDeliverables(System.Guid projectUid, long afterTimeStamp, System.AsyncCallback callback, object asyncState) {
            // Starts the ReadAllDeliverables request with the same two arguments and returns at
            // once.
            return this.BeginInvoke("ReadAllDeliverables", new object[] {
                        projectUid,
                        afterTimeStamp}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadAllDeliverables(System.IAsyncResult asyncResult) {
            // Finishes the Begin call: waits if needed, throws the call's error if there was one,
            // and otherwise returns the DataSet at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadAllDeliverablesAsync(System.Guid projectUid, long afterTimeStamp) {
            this.ReadAllDeliverablesAsync(projectUid, afterTimeStamp, null);
        }
        
        /// <remarks/>
        public void ReadAllDeliverablesAsync(System.Guid projectUid, long afterTimeStamp, object userState) {
            // Built once and reused, as for the other operations in this class.
            if ((this.ReadAllDeliverablesOperationCompleted == null)) {
                this.ReadAllDeliverablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadAllDeliverablesOperationCompleted);
            }
            // Both arguments travel in the same order as in the blocking form. userState is
            // returned with the completion rather than sent.
            this.InvokeAsync("ReadAllDeliverables", new object[] {
                        projectUid,
                        afterTimeStamp}, this.ReadAllDeliverablesOperationCompleted, userState);
        }
        
        private void OnReadAllDeliverablesOperationCompleted(object arg) {
            // While ReadAllDeliverablesCompleted is null the returned DataSet and any error are dropped.
            if ((this.ReadAllDeliverablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array goes to ReadAllDeliverablesCompletedEventArgs unchecked,
                // so the handler decides what to do when Error is set.
                this.ReadAllDeliverablesCompleted(this, new ReadAllDeliverablesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/DeleteWe" +
            "bObjectLink", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteWebObjectLink(System.Guid webObjectUid1, System.Guid webObjectUid2) {
            // webObjectUid1 and webObjectUid2 are sent in that order. This client does nothing to
            // sort or compare them, so swapping the arguments sends a different request.
            object[] results = this.Invoke("DeleteWebObjectLink", new object[] {
                        webObjectUid1,
                        webObjectUid2});
            // The (int) cast unboxes results[0], so it needs a boxed int there; a null would throw
            // NullReferenceException rather than read as zero.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteWebObjectLink(System.Guid webObjectUid1, System.Guid webObjectUid2, System.AsyncCallback callback, object asyncState) {
            // Nonblocking form. EndDeleteWebObjectLink returns the same int the blocking call
            // would.
            return this.BeginInvoke("DeleteWebObjectLink", new object[] {
                        webObjectUid1,
                        webObjectUid2}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDeleteWebObjectLink(System.IAsyncResult asyncResult) {
            // Same unboxing as the blocking form, applied to the array EndInvoke returns after
            // waiting for the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteWebObjectLinkAsync(System.Guid webObjectUid1, System.Guid webObjectUid2) {
            this.DeleteWebObjectLinkAsync(webObjectUid1, webObjectUid2, null);
        }
        
        /// <remarks/>
        public void DeleteWebObjectLinkAsync(System.Guid webObjectUid1, System.Guid webObjectUid2, object userState) {
            // Lazy one-time creation of the DeleteWebObjectLink completion delegate.
            if ((this.DeleteWebObjectLinkOperationCompleted == null)) {
                this.DeleteWebObjectLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteWebObjectLinkOperationCompleted);
            }
            // Sends the same two Guids, in the same order, as the blocking call.
            this.InvokeAsync("DeleteWebObjectLink", new object[] {
                        webObjectUid1,
                        webObjectUid2}, this.DeleteWebObjectLinkOperationCompleted, userState);
        }
        
        private void OnDeleteWebObjectLinkOperationCompleted(object arg) {
            // While DeleteWebObjectLinkCompleted is null the returned int and any error are dropped.
            if ((this.DeleteWebObjectLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The int result stays inside the results array handed to
                // DeleteWebObjectLinkCompletedEventArgs.
                this.DeleteWebObjectLinkCompleted(this, new DeleteWebObjectLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/DeleteWeb" +
            "Object", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteWebObject(System.Guid webObjectUid) {
            // One Guid goes out and no return value is read. Invoke returning normally is the only
            // sign of success this method gives.
            this.Invoke("DeleteWebObject", new object[] {
                        webObjectUid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteWebObject(System.Guid webObjectUid, System.AsyncCallback callback, object asyncState) {
            // Starts DeleteWebObject without blocking; only EndDeleteWebObject reports whether it
            // failed.
            return this.BeginInvoke("DeleteWebObject", new object[] {
                        webObjectUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteWebObject(System.IAsyncResult asyncResult) {
            // Discards EndInvoke's results because the operation returns nothing, but still throws
            // any error from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteWebObjectAsync(System.Guid webObjectUid) {
            // Forwards with userState set to null.
            this.DeleteWebObjectAsync(webObjectUid, null);
        }
        
        /// <remarks/>
        public void DeleteWebObjectAsync(System.Guid webObjectUid, object userState) {
            // Created once, then shared by each DeleteWebObjectAsync call on this instance.
            if ((this.DeleteWebObjectOperationCompleted == null)) {
                this.DeleteWebObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteWebObjectOperationCompleted);
            }
            this.InvokeAsync("DeleteWebObject", new object[] {
                        webObjectUid}, this.DeleteWebObjectOperationCompleted, userState);
        }
        
        private void OnDeleteWebObjectOperationCompleted(object arg) {
            // While DeleteWebObjectCompleted is null the outcome, error included, is dropped.
            if ((this.DeleteWebObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs, like the other void operations here, so
                // handlers get the error, cancelled flag and state but no data.
                this.DeleteWebObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/Unlink" +
            "CommitmentFromProject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid UnlinkCommitmentFromProject(System.Guid projectUid, System.Guid commitmentGuid) {
            // projectUid and commitmentGuid are sent in that order, and a Guid is expected back.
            object[] results = this.Invoke("UnlinkCommitmentFromProject", new object[] {
                        projectUid,
                        commitmentGuid});
            // Guid is a value type, so this cast unboxes and needs a boxed Guid at index 0; a null
            // there throws instead of giving Guid.Empty.
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnlinkCommitmentFromProject(System.Guid projectUid, System.Guid commitmentGuid, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start; EndUnlinkCommitmentFromProject yields the Guid.
            return this.BeginInvoke("UnlinkCommitmentFromProject", new object[] {
                        projectUid,
                        commitmentGuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndUnlinkCommitmentFromProject(System.IAsyncResult asyncResult) {
            // Waits for the call, then unboxes the Guid from the array EndInvoke returns, throwing
            // the call's error if there was one.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void UnlinkCommitmentFromProjectAsync(System.Guid projectUid, System.Guid commitmentGuid) {
            this.UnlinkCommitmentFromProjectAsync(projectUid, commitmentGuid, null);
        }
        
        /// <remarks/>
        public void UnlinkCommitmentFromProjectAsync(System.Guid projectUid, System.Guid commitmentGuid, object userState) {
            // Lazy single creation of UnlinkCommitmentFromProjectOperationCompleted.
            if ((this.UnlinkCommitmentFromProjectOperationCompleted == null)) {
                this.UnlinkCommitmentFromProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnlinkCommitmentFromProjectOperationCompleted);
            }
            // Same argument order as the blocking form. The result arrives through
            // OnUnlinkCommitmentFromProjectOperationCompleted.
            this.InvokeAsync("UnlinkCommitmentFromProject", new object[] {
                        projectUid,
                        commitmentGuid}, this.UnlinkCommitmentFromProjectOperationCompleted, userState);
        }
        
        private void OnUnlinkCommitmentFromProjectOperationCompleted(object arg) {
            // While UnlinkCommitmentFromProjectCompleted is null the returned Guid and any error are dropped.
            if ((this.UnlinkCommitmentFromProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Guid is not unboxed here; it stays as element 0 of the results array passed
                // to UnlinkCommitmentFromProjectCompletedEventArgs.
                this.UnlinkCommitmentFromProjectCompleted(this, new UnlinkCommitmentFromProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/LinkWebOb" +
            "jectToProjectOrTask", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid LinkWebObjectToProjectOrTask(System.Guid webObjectUid, System.Guid projectUid, System.Guid taskUid) {
            // Three Guids are sent in the order webObjectUid, projectUid, taskUid. Each is a value
            // that cannot be null, and this client adds no check on any of them, including
            // Guid.Empty.
            object[] results = this.Invoke("LinkWebObjectToProjectOrTask", new object[] {
                        webObjectUid,
                        projectUid,
                        taskUid});
            // Unboxes the returned Guid from index 0.
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLinkWebObjectToProjectOrTask(System.Guid webObjectUid, System.Guid projectUid, System.Guid taskUid, System.AsyncCallback callback, object asyncState) {
            // Starts the three-argument request without blocking. asyncState stays on the client
            // side.
            return this.BeginInvoke("LinkWebObjectToProjectOrTask", new object[] {
                        webObjectUid,
                        projectUid,
                        taskUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndLinkWebObjectToProjectOrTask(System.IAsyncResult asyncResult) {
            // Completes the Begin call and unboxes the Guid from element 0, throwing any error the
            // call met.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void LinkWebObjectToProjectOrTaskAsync(System.Guid webObjectUid, System.Guid projectUid, System.Guid taskUid) {
            this.LinkWebObjectToProjectOrTaskAsync(webObjectUid, projectUid, taskUid, null);
        }
        
        /// <remarks/>
        public void LinkWebObjectToProjectOrTaskAsync(System.Guid webObjectUid, System.Guid projectUid, System.Guid taskUid, object userState) {
            // The delegate is created on first use and reused afterwards.
            if ((this.LinkWebObjectToProjectOrTaskOperationCompleted == null)) {
                this.LinkWebObjectToProjectOrTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLinkWebObjectToProjectOrTaskOperationCompleted);
            }
            // Sends the three Guids in the same order as the other forms, so all three paths build
            // identical requests.
            this.InvokeAsync("LinkWebObjectToProjectOrTask", new object[] {
                        webObjectUid,
                        projectUid,
                        taskUid}, this.LinkWebObjectToProjectOrTaskOperationCompleted, userState);
        }
        
        private void OnLinkWebObjectToProjectOrTaskOperationCompleted(object arg) {
            // While LinkWebObjectToProjectOrTaskCompleted is null the returned Guid and any error are dropped.
            if ((this.LinkWebObjectToProjectOrTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler gets the results array inside
                // LinkWebObjectToProjectOrTaskCompletedEventArgs; the Guid is its element 0.
                this.LinkWebObjectToProjectOrTaskCompleted(this, new LinkWebObjectToProjectOrTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/LinkComm" +
            "itmentToProjectOrTask", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid LinkCommitmentToProjectOrTask(System.Guid commitmentProjectUid, int commitmentTpId, System.Guid commitmentListName, System.Guid projectUid, System.Guid taskUid) {
            // Five arguments of mixed types go out in signature order, so the array is
            // {commitmentProjectUid, commitmentTpId, commitmentListName, projectUid, taskUid}.
            // Index 1 holds the int and the other four hold Guids. Changing this order without
            // changing the parameters would put values under the wrong elements.
            object[] results = this.Invoke("LinkCommitmentToProjectOrTask", new object[] {
                        commitmentProjectUid,
                        commitmentTpId,
                        commitmentListName,
                        projectUid,
                        taskUid});
            // Unboxes the Guid returned at index 0.
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLinkCommitmentToProjectOrTask(System.Guid commitmentProjectUid, int commitmentTpId, System.Guid commitmentListName, System.Guid projectUid, System.Guid taskUid, System.AsyncCallback callback, object asyncState) {
            // Builds the same five-element array as the blocking call for the nonblocking start.
            return this.BeginInvoke("LinkCommitmentToProjectOrTask", new object[] {
                        commitmentProjectUid,
                        commitmentTpId,
                        commitmentListName,
                        projectUid,
                        taskUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndLinkCommitmentToProjectOrTask(System.IAsyncResult asyncResult) {
            // Returns the same Guid as the blocking form, read from the array EndInvoke yields,
            // and throws any error from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void LinkCommitmentToProjectOrTaskAsync(System.Guid commitmentProjectUid, int commitmentTpId, System.Guid commitmentListName, System.Guid projectUid, System.Guid taskUid) {
            // Overload that supplies null as userState.
            this.LinkCommitmentToProjectOrTaskAsync(commitmentProjectUid, commitmentTpId, commitmentListName, projectUid, taskUid, null);
        }
        
        /// <remarks/>
        public void LinkCommitmentToProjectOrTaskAsync(System.Guid commitmentProjectUid, int commitmentTpId, System.Guid commitmentListName, System.Guid projectUid, System.Guid taskUid, object userState) {
            // Lazy creation of the LinkCommitmentToProjectOrTask completion delegate, kept for
            // later calls.
            if ((this.LinkCommitmentToProjectOrTaskOperationCompleted == null)) {
                this.LinkCommitmentToProjectOrTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLinkCommitmentToProjectOrTaskOperationCompleted);
            }
            // Same five arguments in the same order. userState is kept locally and returned with
            // the completion.
            this.InvokeAsync("LinkCommitmentToProjectOrTask", new object[] {
                        commitmentProjectUid,
                        commitmentTpId,
                        commitmentListName,
                        projectUid,
                        taskUid}, this.LinkCommitmentToProjectOrTaskOperationCompleted, userState);
        }
        
        private void OnLinkCommitmentToProjectOrTaskOperationCompleted(object arg) {
            // While LinkCommitmentToProjectOrTaskCompleted is null the returned Guid and any error are dropped.
            if ((this.LinkCommitmentToProjectOrTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the unread results array to
                // LinkCommitmentToProjectOrTaskCompletedEventArgs, together with the error,
                // cancelled flag and state.
                this.LinkCommitmentToProjectOrTaskCompleted(this, new LinkCommitmentToProjectOrTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetServer" +
            "TrackingMethodInfo", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetServerTrackingMethodInfo() {
            // The operation takes no arguments, so an empty array is passed. With the wrapped
            // style the request still has an element named after the operation, just with no
            // children.
            object[] results = this.Invoke("GetServerTrackingMethodInfo", new object[0]);
            // Unboxes an int from index 0; a missing value would throw rather than read as zero.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetServerTrackingMethodInfo(System.AsyncCallback callback, object asyncState) {
            // Takes no parameters besides the callback and state, both of which stay on the client
            // side.
            return this.BeginInvoke("GetServerTrackingMethodInfo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetServerTrackingMethodInfo(System.IAsyncResult asyncResult) {
            // Waits for the call if needed, then unboxes the int from the array EndInvoke returns.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetServerTrackingMethodInfoAsync() {
            // Forwards with userState set to null.
            this.GetServerTrackingMethodInfoAsync(null);
        }
        
        /// <remarks/>
        public void GetServerTrackingMethodInfoAsync(object userState) {
            // Created once on first use, like the other completion delegates.
            if ((this.GetServerTrackingMethodInfoOperationCompleted == null)) {
                this.GetServerTrackingMethodInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerTrackingMethodInfoOperationCompleted);
            }
            // The argument array is empty again, so only userState can match a completion to the
            // call that started it.
            this.InvokeAsync("GetServerTrackingMethodInfo", new object[0], this.GetServerTrackingMethodInfoOperationCompleted, userState);
        }
        
        private void OnGetServerTrackingMethodInfoOperationCompleted(object arg) {
            // While no handler is registered, the returned int and any error are dropped.
            if ((this.getServerTrackingMethodInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Both the null check and the raise use getServerTrackingMethodInfoCompleted, so
                // only a handler held in that member is called.
                this.getServerTrackingMethodInfoCompleted(this, new GetServerTrackingMethodInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadProje" +
            "ctsWSSData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadProjectsWSSData() {
            // No arguments are sent; the reply is cast to an untyped DataSet.
            object[] results = this.Invoke("ReadProjectsWSSData", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadProjectsWSSData(System.AsyncCallback callback, object asyncState) {
            // Begins the argument-free request; the DataSet comes out of EndReadProjectsWSSData.
            return this.BeginInvoke("ReadProjectsWSSData", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadProjectsWSSData(System.IAsyncResult asyncResult) {
            // Waits for the call if needed and reads the DataSet from index 0, throwing any error
            // from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadProjectsWSSDataAsync() {
            this.ReadProjectsWSSDataAsync(null);
        }
        
        /// <remarks/>
        public void ReadProjectsWSSDataAsync(object userState) {
            // Lazy creation; the same delegate serves each ReadProjectsWSSDataAsync call.
            if ((this.ReadProjectsWSSDataOperationCompleted == null)) {
                this.ReadProjectsWSSDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadProjectsWSSDataOperationCompleted);
            }
            // Completion is posted through the captured SynchronizationContext to
            // OnReadProjectsWSSDataOperationCompleted.
            this.InvokeAsync("ReadProjectsWSSData", new object[0], this.ReadProjectsWSSDataOperationCompleted, userState);
        }
        
        private void OnReadProjectsWSSDataOperationCompleted(object arg) {
            // While no handler is registered, the returned DataSet and any error are dropped.
            if ((this.readProjectsWSSDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The check and the raise both go through readProjectsWSSDataCompleted. The
                // DataSet reaches the handler inside the results array, not as a separate
                // argument.
                this.readProjectsWSSDataCompleted(this, new ReadProjectsWSSDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckMast" +
            "er", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectRelationsDataSet CheckMaster(System.Guid masterprojectUid, System.Guid childprojectUid) {
            // masterprojectUid is sent before childprojectUid. The reply is deserialized and cast
            // to ProjectRelationsDataSet, the typed data set declared as the return type.
            object[] results = this.Invoke("CheckMaster", new object[] {
                        masterprojectUid,
                        childprojectUid});
            return ((ProjectRelationsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckMaster(System.Guid masterprojectUid, System.Guid childprojectUid, System.AsyncCallback callback, object asyncState) {
            // Nonblocking start with the same two Guids in the same order.
            return this.BeginInvoke("CheckMaster", new object[] {
                        masterprojectUid,
                        childprojectUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProjectRelationsDataSet EndCheckMaster(System.IAsyncResult asyncResult) {
            // Reads the ProjectRelationsDataSet from the array EndInvoke returns, after waiting if
            // needed.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProjectRelationsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void CheckMasterAsync(System.Guid masterprojectUid, System.Guid childprojectUid) {
            // Overload that passes null as userState.
            this.CheckMasterAsync(masterprojectUid, childprojectUid, null);
        }
        
        /// <remarks/>
        public void CheckMasterAsync(System.Guid masterprojectUid, System.Guid childprojectUid, object userState) {
            // CheckMasterOperationCompleted is built once and reused.
            if ((this.CheckMasterOperationCompleted == null)) {
                this.CheckMasterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMasterOperationCompleted);
            }
            // Same argument order as CheckMaster. The typed data set arrives later through
            // OnCheckMasterOperationCompleted.
            this.InvokeAsync("CheckMaster", new object[] {
                        masterprojectUid,
                        childprojectUid}, this.CheckMasterOperationCompleted, userState);
        }
        
        private void OnCheckMasterOperationCompleted(object arg) {
            // While no handler is registered, the returned data set and any error are dropped.
            if ((this.checkMasterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The null check and the raise both use checkMasterCompleted. The results array
                // passed to CheckMasterCompletedEventArgs holds the typed data set at element 0.
                this.checkMasterCompleted(this, new CheckMasterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
