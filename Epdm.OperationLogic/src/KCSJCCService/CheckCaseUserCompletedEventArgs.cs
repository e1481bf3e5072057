/*
 * Carries the outcome of an asynchronous CheckCaseUser web service call to completion handlers,
 * exposing each value of a positional results array through a typed property that first checks for
 * an error or cancellation.
 */
namespace Epdm.OperationLogic.KCSJCCService {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckCaseUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the call's return values by position: index 0 is the bool result, 1 and 2 the
        /// package arrays, 3 and 4 the status codes, and 5 the message.
        /// </summary>
        private object[] results;
        
        internal CheckCaseUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                // Throws instead of returning a value when the call failed or was cancelled, so a
                // result is read only after a successful completion.
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public CCPackage[] ccTechManPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage[])(this.results[1]));
            }
        }
        
        public CCPackage[] ccRegPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage[])(this.results[2]));
            }
        }
        
        public int intNotRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
        
        public int intRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[4]));
            }
        }
        
        public string strErrMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
    }
}
