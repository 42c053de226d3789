namespace wifiProtSL.WiFiProtWebService {
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class wifiProtWebServiceSoapClient : System.ServiceModel.ClientBase<wifiProtWebServiceSoap>, wifiProtWebServiceSoap {
        
        private BeginOperationDelegate onBeginRegisterUserDelegate;
        
        private EndOperationDelegate onEndRegisterUserDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginRegisterUser2Delegate;
        
        private EndOperationDelegate onEndRegisterUser2Delegate;
        
        private System.Threading.SendOrPostCallback onRegisterUser2CompletedDelegate;
        
        private BeginOperationDelegate onBeginGetConnectionInfoExDelegate;
        
        private EndOperationDelegate onEndGetConnectionInfoExDelegate;
        
        private System.Threading.SendOrPostCallback onGetConnectionInfoExCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetConnectionInfoEx2Delegate;
        
        private EndOperationDelegate onEndGetConnectionInfoEx2Delegate;
        
        private System.Threading.SendOrPostCallback onGetConnectionInfoEx2CompletedDelegate;
        
        private BeginOperationDelegate onBeginGetConnectionInfoDelegate;
        
        private EndOperationDelegate onEndGetConnectionInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetConnectionInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLocationInfoDelegate;
        
        private EndOperationDelegate onEndGetLocationInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetLocationInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetIPLocationInfoDelegate;
        
        private EndOperationDelegate onEndGetIPLocationInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetIPLocationInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginAreNewBandwidthUsageRecordsAddedDelegate;
        
        private EndOperationDelegate onEndAreNewBandwidthUsageRecordsAddedDelegate;
        
        private System.Threading.SendOrPostCallback onAreNewBandwidthUsageRecordsAddedCompletedDelegate;
        
        private BeginOperationDelegate onBeginAreNewServerBandwidthUsageRecordsAddedDelegate;
        
        private EndOperationDelegate onEndAreNewServerBandwidthUsageRecordsAddedDelegate;
        
        private System.Threading.SendOrPostCallback onAreNewServerBandwidthUsageRecordsAddedCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetServerPrioritiesDelegate;
        
        private EndOperationDelegate onEndGetServerPrioritiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetServerPrioritiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public wifiProtWebServiceSoapClient() {
        }
        
        public wifiProtWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wifiProtWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wifiProtWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wifiProtWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<RegisterUserCompletedEventArgs> RegisterUserCompleted;
        
        public event System.EventHandler<RegisterUser2CompletedEventArgs> RegisterUser2Completed;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> GetConnectionInfoExCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> GetConnectionInfoEx2Completed;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> GetConnectionInfoCompleted;
        
        public event System.EventHandler<GetLocationInfoCompletedEventArgs> GetLocationInfoCompleted;
        
        public event System.EventHandler<GetIPLocationInfoCompletedEventArgs> GetIPLocationInfoCompleted;
        
        public event System.EventHandler<AreNewBandwidthUsageRecordsAddedCompletedEventArgs> AreNewBandwidthUsageRecordsAddedCompleted;
        
        public event System.EventHandler<AreNewServerBandwidthUsageRecordsAddedCompletedEventArgs> AreNewServerBandwidthUsageRecordsAddedCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> GetServerPrioritiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginRegisterUser(string uniqueId, string mac, string license, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterUser(uniqueId, mac, license, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string wifiProtWebServiceSoap.EndRegisterUser(System.IAsyncResult result) {
            return base.Channel.EndRegisterUser(result);
        }
        
        private System.IAsyncResult OnBeginRegisterUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueId = ((string)(inValues[0]));
            string mac = ((string)(inValues[1]));
            string license = ((string)(inValues[2]));
            return ((wifiProtWebServiceSoap)(this)).BeginRegisterUser(uniqueId, mac, license, callback, asyncState);
        }
        
        private object[] OnEndRegisterUser(System.IAsyncResult result) {
            string retVal = ((wifiProtWebServiceSoap)(this)).EndRegisterUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegisterUserCompleted(object state) {
            if ((this.RegisterUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterUserCompleted(this, new RegisterUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterUserAsync(string uniqueId, string mac, string license) {
            this.RegisterUserAsync(uniqueId, mac, license, null);
        }
        
        public void RegisterUserAsync(string uniqueId, string mac, string license, object userState) {
            if ((this.onBeginRegisterUserDelegate == null)) {
                this.onBeginRegisterUserDelegate = new BeginOperationDelegate(this.OnBeginRegisterUser);
            }
            if ((this.onEndRegisterUserDelegate == null)) {
                this.onEndRegisterUserDelegate = new EndOperationDelegate(this.OnEndRegisterUser);
            }
            if ((this.onRegisterUserCompletedDelegate == null)) {
                this.onRegisterUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterUserCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterUserDelegate, new object[] {
                        uniqueId,
                        mac,
                        license}, this.onEndRegisterUserDelegate, this.onRegisterUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginRegisterUser2(string uniqueId, string activationCode, string mac, string license, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterUser2(uniqueId, activationCode, mac, license, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string wifiProtWebServiceSoap.EndRegisterUser2(System.IAsyncResult result) {
            return base.Channel.EndRegisterUser2(result);
        }
        
        private System.IAsyncResult OnBeginRegisterUser2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueId = ((string)(inValues[0]));
            string activationCode = ((string)(inValues[1]));
            string mac = ((string)(inValues[2]));
            string license = ((string)(inValues[3]));
            return ((wifiProtWebServiceSoap)(this)).BeginRegisterUser2(uniqueId, activationCode, mac, license, callback, asyncState);
        }
        
        private object[] OnEndRegisterUser2(System.IAsyncResult result) {
            string retVal = ((wifiProtWebServiceSoap)(this)).EndRegisterUser2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegisterUser2Completed(object state) {
            if ((this.RegisterUser2Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterUser2Completed(this, new RegisterUser2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterUser2Async(string uniqueId, string activationCode, string mac, string license) {
            this.RegisterUser2Async(uniqueId, activationCode, mac, license, null);
        }
        
        public void RegisterUser2Async(string uniqueId, string activationCode, string mac, string license, object userState) {
            if ((this.onBeginRegisterUser2Delegate == null)) {
                this.onBeginRegisterUser2Delegate = new BeginOperationDelegate(this.OnBeginRegisterUser2);
            }
            if ((this.onEndRegisterUser2Delegate == null)) {
                this.onEndRegisterUser2Delegate = new EndOperationDelegate(this.OnEndRegisterUser2);
            }
            if ((this.onRegisterUser2CompletedDelegate == null)) {
                this.onRegisterUser2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterUser2Completed);
            }
            base.InvokeAsync(this.onBeginRegisterUser2Delegate, new object[] {
                        uniqueId,
                        activationCode,
                        mac,
                        license}, this.onEndRegisterUser2Delegate, this.onRegisterUser2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetConnectionInfoEx(string uniqueId, string mac, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConnectionInfoEx(uniqueId, mac, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void wifiProtWebServiceSoap.EndGetConnectionInfoEx(System.IAsyncResult result) {
            base.Channel.EndGetConnectionInfoEx(result);
        }
        
        private System.IAsyncResult OnBeginGetConnectionInfoEx(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueId = ((string)(inValues[0]));
            string mac = ((string)(inValues[1]));
            return ((wifiProtWebServiceSoap)(this)).BeginGetConnectionInfoEx(uniqueId, mac, callback, asyncState);
        }
        
        private object[] OnEndGetConnectionInfoEx(System.IAsyncResult result) {
            ((wifiProtWebServiceSoap)(this)).EndGetConnectionInfoEx(result);
            return null;
        }
        
        private void OnGetConnectionInfoExCompleted(object state) {
            if ((this.GetConnectionInfoExCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConnectionInfoExCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetConnectionInfoExAsync(string uniqueId, string mac) {
            this.GetConnectionInfoExAsync(uniqueId, mac, null);
        }
        
        public void GetConnectionInfoExAsync(string uniqueId, string mac, object userState) {
            if ((this.onBeginGetConnectionInfoExDelegate == null)) {
                this.onBeginGetConnectionInfoExDelegate = new BeginOperationDelegate(this.OnBeginGetConnectionInfoEx);
            }
            if ((this.onEndGetConnectionInfoExDelegate == null)) {
                this.onEndGetConnectionInfoExDelegate = new EndOperationDelegate(this.OnEndGetConnectionInfoEx);
            }
            if ((this.onGetConnectionInfoExCompletedDelegate == null)) {
                this.onGetConnectionInfoExCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConnectionInfoExCompleted);
            }
            base.InvokeAsync(this.onBeginGetConnectionInfoExDelegate, new object[] {
                        uniqueId,
                        mac}, this.onEndGetConnectionInfoExDelegate, this.onGetConnectionInfoExCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetConnectionInfoEx2(string uniqueId, string mac, string origIP, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConnectionInfoEx2(uniqueId, mac, origIP, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void wifiProtWebServiceSoap.EndGetConnectionInfoEx2(System.IAsyncResult result) {
            base.Channel.EndGetConnectionInfoEx2(result);
        }
        
        private System.IAsyncResult OnBeginGetConnectionInfoEx2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uniqueId = ((string)(inValues[0]));
            string mac = ((string)(inValues[1]));
            string origIP = ((string)(inValues[2]));
            return ((wifiProtWebServiceSoap)(this)).BeginGetConnectionInfoEx2(uniqueId, mac, origIP, callback, asyncState);
        }
        
        private object[] OnEndGetConnectionInfoEx2(System.IAsyncResult result) {
            ((wifiProtWebServiceSoap)(this)).EndGetConnectionInfoEx2(result);
            return null;
        }
        
        private void OnGetConnectionInfoEx2Completed(object state) {
            if ((this.GetConnectionInfoEx2Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConnectionInfoEx2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetConnectionInfoEx2Async(string uniqueId, string mac, string origIP) {
            this.GetConnectionInfoEx2Async(uniqueId, mac, origIP, null);
        }
        
        public void GetConnectionInfoEx2Async(string uniqueId, string mac, string origIP, object userState) {
            if ((this.onBeginGetConnectionInfoEx2Delegate == null)) {
                this.onBeginGetConnectionInfoEx2Delegate = new BeginOperationDelegate(this.OnBeginGetConnectionInfoEx2);
            }
            if ((this.onEndGetConnectionInfoEx2Delegate == null)) {
                this.onEndGetConnectionInfoEx2Delegate = new EndOperationDelegate(this.OnEndGetConnectionInfoEx2);
            }
            if ((this.onGetConnectionInfoEx2CompletedDelegate == null)) {
                this.onGetConnectionInfoEx2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConnectionInfoEx2Completed);
            }
            base.InvokeAsync(this.onBeginGetConnectionInfoEx2Delegate, new object[] {
                        uniqueId,
                        mac,
                        origIP}, this.onEndGetConnectionInfoEx2Delegate, this.onGetConnectionInfoEx2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetConnectionInfo(string mac, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConnectionInfo(mac, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void wifiProtWebServiceSoap.EndGetConnectionInfo(System.IAsyncResult result) {
            base.Channel.EndGetConnectionInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetConnectionInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string mac = ((string)(inValues[0]));
            return ((wifiProtWebServiceSoap)(this)).BeginGetConnectionInfo(mac, callback, asyncState);
        }
        
        private object[] OnEndGetConnectionInfo(System.IAsyncResult result) {
            ((wifiProtWebServiceSoap)(this)).EndGetConnectionInfo(result);
            return null;
        }
        
        private void OnGetConnectionInfoCompleted(object state) {
            if ((this.GetConnectionInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConnectionInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetConnectionInfoAsync(string mac) {
            this.GetConnectionInfoAsync(mac, null);
        }
        
        public void GetConnectionInfoAsync(string mac, object userState) {
            if ((this.onBeginGetConnectionInfoDelegate == null)) {
                this.onBeginGetConnectionInfoDelegate = new BeginOperationDelegate(this.OnBeginGetConnectionInfo);
            }
            if ((this.onEndGetConnectionInfoDelegate == null)) {
                this.onEndGetConnectionInfoDelegate = new EndOperationDelegate(this.OnEndGetConnectionInfo);
            }
            if ((this.onGetConnectionInfoCompletedDelegate == null)) {
                this.onGetConnectionInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConnectionInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetConnectionInfoDelegate, new object[] {
                        mac}, this.onEndGetConnectionInfoDelegate, this.onGetConnectionInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetLocationInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLocationInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocationInfo wifiProtWebServiceSoap.EndGetLocationInfo(System.IAsyncResult result) {
            return base.Channel.EndGetLocationInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetLocationInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((wifiProtWebServiceSoap)(this)).BeginGetLocationInfo(callback, asyncState);
        }
        
        private object[] OnEndGetLocationInfo(System.IAsyncResult result) {
            LocationInfo retVal = ((wifiProtWebServiceSoap)(this)).EndGetLocationInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLocationInfoCompleted(object state) {
            if ((this.GetLocationInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLocationInfoCompleted(this, new GetLocationInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLocationInfoAsync() {
            this.GetLocationInfoAsync(null);
        }
        
        public void GetLocationInfoAsync(object userState) {
            if ((this.onBeginGetLocationInfoDelegate == null)) {
                this.onBeginGetLocationInfoDelegate = new BeginOperationDelegate(this.OnBeginGetLocationInfo);
            }
            if ((this.onEndGetLocationInfoDelegate == null)) {
                this.onEndGetLocationInfoDelegate = new EndOperationDelegate(this.OnEndGetLocationInfo);
            }
            if ((this.onGetLocationInfoCompletedDelegate == null)) {
                this.onGetLocationInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocationInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetLocationInfoDelegate, null, this.onEndGetLocationInfoDelegate, this.onGetLocationInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetIPLocationInfo(string IP, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIPLocationInfo(IP, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocationInfo wifiProtWebServiceSoap.EndGetIPLocationInfo(System.IAsyncResult result) {
            return base.Channel.EndGetIPLocationInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetIPLocationInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string IP = ((string)(inValues[0]));
            return ((wifiProtWebServiceSoap)(this)).BeginGetIPLocationInfo(IP, callback, asyncState);
        }
        
        private object[] OnEndGetIPLocationInfo(System.IAsyncResult result) {
            LocationInfo retVal = ((wifiProtWebServiceSoap)(this)).EndGetIPLocationInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetIPLocationInfoCompleted(object state) {
            if ((this.GetIPLocationInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetIPLocationInfoCompleted(this, new GetIPLocationInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetIPLocationInfoAsync(string IP) {
            this.GetIPLocationInfoAsync(IP, null);
        }
        
        public void GetIPLocationInfoAsync(string IP, object userState) {
            if ((this.onBeginGetIPLocationInfoDelegate == null)) {
                this.onBeginGetIPLocationInfoDelegate = new BeginOperationDelegate(this.OnBeginGetIPLocationInfo);
            }
            if ((this.onEndGetIPLocationInfoDelegate == null)) {
                this.onEndGetIPLocationInfoDelegate = new EndOperationDelegate(this.OnEndGetIPLocationInfo);
            }
            if ((this.onGetIPLocationInfoCompletedDelegate == null)) {
                this.onGetIPLocationInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIPLocationInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetIPLocationInfoDelegate, new object[] {
                        IP}, this.onEndGetIPLocationInfoDelegate, this.onGetIPLocationInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginAreNewBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAreNewBandwidthUsageRecordsAdded(minNumber, fromDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool wifiProtWebServiceSoap.EndAreNewBandwidthUsageRecordsAdded(System.IAsyncResult result) {
            return base.Channel.EndAreNewBandwidthUsageRecordsAdded(result);
        }
        
        private System.IAsyncResult OnBeginAreNewBandwidthUsageRecordsAdded(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int minNumber = ((int)(inValues[0]));
            System.DateTime fromDate = ((System.DateTime)(inValues[1]));
            return ((wifiProtWebServiceSoap)(this)).BeginAreNewBandwidthUsageRecordsAdded(minNumber, fromDate, callback, asyncState);
        }
        
        private object[] OnEndAreNewBandwidthUsageRecordsAdded(System.IAsyncResult result) {
            bool retVal = ((wifiProtWebServiceSoap)(this)).EndAreNewBandwidthUsageRecordsAdded(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAreNewBandwidthUsageRecordsAddedCompleted(object state) {
            if ((this.AreNewBandwidthUsageRecordsAddedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AreNewBandwidthUsageRecordsAddedCompleted(this, new AreNewBandwidthUsageRecordsAddedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AreNewBandwidthUsageRecordsAddedAsync(int minNumber, System.DateTime fromDate) {
            this.AreNewBandwidthUsageRecordsAddedAsync(minNumber, fromDate, null);
        }
        
        public void AreNewBandwidthUsageRecordsAddedAsync(int minNumber, System.DateTime fromDate, object userState) {
            if ((this.onBeginAreNewBandwidthUsageRecordsAddedDelegate == null)) {
                this.onBeginAreNewBandwidthUsageRecordsAddedDelegate = new BeginOperationDelegate(this.OnBeginAreNewBandwidthUsageRecordsAdded);
            }
            if ((this.onEndAreNewBandwidthUsageRecordsAddedDelegate == null)) {
                this.onEndAreNewBandwidthUsageRecordsAddedDelegate = new EndOperationDelegate(this.OnEndAreNewBandwidthUsageRecordsAdded);
            }
            if ((this.onAreNewBandwidthUsageRecordsAddedCompletedDelegate == null)) {
                this.onAreNewBandwidthUsageRecordsAddedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAreNewBandwidthUsageRecordsAddedCompleted);
            }
            base.InvokeAsync(this.onBeginAreNewBandwidthUsageRecordsAddedDelegate, new object[] {
                        minNumber,
                        fromDate}, this.onEndAreNewBandwidthUsageRecordsAddedDelegate, this.onAreNewBandwidthUsageRecordsAddedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginAreNewServerBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAreNewServerBandwidthUsageRecordsAdded(minNumber, fromDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool wifiProtWebServiceSoap.EndAreNewServerBandwidthUsageRecordsAdded(System.IAsyncResult result) {
            return base.Channel.EndAreNewServerBandwidthUsageRecordsAdded(result);
        }
        
        private System.IAsyncResult OnBeginAreNewServerBandwidthUsageRecordsAdded(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int minNumber = ((int)(inValues[0]));
            System.DateTime fromDate = ((System.DateTime)(inValues[1]));
            return ((wifiProtWebServiceSoap)(this)).BeginAreNewServerBandwidthUsageRecordsAdded(minNumber, fromDate, callback, asyncState);
        }
        
        private object[] OnEndAreNewServerBandwidthUsageRecordsAdded(System.IAsyncResult result) {
            bool retVal = ((wifiProtWebServiceSoap)(this)).EndAreNewServerBandwidthUsageRecordsAdded(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAreNewServerBandwidthUsageRecordsAddedCompleted(object state) {
            if ((this.AreNewServerBandwidthUsageRecordsAddedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AreNewServerBandwidthUsageRecordsAddedCompleted(this, new AreNewServerBandwidthUsageRecordsAddedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AreNewServerBandwidthUsageRecordsAddedAsync(int minNumber, System.DateTime fromDate) {
            this.AreNewServerBandwidthUsageRecordsAddedAsync(minNumber, fromDate, null);
        }
        
        public void AreNewServerBandwidthUsageRecordsAddedAsync(int minNumber, System.DateTime fromDate, object userState) {
            if ((this.onBeginAreNewServerBandwidthUsageRecordsAddedDelegate == null)) {
                this.onBeginAreNewServerBandwidthUsageRecordsAddedDelegate = new BeginOperationDelegate(this.OnBeginAreNewServerBandwidthUsageRecordsAdded);
            }
            if ((this.onEndAreNewServerBandwidthUsageRecordsAddedDelegate == null)) {
                this.onEndAreNewServerBandwidthUsageRecordsAddedDelegate = new EndOperationDelegate(this.OnEndAreNewServerBandwidthUsageRecordsAdded);
            }
            if ((this.onAreNewServerBandwidthUsageRecordsAddedCompletedDelegate == null)) {
                this.onAreNewServerBandwidthUsageRecordsAddedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAreNewServerBandwidthUsageRecordsAddedCompleted);
            }
            base.InvokeAsync(this.onBeginAreNewServerBandwidthUsageRecordsAddedDelegate, new object[] {
                        minNumber,
                        fromDate}, this.onEndAreNewServerBandwidthUsageRecordsAddedDelegate, this.onAreNewServerBandwidthUsageRecordsAddedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult wifiProtWebServiceSoap.BeginGetServerPriorities(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServerPriorities(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void wifiProtWebServiceSoap.EndGetServerPriorities(System.IAsyncResult result) {
            base.Channel.EndGetServerPriorities(result);
        }
        
        private System.IAsyncResult OnBeginGetServerPriorities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((wifiProtWebServiceSoap)(this)).BeginGetServerPriorities(callback, asyncState);
        }
        
        private object[] OnEndGetServerPriorities(System.IAsyncResult result) {
            ((wifiProtWebServiceSoap)(this)).EndGetServerPriorities(result);
            return null;
        }
        
        private void OnGetServerPrioritiesCompleted(object state) {
            if ((this.GetServerPrioritiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetServerPrioritiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetServerPrioritiesAsync() {
            this.GetServerPrioritiesAsync(null);
        }
        
        public void GetServerPrioritiesAsync(object userState) {
            if ((this.onBeginGetServerPrioritiesDelegate == null)) {
                this.onBeginGetServerPrioritiesDelegate = new BeginOperationDelegate(this.OnBeginGetServerPriorities);
            }
            if ((this.onEndGetServerPrioritiesDelegate == null)) {
                this.onEndGetServerPrioritiesDelegate = new EndOperationDelegate(this.OnEndGetServerPriorities);
            }
            if ((this.onGetServerPrioritiesCompletedDelegate == null)) {
                this.onGetServerPrioritiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServerPrioritiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetServerPrioritiesDelegate, null, this.onEndGetServerPrioritiesDelegate, this.onGetServerPrioritiesCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override wifiProtWebServiceSoap CreateChannel() {
            return new wifiProtWebServiceSoapClientChannel(this);
        }
        
        private class wifiProtWebServiceSoapClientChannel : ChannelBase<wifiProtWebServiceSoap>, wifiProtWebServiceSoap {
            
            public wifiProtWebServiceSoapClientChannel(System.ServiceModel.ClientBase<wifiProtWebServiceSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginRegisterUser(string uniqueId, string mac, string license, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = uniqueId;
                _args[1] = mac;
                _args[2] = license;
                System.IAsyncResult _result = base.BeginInvoke("RegisterUser", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRegisterUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("RegisterUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRegisterUser2(string uniqueId, string activationCode, string mac, string license, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = uniqueId;
                _args[1] = activationCode;
                _args[2] = mac;
                _args[3] = license;
                System.IAsyncResult _result = base.BeginInvoke("RegisterUser2", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRegisterUser2(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("RegisterUser2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetConnectionInfoEx(string uniqueId, string mac, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = uniqueId;
                _args[1] = mac;
                System.IAsyncResult _result = base.BeginInvoke("GetConnectionInfoEx", _args, callback, asyncState);
                return _result;
            }
            
            public void EndGetConnectionInfoEx(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("GetConnectionInfoEx", _args, result);
            }
            
            public System.IAsyncResult BeginGetConnectionInfoEx2(string uniqueId, string mac, string origIP, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = uniqueId;
                _args[1] = mac;
                _args[2] = origIP;
                System.IAsyncResult _result = base.BeginInvoke("GetConnectionInfoEx2", _args, callback, asyncState);
                return _result;
            }
            
            public void EndGetConnectionInfoEx2(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("GetConnectionInfoEx2", _args, result);
            }
            
            public System.IAsyncResult BeginGetConnectionInfo(string mac, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = mac;
                System.IAsyncResult _result = base.BeginInvoke("GetConnectionInfo", _args, callback, asyncState);
                return _result;
            }
            
            public void EndGetConnectionInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("GetConnectionInfo", _args, result);
            }
            
            public System.IAsyncResult BeginGetLocationInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetLocationInfo", _args, callback, asyncState);
                return _result;
            }
            
            public LocationInfo EndGetLocationInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                LocationInfo _result = ((LocationInfo)(base.EndInvoke("GetLocationInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetIPLocationInfo(string IP, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = IP;
                System.IAsyncResult _result = base.BeginInvoke("GetIPLocationInfo", _args, callback, asyncState);
                return _result;
            }
            
            public LocationInfo EndGetIPLocationInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                LocationInfo _result = ((LocationInfo)(base.EndInvoke("GetIPLocationInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAreNewBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = minNumber;
                _args[1] = fromDate;
                System.IAsyncResult _result = base.BeginInvoke("AreNewBandwidthUsageRecordsAdded", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAreNewBandwidthUsageRecordsAdded(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AreNewBandwidthUsageRecordsAdded", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAreNewServerBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = minNumber;
                _args[1] = fromDate;
                System.IAsyncResult _result = base.BeginInvoke("AreNewServerBandwidthUsageRecordsAdded", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAreNewServerBandwidthUsageRecordsAdded(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AreNewServerBandwidthUsageRecordsAdded", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetServerPriorities(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetServerPriorities", _args, callback, asyncState);
                return _result;
            }
            
            public void EndGetServerPriorities(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("GetServerPriorities", _args, result);
            }
        }
    }
}
