#pragma warning disable 1591

namespace JalnoRen.UI.DataService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivationCode", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.DataService.Code")]
    public enum ActivationCode : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidToken = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SNUsersExceedLimit = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSN = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CourseExpired = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CourseNotPurchased = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlreadyLastestVersion = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidUser = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CourseNotAllowed = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = 9,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DataService.IDataService")]
    public interface IDataService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/Activate", ReplyAction="http://tempuri.org/IDataService/ActivateResponse")]
        ActivationResponse Activate(ActivationRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/NeedUpdate", ReplyAction="http://tempuri.org/IDataService/NeedUpdateResponse")]
        bool NeedUpdate(System.Guid courseUID, System.Guid versionNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/GetCourseDownloadUrl", ReplyAction="http://tempuri.org/IDataService/GetCourseDownloadUrlResponse")]
        string GetCourseDownloadUrl(System.Guid courseUID, bool trial);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/GetRootPkgUrl", ReplyAction="http://tempuri.org/IDataService/GetRootPkgUrlResponse")]
        string GetRootPkgUrl();
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/GetVersionNumber", ReplyAction="http://tempuri.org/IDataService/GetVersionNumberResponse")]
        int GetVersionNumber(System.Guid schoolUID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/GetPaperVersionNumber", ReplyAction="http://tempuri.org/IDataService/GetPaperVersionNumberResponse")]
        int GetPaperVersionNumber(System.Guid schoolUID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataService/TestConn", ReplyAction="http://tempuri.org/IDataService/TestConnResponse")]
        int TestConn();
    }
}

#pragma warning restore 1591
