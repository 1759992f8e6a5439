#pragma warning disable 1591

namespace JalnoRen.UI.LoginService {
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="ZJClaim", Namespace="http://schemas.datacontract.org/2004/07/ZJBook.LoginService")]
    public partial class ZJClaim {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginResponse", Namespace="http://schemas.datacontract.org/2004/07/ZJBook.LoginService")]
    public partial class LoginResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoginCode Code { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenString { get; set; }
    }
    
    /// <remarks/>
    public partial class LoginServiceClient : System.ServiceModel.ClientBase<ILoginService>, ILoginService {
        
        public LoginServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public LoginResponse Login(ZJClaim claim) {
            return base.Channel.Login(claim);
        }
    }
}

#pragma warning restore 1591
