/*
 * Carries the outcome of an asynchronous resource-availability-for-grid call to its completion
 * handler, with the DataSet as its result.
 */
namespace Velvario.ZENBETRO.PSIResource {
    using System.Data;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadResourceAvailabilityForGridCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourceAvailabilityForGridCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DataSet Result {
            get {
                // Throws first if the call failed or was cancelled, so the cast below runs only
                // after a successful call.
                this.RaiseExceptionIfNecessary();
                // Only the first element of the results array is read.
                return ((DataSet)(this.results[0]));
            }
        }
    }
}
