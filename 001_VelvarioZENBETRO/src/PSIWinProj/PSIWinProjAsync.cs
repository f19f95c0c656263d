// The asynchronous completion types of the PSIWinProj web service proxy (delegates and event
// argument classes in the shape the proxy's generator writes them).
namespace Velvario.ZENBETRO.PSIWinProj {
    /// <summary>
    /// No-value operations: the handler gets only the base arguments and must check e.Error and
    /// e.Cancelled itself.
    /// </summary>
    public delegate void CheckInCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckInLookupTablesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckInProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// A type of the same name lives in the PSIResource namespace. The two are distinct delegate
    /// types, so an instance of one cannot be assigned to an event of the other, even though one
    /// method can serve both.
    /// </summary>
    public delegate void CheckInResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckMasterCompletedEventHandler(object sender, CheckMasterCompletedEventArgs e);

    public partial class CheckMasterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// results is the raw reply array. Slot 0 always backs Result; any further slots back the
        /// extra properties in a fixed order.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only this assembly creates these arguments. Nothing checks the array here,
        /// so a short or null array fails only when a property reads it.
        /// </summary>
        internal CheckMasterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ProjectRelationsDataSet Result {
            get {
                // This check must come first. It throws TargetInvocationException wrapping Error
                // when the call failed, and InvalidOperationException when it was cancelled,
                // before any slot is touched.
                this.RaiseExceptionIfNecessary();
                return ((ProjectRelationsDataSet)(this.results[0]));
            }
        }
    }

    public delegate void CheckOutLookupTablesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Distinct from the CheckOutResources delegate in the PSIResource namespace despite the same
    /// name and signature.
    /// </summary>
    public delegate void CheckOutResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckSubmittedStatusApprovalsCompletedEventHandler(object sender, CheckSubmittedStatusApprovalsCompletedEventArgs e);

    public partial class CheckSubmittedStatusApprovalsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Slot 0 backs Result, and slots 1 and 2 back submittedCount and processingCount, in that
        /// order. If a slot index changes without the packing order changing too, a property reads
        /// another value or throws InvalidCastException.
        /// </summary>
        private object[] results;
        internal CheckSubmittedStatusApprovalsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                // Every getter repeats this check, so reading submittedCount or processingCount
                // after a failed or cancelled call throws just as Result does.
                this.RaiseExceptionIfNecessary();
                // Unboxing: a null slot throws NullReferenceException rather than yielding false.
                return ((bool)(this.results[0]));
            }
        }
        public int submittedCount {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to int: a null slot throws, and a boxed value of another numeric type,
                // such as a long, throws InvalidCastException instead of converting.
                return ((int)(this.results[1]));
            }
        }
        public int processingCount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
    }

    public delegate void CheckUserGlobalPermissionCompletedEventHandler(object sender, CheckUserGlobalPermissionCompletedEventArgs e);

    public partial class CheckUserGlobalPermissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckUserGlobalPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void CheckUserProjectPermissionsCompletedEventHandler(object sender, CheckUserProjectPermissionsCompletedEventArgs e);

    public partial class CheckUserProjectPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckUserProjectPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null rather than an empty array. The array is handed out by
                // reference, so changes to it show in later reads.
                return ((bool[])(this.results[0]));
            }
        }
    }

    public delegate void DeleteLookupTablesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteWebObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteWebObjectLinkCompletedEventHandler(object sender, DeleteWebObjectLinkCompletedEventArgs e);

    public partial class DeleteWebObjectLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteWebObjectLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// int is unboxed, so a null slot throws instead of reading as 0.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void GetAllProjectsCompletedEventHandler(object sender, GetAllProjectsCompletedEventArgs e);

    public partial class GetAllProjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllProjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ProjectDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ProjectDataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetCommitmentProjectsCompletedEventHandler(object sender, GetCommitmentProjectsCompletedEventArgs e);

    public partial class GetCommitmentProjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCommitmentProjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null, which a caller cannot tell apart from a reply that
                // carried no string.
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void GetEGlobalProjectGuidCompletedEventHandler(object sender, GetEGlobalProjectGuidCompletedEventArgs e);

    public partial class GetEGlobalProjectGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEGlobalProjectGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }

    public delegate void GetMatchingResourcesCompletedEventHandler(object sender, GetMatchingResourcesCompletedEventArgs e);

    public partial class GetMatchingResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMatchingResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast is to the base DataSet, so any object derived from DataSet in slot 0
                // passes. The caller gets no typed tables from this property.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetProjectLookupTableValuesCompletedEventHandler(object sender, GetProjectLookupTableValuesCompletedEventArgs e);

    public partial class GetProjectLookupTableValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProjectLookupTableValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public WinProjProjectLookupTableValuesDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This typed result class is declared in this namespace, apart from the generic
                // DataSet results nearby.
                return ((WinProjProjectLookupTableValuesDataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetProjectServerSettingsCompletedEventHandler(object sender, GetProjectServerSettingsCompletedEventArgs e);

    public partial class GetProjectServerSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProjectServerSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetProposedJobWaitTimeCompletedEventHandler(object sender, GetProposedJobWaitTimeCompletedEventArgs e);

    public partial class GetProposedJobWaitTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProposedJobWaitTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxed with no range check. Whatever integer the reply carried, zero or
                // negative included, is returned as it is.
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void GetQueuedJobStatusCompletedEventHandler(object sender, GetQueuedJobStatusCompletedEventArgs e);

    public partial class GetQueuedJobStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetQueuedJobStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public QueueStatusDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QueueStatusDataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// The PSIResource namespace declares a class of the same name. The two are separate types, and
    /// their arguments cannot be passed one for the other.
    /// </summary>
    public delegate void GetResourceUidsCompletedEventHandler(object sender, GetResourceUidsCompletedEventArgs e);

    public partial class GetResourceUidsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetResourceUidsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null. An empty array passes through unchanged, so callers
                // must treat the two cases separately.
                return ((System.Guid[])(this.results[0]));
            }
        }
    }

    public delegate void GetServerTrackingMethodInfoCompletedEventHandler(object sender, GetServerTrackingMethodInfoCompletedEventArgs e);

    public partial class GetServerTrackingMethodInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetServerTrackingMethodInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void GetSupportedDataFormatVersionsCompletedEventHandler(object sender, GetSupportedDataFormatVersionsCompletedEventArgs e);

    public partial class GetSupportedDataFormatVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSupportedDataFormatVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public short[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The short[] is handed out by reference, not copied. A null slot returns null.
                return ((short[])(this.results[0]));
            }
        }
    }

    public delegate void GetTeamBuilderEntResourcesAndAvailabilityCompletedEventHandler(object sender, GetTeamBuilderEntResourcesAndAvailabilityCompletedEventArgs e);

    public partial class GetTeamBuilderEntResourcesAndAvailabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTeamBuilderEntResourcesAndAvailabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The fully qualified name resolves to the same type as the unqualified ResourceDataSet
        /// used for UpdateResources below, because this namespace is searched first. It is not the
        /// PSIResource type of that name.
        /// </summary>
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null. A ResourceDataSet from the PSIResource namespace in
                // this slot would throw InvalidCastException.
                return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetTotalUnprocessedJobsInQueueCompletedEventHandler(object sender, GetTotalUnprocessedJobsInQueueCompletedEventArgs e);

    public partial class GetTotalUnprocessedJobsInQueueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTotalUnprocessedJobsInQueueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxed as is. There is no check here that the count is non-negative.
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void GetWinProjInitializationDataCompletedEventHandler(object sender, GetWinProjInitializationDataCompletedEventArgs e);

    public partial class GetWinProjInitializationDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWinProjInitializationDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void GetWinprojURLsCompletedEventHandler(object sender, GetWinprojURLsCompletedEventArgs e);

    public partial class GetWinprojURLsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetWinprojURLsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public WinprojURLsDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WinprojURLsDataSet)(this.results[0]));
            }
        }
    }

    public delegate void IsGlobalPermissionDeniedOnUserCompletedEventHandler(object sender, IsGlobalPermissionDeniedOnUserCompletedEventArgs e);

    public partial class IsGlobalPermissionDeniedOnUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsGlobalPermissionDeniedOnUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing: a null slot throws instead of being read as false. A failed call
                // throws before this line runs.
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void IsMemberOfGroupCompletedEventHandler(object sender, IsMemberOfGroupCompletedEventArgs e);

    public partial class IsMemberOfGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsMemberOfGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void LinkCommitmentToProjectOrTaskCompletedEventHandler(object sender, LinkCommitmentToProjectOrTaskCompletedEventArgs e);

    public partial class LinkCommitmentToProjectOrTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LinkCommitmentToProjectOrTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot throws NullReferenceException, so a missing Guid is never returned
                // as Guid.Empty.
                return ((System.Guid)(this.results[0]));
            }
        }
    }

    public delegate void LinkWebObjectToProjectOrTaskCompletedEventHandler(object sender, LinkWebObjectToProjectOrTaskCompletedEventArgs e);

    public partial class LinkWebObjectToProjectOrTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LinkWebObjectToProjectOrTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }

    public delegate void ListUserAssignableResourcesCompletedEventHandler(object sender, ListUserAssignableResourcesCompletedEventArgs e);

    public partial class ListUserAssignableResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListUserAssignableResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Velvario.ZENBETRO.PSIWinProj.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Qualified for the same reason as the GetTeamBuilderEntResourcesAndAvailability
                // result, and it is the same type.
                return ((Velvario.ZENBETRO.PSIWinProj.ResourceDataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// No result: success is only the absence of e.Error and e.Cancelled.
    /// </summary>
    public delegate void PingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PostReadProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PostSaveProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PreReadProjectCompletedEventHandler(object sender, PreReadProjectCompletedEventArgs e);

    public partial class PreReadProjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PreReadProjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null. The string is not checked or trimmed.
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void PreSaveProjectCompletedEventHandler(object sender, PreSaveProjectCompletedEventArgs e);

    public partial class PreSaveProjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// results carries four values here. A shorter array makes the later getters throw
        /// IndexOutOfRangeException on read.
        /// </summary>
        internal PreSaveProjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            // Slot 0 is Result, 1 is projGuid, 2 is newVersionStampStr, and 3 is chunkSize. Every
            // getter throws after a failed or cancelled call, not just Result.
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
        public System.Guid projGuid {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to Guid: a null slot throws.
                return ((System.Guid)(this.results[1]));
            }
        }
        public string newVersionStampStr {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot comes back as null.
                return ((string)(this.results[2]));
            }
        }
        public int chunkSize {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxed with no range check, so zero or a negative value is returned unchanged.
                return ((int)(this.results[3]));
            }
        }
    }

    public delegate void QueueApplyStatusApprovalsForProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueuePublishCompletedEventHandler(object sender, QueuePublishCompletedEventArgs e);

    public partial class QueuePublishCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueuePublishCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Qualified, but the same ProjectRelationsDataSet type used for CheckMaster above.
                return ((Velvario.ZENBETRO.PSIWinProj.ProjectRelationsDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadAllDeliverablesCompletedEventHandler(object sender, ReadAllDeliverablesCompletedEventArgs e);

    public partial class ReadAllDeliverablesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadAllDeliverablesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadCalendarCompletedEventHandler(object sender, ReadCalendarCompletedEventArgs e);

    public partial class ReadCalendarCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadCalendarCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadDeliverableCompletedEventHandler(object sender, ReadDeliverableCompletedEventArgs e);

    public partial class ReadDeliverableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadDeliverableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadEnterpriseResourceAndSRADataCompletedEventHandler(object sender, ReadEnterpriseResourceAndSRADataCompletedEventArgs e);

    public partial class ReadEnterpriseResourceAndSRADataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// results carries four values. Slots 1 to 3 back resCounters, projGuidsNoPermission, and
        /// resGuidsRolledOver, in that order.
        /// </summary>
        internal ReadEnterpriseResourceAndSRADataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The byte array is returned by reference from results, not copied. Writes through
                // it change what later reads of Result return.
                return ((byte[])(this.results[0]));
            }
        }
        public ResourceRevCountersDataSet resCounters {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot returns null. A failed call throws before this cast.
                return ((ResourceRevCountersDataSet)(this.results[1]));
            }
        }
        public System.Guid[] projGuidsNoPermission {
            get {
                this.RaiseExceptionIfNecessary();
                // null and an empty array are both possible here and are passed through unchanged.
                return ((System.Guid[])(this.results[2]));
            }
        }
        public System.Guid[] resGuidsRolledOver {
            get {
                this.RaiseExceptionIfNecessary();
                // Same rule as slot 2: no copy, and null passes through.
                return ((System.Guid[])(this.results[3]));
            }
        }
    }

    public delegate void ReadProjectCoreDataCompletedEventHandler(object sender, ReadProjectCoreDataCompletedEventArgs e);

    public partial class ReadProjectCoreDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadProjectCoreDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returned by reference without a copy. A null slot returns null.
                return ((byte[])(this.results[0]));
            }
        }
    }

    public delegate void ReadProjectDeliverableSettingsCompletedEventHandler(object sender, ReadProjectDeliverableSettingsCompletedEventArgs e);

    public partial class ReadProjectDeliverableSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadProjectDeliverableSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadProjectNonCoreDataCompletedEventHandler(object sender, ReadProjectNonCoreDataCompletedEventArgs e);

    public partial class ReadProjectNonCoreDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadProjectNonCoreDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Same as ReadProjectCoreData: the array is handed out by reference, and null
                // passes through.
                return ((byte[])(this.results[0]));
            }
        }
    }

    public delegate void ReadProjectsWSSDataCompletedEventHandler(object sender, ReadProjectsWSSDataCompletedEventArgs e);

    public partial class ReadProjectsWSSDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadProjectsWSSDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public delegate void RequestProgressInformationCompletedEventHandler(object sender, RequestProgressInformationCompletedEventArgs e);

    public partial class RequestProgressInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RequestProgressInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing: a null slot throws instead of reading as false.
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void SaveProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetUserNTAccountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SyncReportingDBWithGlobalDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnlinkCommitmentFromProjectCompletedEventHandler(object sender, UnlinkCommitmentFromProjectCompletedEventArgs e);

    public partial class UnlinkCommitmentFromProjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnlinkCommitmentFromProjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing: a null slot throws, so Guid.Empty is returned only if the reply
                // carried it.
                return ((System.Guid)(this.results[0]));
            }
        }
    }

    public delegate void UpdateCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateLookupTablesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// A type of this name also exists in the PSIResource namespace. That one is a separate type,
    /// and a handler of one type cannot be assigned to an event expecting the other.
    /// </summary>
    public delegate void UpdateResourcesCompletedEventHandler(object sender, UpdateResourcesCompletedEventArgs e);

    public partial class UpdateResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The unqualified name resolves to this namespace's ResourceDataSet, the same type
                // that is written out in full above.
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ValidateProjectWorkspacePathCompletedEventHandler(object sender, ValidateProjectWorkspacePathCompletedEventArgs e);

    public partial class ValidateProjectWorkspacePathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateProjectWorkspacePathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxed with no range check. Any integer in the reply is returned as it is.
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// No-value operation: check e.Error and e.Cancelled, since there is no Result.
    /// </summary>
    public delegate void WriteCalendarCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
