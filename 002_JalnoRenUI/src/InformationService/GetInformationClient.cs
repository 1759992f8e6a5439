#pragma warning disable 1591

namespace JalnoRen.UI.InformationService {
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetChannel_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetChannel_REQ {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pid { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetChannel_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetChannel_RESP {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Channel[] ChannelList { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNews_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetNews_REQ {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int count { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNews_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetNews_RESP {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public News[] NewsList { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPic_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetPic_REQ {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int count { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPic_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetPic_RESP {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Pic[] PicList { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInfo_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetInfo_REQ {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInfo_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetInfo_RESP {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public c_1[] c_1List { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetQA_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetQA_REQ {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int count { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetQA_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetQA_RESP {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QA[] QAList { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetQAUrl_REQ", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetQAUrl_REQ {
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetQAUrl_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetQAUrl_RESP {
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchUrl_RESP", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class GetSearchUrl_RESP {
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="Channel", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class Channel {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="News", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class News {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string url { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="Pic", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class Pic {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string url { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string picUrl { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="QA", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class QA {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string user { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string url { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime time { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="c_1", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class c_1 {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public c_2[] c_2List { get; set; }
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="c_2", Namespace="http://schemas.datacontract.org/2004/07/JalnoRen.InformationService")]
    public partial class c_2 {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string url { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order { get; set; }
    }
    
    /// <remarks/>
    public partial class GetInformationClient : System.ServiceModel.ClientBase<IGetInformation>, IGetInformation {
        
        public GetInformationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GetChannel_RESP GetChannel(GetChannel_REQ req) {
            return base.Channel.GetChannel(req);
        }
        
        public GetPic_RESP GetPic(GetPic_REQ req) {
            return base.Channel.GetPic(req);
        }
        
        public GetNews_RESP GetNews(GetNews_REQ req) {
            return base.Channel.GetNews(req);
        }
        
        public GetQA_RESP GetQA(GetQA_REQ req) {
            return base.Channel.GetQA(req);
        }
        
        public GetQAUrl_RESP GetQAUrl(GetQAUrl_REQ req) {
            return base.Channel.GetQAUrl(req);
        }
        
        public GetInfo_RESP GetInfo(GetInfo_REQ req) {
            return base.Channel.GetInfo(req);
        }
        
        public GetSearchUrl_RESP GetSearchUrl() {
            return base.Channel.GetSearchUrl();
        }
    }
}

#pragma warning restore 1591
