#pragma warning disable 1591

namespace JalnoRen.UI.DataService {
    
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivationRequest", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.DataService.Code")]
    public partial class ActivationRequest {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MCode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SN { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenString { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivationResponse", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.DataService.Code")]
    public partial class ActivationResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActivationCode Code { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> RelatedCourseUID { get; set; }
    }
    
    /// <remarks/>
    public partial class DataServiceClient : System.ServiceModel.ClientBase<IDataService>, IDataService {
        
        public DataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ActivationResponse Activate(ActivationRequest request) {
            return base.Channel.Activate(request);
        }
        
        public bool NeedUpdate(System.Guid courseUID, System.Guid versionNumber) {
            return base.Channel.NeedUpdate(courseUID, versionNumber);
        }
        
        public string GetCourseDownloadUrl(System.Guid courseUID, bool trial) {
            return base.Channel.GetCourseDownloadUrl(courseUID, trial);
        }
        
        public string GetRootPkgUrl() {
            return base.Channel.GetRootPkgUrl();
        }
        
        public int GetVersionNumber(System.Guid schoolUID) {
            return base.Channel.GetVersionNumber(schoolUID);
        }
        
        public int GetPaperVersionNumber(System.Guid schoolUID) {
            return base.Channel.GetPaperVersionNumber(schoolUID);
        }
        
        public int TestConn() {
            return base.Channel.TestConn();
        }
    }
}

#pragma warning restore 1591
