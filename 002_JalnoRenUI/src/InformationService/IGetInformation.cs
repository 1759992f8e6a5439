#pragma warning disable 1591

namespace JalnoRen.UI.InformationService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InformationService.IGetInformation")]
    public interface IGetInformation {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetChannel", ReplyAction="http://tempuri.org/IGetInformation/GetChannelResponse")]
        GetChannel_RESP GetChannel(GetChannel_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetPic", ReplyAction="http://tempuri.org/IGetInformation/GetPicResponse")]
        GetPic_RESP GetPic(GetPic_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetNews", ReplyAction="http://tempuri.org/IGetInformation/GetNewsResponse")]
        GetNews_RESP GetNews(GetNews_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetQA", ReplyAction="http://tempuri.org/IGetInformation/GetQAResponse")]
        GetQA_RESP GetQA(GetQA_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetQAUrl", ReplyAction="http://tempuri.org/IGetInformation/GetQAUrlResponse")]
        GetQAUrl_RESP GetQAUrl(GetQAUrl_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetInfo", ReplyAction="http://tempuri.org/IGetInformation/GetInfoResponse")]
        GetInfo_RESP GetInfo(GetInfo_REQ req);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGetInformation/GetSearchUrl", ReplyAction="http://tempuri.org/IGetInformation/GetSearchUrlResponse")]
        GetSearchUrl_RESP GetSearchUrl();
    }
}

#pragma warning restore 1591
