#pragma warning disable 1591

namespace Velvario.ZENBETRO.PSIWinProj {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WinProj : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private GetServerTrackingMethodInfoCompletedEventHandler ei;
        
        private ReadProjectsWSSDataCompletedEventHandler ej;
        
        private CheckMasterCompletedEventHandler ek;
        
        private QueuePublishCompletedEventHandler el;
        
        private GetTotalUnprocessedJobsInQueueCompletedEventHandler em;
        
        private ListUserAssignableResourcesCompletedEventHandler eo;
        
        private GetMatchingResourcesCompletedEventHandler ep;
        
        private GetTeamBuilderEntResourcesAndAvailabilityCompletedEventHandler eq;
        
        private GetResourceUidsCompletedEventHandler er;
        
        private IsMemberOfGroupCompletedEventHandler es;
        
        private SetUserNTAccountCompletedEventHandler et;
        
        private CheckOutResourcesCompletedEventHandler eu;
        
        private CheckInResourcesCompletedEventHandler ev;
        
        private CheckUserGlobalPermissionCompletedEventHandler ew;
        
        private IsGlobalPermissionDeniedOnUserCompletedEventHandler ey;
        
        private CheckUserProjectPermissionsCompletedEventHandler ez;
        
        private CheckSubmittedStatusApprovalsCompletedEventHandler fa;
        
        private RequestProgressInformationCompletedEventHandler fb;
        
        private QueueApplyStatusApprovalsForProjectCompletedEventHandler fc;
        
        private PingCompletedEventHandler fd;
        
        private GetSupportedDataFormatVersionsCompletedEventHandler fe;
        
        private GetQueuedJobStatusCompletedEventHandler ff;
        
        private GetEGlobalProjectGuidCompletedEventHandler fg;
        
        private GetWinProjInitializationDataCompletedEventHandler fh;
        
        private GetProjectLookupTableValuesCompletedEventHandler fi;
        
        private GetProposedJobWaitTimeCompletedEventHandler fj;
        
        /// <summary>
        /// Each accessor combines or removes the handler through delegate arithmetic. Adding the
        /// same handler twice makes it run twice per completion, and adding null changes nothing.
        /// </summary>
        public event GetServerTrackingMethodInfoCompletedEventHandler GetServerTrackingMethodInfoCompleted {
            add { ei += value; }
            // Removal takes out the last matching registration only, so a handler added twice must
            // be removed twice. Removing a handler that was never added does nothing.
            remove { ei -= value; }
        }
        
        public event ReadProjectsWSSDataCompletedEventHandler ReadProjectsWSSDataCompleted {
            add { ej += value; }
            remove { ej -= value; }
        }
        
        public event CheckMasterCompletedEventHandler CheckMasterCompleted {
            add { ek += value; }
            remove { ek -= value; }
        }
        
        /// <summary>
        /// A handler registered after the call has already completed does not receive that
        /// completion.
        /// </summary>
        public event QueuePublishCompletedEventHandler QueuePublishCompleted {
            add { el += value; }
            remove { el -= value; }
        }
        
        public event GetTotalUnprocessedJobsInQueueCompletedEventHandler GetTotalUnprocessedJobsInQueueCompleted {
            add { em += value; }
            remove { em -= value; }
        }
        
        public event ListUserAssignableResourcesCompletedEventHandler ListUserAssignableResourcesCompleted {
            add { eo += value; }
            remove { eo -= value; }
        }
        
        public event GetMatchingResourcesCompletedEventHandler GetMatchingResourcesCompleted {
            add { ep += value; }
            remove { ep -= value; }
        }
        
        public event GetTeamBuilderEntResourcesAndAvailabilityCompletedEventHandler GetTeamBuilderEntResourcesAndAvailabilityCompleted {
            add { eq += value; }
            remove { eq -= value; }
        }
        
        public event GetResourceUidsCompletedEventHandler GetResourceUidsCompleted {
            add { er += value; }
            remove { er -= value; }
        }
        
        public event IsMemberOfGroupCompletedEventHandler IsMemberOfGroupCompleted {
            add { es += value; }
            remove { es -= value; }
        }
        
        public event SetUserNTAccountCompletedEventHandler SetUserNTAccountCompleted {
            add { et += value; }
            remove { et -= value; }
        }
        
        public event CheckOutResourcesCompletedEventHandler CheckOutResourcesCompleted {
            add { eu += value; }
            remove { eu -= value; }
        }
        
        public event CheckInResourcesCompletedEventHandler CheckInResourcesCompleted {
            add { ev += value; }
            remove { ev -= value; }
        }
        
        public event CheckUserGlobalPermissionCompletedEventHandler CheckUserGlobalPermissionCompleted {
            add { ew += value; }
            remove { ew -= value; }
        }
        
        public event IsGlobalPermissionDeniedOnUserCompletedEventHandler IsGlobalPermissionDeniedOnUserCompleted {
            add { ey += value; }
            remove { ey -= value; }
        }
        
        public event CheckUserProjectPermissionsCompletedEventHandler CheckUserProjectPermissionsCompleted {
            add { ez += value; }
            remove { ez -= value; }
        }
        
        public event CheckSubmittedStatusApprovalsCompletedEventHandler CheckSubmittedStatusApprovalsCompleted {
            add { fa += value; }
            remove { fa -= value; }
        }
        
        public event RequestProgressInformationCompletedEventHandler RequestProgressInformationCompleted {
            add { fb += value; }
            remove { fb -= value; }
        }
        
        public event QueueApplyStatusApprovalsForProjectCompletedEventHandler QueueApplyStatusApprovalsForProjectCompleted {
            add { fc += value; }
            remove { fc -= value; }
        }
        
        /// <summary>
        /// Every event follows the same add and remove pattern, so a change to one accessor should
        /// be matched in the others.
        /// </summary>
        public event PingCompletedEventHandler PingCompleted {
            add { fd += value; }
            remove { fd -= value; }
        }
        
        public event GetSupportedDataFormatVersionsCompletedEventHandler GetSupportedDataFormatVersionsCompleted {
            add { fe += value; }
            remove { fe -= value; }
        }
        
        public event GetQueuedJobStatusCompletedEventHandler GetQueuedJobStatusCompleted {
            add { ff += value; }
            remove { ff -= value; }
        }
        
        public event GetEGlobalProjectGuidCompletedEventHandler GetEGlobalProjectGuidCompleted {
            add { fg += value; }
            remove { fg -= value; }
        }
        
        public event GetWinProjInitializationDataCompletedEventHandler GetWinProjInitializationDataCompleted {
            add { fh += value; }
            remove { fh -= value; }
        }
        
        public event GetProjectLookupTableValuesCompletedEventHandler GetProjectLookupTableValuesCompleted {
            add { fi += value; }
            remove { fi -= value; }
        }
        
        /// <summary>
        /// Every event has its own backing member. Pointing two events at the same member would
        /// deliver one call's completion to the other call's handlers.
        /// </summary>
        public event GetProposedJobWaitTimeCompletedEventHandler GetProposedJobWaitTimeCompleted {
            add { fj += value; }
            remove { fj -= value; }
        }
    }
}

#pragma warning restore 1591
