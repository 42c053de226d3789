namespace wifiProtSL.ActivateproductService {
    // The message types that the activateProductSoap contract (wifiProtSL.cs) names. Their bodies
    // belong to activateProductSoapClient.cs, which is left out of the build (README).
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activate1Request {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activate1Response {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateAndGetLicenceRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateAndGetLicenceResponse {
    }
}
