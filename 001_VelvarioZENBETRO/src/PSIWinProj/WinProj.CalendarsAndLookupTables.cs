/*
 * Wraps remote SOAP operations on calendars, custom fields, lookup tables and a workspace path
 * check as methods of a partial client class built on SoapHttpClientProtocol. Each operation comes
 * in three forms: a blocking call through Invoke, a Begin/End pair through BeginInvoke and
 * EndInvoke, and an event-based form through InvokeAsync. In the event-based form, a
 * SendOrPostCallback field is created on first use and then reused. When the reply arrives, a
 * private handler turns the InvokeCompletedEventArgs into the matching event args and raises the
 * completion event if anyone has subscribed. Arguments travel as an object array whose order must
 * match the method's parameters, and any return value comes back as element 0 of the results
 * array.
 */
#pragma warning disable 1591

namespace Velvario.ZENBETRO.PSIWinProj {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetAllProjectsCompletedEventHandler GetAllProjectsCompleted;
        
        /// <remarks/>
        public event PreSaveProjectCompletedEventHandler PreSaveProjectCompleted;
        
        /// <remarks/>
        public event PostSaveProjectCompletedEventHandler PostSaveProjectCompleted;
        
        /// <remarks/>
        public event SaveProjectCompletedEventHandler SaveProjectCompleted;
        
        /// <remarks/>
        public event GetProjectServerSettingsCompletedEventHandler GetProjectServerSettingsCompleted;
        
        /// <remarks/>
        public event PreReadProjectCompletedEventHandler PreReadProjectCompleted;
        
        /// <remarks/>
        public event PostReadProjectCompletedEventHandler PostReadProjectCompleted;
        
        /// <remarks/>
        public event ReadProjectCoreDataCompletedEventHandler ReadProjectCoreDataCompleted;
        
        /// <remarks/>
        public event ReadProjectNonCoreDataCompletedEventHandler ReadProjectNonCoreDataCompleted;
        
        /// <remarks/>
        public event CheckInProjectCompletedEventHandler CheckInProjectCompleted;
        
        /// <remarks/>
        public event ReadEnterpriseResourceAndSRADataCompletedEventHandler ReadEnterpriseResourceAndSRADataCompleted;
        
        /// <remarks/>
        public event UpdateResourcesCompletedEventHandler UpdateResourcesCompleted;
        
        /// <remarks/>
        public event SyncReportingDBWithGlobalDataCompletedEventHandler SyncReportingDBWithGlobalDataCompleted;
        
        /// <remarks/>
        public event GetWinprojURLsCompletedEventHandler GetWinprojURLsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ValidateProj" +
            "ectWorkspacePath", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ValidateProjectWorkspacePath(string wssWebUrl) {
            // Invoke serializes the arguments, in array order, into a wrapped literal SOAP body
            // under the method's element and blocks until the reply arrives. It throws a
            // SoapException when the server answers with a fault. The returned array holds the
            // return value first, followed by any out parameters.
            object[] results = this.Invoke("ValidateProjectWorkspacePath", new object[] {
                        wssWebUrl});
            // This cast is an unboxing conversion, so element 0 must be a boxed int; a null
            // element would throw NullReferenceException rather than yield 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateProjectWorkspacePath(string wssWebUrl, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking the caller. The callback runs when the request
            // finishes, and asyncState is exposed on the returned IAsyncResult. That same
            // IAsyncResult must later be passed to EndValidateProjectWorkspacePath to obtain the
            // int or the failure.
            return this.BeginInvoke("ValidateProjectWorkspacePath", new object[] {
                        wssWebUrl}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndValidateProjectWorkspacePath(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any error from the
            // request, so failures of the Begin form surface here rather than in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateProjectWorkspacePathAsync(string wssWebUrl) {
            // Forwards with a null user state, so the completion event args will report null for
            // UserState.
            this.ValidateProjectWorkspacePathAsync(wssWebUrl, null);
        }
        
        /// <remarks/>
        public void ValidateProjectWorkspacePathAsync(string wssWebUrl, object userState) {
            // The delegate is built only on the first event-based call and kept in a field, so
            // every later call reuses that one instance.
            if ((this.ValidateProjectWorkspacePathOperationCompleted == null)) {
                this.ValidateProjectWorkspacePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateProjectWorkspacePathOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion handler
            // runs on that context; in a Windows Forms app, for example, it runs on the UI thread.
            // The userState object is handed back in the event and is also the key CancelAsync
            // uses to cancel this particular call.
            this.InvokeAsync("ValidateProjectWorkspacePath", new object[] {
                        wssWebUrl}, this.ValidateProjectWorkspacePathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished event-based call, with the InvokeCompletedEventArgs that
        /// InvokeAsync posted.
        /// </summary>
        private void OnValidateProjectWorkspacePathOperationCompleted(object arg) {
            // With no subscriber the reply, including any error or cancellation, is dropped
            // without notice.
            if ((this.ValidateProjectWorkspacePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the args object can expose the returned int. Error,
                // Cancelled and UserState are copied through unchanged.
                this.ValidateProjectWorkspacePathCompleted(this, new ValidateProjectWorkspacePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckInCale" +
            "ndars", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInCalendars(System.Guid[] array, bool force) {
            // The operation returns nothing, so the array from Invoke is ignored. Success is shown
            // only by the absence of an exception. The Guid array goes first and the force flag
            // second, matching the parameter order.
            this.Invoke("CheckInCalendars", new object[] {
                        array,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInCalendars(System.Guid[] array, bool force, System.AsyncCallback callback, object asyncState) {
            // Same two arguments in the same order as the blocking call. The result must be
            // collected with EndCheckInCalendars.
            return this.BeginInvoke("CheckInCalendars", new object[] {
                        array,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckInCalendars(System.IAsyncResult asyncResult) {
            // Called only to finish the call and rethrow any failure; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckInCalendarsAsync(System.Guid[] array, bool force) {
            // Forwards with a null user state, so the completion event will carry null for
            // UserState.
            this.CheckInCalendarsAsync(array, force, null);
        }
        
        /// <remarks/>
        public void CheckInCalendarsAsync(System.Guid[] array, bool force, object userState) {
            // The delegate is created lazily once and then shared by all later
            // CheckInCalendarsAsync calls.
            if ((this.CheckInCalendarsOperationCompleted == null)) {
                this.CheckInCalendarsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInCalendarsOperationCompleted);
            }
            // Completion is reported through OnCheckInCalendarsOperationCompleted on the captured
            // synchronization context.
            this.InvokeAsync("CheckInCalendars", new object[] {
                        array,
                        force}, this.CheckInCalendarsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the posted InvokeCompletedEventArgs for subscribers of CheckInCalendarsCompleted.
        /// </summary>
        private void OnCheckInCalendarsOperationCompleted(object arg) {
            // No subscriber means any error from the call is silently lost.
            if ((this.CheckInCalendarsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough here because a void operation carries
                // only error, cancellation and user state.
                this.CheckInCalendarsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadCalen" +
            "dar", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadCalendar(string calendarUniqueId, bool autoCheckOut) {
            // The calendar id is sent as a string, not a Guid, exactly as the caller supplies it.
            // autoCheckOut follows it as the second element of the argument array.
            object[] results = this.Invoke("ReadCalendar", new object[] {
                        calendarUniqueId,
                        autoCheckOut});
            // A reference cast, so a null element comes back as a null DataSet instead of
            // throwing; callers should check for null before reading tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadCalendar(string calendarUniqueId, bool autoCheckOut, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the read. The DataSet is obtained later by passing the
            // returned IAsyncResult to EndReadCalendar.
            return this.BeginInvoke("ReadCalendar", new object[] {
                        calendarUniqueId,
                        autoCheckOut}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadCalendar(System.IAsyncResult asyncResult) {
            // Blocks until the read finishes if it has not yet, and rethrows any error raised by
            // the request.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking form, a null element passes through the reference cast as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadCalendarAsync(string calendarUniqueId, bool autoCheckOut) {
            // Forwards with a null user state.
            this.ReadCalendarAsync(calendarUniqueId, autoCheckOut, null);
        }
        
        /// <remarks/>
        public void ReadCalendarAsync(string calendarUniqueId, bool autoCheckOut, object userState) {
            // The callback field is filled on the first asynchronous read and reused on every
            // later one.
            if ((this.ReadCalendarOperationCompleted == null)) {
                this.ReadCalendarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCalendarOperationCompleted);
            }
            // The DataSet reaches subscribers through ReadCalendarCompletedEventArgs, built in the
            // handler below.
            this.InvokeAsync("ReadCalendar", new object[] {
                        calendarUniqueId,
                        autoCheckOut}, this.ReadCalendarOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion data into ReadCalendarCompleted event arguments.
        /// </summary>
        private void OnReadCalendarOperationCompleted(object arg) {
            // If nobody listens, the returned DataSet and any error are discarded.
            if ((this.ReadCalendarCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the args object can expose the DataSet returned by the
                // service.
                this.ReadCalendarCompleted(this, new ReadCalendarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/WriteCalen" +
            "dar", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void WriteCalendar(System.Data.DataSet calendarTableDataSet, bool autoCheckIn) {
            // The caller's DataSet is serialized into the request as it stands, followed by the
            // autoCheckIn flag. Nothing is returned, so success is shown only by the absence of an
            // exception.
            this.Invoke("WriteCalendar", new object[] {
                        calendarTableDataSet,
                        autoCheckIn});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWriteCalendar(System.Data.DataSet calendarTableDataSet, bool autoCheckIn, System.AsyncCallback callback, object asyncState) {
            // Same argument order as WriteCalendar: DataSet first, flag second.
            return this.BeginInvoke("WriteCalendar", new object[] {
                        calendarTableDataSet,
                        autoCheckIn}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndWriteCalendar(System.IAsyncResult asyncResult) {
            // Completes the write and rethrows any failure from the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void WriteCalendarAsync(System.Data.DataSet calendarTableDataSet, bool autoCheckIn) {
            // Forwards with a null user state.
            this.WriteCalendarAsync(calendarTableDataSet, autoCheckIn, null);
        }
        
        /// <remarks/>
        public void WriteCalendarAsync(System.Data.DataSet calendarTableDataSet, bool autoCheckIn, object userState) {
            // The delegate is created once, on first use, and then shared by later calls.
            if ((this.WriteCalendarOperationCompleted == null)) {
                this.WriteCalendarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWriteCalendarOperationCompleted);
            }
            // The completion handler runs on the synchronization context captured at this point.
            this.InvokeAsync("WriteCalendar", new object[] {
                        calendarTableDataSet,
                        autoCheckIn}, this.WriteCalendarOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises WriteCalendarCompleted once the write finishes or fails.
        /// </summary>
        private void OnWriteCalendarOperationCompleted(object arg) {
            // With no handler attached, a failed write goes unreported.
            if ((this.WriteCalendarCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so only error, cancellation and user state are passed on.
                this.WriteCalendarCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/UpdateCusto" +
            "mFields", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCustomFields(CustomFieldDataSet cfds, bool validateOnly, bool autoCheckIn) {
            // validateOnly and autoCheckIn follow the CustomFieldDataSet in that order. Both are
            // bool, so swapping them at a call site would compile and send the wrong meaning.
            this.Invoke("UpdateCustomFields", new object[] {
                        cfds,
                        validateOnly,
                        autoCheckIn});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateCustomFields(CustomFieldDataSet cfds, bool validateOnly, bool autoCheckIn, System.AsyncCallback callback, object asyncState) {
            // Argument order matches the blocking call. Pair it with EndUpdateCustomFields to
            // observe errors.
            return this.BeginInvoke("UpdateCustomFields", new object[] {
                        cfds,
                        validateOnly,
                        autoCheckIn}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateCustomFields(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the update; there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateCustomFieldsAsync(CustomFieldDataSet cfds, bool validateOnly, bool autoCheckIn) {
            // Forwards with a null user state, keeping the two flags in the same order.
            this.UpdateCustomFieldsAsync(cfds, validateOnly, autoCheckIn, null);
        }
        
        /// <remarks/>
        public void UpdateCustomFieldsAsync(CustomFieldDataSet cfds, bool validateOnly, bool autoCheckIn, object userState) {
            // The completion delegate is built lazily and reused for every later call.
            if ((this.UpdateCustomFieldsOperationCompleted == null)) {
                this.UpdateCustomFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCustomFieldsOperationCompleted);
            }
            // Three arguments are sent in the same order as the blocking form.
            this.InvokeAsync("UpdateCustomFields", new object[] {
                        cfds,
                        validateOnly,
                        autoCheckIn}, this.UpdateCustomFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the posted completion data for UpdateCustomFieldsCompleted subscribers.
        /// </summary>
        private void OnUpdateCustomFieldsOperationCompleted(object arg) {
            // Unobserved when no handler is attached, including any validation failure reported as
            // an error.
            if ((this.UpdateCustomFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and user state are relevant for this void operation.
                this.UpdateCustomFieldsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckOutLo" +
            "okupTables", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckOutLookupTables(System.Guid[] array) {
            // Sends the Guid array as the only argument. Success is shown only by the call
            // returning without an exception.
            this.Invoke("CheckOutLookupTables", new object[] {
                        array});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckOutLookupTables(System.Guid[] array, System.AsyncCallback callback, object asyncState) {
            // Pair with EndCheckOutLookupTables using the returned IAsyncResult.
            return this.BeginInvoke("CheckOutLookupTables", new object[] {
                        array}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckOutLookupTables(System.IAsyncResult asyncResult) {
            // Finishes the call and rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckOutLookupTablesAsync(System.Guid[] array) {
            // Forwards with a null user state.
            this.CheckOutLookupTablesAsync(array, null);
        }
        
        /// <remarks/>
        public void CheckOutLookupTablesAsync(System.Guid[] array, object userState) {
            // The delegate is created once per client instance and then reused.
            if ((this.CheckOutLookupTablesOperationCompleted == null)) {
                this.CheckOutLookupTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckOutLookupTablesOperationCompleted);
            }
            // The result is reported through OnCheckOutLookupTablesOperationCompleted on the
            // captured context.
            this.InvokeAsync("CheckOutLookupTables", new object[] {
                        array}, this.CheckOutLookupTablesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CheckOutLookupTablesCompleted for the finished call.
        /// </summary>
        private void OnCheckOutLookupTablesOperationCompleted(object arg) {
            // A failure goes unseen if no handler is attached.
            if ((this.CheckOutLookupTablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so plain AsyncCompletedEventArgs is used.
                this.CheckOutLookupTablesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckInLoo" +
            "kupTables", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInLookupTables(System.Guid[] array, bool force) {
            // The Guid array and force flag are sent in that order; no value comes back.
            this.Invoke("CheckInLookupTables", new object[] {
                        array,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInLookupTables(System.Guid[] array, bool force, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as CheckInLookupTables, completed through EndCheckInLookupTables.
            return this.BeginInvoke("CheckInLookupTables", new object[] {
                        array,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckInLookupTables(System.IAsyncResult asyncResult) {
            // Rethrows any failure raised during the check-in.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckInLookupTablesAsync(System.Guid[] array, bool force) {
            // Forwards with a null user state.
            this.CheckInLookupTablesAsync(array, force, null);
        }
        
        /// <remarks/>
        public void CheckInLookupTablesAsync(System.Guid[] array, bool force, object userState) {
            // Lazy, one-time creation of the shared completion delegate.
            if ((this.CheckInLookupTablesOperationCompleted == null)) {
                this.CheckInLookupTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInLookupTablesOperationCompleted);
            }
            // Completion is delivered on the synchronization context captured here.
            this.InvokeAsync("CheckInLookupTables", new object[] {
                        array,
                        force}, this.CheckInLookupTablesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the posted data and raises CheckInLookupTablesCompleted.
        /// </summary>
        private void OnCheckInLookupTablesOperationCompleted(object arg) {
            // Without a subscriber the outcome is discarded.
            if ((this.CheckInLookupTablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and user state are carried for this void call.
                this.CheckInLookupTablesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/DeleteLook" +
            "upTables", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteLookupTables(System.Guid[] ltGuids) {
            // Sends the array of lookup table Guids as the single argument. Success is shown only
            // by the absence of an exception.
            this.Invoke("DeleteLookupTables", new object[] {
                        ltGuids});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteLookupTables(System.Guid[] ltGuids, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; errors appear when the IAsyncResult is passed to
            // EndDeleteLookupTables.
            return this.BeginInvoke("DeleteLookupTables", new object[] {
                        ltGuids}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteLookupTables(System.IAsyncResult asyncResult) {
            // Waits for the delete if it is still running, then rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteLookupTablesAsync(System.Guid[] ltGuids) {
            // Forwards to the two-argument overload with a null user state, so the completion
            // event reports null for UserState.
            this.DeleteLookupTablesAsync(ltGuids, null);
        }
    }
}

#pragma warning restore 1591
