namespace wifiProtSL.LogUserEvent {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LogUserEvent.userLogSoap")]
    public interface userLogSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.eventlog.example/logEvent2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginlogEvent2(string uniqueID, string eventName, string eventValue, byte productID, System.AsyncCallback callback, object asyncState);
        
        void EndlogEvent2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.eventlog.example/logEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginlogEvent(string uniqueID, string eventName, string eventValue, System.AsyncCallback callback, object asyncState);
        
        void EndlogEvent(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class userLogSoapClient : System.ServiceModel.ClientBase<wifiProtSL.LogUserEvent.userLogSoap>, wifiProtSL.LogUserEvent.userLogSoap {
        
        private System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate onBeginlogEvent2Delegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate onEndlogEvent2Delegate;
        
        private System.Threading.SendOrPostCallback onlogEvent2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate onBeginlogEventDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate onEndlogEventDelegate;
        
        private System.Threading.SendOrPostCallback onlogEventCompletedDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> logEvent2Completed;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> logEventCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public userLogSoapClient() {
        }
        
        public userLogSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public userLogSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public userLogSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public userLogSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Net.CookieContainer"/> used to handle cookies 
        /// for the proxy. This property returns null when the underlying channel 
        /// does not implement the <see cref="System.ServiceModel.Channels.IHttpCookieContainerManager"/> interface.
        /// </summary>
        /// <value> A <see cref="System.Net.CookieContainer"/> used by the proxy
        /// to specify cookie behavior.</value>
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieCon" +
                            "tainerBindingElement.");
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult userLogSoap.BeginlogEvent2(string uniqueID, string eventName, string eventValue, byte productID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginlogEvent2(uniqueID, eventName, eventValue, productID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void userLogSoap.EndlogEvent2(System.IAsyncResult result) {
            base.Channel.EndlogEvent2(result);
        }
        
        private System.IAsyncResult OnBeginlogEvent2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueID = ((string)(inValues[0]));
            string eventName = ((string)(inValues[1]));
            string eventValue = ((string)(inValues[2]));
            byte productID = ((byte)(inValues[3]));
            return ((userLogSoap)(this)).BeginlogEvent2(uniqueID, eventName, eventValue, productID, callback, asyncState);
        }
        
        private object[] OnEndlogEvent2(System.IAsyncResult result) {
            ((userLogSoap)(this)).EndlogEvent2(result);
            return null;
        }
        
        private void OnlogEvent2Completed(object state) {
            if ((this.logEvent2Completed != null)) {
                System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.logEvent2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void logEvent2Async(string uniqueID, string eventName, string eventValue, byte productID) {
            this.logEvent2Async(uniqueID, eventName, eventValue, productID, null);
        }
        
        public void logEvent2Async(string uniqueID, string eventName, string eventValue, byte productID, object userState) {
            if ((this.onBeginlogEvent2Delegate == null)) {
                this.onBeginlogEvent2Delegate = new System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate(this.OnBeginlogEvent2);
            }
            if ((this.onEndlogEvent2Delegate == null)) {
                this.onEndlogEvent2Delegate = new System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate(this.OnEndlogEvent2);
            }
            if ((this.onlogEvent2CompletedDelegate == null)) {
                this.onlogEvent2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnlogEvent2Completed);
            }
            base.InvokeAsync(this.onBeginlogEvent2Delegate, new object[] {
                        uniqueID,
                        eventName,
                        eventValue,
                        productID}, this.onEndlogEvent2Delegate, this.onlogEvent2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult userLogSoap.BeginlogEvent(string uniqueID, string eventName, string eventValue, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginlogEvent(uniqueID, eventName, eventValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void userLogSoap.EndlogEvent(System.IAsyncResult result) {
            base.Channel.EndlogEvent(result);
        }
        
        private System.IAsyncResult OnBeginlogEvent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueID = ((string)(inValues[0]));
            string eventName = ((string)(inValues[1]));
            string eventValue = ((string)(inValues[2]));
            return ((userLogSoap)(this)).BeginlogEvent(uniqueID, eventName, eventValue, callback, asyncState);
        }
        
        private object[] OnEndlogEvent(System.IAsyncResult result) {
            ((userLogSoap)(this)).EndlogEvent(result);
            return null;
        }
        
        private void OnlogEventCompleted(object state) {
            if ((this.logEventCompleted != null)) {
                System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.logEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void logEventAsync(string uniqueID, string eventName, string eventValue) {
            this.logEventAsync(uniqueID, eventName, eventValue, null);
        }
        
        public void logEventAsync(string uniqueID, string eventName, string eventValue, object userState) {
            if ((this.onBeginlogEventDelegate == null)) {
                this.onBeginlogEventDelegate = new System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate(this.OnBeginlogEvent);
            }
            if ((this.onEndlogEventDelegate == null)) {
                this.onEndlogEventDelegate = new System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate(this.OnEndlogEvent);
            }
            if ((this.onlogEventCompletedDelegate == null)) {
                this.onlogEventCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnlogEventCompleted);
            }
            base.InvokeAsync(this.onBeginlogEventDelegate, new object[] {
                        uniqueID,
                        eventName,
                        eventValue}, this.onEndlogEventDelegate, this.onlogEventCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<userLogSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<userLogSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<userLogSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override wifiProtSL.LogUserEvent.userLogSoap CreateChannel() {
            return new userLogSoapClientChannel(this);
        }
        
        private class userLogSoapClientChannel : ChannelBase<userLogSoap>, userLogSoap {
            
            public userLogSoapClientChannel(System.ServiceModel.ClientBase<userLogSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginlogEvent2(string uniqueID, string eventName, string eventValue, byte productID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = uniqueID;
                _args[1] = eventName;
                _args[2] = eventValue;
                _args[3] = productID;
                System.IAsyncResult _result = base.BeginInvoke("logEvent2", _args, callback, asyncState);
                return _result;
            }
            
            public void EndlogEvent2(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("logEvent2", _args, result);
            }
            
            public System.IAsyncResult BeginlogEvent(string uniqueID, string eventName, string eventValue, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = uniqueID;
                _args[1] = eventName;
                _args[2] = eventValue;
                System.IAsyncResult _result = base.BeginInvoke("logEvent", _args, callback, asyncState);
                return _result;
            }
            
            public void EndlogEvent(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("logEvent", _args, result);
            }
        }
    }
}
