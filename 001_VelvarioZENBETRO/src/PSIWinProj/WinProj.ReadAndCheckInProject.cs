/*
 * Client-side proxy calls for a SOAP web service: they save a project, read it in stages, check it
 * in, read and update enterprise resources, sync a reporting database and fetch server settings
 * and URL sets. Each call packs its arguments into an object array, in the operation's declared
 * parameter order, and hands it to the SoapHttpClientProtocol base class. The base class
 * serializes the request and unpacks the response into an object array with the return value first
 * and any ref or out values after it. Operations come in up to three forms: a blocking call, a
 * Begin/End pair, and an event-based Async pair. Each Async form creates its completion callback
 * field on first use and shares it with every later call of that operation.
 */
#pragma warning disable 1591

namespace Velvario.ZENBETRO.PSIWinProj {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void SaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, bool isFirstPacket, bool isLastPacket, string newVersionStamp, short dataFormatVersion, bool isDataCompressed, byte[] projectData) {
            // A null userState means the completion arguments carry a null UserState. It also
            // gives CancelAsync no distinct token that picks out this call.
            this.SaveProjectAsync(projGuid, projName, projType, isNewProj, jobGuid, sessionGuid, sessionDescr, isFirstPacket, isLastPacket, newVersionStamp, dataFormatVersion, isDataCompressed, projectData, null);
        }
        
        /// <remarks/>
        public void SaveProjectAsync(System.Guid projGuid, string projName, int projType, bool isNewProj, System.Guid jobGuid, System.Guid sessionGuid, string sessionDescr, bool isFirstPacket, bool isLastPacket, string newVersionStamp, short dataFormatVersion, bool isDataCompressed, byte[] projectData, object userState) {
            // The callback delegate is created once per proxy instance and then reused, so
            // repeated SaveProjectAsync calls allocate no new delegate. Every pending SaveProject
            // call reports through this one field.
            if ((this.SaveProjectOperationCompleted == null)) {
                this.SaveProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveProjectOperationCompleted);
            }
            // InvokeAsync returns at once. The base class later runs the callback through the
            // synchronization context that was current at this call, such as a UI thread, or on a
            // pool thread when there is none. The base class rejects a second pending call that
            // reuses the same non-null userState. The 13 values must keep this order, projectData
            // last, because they are matched to the operation's parameters by position.
            this.InvokeAsync("SaveProject", new object[] {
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
                        projectData}, this.SaveProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reached through the SendOrPostCallback from SaveProjectAsync once the request finishes,
        /// fails or is cancelled. SaveProject returns nothing, so only the error, the cancel flag
        /// and the user state are passed on.
        /// </summary>
        private void OnSaveProjectOperationCompleted(object arg) {
            // When this.SaveProjectCompleted is null, the completion is dropped, and any error from the call is
            // dropped with it.
            if ((this.SaveProjectCompleted != null)) {
                // The base class hands this callback its completion data typed as object, so it is
                // cast back here before its fields are read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failure is not thrown here. It arrives as Error on the event arguments, so a
                // handler has to check Error itself.
                this.SaveProjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetProjectS" +
            "erverSettings", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProjectServerSettings(System.Guid projGuid) {
            // Invoke blocks until the response arrives. A SOAP fault surfaces here as a
            // SoapException, and a transport failure surfaces as a WebException.
            object[] results = this.Invoke("GetProjectServerSettings", new object[] {
                        projGuid});
            // The response holds one value, the DataSet, at index 0. If the service sends no
            // settings, the cast yields null instead of failing.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectServerSettings(System.Guid projGuid, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is the only handle for the pending call, and it must be
            // passed to EndGetProjectServerSettings to get the DataSet.
            return this.BeginInvoke("GetProjectServerSettings", new object[] {
                        projGuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetProjectServerSettings(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the call has not finished yet, and it rethrows any failure from
            // the request here, not in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectServerSettingsAsync(System.Guid projGuid) {
            // Convenience overload that passes null as the userState.
            this.GetProjectServerSettingsAsync(projGuid, null);
        }
        
        /// <remarks/>
        public void GetProjectServerSettingsAsync(System.Guid projGuid, object userState) {
            // Created on first use and kept for every later GetProjectServerSettingsAsync call on
            // this instance.
            if ((this.GetProjectServerSettingsOperationCompleted == null)) {
                this.GetProjectServerSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectServerSettingsOperationCompleted);
            }
            // One-element argument array, so the completion's Results array mirrors the blocking
            // call and carries the DataSet at index 0.
            this.InvokeAsync("GetProjectServerSettings", new object[] {
                        projGuid}, this.GetProjectServerSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context captured when GetProjectServerSettingsAsync was
        /// called.
        /// </summary>
        private void OnGetProjectServerSettingsOperationCompleted(object arg) {
            // If this.GetProjectServerSettingsCompleted is null, nothing is raised and the settings that were read are discarded.
            if ((this.GetProjectServerSettingsCompleted != null)) {
                // Turns the base class's object argument back into its completion data.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes to GetProjectServerSettingsCompletedEventArgs.
                // Extracting and casting the DataSet is left to that class.
                this.GetProjectServerSettingsCompleted(this, new GetProjectServerSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/PreReadPro" +
            "ject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PreReadProject(System.Guid projGuid, int projType, int datastore, bool checkout, bool isCheckedOutEglobal, System.Guid sessionGuid, string sessionDescr, uint flags, int lcid) {
            // Nine values in declared order. flags goes out as an unsigned int and lcid as a
            // signed int, and a type mismatch here would fail serialization, not compilation.
            object[] results = this.Invoke("PreReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        checkout,
                        isCheckedOutEglobal,
                        sessionGuid,
                        sessionDescr,
                        flags,
                        lcid});
            // The service returns a single string at index 0. A null response gives a null string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPreReadProject(System.Guid projGuid, int projType, int datastore, bool checkout, bool isCheckedOutEglobal, System.Guid sessionGuid, string sessionDescr, uint flags, int lcid, System.AsyncCallback callback, object asyncState) {
            // Same nine values and order as the blocking PreReadProject, plus the AsyncCallback
            // and a state object that come back on the IAsyncResult.
            return this.BeginInvoke("PreReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        checkout,
                        isCheckedOutEglobal,
                        sessionGuid,
                        sessionDescr,
                        flags,
                        lcid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPreReadProject(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginPreReadProject. EndInvoke waits for
            // completion and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the string return value, the only element this operation returns.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PreReadProjectAsync(System.Guid projGuid, int projType, int datastore, bool checkout, bool isCheckedOutEglobal, System.Guid sessionGuid, string sessionDescr, uint flags, int lcid) {
            // Forwards with a null userState, so the completion carries no caller token.
            this.PreReadProjectAsync(projGuid, projType, datastore, checkout, isCheckedOutEglobal, sessionGuid, sessionDescr, flags, lcid, null);
        }
        
        /// <remarks/>
        public void PreReadProjectAsync(System.Guid projGuid, int projType, int datastore, bool checkout, bool isCheckedOutEglobal, System.Guid sessionGuid, string sessionDescr, uint flags, int lcid, object userState) {
            // Created once and reused, so all pending PreReadProject calls share one completion
            // callback.
            if ((this.PreReadProjectOperationCompleted == null)) {
                this.PreReadProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPreReadProjectOperationCompleted);
            }
            // The argument order here must match the blocking PreReadProject exactly, because the
            // base class binds the array by position.
            this.InvokeAsync("PreReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        checkout,
                        isCheckedOutEglobal,
                        sessionGuid,
                        sessionDescr,
                        flags,
                        lcid}, this.PreReadProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges from the base class's SendOrPostCallback to the public PreReadProjectCompleted
        /// event.
        /// </summary>
        private void OnPreReadProjectOperationCompleted(object arg) {
            // If this.PreReadProjectCompleted is null, the returned string and any error are both lost.
            if ((this.PreReadProjectCompleted != null)) {
                // Cast is needed because SendOrPostCallback carries only an object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string result is still inside invokeArgs.Results here.
                // PreReadProjectCompletedEventArgs receives the array as is.
                this.PreReadProjectCompleted(this, new PreReadProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/PostReadP" +
            "roject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostReadProject(System.Guid projGuid, int projType, int datastore, System.Guid sessionGuid, string sessionDescr) {
            // Invoke still blocks and still throws on a fault. The empty result array is ignored
            // because the operation returns nothing.
            this.Invoke("PostReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        sessionGuid,
                        sessionDescr});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPostReadProject(System.Guid projGuid, int projType, int datastore, System.Guid sessionGuid, string sessionDescr, System.AsyncCallback callback, object asyncState) {
            // Five values in the same order as the blocking PostReadProject.
            return this.BeginInvoke("PostReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        sessionGuid,
                        sessionDescr}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPostReadProject(System.IAsyncResult asyncResult) {
            // Even with no return value, calling EndPostReadProject is the only way the Begin form
            // learns whether the call failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PostReadProjectAsync(System.Guid projGuid, int projType, int datastore, System.Guid sessionGuid, string sessionDescr) {
            // Forwards with a null userState.
            this.PostReadProjectAsync(projGuid, projType, datastore, sessionGuid, sessionDescr, null);
        }
        
        /// <remarks/>
        public void PostReadProjectAsync(System.Guid projGuid, int projType, int datastore, System.Guid sessionGuid, string sessionDescr, object userState) {
            // Lazily created, shared callback for PostReadProjectAsync.
            if ((this.PostReadProjectOperationCompleted == null)) {
                this.PostReadProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostReadProjectOperationCompleted);
            }
            // Arguments must keep the blocking method's order: projGuid, projType, datastore,
            // sessionGuid, sessionDescr.
            this.InvokeAsync("PostReadProject", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        sessionGuid,
                        sessionDescr}, this.PostReadProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result to pass on, so the completion is reduced to a plain AsyncCompletedEventArgs.
        /// </summary>
        private void OnPostReadProjectOperationCompleted(object arg) {
            // If this.PostReadProjectCompleted is null, nothing observes whether PostReadProject succeeded.
            if ((this.PostReadProjectCompleted != null)) {
                // Unpacks the object argument that the base class posted.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // invokeArgs.Results is not forwarded, because PostReadProject has no return
                // value.
                this.PostReadProjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadProjectC" +
            "oreData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadProjectCoreData(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed) {
            // Ten values. containerIds is sent as an XML array of unsigned shorts, and a null
            // array is passed through to the serializer as is.
            object[] results = this.Invoke("ReadProjectCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed});
            // The return is marked base64Binary, so the bytes travel as base64 text and the XML
            // serializer decodes them into this array.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadProjectCoreData(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, System.AsyncCallback callback, object asyncState) {
            // Same ten parameters as ReadProjectCoreData. The byte payload comes back only through
            // EndReadProjectCoreData.
            return this.BeginInvoke("ReadProjectCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndReadProjectCoreData(System.IAsyncResult asyncResult) {
            // Blocks until done if needed, and rethrows a server or transport error.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the decoded payload bytes.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadProjectCoreDataAsync(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed) {
            // Null userState overload for the core-data read.
            this.ReadProjectCoreDataAsync(projGuid, projType, datastore, oldVersionStampStr, dataFormatVersion, containerIds, lcid, sessionGuid, sessionDescr, isDataCompressed, null);
        }
        
        /// <remarks/>
        public void ReadProjectCoreDataAsync(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, object userState) {
            // Completion callback for core-data reads, created on first use.
            if ((this.ReadProjectCoreDataOperationCompleted == null)) {
                this.ReadProjectCoreDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadProjectCoreDataOperationCompleted);
            }
            // Argument order must match the blocking ReadProjectCoreData, with isDataCompressed
            // last.
            this.InvokeAsync("ReadProjectCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed}, this.ReadProjectCoreDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posts the core-data completion back to callers through ReadProjectCoreDataCompleted.
        /// </summary>
        private void OnReadProjectCoreDataOperationCompleted(object arg) {
            // If this.ReadProjectCoreDataCompleted is null, the core data that was read is discarded.
            if ((this.ReadProjectCoreDataCompleted != null)) {
                // Restores the InvokeCompletedEventArgs type from the posted object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The payload is still at index 0 of Results and is extracted by
                // ReadProjectCoreDataCompletedEventArgs.
                this.ReadProjectCoreDataCompleted(this, new ReadProjectCoreDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadProjec" +
            "tNonCoreData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadProjectNonCoreData(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed) {
            // Same parameter list and order as ReadProjectCoreData, but sent under the
            // ReadProjectNonCoreData operation name.
            object[] results = this.Invoke("ReadProjectNonCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed});
            // The base64Binary return mapping applies here too, and null is returned unchanged
            // when the response has no data.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadProjectNonCoreData(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult returned here must go to EndReadProjectNonCoreData and no other End
            // method.
            return this.BeginInvoke("ReadProjectNonCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndReadProjectNonCoreData(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the non-core read and otherwise returns its results.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is the non-core payload.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadProjectNonCoreDataAsync(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed) {
            // Null userState overload.
            this.ReadProjectNonCoreDataAsync(projGuid, projType, datastore, oldVersionStampStr, dataFormatVersion, containerIds, lcid, sessionGuid, sessionDescr, isDataCompressed, null);
        }
        
        /// <remarks/>
        public void ReadProjectNonCoreDataAsync(System.Guid projGuid, int projType, int datastore, string oldVersionStampStr, short dataFormatVersion, ushort[] containerIds, int lcid, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, object userState) {
            // Lazily created callback shared by every ReadProjectNonCoreDataAsync call on this
            // instance.
            if ((this.ReadProjectNonCoreDataOperationCompleted == null)) {
                this.ReadProjectNonCoreDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadProjectNonCoreDataOperationCompleted);
            }
            // Ten values, ordered as in the blocking call.
            this.InvokeAsync("ReadProjectNonCoreData", new object[] {
                        projGuid,
                        projType,
                        datastore,
                        oldVersionStampStr,
                        dataFormatVersion,
                        containerIds,
                        lcid,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed}, this.ReadProjectNonCoreDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion of the non-core read to ReadProjectNonCoreDataCompleted.
        /// </summary>
        private void OnReadProjectNonCoreDataOperationCompleted(object arg) {
            // If this.ReadProjectNonCoreDataCompleted is null, the non-core data that was read is discarded.
            if ((this.ReadProjectNonCoreDataCompleted != null)) {
                // Cast of the posted completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over whole, and ReadProjectNonCoreDataCompletedEventArgs reads
                // the bytes from it.
                this.ReadProjectNonCoreDataCompleted(this, new ReadProjectNonCoreDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/CheckInProj" +
            "ect", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInProject(System.Guid projGuid, System.Guid sessionGuid, string sessionDescr, System.Guid jobGuid, int projType) {
            // Blocks until the server answers. The arguments put sessionGuid and sessionDescr
            // before jobGuid, and the array must keep that order.
            this.Invoke("CheckInProject", new object[] {
                        projGuid,
                        sessionGuid,
                        sessionDescr,
                        jobGuid,
                        projType});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInProject(System.Guid projGuid, System.Guid sessionGuid, string sessionDescr, System.Guid jobGuid, int projType, System.AsyncCallback callback, object asyncState) {
            // Five values in the same order as CheckInProject.
            return this.BeginInvoke("CheckInProject", new object[] {
                        projGuid,
                        sessionGuid,
                        sessionDescr,
                        jobGuid,
                        projType}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckInProject(System.IAsyncResult asyncResult) {
            // Without this call a failed check-in started with BeginCheckInProject raises nothing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckInProjectAsync(System.Guid projGuid, System.Guid sessionGuid, string sessionDescr, System.Guid jobGuid, int projType) {
            // Forwards with a null userState.
            this.CheckInProjectAsync(projGuid, sessionGuid, sessionDescr, jobGuid, projType, null);
        }
        
        /// <remarks/>
        public void CheckInProjectAsync(System.Guid projGuid, System.Guid sessionGuid, string sessionDescr, System.Guid jobGuid, int projType, object userState) {
            // Callback for CheckInProjectAsync, created once and reused.
            if ((this.CheckInProjectOperationCompleted == null)) {
                this.CheckInProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInProjectOperationCompleted);
            }
            // Same five values and order as the blocking check-in.
            this.InvokeAsync("CheckInProject", new object[] {
                        projGuid,
                        sessionGuid,
                        sessionDescr,
                        jobGuid,
                        projType}, this.CheckInProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports check-in completion through CheckInProjectCompleted, with no result beyond
        /// success or failure.
        /// </summary>
        private void OnCheckInProjectOperationCompleted(object arg) {
            // If this.CheckInProjectCompleted is null, a failed check-in started through CheckInProjectAsync goes
            // unreported.
            if ((this.CheckInProjectCompleted != null)) {
                // Unpacks the posted completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are forwarded, because check-in returns
                // nothing.
                this.CheckInProjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/ReadEnterpr" +
            "iseResourceAndSRAData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadEnterpriseResourceAndSRAData(System.Guid projGuid, short dataFormatVersion, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, int flags, ref ResourceRevCountersDataSet resCounters, out System.Guid[] projGuidsNoPermission, out System.Guid[] resGuidsRolledOver) {
            // resCounters is a ref parameter, so it is sent as the seventh value. The out
            // parameters are not sent; they only come back in the response.
            object[] results = this.Invoke("ReadEnterpriseResourceAndSRAData", new object[] {
                        projGuid,
                        dataFormatVersion,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed,
                        flags,
                        resCounters});
            // Invoke does not change the caller's variable. This assignment is what puts the
            // server's returned counters into the ref argument.
            resCounters = ((ResourceRevCountersDataSet)(results[1]));
            // Results after index 0 follow the ref and out parameters in declaration order:
            // resCounters at 1, projGuidsNoPermission at 2, resGuidsRolledOver at 3.
            projGuidsNoPermission = ((System.Guid[])(results[2]));
            // Index 3 holds the second out array. An empty or missing array on the wire comes back
            // as whatever the serializer produces, possibly null.
            resGuidsRolledOver = ((System.Guid[])(results[3]));
            // The byte payload is read last here, but it sits at index 0 as the method's return
            // value.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadEnterpriseResourceAndSRAData(System.Guid projGuid, short dataFormatVersion, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, int flags, ResourceRevCountersDataSet resCounters, System.AsyncCallback callback, object asyncState) {
            // A ref parameter cannot span Begin and End, so resCounters is taken by value here.
            // The updated counters come back through EndReadEnterpriseResourceAndSRAData.
            return this.BeginInvoke("ReadEnterpriseResourceAndSRAData", new object[] {
                        projGuid,
                        dataFormatVersion,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed,
                        flags,
                        resCounters}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndReadEnterpriseResourceAndSRAData(System.IAsyncResult asyncResult, out ResourceRevCountersDataSet resCounters, out System.Guid[] projGuidsNoPermission, out System.Guid[] resGuidsRolledOver) {
            // Rethrows any failure before the out values are assigned, so the out parameters are
            // not set when this throws.
            object[] results = this.EndInvoke(asyncResult);
            // Same index mapping as the blocking call, with resCounters at 1.
            resCounters = ((ResourceRevCountersDataSet)(results[1]));
            // projGuidsNoPermission is taken from index 2.
            projGuidsNoPermission = ((System.Guid[])(results[2]));
            // resGuidsRolledOver is taken from index 3.
            resGuidsRolledOver = ((System.Guid[])(results[3]));
            // Payload bytes from index 0.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadEnterpriseResourceAndSRADataAsync(System.Guid projGuid, short dataFormatVersion, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, int flags, ResourceRevCountersDataSet resCounters) {
            // Null userState overload. The counters are passed by value, and the updated set is
            // only available from the completion's Results.
            this.ReadEnterpriseResourceAndSRADataAsync(projGuid, dataFormatVersion, sessionGuid, sessionDescr, isDataCompressed, flags, resCounters, null);
        }
        
        /// <remarks/>
        public void ReadEnterpriseResourceAndSRADataAsync(System.Guid projGuid, short dataFormatVersion, System.Guid sessionGuid, string sessionDescr, bool isDataCompressed, int flags, ResourceRevCountersDataSet resCounters, object userState) {
            // Callback for the enterprise resource read, created on first use.
            if ((this.ReadEnterpriseResourceAndSRADataOperationCompleted == null)) {
                this.ReadEnterpriseResourceAndSRADataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEnterpriseResourceAndSRADataOperationCompleted);
            }
            // Seven values with resCounters last, matching the blocking call's order without its
            // two out parameters.
            this.InvokeAsync("ReadEnterpriseResourceAndSRAData", new object[] {
                        projGuid,
                        dataFormatVersion,
                        sessionGuid,
                        sessionDescr,
                        isDataCompressed,
                        flags,
                        resCounters}, this.ReadEnterpriseResourceAndSRADataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes completion of the enterprise resource read to
        /// ReadEnterpriseResourceAndSRADataCompleted.
        /// </summary>
        private void OnReadEnterpriseResourceAndSRADataOperationCompleted(object arg) {
            // With no subscriber, the payload, the updated counters, both Guid arrays and any
            // error are all dropped.
            if ((this.ReadEnterpriseResourceAndSRADataCompleted != null)) {
                // Restores the completion object from its posted object form.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four result slots are passed on in Results. Mapping them to typed values is
                // left to ReadEnterpriseResourceAndSRADataCompletedEventArgs.
                this.ReadEnterpriseResourceAndSRADataCompleted(this, new ReadEnterpriseResourceAndSRADataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/UpdateReso" +
            "urces", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet UpdateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, bool isMigration) {
            // Four values. rds is serialized into the request, so later changes to the caller's
            // DataSet do not affect a call already sent.
            object[] results = this.Invoke("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn,
                        isMigration});
            // The server returns a ResourceDataSet at index 0. The caller's rds is not updated in
            // place.
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, bool isMigration, System.AsyncCallback callback, object asyncState) {
            // Same four values and order as UpdateResources.
            return this.BeginInvoke("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn,
                        isMigration}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndUpdateResources(System.IAsyncResult asyncResult) {
            // Rethrows failures from the update and otherwise yields the returned DataSet.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is the returned ResourceDataSet.
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, bool isMigration) {
            // Null userState overload.
            this.UpdateResourcesAsync(rds, validateOnly, autoCheckIn, isMigration, null);
        }
        
        /// <remarks/>
        public void UpdateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, bool isMigration, object userState) {
            // Lazily created callback shared by all UpdateResourcesAsync calls.
            if ((this.UpdateResourcesOperationCompleted == null)) {
                this.UpdateResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResourcesOperationCompleted);
            }
            // Argument order rds, validateOnly, autoCheckIn, isMigration must match the blocking
            // method.
            this.InvokeAsync("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn,
                        isMigration}, this.UpdateResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion of a resource update through UpdateResourcesCompleted.
        /// </summary>
        private void OnUpdateResourcesOperationCompleted(object arg) {
            // If this.UpdateResourcesCompleted is null, the data set returned by the server is discarded.
            if ((this.UpdateResourcesCompleted != null)) {
                // Cast of the posted completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned DataSet stays inside Results for UpdateResourcesCompletedEventArgs
                // to extract.
                this.UpdateResourcesCompleted(this, new UpdateResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/SyncReport" +
            "ingDBWithGlobalData", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncReportingDBWithGlobalData(ReportingDBSynchronizationPhase syncPhase) {
            // The enum value is serialized by name according to its XML mapping. The call blocks
            // and returns nothing.
            this.Invoke("SyncReportingDBWithGlobalData", new object[] {
                        syncPhase});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSyncReportingDBWithGlobalData(ReportingDBSynchronizationPhase syncPhase, System.AsyncCallback callback, object asyncState) {
            // Single-argument request. The outcome is learned only through
            // EndSyncReportingDBWithGlobalData.
            return this.BeginInvoke("SyncReportingDBWithGlobalData", new object[] {
                        syncPhase}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSyncReportingDBWithGlobalData(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the sync request and has no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SyncReportingDBWithGlobalDataAsync(ReportingDBSynchronizationPhase syncPhase) {
            // Null userState overload.
            this.SyncReportingDBWithGlobalDataAsync(syncPhase, null);
        }
        
        /// <remarks/>
        public void SyncReportingDBWithGlobalDataAsync(ReportingDBSynchronizationPhase syncPhase, object userState) {
            // Callback for the reporting sync, created once and reused.
            if ((this.SyncReportingDBWithGlobalDataOperationCompleted == null)) {
                this.SyncReportingDBWithGlobalDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncReportingDBWithGlobalDataOperationCompleted);
            }
            // One-element argument array holding the sync phase.
            this.InvokeAsync("SyncReportingDBWithGlobalData", new object[] {
                        syncPhase}, this.SyncReportingDBWithGlobalDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays reporting-sync completion to SyncReportingDBWithGlobalDataCompleted.
        /// </summary>
        private void OnSyncReportingDBWithGlobalDataOperationCompleted(object arg) {
            // If this.SyncReportingDBWithGlobalDataCompleted is null, the outcome of the call is not reported.
            if ((this.SyncReportingDBWithGlobalDataCompleted != null)) {
                // Unpacks the completion object posted by the base class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the status fields are forwarded, because the operation has no return value.
                this.SyncReportingDBWithGlobalDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/WinProj/GetWinpro" +
            "jURLs", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WinprojURLsDataSet GetWinprojURLs() {
            // An empty array, not null, stands for an operation with no parameters.
            object[] results = this.Invoke("GetWinprojURLs", new object[0]);
            // Index 0 holds the returned WinprojURLsDataSet, or null if the response has none.
            return ((WinprojURLsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetWinprojURLs(System.AsyncCallback callback, object asyncState) {
            // No arguments. Only the callback and state are supplied.
            return this.BeginInvoke("GetWinprojURLs", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public WinprojURLsDataSet EndGetWinprojURLs(System.IAsyncResult asyncResult) {
            // Waits if needed and rethrows any failure from the URL request.
            object[] results = this.EndInvoke(asyncResult);
            // Casts the single returned value.
            return ((WinprojURLsDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetWinprojURLsAsync() {
            // Null userState overload.
            this.GetWinprojURLsAsync(null);
        }
        
        /// <remarks/>
        public void GetWinprojURLsAsync(object userState) {
            // Callback for GetWinprojURLsAsync, created on first use.
            if ((this.GetWinprojURLsOperationCompleted == null)) {
                this.GetWinprojURLsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWinprojURLsOperationCompleted);
            }
            // Empty argument array, as in the blocking call.
            this.InvokeAsync("GetWinprojURLs", new object[0], this.GetWinprojURLsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion of the URL request to GetWinprojURLsCompleted.
        /// </summary>
        private void OnGetWinprojURLsOperationCompleted(object arg) {
            // If this.GetWinprojURLsCompleted is null, the data set that was read is discarded.
            if ((this.GetWinprojURLsCompleted != null)) {
                // Cast of the posted completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over whole for GetWinprojURLsCompletedEventArgs to read.
                this.GetWinprojURLsCompleted(this, new GetWinprojURLsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Declared with new so that a public method reaches the base class cancel. It targets
            // the pending Async call started with the same userState object, and it has no effect
            // on Begin/End or blocking calls.
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Returns true only for an absolute URL on the local host at a non-reserved port.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty strings are tested first, because the Uri constructor throws on them.
            if (((url == null) 
                        || (url == string.Empty))) {
                // No URL counts as not local.
                return false;
            }
            // Throws UriFormatException for a relative or malformed string. That exception is not
            // caught here and reaches the caller.
            System.Uri wsUri = new System.Uri(url);
            // Both conditions must hold. With host LOCALHOST and port 8080, the host matches
            // ignoring case and 8080 is at least 1024, so the method returns true. The same host
            // on default port 80 fails the port test, and any other host name, including a
            // loopback IP address, fails the host test.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                // Local host on port 1024 or above.
                return true;
            }
            // Every other case, including local host on a port below 1024.
            return false;
        }
    }
}

#pragma warning restore 1591
