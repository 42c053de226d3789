namespace wifiProtSL.LogError {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class logErrorSoapClient : System.ServiceModel.ClientBase<wifiProtSL.LogError.logErrorSoap>, wifiProtSL.LogError.logErrorSoap {
        
        private System.ServiceModel.ClientBase<logErrorSoap>.BeginOperationDelegate onBeginlogError2Delegate;
        
        private System.ServiceModel.ClientBase<logErrorSoap>.EndOperationDelegate onEndlogError2Delegate;
        
        private System.Threading.SendOrPostCallback onlogError2CompletedDelegate;
        
        public event System.EventHandler<logError2CompletedEventArgs> logError2Completed;
        
        /// <summary>
        /// Takes the endpoint "LogError.logErrorSoap" from the config file (ServiceReferences.ClientConfig).
        /// </summary>
        public logErrorSoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult logErrorSoap.BeginlogError(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginlogError(errorMessage, uniqueID, clientInfo, userMessage, severity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int logErrorSoap.EndlogError(System.IAsyncResult result) {
            return base.Channel.EndlogError(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult logErrorSoap.BeginlogError2(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, int productID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginlogError2(errorMessage, uniqueID, clientInfo, userMessage, severity, productID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int logErrorSoap.EndlogError2(System.IAsyncResult result) {
            return base.Channel.EndlogError2(result);
        }
        
        private System.IAsyncResult OnBeginlogError2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string errorMessage = ((string)(inValues[0]));
            string uniqueID = ((string)(inValues[1]));
            string clientInfo = ((string)(inValues[2]));
            string userMessage = ((string)(inValues[3]));
            int severity = ((int)(inValues[4]));
            int productID = ((int)(inValues[5]));
            return ((logErrorSoap)(this)).BeginlogError2(errorMessage, uniqueID, clientInfo, userMessage, severity, productID, callback, asyncState);
        }
        
        private object[] OnEndlogError2(System.IAsyncResult result) {
            int retVal = ((logErrorSoap)(this)).EndlogError2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnlogError2Completed(object state) {
            if ((this.logError2Completed != null)) {
                System.ServiceModel.ClientBase<logErrorSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<logErrorSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.logError2Completed(this, new logError2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void logError2Async(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, int productID) {
            this.logError2Async(errorMessage, uniqueID, clientInfo, userMessage, severity, productID, null);
        }
        
        public void logError2Async(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, int productID, object userState) {
            if ((this.onBeginlogError2Delegate == null)) {
                this.onBeginlogError2Delegate = new System.ServiceModel.ClientBase<logErrorSoap>.BeginOperationDelegate(this.OnBeginlogError2);
            }
            if ((this.onEndlogError2Delegate == null)) {
                this.onEndlogError2Delegate = new System.ServiceModel.ClientBase<logErrorSoap>.EndOperationDelegate(this.OnEndlogError2);
            }
            if ((this.onlogError2CompletedDelegate == null)) {
                this.onlogError2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnlogError2Completed);
            }
            base.InvokeAsync(this.onBeginlogError2Delegate, new object[] {
                        errorMessage,
                        uniqueID,
                        clientInfo,
                        userMessage,
                        severity,
                        productID}, this.onEndlogError2Delegate, this.onlogError2CompletedDelegate, userState);
        }
    }
}
