#pragma warning disable 1591

namespace Velvario.ZENBETRO.PSIWinProj {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts null and stays null until a handler is added. Because the event below has
        /// explicit accessors, its name cannot be invoked even inside the class. Code that raises
        /// it must invoke this field and must first check it for null, for example with ?.Invoke.
        /// </summary>
        private GetServerTrackingMethodInfoCompletedEventHandler getServerTrackingMethodInfoCompleted;
        
        /// <summary>
        /// Each field pairs with exactly one event further down, and its name matches the event's
        /// name with the first letter lower-cased. If a field is renamed or retyped without
        /// changing its accessors, the accessors that write it no longer compile.
        /// </summary>
        private ReadProjectsWSSDataCompletedEventHandler readProjectsWSSDataCompleted;
        
        private CheckMasterCompletedEventHandler checkMasterCompleted;
        
        private QueuePublishCompletedEventHandler queuePublishCompleted;
        
        private GetTotalUnprocessedJobsInQueueCompletedEventHandler getTotalUnprocessedJobsInQueueCompleted;
        
        private ListUserAssignableResourcesCompletedEventHandler listUserAssignableResourcesCompleted;
        
        private GetMatchingResourcesCompletedEventHandler getMatchingResourcesCompleted;
        
        private GetTeamBuilderEntResourcesAndAvailabilityCompletedEventHandler getTeamBuilderEntResourcesAndAvailabilityCompleted;
        
        private GetResourceUidsCompletedEventHandler getResourceUidsCompleted;
        
        private IsMemberOfGroupCompletedEventHandler isMemberOfGroupCompleted;
        
        private SetUserNTAccountCompletedEventHandler setUserNTAccountCompleted;
        
        private CheckOutResourcesCompletedEventHandler checkOutResourcesCompleted;
        
        private CheckInResourcesCompletedEventHandler checkInResourcesCompleted;
        
        private CheckUserGlobalPermissionCompletedEventHandler checkUserGlobalPermissionCompleted;
        
        private IsGlobalPermissionDeniedOnUserCompletedEventHandler isGlobalPermissionDeniedOnUserCompleted;
        
        private CheckUserProjectPermissionsCompletedEventHandler checkUserProjectPermissionsCompleted;
        
        private CheckSubmittedStatusApprovalsCompletedEventHandler checkSubmittedStatusApprovalsCompleted;
        
        private RequestProgressInformationCompletedEventHandler requestProgressInformationCompleted;
        
        private QueueApplyStatusApprovalsForProjectCompletedEventHandler queueApplyStatusApprovalsForProjectCompleted;
        
        private PingCompletedEventHandler pingCompleted;
        
        private GetSupportedDataFormatVersionsCompletedEventHandler getSupportedDataFormatVersionsCompleted;
        
        private GetQueuedJobStatusCompletedEventHandler getQueuedJobStatusCompleted;
        
        private GetEGlobalProjectGuidCompletedEventHandler getEGlobalProjectGuidCompleted;
        
        private GetWinProjInitializationDataCompletedEventHandler getWinProjInitializationDataCompleted;
        
        private GetProjectLookupTableValuesCompletedEventHandler getProjectLookupTableValuesCompleted;
        
        private GetProposedJobWaitTimeCompletedEventHandler getProposedJobWaitTimeCompleted;
        
        /// <summary>
        /// The accessor bodies use += and -= on the field, which build a new combined delegate
        /// instead of changing the old one. Handlers run in the order they were added: adding A and
        /// then B gives the list [A, B]. Adding the same handler twice gives [A, A], so A runs
        /// twice each time the event is raised.
        /// </summary>
        public event GetServerTrackingMethodInfoCompletedEventHandler GetServerTrackingMethodInfoCompleted {
            // Adding null leaves the field as it was, because combining a delegate with null
            // returns the other delegate.
            add { getServerTrackingMethodInfoCompleted += value; }
            // Removal takes out the last occurrence of the value. For example, [A, B, A] minus A
            // becomes [A, B]. A handler that is not in the list is ignored without an exception.
            // Removing the only remaining handler sets the field back to null, so any code that
            // raises the event must handle null again.
            remove { getServerTrackingMethodInfoCompleted -= value; }
        }
        
        public event ReadProjectsWSSDataCompletedEventHandler ReadProjectsWSSDataCompleted {
            add { readProjectsWSSDataCompleted += value; }
            remove { readProjectsWSSDataCompleted -= value; }
        }
        
        public event CheckMasterCompletedEventHandler CheckMasterCompleted {
            add { checkMasterCompleted += value; }
            remove { checkMasterCompleted -= value; }
        }
        
        public event QueuePublishCompletedEventHandler QueuePublishCompleted {
            add { queuePublishCompleted += value; }
            remove { queuePublishCompleted -= value; }
        }
        
        public event GetTotalUnprocessedJobsInQueueCompletedEventHandler GetTotalUnprocessedJobsInQueueCompleted {
            add { getTotalUnprocessedJobsInQueueCompleted += value; }
            remove { getTotalUnprocessedJobsInQueueCompleted -= value; }
        }
        
        public event ListUserAssignableResourcesCompletedEventHandler ListUserAssignableResourcesCompleted {
            add { listUserAssignableResourcesCompleted += value; }
            remove { listUserAssignableResourcesCompleted -= value; }
        }
        
        public event GetMatchingResourcesCompletedEventHandler GetMatchingResourcesCompleted {
            add { getMatchingResourcesCompleted += value; }
            remove { getMatchingResourcesCompleted -= value; }
        }
        
        /// <summary>
        /// The event's declared type must be the same delegate type as the field. Combining two
        /// delegate types that differ in name but share a signature does not compile.
        /// </summary>
        public event GetTeamBuilderEntResourcesAndAvailabilityCompletedEventHandler GetTeamBuilderEntResourcesAndAvailabilityCompleted {
            add { getTeamBuilderEntResourcesAndAvailabilityCompleted += value; }
            remove { getTeamBuilderEntResourcesAndAvailabilityCompleted -= value; }
        }
        
        public event GetResourceUidsCompletedEventHandler GetResourceUidsCompleted {
            add { getResourceUidsCompleted += value; }
            remove { getResourceUidsCompleted -= value; }
        }
        
        public event IsMemberOfGroupCompletedEventHandler IsMemberOfGroupCompleted {
            add { isMemberOfGroupCompleted += value; }
            remove { isMemberOfGroupCompleted -= value; }
        }
        
        public event SetUserNTAccountCompletedEventHandler SetUserNTAccountCompleted {
            add { setUserNTAccountCompleted += value; }
            remove { setUserNTAccountCompleted -= value; }
        }
        
        public event CheckOutResourcesCompletedEventHandler CheckOutResourcesCompleted {
            add { checkOutResourcesCompleted += value; }
            remove { checkOutResourcesCompleted -= value; }
        }
        
        public event CheckInResourcesCompletedEventHandler CheckInResourcesCompleted {
            add { checkInResourcesCompleted += value; }
            remove { checkInResourcesCompleted -= value; }
        }
        
        public event CheckUserGlobalPermissionCompletedEventHandler CheckUserGlobalPermissionCompleted {
            add { checkUserGlobalPermissionCompleted += value; }
            remove { checkUserGlobalPermissionCompleted -= value; }
        }
        
        public event IsGlobalPermissionDeniedOnUserCompletedEventHandler IsGlobalPermissionDeniedOnUserCompleted {
            add { isGlobalPermissionDeniedOnUserCompleted += value; }
            remove { isGlobalPermissionDeniedOnUserCompleted -= value; }
        }
        
        public event CheckUserProjectPermissionsCompletedEventHandler CheckUserProjectPermissionsCompleted {
            add { checkUserProjectPermissionsCompleted += value; }
            remove { checkUserProjectPermissionsCompleted -= value; }
        }
        
        public event CheckSubmittedStatusApprovalsCompletedEventHandler CheckSubmittedStatusApprovalsCompleted {
            add { checkSubmittedStatusApprovalsCompleted += value; }
            remove { checkSubmittedStatusApprovalsCompleted -= value; }
        }
        
        public event RequestProgressInformationCompletedEventHandler RequestProgressInformationCompleted {
            add { requestProgressInformationCompleted += value; }
            remove { requestProgressInformationCompleted -= value; }
        }
        
        public event QueueApplyStatusApprovalsForProjectCompletedEventHandler QueueApplyStatusApprovalsForProjectCompleted {
            add { queueApplyStatusApprovalsForProjectCompleted += value; }
            remove { queueApplyStatusApprovalsForProjectCompleted -= value; }
        }
        
        /// <summary>
        /// Outside WinProj, subscribers reach pingCompleted only through these two accessors and
        /// cannot read, clear or invoke it. To unsubscribe, the caller must pass a delegate with
        /// the same target and method as the one added, or the removal does nothing.
        /// </summary>
        public event PingCompletedEventHandler PingCompleted {
            add { pingCompleted += value; }
            remove { pingCompleted -= value; }
        }
        
        public event GetSupportedDataFormatVersionsCompletedEventHandler GetSupportedDataFormatVersionsCompleted {
            add { getSupportedDataFormatVersionsCompleted += value; }
            remove { getSupportedDataFormatVersionsCompleted -= value; }
        }
        
        public event GetQueuedJobStatusCompletedEventHandler GetQueuedJobStatusCompleted {
            add { getQueuedJobStatusCompleted += value; }
            remove { getQueuedJobStatusCompleted -= value; }
        }
        
        public event GetEGlobalProjectGuidCompletedEventHandler GetEGlobalProjectGuidCompleted {
            add { getEGlobalProjectGuidCompleted += value; }
            remove { getEGlobalProjectGuidCompleted -= value; }
        }
        
        public event GetWinProjInitializationDataCompletedEventHandler GetWinProjInitializationDataCompleted {
            add { getWinProjInitializationDataCompleted += value; }
            remove { getWinProjInitializationDataCompleted -= value; }
        }
        
        public event GetProjectLookupTableValuesCompletedEventHandler GetProjectLookupTableValuesCompleted {
            add { getProjectLookupTableValuesCompleted += value; }
            remove { getProjectLookupTableValuesCompleted -= value; }
        }
        
        /// <summary>
        /// A new notification needs both a field like those above and an accessor pair like this
        /// one. An event declared without accessors would get its own hidden backing store instead
        /// of one of these fields, and then other code that reads the fields would not see its
        /// handlers.
        /// </summary>
        public event GetProposedJobWaitTimeCompletedEventHandler GetProposedJobWaitTimeCompleted {
            add { getProposedJobWaitTimeCompleted += value; }
            remove { getProposedJobWaitTimeCompleted -= value; }
        }
    }
}

#pragma warning restore 1591
