namespace Velvario.ZENBETRO.PSIWinProj {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WinProjSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ValidateProjectWorkspacePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInCalendarsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadCalendarOperationCompleted;
        
        private System.Threading.SendOrPostCallback WriteCalendarOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCustomFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckOutLookupTablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInLookupTablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteLookupTablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLookupTablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCommitmentProjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadDeliverableOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadProjectDeliverableSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadAllDeliverablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteWebObjectLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteWebObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnlinkCommitmentFromProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback LinkWebObjectToProjectOrTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback LinkCommitmentToProjectOrTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerTrackingMethodInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadProjectsWSSDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckMasterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueuePublishOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTotalUnprocessedJobsInQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListUserAssignableResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMatchingResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTeamBuilderEntResourcesAndAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceUidsOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsMemberOfGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserNTAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckOutResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserGlobalPermissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsGlobalPermissionDeniedOnUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserProjectPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSubmittedStatusApprovalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestProgressInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueueApplyStatusApprovalsForProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback PingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSupportedDataFormatVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueuedJobStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEGlobalProjectGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWinProjInitializationDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectLookupTableValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProposedJobWaitTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllProjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PreSaveProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostSaveProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectServerSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PreReadProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostReadProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadProjectCoreDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadProjectNonCoreDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEnterpriseResourceAndSRADataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncReportingDBWithGlobalDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWinprojURLsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WinProj() {
            this.Url = "http://localhost/pwa/PSI/WinProj.asmx";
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
        public event ValidateProjectWorkspacePathCompletedEventHandler ValidateProjectWorkspacePathCompleted;
        
        /// <remarks/>
        public event CheckInCalendarsCompletedEventHandler CheckInCalendarsCompleted;
        
        /// <remarks/>
        public event ReadCalendarCompletedEventHandler ReadCalendarCompleted;
        
        /// <remarks/>
        public event WriteCalendarCompletedEventHandler WriteCalendarCompleted;
        
        /// <remarks/>
        public event UpdateCustomFieldsCompletedEventHandler UpdateCustomFieldsCompleted;
        
        /// <remarks/>
        public event CheckOutLookupTablesCompletedEventHandler CheckOutLookupTablesCompleted;
        
        /// <remarks/>
        public event CheckInLookupTablesCompletedEventHandler CheckInLookupTablesCompleted;
        
        /// <remarks/>
        public event DeleteLookupTablesCompletedEventHandler DeleteLookupTablesCompleted;
        
        /// <remarks/>
        public event UpdateLookupTablesCompletedEventHandler UpdateLookupTablesCompleted;
        
        /// <remarks/>
        public event GetCommitmentProjectsCompletedEventHandler GetCommitmentProjectsCompleted;
        
        /// <remarks/>
        public event ReadDeliverableCompletedEventHandler ReadDeliverableCompleted;
        
        /// <remarks/>
        public event ReadProjectDeliverableSettingsCompletedEventHandler ReadProjectDeliverableSettingsCompleted;
        
        /// <remarks/>
        public event ReadAllDeliverablesCompletedEventHandler ReadAllDeliverablesCompleted;
        
        /// <remarks/>
        public event DeleteWebObjectLinkCompletedEventHandler DeleteWebObjectLinkCompleted;
        
        /// <remarks/>
        public event DeleteWebObjectCompletedEventHandler DeleteWebObjectCompleted;
        
        /// <remarks/>
        public event UnlinkCommitmentFromProjectCompletedEventHandler UnlinkCommitmentFromProjectCompleted;
        
        /// <remarks/>
        public event LinkWebObjectToProjectOrTaskCompletedEventHandler LinkWebObjectToProjectOrTaskCompleted;
        
        /// <remarks/>
        public event LinkCommitmentToProjectOrTaskCompletedEventHandler LinkCommitmentToProjectOrTaskCompleted;
    }
}
