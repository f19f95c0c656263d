namespace Velvario.ZENBETRO.PSIResource {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ResourceSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/")]
    public class Resource : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ReadResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadResourceAvailabilityForGridOperationCompleted;

        private System.Threading.SendOrPostCallback ReadResourceAssignmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceUidsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckOutResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadUserListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentUserUidOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadResourceAuthorizationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetResourceAuthorizationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeactivateResourcesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Resource() {
            this.Url = "http://localhost/_vti_bin/psi/Resource.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event ReadResourcesCompletedEventHandler ReadResourcesCompleted;
        
        /// <remarks/>
        public event ReadResourceAvailabilityForGridCompletedEventHandler ReadResourceAvailabilityForGridCompleted;

        /// <remarks/>
        public event ReadResourceAssignmentsCompletedEventHandler ReadResourceAssignmentsCompleted;
        
        /// <remarks/>
        public event GetResourceUidsCompletedEventHandler GetResourceUidsCompleted;
        
        /// <remarks/>
        public event CreateResourcesCompletedEventHandler CreateResourcesCompleted;
        
        /// <remarks/>
        public event UpdateResourcesCompletedEventHandler UpdateResourcesCompleted;
        
        /// <remarks/>
        public event DeleteResourcesCompletedEventHandler DeleteResourcesCompleted;
        
        /// <remarks/>
        public event CheckOutResourcesCompletedEventHandler CheckOutResourcesCompleted;
        
        /// <remarks/>
        public event CheckInResourcesCompletedEventHandler CheckInResourcesCompleted;
        
        /// <remarks/>
        public event ReadUserListCompletedEventHandler ReadUserListCompleted;
        
        /// <remarks/>
        public event GetCurrentUserUidCompletedEventHandler GetCurrentUserUidCompleted;
        
        /// <remarks/>
        public event ReadResourceAuthorizationCompletedEventHandler ReadResourceAuthorizationCompleted;
        
        /// <remarks/>
        public event ReadResourceCompletedEventHandler ReadResourceCompleted;
        
        /// <remarks/>
        public event SetResourceAuthorizationCompletedEventHandler SetResourceAuthorizationCompleted;
        
        /// <remarks/>
        public event ActivateResourcesCompletedEventHandler ActivateResourcesCompleted;
        
        /// <remarks/>
        public event DeactivateResourcesCompletedEventHandler DeactivateResourcesCompleted;
                
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResour" +
            "ces", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut) {
            object[] results = this.Invoke("ReadResources", new object[] {
                        xmlFilter,
                        autoCheckOut});
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadResources(string xmlFilter, bool autoCheckOut, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadResources", new object[] {
                        xmlFilter,
                        autoCheckOut}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndReadResources(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadResourcesAsync(string xmlFilter, bool autoCheckOut) {
            this.ReadResourcesAsync(xmlFilter, autoCheckOut, null);
        }
        
        /// <remarks/>
        public void ReadResourcesAsync(string xmlFilter, bool autoCheckOut, object userState) {
            if ((this.ReadResourcesOperationCompleted == null)) {
                this.ReadResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadResourcesOperationCompleted);
            }
            this.InvokeAsync("ReadResources", new object[] {
                        xmlFilter,
                        autoCheckOut}, this.ReadResourcesOperationCompleted, userState);
        }
        
        private void OnReadResourcesOperationCompleted(object arg) {
            if ((this.ReadResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadResourcesCompleted(this, new ReadResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResour" +
            "ceAvailabilityForGrid", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadResourceAvailabilityForGrid(System.Guid[] resUIDs, System.DateTime startDate, System.DateTime endDate, short timeScale, bool includeProposedBookings) {
            object[] results = this.Invoke("ReadResourceAvailabilityForGrid", new object[] {
                        resUIDs,
                        startDate,
                        endDate,
                        timeScale,
                        includeProposedBookings});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadResourceAvailabilityForGrid(System.Guid[] resUIDs, System.DateTime startDate, System.DateTime endDate, short timeScale, bool includeProposedBookings, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadResourceAvailabilityForGrid", new object[] {
                        resUIDs,
                        startDate,
                        endDate,
                        timeScale,
                        includeProposedBookings}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndReadResourceAvailabilityForGrid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadResourceAvailabilityForGridAsync(System.Guid[] resUIDs, System.DateTime startDate, System.DateTime endDate, short timeScale, bool includeProposedBookings) {
            this.ReadResourceAvailabilityForGridAsync(resUIDs, startDate, endDate, timeScale, includeProposedBookings, null);
        }
        
        /// <remarks/>
        public void ReadResourceAvailabilityForGridAsync(System.Guid[] resUIDs, System.DateTime startDate, System.DateTime endDate, short timeScale, bool includeProposedBookings, object userState) {
            if ((this.ReadResourceAvailabilityForGridOperationCompleted == null)) {
                this.ReadResourceAvailabilityForGridOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadResourceAvailabilityForGridOperationCompleted);
            }
            this.InvokeAsync("ReadResourceAvailabilityForGrid", new object[] {
                        resUIDs,
                        startDate,
                        endDate,
                        timeScale,
                        includeProposedBookings}, this.ReadResourceAvailabilityForGridOperationCompleted, userState);
        }
        
        private void OnReadResourceAvailabilityForGridOperationCompleted(object arg) {
            if ((this.ReadResourceAvailabilityForGridCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadResourceAvailabilityForGridCompleted(this, new ReadResourceAvailabilityForGridCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResour" +
            "ceAssignments", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceAssignmentDataSet ReadResourceAssignments(string filter) {
            object[] results = this.Invoke("ReadResourceAssignments", new object[] {
                        filter});
            return ((ResourceAssignmentDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadResourceAssignments(string filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadResourceAssignments", new object[] {
                        filter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceAssignmentDataSet EndReadResourceAssignments(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceAssignmentDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadResourceAssignmentsAsync(string filter) {
            this.ReadResourceAssignmentsAsync(filter, null);
        }
        
        /// <remarks/>
        public void ReadResourceAssignmentsAsync(string filter, object userState) {
            if ((this.ReadResourceAssignmentsOperationCompleted == null)) {
                this.ReadResourceAssignmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadResourceAssignmentsOperationCompleted);
            }
            this.InvokeAsync("ReadResourceAssignments", new object[] {
                        filter}, this.ReadResourceAssignmentsOperationCompleted, userState);
        }
        
        private void OnReadResourceAssignmentsOperationCompleted(object arg) {
            if ((this.ReadResourceAssignmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadResourceAssignmentsCompleted(this, new ReadResourceAssignmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/GetReso" +
            "urceUids", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetResourceUids(int[] resIDs) {
            object[] results = this.Invoke("GetResourceUids", new object[] {
                        resIDs});
            return ((System.Guid[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResourceUids(int[] resIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResourceUids", new object[] {
                        resIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid[] EndGetResourceUids(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        /// <remarks/>
        public void GetResourceUidsAsync(int[] resIDs) {
            this.GetResourceUidsAsync(resIDs, null);
        }
        
        /// <remarks/>
        public void GetResourceUidsAsync(int[] resIDs, object userState) {
            if ((this.GetResourceUidsOperationCompleted == null)) {
                this.GetResourceUidsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceUidsOperationCompleted);
            }
            this.InvokeAsync("GetResourceUids", new object[] {
                        resIDs}, this.GetResourceUidsOperationCompleted, userState);
        }
        
        private void OnGetResourceUidsOperationCompleted(object arg) {
            if ((this.GetResourceUidsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceUidsCompleted(this, new GetResourceUidsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/CreateRes" +
            "ources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet CreateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn) {
            object[] results = this.Invoke("CreateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn});
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndCreateResources(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void CreateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn) {
            this.CreateResourcesAsync(rds, validateOnly, autoCheckIn, null);
        }
        
        /// <remarks/>
        public void CreateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, object userState) {
            if ((this.CreateResourcesOperationCompleted == null)) {
                this.CreateResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateResourcesOperationCompleted);
            }
            this.InvokeAsync("CreateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn}, this.CreateResourcesOperationCompleted, userState);
        }
        
        private void OnCreateResourcesOperationCompleted(object arg) {
            if ((this.CreateResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateResourcesCompleted(this, new CreateResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/UpdateRe" +
            "sources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet UpdateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn) {
            object[] results = this.Invoke("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn});
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateResources(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndUpdateResources(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn) {
            this.UpdateResourcesAsync(rds, validateOnly, autoCheckIn, null);
        }
        
        /// <remarks/>
        public void UpdateResourcesAsync(ResourceDataSet rds, bool validateOnly, bool autoCheckIn, object userState) {
            if ((this.UpdateResourcesOperationCompleted == null)) {
                this.UpdateResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResourcesOperationCompleted);
            }
            this.InvokeAsync("UpdateResources", new object[] {
                        rds,
                        validateOnly,
                        autoCheckIn}, this.UpdateResourcesOperationCompleted, userState);
        }
        
        private void OnUpdateResourcesOperationCompleted(object arg) {
            if ((this.UpdateResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateResourcesCompleted(this, new UpdateResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/DeleteRe" +
            "sources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteResources(System.Guid[] arrayRes, string deletionComment) {
            this.Invoke("DeleteResources", new object[] {
                        arrayRes,
                        deletionComment});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteResources(System.Guid[] arrayRes, string deletionComment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteResources", new object[] {
                        arrayRes,
                        deletionComment}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteResourcesAsync(System.Guid[] arrayRes, string deletionComment) {
            this.DeleteResourcesAsync(arrayRes, deletionComment, null);
        }
        
        /// <remarks/>
        public void DeleteResourcesAsync(System.Guid[] arrayRes, string deletionComment, object userState) {
            if ((this.DeleteResourcesOperationCompleted == null)) {
                this.DeleteResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteResourcesOperationCompleted);
            }
            this.InvokeAsync("DeleteResources", new object[] {
                        arrayRes,
                        deletionComment}, this.DeleteResourcesOperationCompleted, userState);
        }
        
        private void OnDeleteResourcesOperationCompleted(object arg) {
            if ((this.DeleteResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/CheckOutR" +
            "esources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckOutResources(System.Guid[] array) {
            this.Invoke("CheckOutResources", new object[] {
                        array});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckOutResources(System.Guid[] array, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckOutResources", new object[] {
                        array}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckOutResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckOutResourcesAsync(System.Guid[] array) {
            this.CheckOutResourcesAsync(array, null);
        }
        
        /// <remarks/>
        public void CheckOutResourcesAsync(System.Guid[] array, object userState) {
            if ((this.CheckOutResourcesOperationCompleted == null)) {
                this.CheckOutResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckOutResourcesOperationCompleted);
            }
            this.InvokeAsync("CheckOutResources", new object[] {
                        array}, this.CheckOutResourcesOperationCompleted, userState);
        }
        
        private void OnCheckOutResourcesOperationCompleted(object arg) {
            if ((this.CheckOutResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckOutResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/CheckInRe" +
            "sources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInResources(System.Guid[] array, bool force) {
            this.Invoke("CheckInResources", new object[] {
                        array,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInResources(System.Guid[] array, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckInResources", new object[] {
                        array,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckInResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckInResourcesAsync(System.Guid[] array, bool force) {
            this.CheckInResourcesAsync(array, force, null);
        }
        
        /// <remarks/>
        public void CheckInResourcesAsync(System.Guid[] array, bool force, object userState) {
            if ((this.CheckInResourcesOperationCompleted == null)) {
                this.CheckInResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInResourcesOperationCompleted);
            }
            this.InvokeAsync("CheckInResources", new object[] {
                        array,
                        force}, this.CheckInResourcesOperationCompleted, userState);
        }
        
        private void OnCheckInResourcesOperationCompleted(object arg) {
            if ((this.CheckInResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckInResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadUserL" +
            "ist", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet ReadUserList(ResourceActiveFilter filter) {
            object[] results = this.Invoke("ReadUserList", new object[] {
                        filter});
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadUserList(ResourceActiveFilter filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadUserList", new object[] {
                        filter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndReadUserList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadUserListAsync(ResourceActiveFilter filter) {
            this.ReadUserListAsync(filter, null);
        }
        
        /// <remarks/>
        public void ReadUserListAsync(ResourceActiveFilter filter, object userState) {
            if ((this.ReadUserListOperationCompleted == null)) {
                this.ReadUserListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadUserListOperationCompleted);
            }
            this.InvokeAsync("ReadUserList", new object[] {
                        filter}, this.ReadUserListOperationCompleted, userState);
        }
        
        private void OnReadUserListOperationCompleted(object arg) {
            if ((this.ReadUserListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadUserListCompleted(this, new ReadUserListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/GetCurre" +
            "ntUserUid", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetCurrentUserUid() {
            object[] results = this.Invoke("GetCurrentUserUid", new object[0]);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCurrentUserUid(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCurrentUserUid", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndGetCurrentUserUid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurrentUserUidAsync() {
            this.GetCurrentUserUidAsync(null);
        }
        
        /// <remarks/>
        public void GetCurrentUserUidAsync(object userState) {
            if ((this.GetCurrentUserUidOperationCompleted == null)) {
                this.GetCurrentUserUidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentUserUidOperationCompleted);
            }
            this.InvokeAsync("GetCurrentUserUid", new object[0], this.GetCurrentUserUidOperationCompleted, userState);
        }
        
        private void OnGetCurrentUserUidOperationCompleted(object arg) {
            if ((this.GetCurrentUserUidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrentUserUidCompleted(this, new GetCurrentUserUidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResour" +
            "ceAuthorization", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceAuthorizationDataSet ReadResourceAuthorization(System.Guid resourceUid) {
            object[] results = this.Invoke("ReadResourceAuthorization", new object[] {
                        resourceUid});
            return ((ResourceAuthorizationDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadResourceAuthorization(System.Guid resourceUid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadResourceAuthorization", new object[] {
                        resourceUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceAuthorizationDataSet EndReadResourceAuthorization(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceAuthorizationDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadResourceAuthorizationAsync(System.Guid resourceUid) {
            this.ReadResourceAuthorizationAsync(resourceUid, null);
        }
        
        /// <remarks/>
        public void ReadResourceAuthorizationAsync(System.Guid resourceUid, object userState) {
            if ((this.ReadResourceAuthorizationOperationCompleted == null)) {
                this.ReadResourceAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadResourceAuthorizationOperationCompleted);
            }
            this.InvokeAsync("ReadResourceAuthorization", new object[] {
                        resourceUid}, this.ReadResourceAuthorizationOperationCompleted, userState);
        }
        
        private void OnReadResourceAuthorizationOperationCompleted(object arg) {
            if ((this.ReadResourceAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadResourceAuthorizationCompleted(this, new ReadResourceAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResour" +
            "ce", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet ReadResource(System.Guid resourceUid) {
            object[] results = this.Invoke("ReadResource", new object[] {
                        resourceUid});
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadResource(System.Guid resourceUid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadResource", new object[] {
                        resourceUid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceDataSet EndReadResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceDataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadResourceAsync(System.Guid resourceUid) {
            this.ReadResourceAsync(resourceUid, null);
        }
        
        /// <remarks/>
        public void ReadResourceAsync(System.Guid resourceUid, object userState) {
            if ((this.ReadResourceOperationCompleted == null)) {
                this.ReadResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadResourceOperationCompleted);
            }
            this.InvokeAsync("ReadResource", new object[] {
                        resourceUid}, this.ReadResourceOperationCompleted, userState);
        }
        
        private void OnReadResourceOperationCompleted(object arg) {
            if ((this.ReadResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadResourceCompleted(this, new ReadResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/SetResou" +
            "rceAuthorization", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetResourceAuthorization(ResourceAuthorizationDataSet users) {
            this.Invoke("SetResourceAuthorization", new object[] {
                        users});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetResourceAuthorization(ResourceAuthorizationDataSet users, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetResourceAuthorization", new object[] {
                        users}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetResourceAuthorization(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetResourceAuthorizationAsync(ResourceAuthorizationDataSet users) {
            this.SetResourceAuthorizationAsync(users, null);
        }
        
        /// <remarks/>
        public void SetResourceAuthorizationAsync(ResourceAuthorizationDataSet users, object userState) {
            if ((this.SetResourceAuthorizationOperationCompleted == null)) {
                this.SetResourceAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetResourceAuthorizationOperationCompleted);
            }
            this.InvokeAsync("SetResourceAuthorization", new object[] {
                        users}, this.SetResourceAuthorizationOperationCompleted, userState);
        }
        
        private void OnSetResourceAuthorizationOperationCompleted(object arg) {
            if ((this.SetResourceAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetResourceAuthorizationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/Activate" +
            "Resources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActivateResources(System.Guid[] resourceGuids, bool validateOnly) {
            this.Invoke("ActivateResources", new object[] {
                        resourceGuids,
                        validateOnly});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivateResources(System.Guid[] resourceGuids, bool validateOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActivateResources", new object[] {
                        resourceGuids,
                        validateOnly}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndActivateResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ActivateResourcesAsync(System.Guid[] resourceGuids, bool validateOnly) {
            this.ActivateResourcesAsync(resourceGuids, validateOnly, null);
        }
        
        /// <remarks/>
        public void ActivateResourcesAsync(System.Guid[] resourceGuids, bool validateOnly, object userState) {
            if ((this.ActivateResourcesOperationCompleted == null)) {
                this.ActivateResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateResourcesOperationCompleted);
            }
            this.InvokeAsync("ActivateResources", new object[] {
                        resourceGuids,
                        validateOnly}, this.ActivateResourcesOperationCompleted, userState);
        }
        
        private void OnActivateResourcesOperationCompleted(object arg) {
            if ((this.ActivateResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/Deactiv" +
            "ateResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeactivateResources(System.Guid[] resourceGuids, bool validateOnly) {
            this.Invoke("DeactivateResources", new object[] {
                        resourceGuids,
                        validateOnly});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeactivateResources(System.Guid[] resourceGuids, bool validateOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeactivateResources", new object[] {
                        resourceGuids,
                        validateOnly}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeactivateResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeactivateResourcesAsync(System.Guid[] resourceGuids, bool validateOnly) {
            this.DeactivateResourcesAsync(resourceGuids, validateOnly, null);
        }
        
        /// <remarks/>
        public void DeactivateResourcesAsync(System.Guid[] resourceGuids, bool validateOnly, object userState) {
            if ((this.DeactivateResourcesOperationCompleted == null)) {
                this.DeactivateResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeactivateResourcesOperationCompleted);
            }
            this.InvokeAsync("DeactivateResources", new object[] {
                        resourceGuids,
                        validateOnly}, this.DeactivateResourcesOperationCompleted, userState);
        }
        
        private void OnDeactivateResourcesOperationCompleted(object arg) {
            if ((this.DeactivateResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeactivateResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
