namespace renledor.RegisterService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class SecurityContext : System.Web.Services.Protocols.SoapHeader {
        
        private string customerCodeField;
        
        private string verificationCodeField;
        
        private string cNameField;
        
        private string cTelephoneField;
        
        private string cEmailField;
        
        private string cQQField;
        
        private string cShengField;
        
        private string cShiField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string CustomerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
            }
        }
        
        public string VerificationCode {
            get {
                return this.verificationCodeField;
            }
            set {
                this.verificationCodeField = value;
            }
        }
        
        public string CName {
            get {
                return this.cNameField;
            }
            set {
                this.cNameField = value;
            }
        }
        
        public string CTelephone {
            get {
                return this.cTelephoneField;
            }
            set {
                this.cTelephoneField = value;
            }
        }
        
        public string CEmail {
            get {
                return this.cEmailField;
            }
            set {
                this.cEmailField = value;
            }
        }
        
        public string CQQ {
            get {
                return this.cQQField;
            }
            set {
                this.cQQField = value;
            }
        }
        
        public string CSheng {
            get {
                return this.cShengField;
            }
            set {
                this.cShengField = value;
            }
        }
        
        public string CShi {
            get {
                return this.cShiField;
            }
            set {
                this.cShiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
