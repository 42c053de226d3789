namespace wifiProtSL.ActivateproductService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class activateProductSoapClient : System.ServiceModel.ClientBase<activateProductSoap>, activateProductSoap {
        
        private System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate onBeginactivateDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate onEndactivateDelegate;
        
        private System.Threading.SendOrPostCallback onactivateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate onBeginactivate1Delegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate onEndactivate1Delegate;
        
        private System.Threading.SendOrPostCallback onactivate1CompletedDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate onBeginactivateAndGetLicenceDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate onEndactivateAndGetLicenceDelegate;
        
        private System.Threading.SendOrPostCallback onactivateAndGetLicenceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public activateProductSoapClient() {
        }
        
        public activateProductSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public activateProductSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public activateProductSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public activateProductSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<activateCompletedEventArgs> activateCompleted;
        
        public event System.EventHandler<activate1CompletedEventArgs> activate1Completed;
        
        public event System.EventHandler<activateAndGetLicenceCompletedEventArgs> activateAndGetLicenceCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult activateProductSoap.Beginactivate(wifiProtSL.ActivateproductService.activateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginactivate(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginactivate(string code, System.AsyncCallback callback, object asyncState) {
            wifiProtSL.ActivateproductService.activateRequest inValue = new wifiProtSL.ActivateproductService.activateRequest();
            inValue.Body = new wifiProtSL.ActivateproductService.activateRequestBody();
            inValue.Body.code = code;
            return ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).Beginactivate(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wifiProtSL.ActivateproductService.activateResponse wifiProtSL.ActivateproductService.activateProductSoap.Endactivate(System.IAsyncResult result) {
            return base.Channel.Endactivate(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endactivate(System.IAsyncResult result) {
            wifiProtSL.ActivateproductService.activateResponse retVal = ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).Endactivate(result);
            return retVal.Body.activateResult;
        }
        
        private System.IAsyncResult OnBeginactivate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string code = ((string)(inValues[0]));
            return this.Beginactivate(code, callback, asyncState);
        }
        
        private object[] OnEndactivate(System.IAsyncResult result) {
            bool retVal = this.Endactivate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnactivateCompleted(object state) {
            if ((this.activateCompleted != null)) {
                System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.activateCompleted(this, new activateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void activateAsync(string code) {
            this.activateAsync(code, null);
        }
        
        public void activateAsync(string code, object userState) {
            if ((this.onBeginactivateDelegate == null)) {
                this.onBeginactivateDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate(this.OnBeginactivate);
            }
            if ((this.onEndactivateDelegate == null)) {
                this.onEndactivateDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate(this.OnEndactivate);
            }
            if ((this.onactivateCompletedDelegate == null)) {
                this.onactivateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnactivateCompleted);
            }
            base.InvokeAsync(this.onBeginactivateDelegate, new object[] {
                        code}, this.onEndactivateDelegate, this.onactivateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtSL.ActivateproductService.activateProductSoap.Beginactivate1(wifiProtSL.ActivateproductService.activate1Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginactivate1(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginactivate1(string code, string uniqueID, System.AsyncCallback callback, object asyncState) {
            wifiProtSL.ActivateproductService.activate1Request inValue = new wifiProtSL.ActivateproductService.activate1Request();
            inValue.Body = new wifiProtSL.ActivateproductService.activate1RequestBody();
            inValue.Body.code = code;
            inValue.Body.uniqueID = uniqueID;
            return ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).Beginactivate1(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wifiProtSL.ActivateproductService.activate1Response wifiProtSL.ActivateproductService.activateProductSoap.Endactivate1(System.IAsyncResult result) {
            return base.Channel.Endactivate1(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endactivate1(System.IAsyncResult result) {
            wifiProtSL.ActivateproductService.activate1Response retVal = ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).Endactivate1(result);
            return retVal.Body.activate1Result;
        }
        
        private System.IAsyncResult OnBeginactivate1(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string code = ((string)(inValues[0]));
            string uniqueID = ((string)(inValues[1]));
            return this.Beginactivate1(code, uniqueID, callback, asyncState);
        }
        
        private object[] OnEndactivate1(System.IAsyncResult result) {
            bool retVal = this.Endactivate1(result);
            return new object[] {
                    retVal};
        }
        
        private void Onactivate1Completed(object state) {
            if ((this.activate1Completed != null)) {
                System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.activate1Completed(this, new activate1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void activate1Async(string code, string uniqueID) {
            this.activate1Async(code, uniqueID, null);
        }
        
        public void activate1Async(string code, string uniqueID, object userState) {
            if ((this.onBeginactivate1Delegate == null)) {
                this.onBeginactivate1Delegate = new System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate(this.OnBeginactivate1);
            }
            if ((this.onEndactivate1Delegate == null)) {
                this.onEndactivate1Delegate = new System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate(this.OnEndactivate1);
            }
            if ((this.onactivate1CompletedDelegate == null)) {
                this.onactivate1CompletedDelegate = new System.Threading.SendOrPostCallback(this.Onactivate1Completed);
            }
            base.InvokeAsync(this.onBeginactivate1Delegate, new object[] {
                        code,
                        uniqueID}, this.onEndactivate1Delegate, this.onactivate1CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtSL.ActivateproductService.activateProductSoap.BeginactivateAndGetLicence(wifiProtSL.ActivateproductService.activateAndGetLicenceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginactivateAndGetLicence(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginactivateAndGetLicence(string code, string culture, System.AsyncCallback callback, object asyncState) {
            wifiProtSL.ActivateproductService.activateAndGetLicenceRequest inValue = new wifiProtSL.ActivateproductService.activateAndGetLicenceRequest();
            inValue.Body = new wifiProtSL.ActivateproductService.activateAndGetLicenceRequestBody();
            inValue.Body.code = code;
            inValue.Body.culture = culture;
            return ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).BeginactivateAndGetLicence(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wifiProtSL.ActivateproductService.activateAndGetLicenceResponse wifiProtSL.ActivateproductService.activateProductSoap.EndactivateAndGetLicence(System.IAsyncResult result) {
            return base.Channel.EndactivateAndGetLicence(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Licence EndactivateAndGetLicence(System.IAsyncResult result) {
            wifiProtSL.ActivateproductService.activateAndGetLicenceResponse retVal = ((wifiProtSL.ActivateproductService.activateProductSoap)(this)).EndactivateAndGetLicence(result);
            return retVal.Body.activateAndGetLicenceResult;
        }
        
        private System.IAsyncResult OnBeginactivateAndGetLicence(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string code = ((string)(inValues[0]));
            string culture = ((string)(inValues[1]));
            return this.BeginactivateAndGetLicence(code, culture, callback, asyncState);
        }
        
        private object[] OnEndactivateAndGetLicence(System.IAsyncResult result) {
            Licence retVal = this.EndactivateAndGetLicence(result);
            return new object[] {
                    retVal};
        }
        
        private void OnactivateAndGetLicenceCompleted(object state) {
            if ((this.activateAndGetLicenceCompleted != null)) {
                System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.activateAndGetLicenceCompleted(this, new activateAndGetLicenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void activateAndGetLicenceAsync(string code, string culture) {
            this.activateAndGetLicenceAsync(code, culture, null);
        }
        
        public void activateAndGetLicenceAsync(string code, string culture, object userState) {
            if ((this.onBeginactivateAndGetLicenceDelegate == null)) {
                this.onBeginactivateAndGetLicenceDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate(this.OnBeginactivateAndGetLicence);
            }
            if ((this.onEndactivateAndGetLicenceDelegate == null)) {
                this.onEndactivateAndGetLicenceDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate(this.OnEndactivateAndGetLicence);
            }
            if ((this.onactivateAndGetLicenceCompletedDelegate == null)) {
                this.onactivateAndGetLicenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnactivateAndGetLicenceCompleted);
            }
            base.InvokeAsync(this.onBeginactivateAndGetLicenceDelegate, new object[] {
                        code,
                        culture}, this.onEndactivateAndGetLicenceDelegate, this.onactivateAndGetLicenceCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<activateProductSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<activateProductSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override activateProductSoap CreateChannel() {
            return new activateProductSoapClientChannel(this);
        }
        
        private class activateProductSoapClientChannel : System.ServiceModel.ClientBase<activateProductSoap>.ChannelBase<activateProductSoap>, activateProductSoap {
            
            public activateProductSoapClientChannel(System.ServiceModel.ClientBase<activateProductSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult Beginactivate(wifiProtSL.ActivateproductService.activateRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("activate", _args, callback, asyncState);
                return _result;
            }
            
            public wifiProtSL.ActivateproductService.activateResponse Endactivate(System.IAsyncResult result) {
                object[] _args = new object[0];
                wifiProtSL.ActivateproductService.activateResponse _result = ((wifiProtSL.ActivateproductService.activateResponse)(base.EndInvoke("activate", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginactivate1(wifiProtSL.ActivateproductService.activate1Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("activate1", _args, callback, asyncState);
                return _result;
            }
            
            public wifiProtSL.ActivateproductService.activate1Response Endactivate1(System.IAsyncResult result) {
                object[] _args = new object[0];
                wifiProtSL.ActivateproductService.activate1Response _result = ((wifiProtSL.ActivateproductService.activate1Response)(base.EndInvoke("activate1", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginactivateAndGetLicence(wifiProtSL.ActivateproductService.activateAndGetLicenceRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("activateAndGetLicence", _args, callback, asyncState);
                return _result;
            }
            
            public wifiProtSL.ActivateproductService.activateAndGetLicenceResponse EndactivateAndGetLicence(System.IAsyncResult result) {
                object[] _args = new object[0];
                wifiProtSL.ActivateproductService.activateAndGetLicenceResponse _result = ((wifiProtSL.ActivateproductService.activateAndGetLicenceResponse)(base.EndInvoke("activateAndGetLicence", _args, result)));
                return _result;
            }
        }
    }
}
