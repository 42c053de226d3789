namespace wifiProtSL.WiFiProtWebService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.example/", ConfigurationName="WiFiProtWebService.wifiProtWebServiceSoap")]
    public interface wifiProtWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/RegisterUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginRegisterUser(string uniqueId, string mac, string license, System.AsyncCallback callback, object asyncState);
        
        string EndRegisterUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/RegisterUser2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginRegisterUser2(string uniqueId, string activationCode, string mac, string license, System.AsyncCallback callback, object asyncState);
        
        string EndRegisterUser2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetConnectionInfoEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetConnectionInfoEx(string uniqueId, string mac, System.AsyncCallback callback, object asyncState);
        
        void EndGetConnectionInfoEx(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetConnectionInfoEx2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetConnectionInfoEx2(string uniqueId, string mac, string origIP, System.AsyncCallback callback, object asyncState);
        
        void EndGetConnectionInfoEx2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetConnectionInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetConnectionInfo(string mac, System.AsyncCallback callback, object asyncState);
        
        void EndGetConnectionInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetLocationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetLocationInfo(System.AsyncCallback callback, object asyncState);
        
        LocationInfo EndGetLocationInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetIPLocationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetIPLocationInfo(string IP, System.AsyncCallback callback, object asyncState);
        
        LocationInfo EndGetIPLocationInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/AreNewBandwidthUsageRecordsAdded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginAreNewBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState);
        
        bool EndAreNewBandwidthUsageRecordsAdded(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/AreNewServerBandwidthUsageRecordsAdded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginAreNewServerBandwidthUsageRecordsAdded(int minNumber, System.DateTime fromDate, System.AsyncCallback callback, object asyncState);
        
        bool EndAreNewServerBandwidthUsageRecordsAdded(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://services.example/GetServerPriorities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetServerPriorities(System.AsyncCallback callback, object asyncState);
        
        void EndGetServerPriorities(System.IAsyncResult result);
    }
}
