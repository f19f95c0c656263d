// The asynchronous completion types of the PSIResource web service proxy (delegates and event
// argument classes in the shape the proxy's generator writes them).
namespace Velvario.ZENBETRO.PSIResource {
    /// <summary>
    /// Operations whose handler receives the plain AsyncCompletedEventArgs return no value. A
    /// handler can learn of failure only from e.Error and of cancellation only from e.Cancelled.
    /// </summary>
    public delegate void ActivateResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckInResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckOutResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateResourcesCompletedEventHandler(object sender, CreateResourcesCompletedEventArgs e);

    public partial class CreateResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Slot 0 of results holds the operation's return value. The array is kept as passed, not
        /// copied, so every read of Result sees its contents at that moment.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only this assembly builds these arguments. A null or empty results array is
        /// not checked here; it only shows up when Result is read.
        /// </summary>
        internal CreateResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceDataSet Result {
            get {
                // This check must come before the read. On a failed call it throws
                // TargetInvocationException wrapping Error, and on a cancelled one
                // InvalidOperationException, so a handler never gets a result from a call that did
                // not complete.
                this.RaiseExceptionIfNecessary();
                // A reference cast: a null slot comes back as null instead of throwing, but an
                // object of any other type throws InvalidCastException.
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Same shape as the other no-value operations: check e.Error and e.Cancelled, since there is
    /// no Result to read.
    /// </summary>
    public delegate void DeactivateResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetCurrentUserUidCompletedEventHandler(object sender, GetCurrentUserUidCompletedEventArgs e);

    public partial class GetCurrentUserUidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCurrentUserUidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to a value type: a null slot throws NullReferenceException, and a boxed
                // value of any other type throws InvalidCastException. A default Guid is never
                // handed back in place of a missing one.
                return ((System.Guid)(this.results[0]));
            }
        }
    }

    public delegate void GetResourceUidsCompletedEventHandler(object sender, GetResourceUidsCompletedEventArgs e);

    public partial class GetResourceUidsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetResourceUidsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unlike the Guid result above, a null slot here returns null, and an empty array
                // passes through as it is. Callers must handle both.
                return ((System.Guid[])(this.results[0]));
            }
        }
    }

    public delegate void ReadResourceCompletedEventHandler(object sender, ReadResourceCompletedEventArgs e);

    public partial class ReadResourceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadResourceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadResourceAssignmentsCompletedEventHandler(object sender, ReadResourceAssignmentsCompletedEventArgs e);

    public partial class ReadResourceAssignmentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadResourceAssignmentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceAssignmentDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceAssignmentDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadResourceAuthorizationCompletedEventHandler(object sender, ReadResourceAuthorizationCompletedEventArgs e);

    public partial class ReadResourceAuthorizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadResourceAuthorizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceAuthorizationDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceAuthorizationDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadResourceAvailabilityForGridCompletedEventHandler(object sender, ReadResourceAvailabilityForGridCompletedEventArgs e);

    public delegate void ReadResourcesCompletedEventHandler(object sender, ReadResourcesCompletedEventArgs e);

    public partial class ReadResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }

    public delegate void ReadUserListCompletedEventHandler(object sender, ReadUserListCompletedEventArgs e);

    public partial class ReadUserListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadUserListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The return type is the same ResourceDataSet that the other read and update operations
        /// here produce, so one handler body can serve both.
        /// </summary>
        public ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }

    public delegate void SetResourceAuthorizationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateResourcesCompletedEventHandler(object sender, UpdateResourcesCompletedEventArgs e);

    public partial class UpdateResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResourceDataSet)(this.results[0]));
            }
        }
    }
}
