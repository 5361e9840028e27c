namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Dp_Ref : Item_Cfg {
        
        private Dp_RefDataPoint[] dataPointField;
        
        [System.Xml.Serialization.XmlElementAttribute("DataPoint", Order=0)]
        public Dp_RefDataPoint[] DataPoint {
            get {
                return this.dataPointField;
            }
            set {
                this.dataPointField = value;
                this.RaisePropertyChanged("DataPoint");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Dp_RefDataPoint : E_DpRef {
        
        private E_LonString uCPTserviceTypeField;
        
        private E_Path uCPTservicePathField;
        
        private int uCPTpriorityField;
        
        private bool uCPTpriorityFieldSpecified;
        
        private short uCPTpropagateField;
        
        private bool uCPTpropagateFieldSpecified;
        
        private string uCPTattachmentFileNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_LonString UCPTserviceType {
            get {
                return this.uCPTserviceTypeField;
            }
            set {
                this.uCPTserviceTypeField = value;
                this.RaisePropertyChanged("UCPTserviceType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_Path UCPTservicePath {
            get {
                return this.uCPTservicePathField;
            }
            set {
                this.uCPTservicePathField = value;
                this.RaisePropertyChanged("UCPTservicePath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int UCPTpriority {
            get {
                return this.uCPTpriorityField;
            }
            set {
                this.uCPTpriorityField = value;
                this.RaisePropertyChanged("UCPTpriority");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTprioritySpecified {
            get {
                return this.uCPTpriorityFieldSpecified;
            }
            set {
                this.uCPTpriorityFieldSpecified = value;
                this.RaisePropertyChanged("UCPTprioritySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UCPTpropagate {
            get {
                return this.uCPTpropagateField;
            }
            set {
                this.uCPTpropagateField = value;
                this.RaisePropertyChanged("UCPTpropagate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTpropagateSpecified {
            get {
                return this.uCPTpropagateFieldSpecified;
            }
            set {
                this.uCPTpropagateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpropagateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTattachmentFileName {
            get {
                return this.uCPTattachmentFileNameField;
            }
            set {
                this.uCPTattachmentFileNameField = value;
                this.RaisePropertyChanged("UCPTattachmentFileName");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_FPT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_ENUM_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_CPT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_NVT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_FILE_Cfg))]
    public partial class TemplateManager_Cfg : Item_Cfg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_FPT_Cfg : TemplateManager_Cfg {
        
        private string uCPTshortDescriptionField;
        
        private string uCPTfptKeyField;
        
        private short uCPTinheritingField;
        
        private string uCPTreferenceField;
        
        private string uCPTprincipalNameField;
        
        private TemplateManager_FPT_CfgNV[] nvField;
        
        private TemplateManager_FPT_CfgCP[] cpField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UCPTshortDescription {
            get {
                return this.uCPTshortDescriptionField;
            }
            set {
                this.uCPTshortDescriptionField = value;
                this.RaisePropertyChanged("UCPTshortDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTfptKey {
            get {
                return this.uCPTfptKeyField;
            }
            set {
                this.uCPTfptKeyField = value;
                this.RaisePropertyChanged("UCPTfptKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short UCPTinheriting {
            get {
                return this.uCPTinheritingField;
            }
            set {
                this.uCPTinheritingField = value;
                this.RaisePropertyChanged("UCPTinheriting");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string UCPTreference {
            get {
                return this.uCPTreferenceField;
            }
            set {
                this.uCPTreferenceField = value;
                this.RaisePropertyChanged("UCPTreference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTprincipalName {
            get {
                return this.uCPTprincipalNameField;
            }
            set {
                this.uCPTprincipalNameField = value;
                this.RaisePropertyChanged("UCPTprincipalName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NV", Order=5)]
        public TemplateManager_FPT_CfgNV[] NV {
            get {
                return this.nvField;
            }
            set {
                this.nvField = value;
                this.RaisePropertyChanged("NV");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CP", Order=6)]
        public TemplateManager_FPT_CfgCP[] CP {
            get {
                return this.cpField;
            }
            set {
                this.cpField = value;
                this.RaisePropertyChanged("CP");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_ENUM_Cfg : TemplateManager_Cfg {
        
        private TemplateManager_ENUM_CfgMember[] memberField;
        
        [System.Xml.Serialization.XmlElementAttribute("Member", Order=0)]
        public TemplateManager_ENUM_CfgMember[] Member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
                this.RaisePropertyChanged("Member");
            }
        }
    }
}
