namespace SmartServer_Library.ServiceReferenceLNS {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public abstract partial class E_Dummy : Item {
        
        private Dp_eType dummyAField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Dp_eType DummyA {
            get {
                return this.dummyAField;
            }
            set {
                this.dummyAField = value;
                this.RaisePropertyChanged("DummyA");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class E_Variant : Item {
        
        private System.DateTime uCPTlastUpdateField;
        
        private bool uCPTlastUpdateFieldSpecified;
        
        private string uCPTdescriptionField;
        
        private E_VariantData[] dataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime UCPTlastUpdate {
            get {
                return this.uCPTlastUpdateField;
            }
            set {
                this.uCPTlastUpdateField = value;
                this.RaisePropertyChanged("UCPTlastUpdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTlastUpdateSpecified {
            get {
                return this.uCPTlastUpdateFieldSpecified;
            }
            set {
                this.uCPTlastUpdateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTlastUpdateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Data", Order=2)]
        public E_VariantData[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
                this.RaisePropertyChanged("Data");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_Command_Invoke : Item {
        
        private LON_Device_eCommand commandField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LON_Device_eCommand Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
                this.RaisePropertyChanged("Command");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Network_Command_Invoke : Item {
        
        private LON_Network_eCommand commandField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LON_Network_eCommand Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
                this.RaisePropertyChanged("Command");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Dp_ResetPrio_Invoke : Item {
        
        private int uCPTpriorityField;
        
        private bool uCPTpriorityFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTpriority {
            get {
                return this.uCPTpriorityField;
            }
            set {
                this.uCPTpriorityField = value;
                this.RaisePropertyChanged("UCPTpriority");
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Item_Service : Item {
        
        private System.DateTime uCPTlastUpdateField;
        
        private bool uCPTlastUpdateFieldSpecified;
        
        private string uCPTdescriptionField;
        
        private int uCPTfileSizeField;
        
        private bool uCPTfileSizeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime UCPTlastUpdate {
            get {
                return this.uCPTlastUpdateField;
            }
            set {
                this.uCPTlastUpdateField = value;
                this.RaisePropertyChanged("UCPTlastUpdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTlastUpdateSpecified {
            get {
                return this.uCPTlastUpdateFieldSpecified;
            }
            set {
                this.uCPTlastUpdateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTlastUpdateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int UCPTfileSize {
            get {
                return this.uCPTfileSizeField;
            }
            set {
                this.uCPTfileSizeField = value;
                this.RaisePropertyChanged("UCPTfileSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTfileSizeSpecified {
            get {
                return this.uCPTfileSizeFieldSpecified;
            }
            set {
                this.uCPTfileSizeFieldSpecified = value;
                this.RaisePropertyChanged("UCPTfileSizeSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [XmlInclude(typeof(LON_Device_PowerlineData_InvokeResponse))]
    [XmlInclude(typeof(LON_Device_RepeatingData_InvokeResponse))]
    [XmlInclude(typeof(LON_Device_StatusData_InvokeResponse))]
    [XmlInclude(typeof(TemplateManager_Data_Invoke))]
    [XmlInclude(typeof(TemplateManager_Data_InvokeResponse))]
    [XmlInclude(typeof(FileSystem_Data))]
    [XmlInclude(typeof(UFPTscheduler_ListSchedules_Invoke))]
    [XmlInclude(typeof(UFPTscheduler_RealTimeClock_Request_Data))]
    [XmlInclude(typeof(UFPTscheduler_Calendar_Request_Data))]
    [XmlInclude(typeof(Dp_Data))]
    [XmlInclude(typeof(UFPTscheduler_Data))]
    [XmlInclude(typeof(UFPTdataLogger_Data))]
    [XmlInclude(typeof(UFPTalarmNotifier_Data))]
    [XmlInclude(typeof(Fb_Data))]
    [XmlInclude(typeof(UFPTscheduler_ListSchedules_InvokeResponse))]
    [XmlInclude(typeof(UFPTscheduler_Meta_Data))]
    [XmlInclude(typeof(UFPTrealTimeClock_Data))]
    [XmlInclude(typeof(UFPTscheduler_RealTimeClock_Meta_Data))]
    [XmlInclude(typeof(UFPTdataLogger_Meta_Data))]
    [XmlInclude(typeof(UFPTdataLogger_ClearResponse))]
    [XmlInclude(typeof(UFPTcalendar_Data))]
    [XmlInclude(typeof(UFPTscheduler_Calendar_Meta_Data))]
    [XmlInclude(typeof(UFPTalarmNotifier_Meta_Data))]
    [XmlInclude(typeof(UFPTalarmNotifier_ClearResponse))]
    public partial class Item_Data : Item {
        
        private System.DateTime uCPTlastUpdateField;
        
        private bool uCPTlastUpdateFieldSpecified;
        
        private string uCPTdescriptionField;
        
        private string uCPTuriField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime UCPTlastUpdate {
            get {
                return this.uCPTlastUpdateField;
            }
            set {
                this.uCPTlastUpdateField = value;
                this.RaisePropertyChanged("UCPTlastUpdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTlastUpdateSpecified {
            get {
                return this.uCPTlastUpdateFieldSpecified;
            }
            set {
                this.uCPTlastUpdateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTlastUpdateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTuri {
            get {
                return this.uCPTuriField;
            }
            set {
                this.uCPTuriField = value;
                this.RaisePropertyChanged("UCPTuri");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_PowerlineData_InvokeResponse : Item_Data {
        
        private LON_Device_DataFrequencyInfo[] frequencyInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FrequencyInfo", Order=0)]
        public LON_Device_DataFrequencyInfo[] FrequencyInfo {
            get {
                return this.frequencyInfoField;
            }
            set {
                this.frequencyInfoField = value;
                this.RaisePropertyChanged("FrequencyInfo");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_RepeatingData_InvokeResponse : Item_Data {
        
        private int uCPThopCountField;
        
        private LON_Device_RepeatingData_InvokeResponseRepeatChain[] repeatChainField;
        
        private LON_Device_RepeatingData_InvokeResponseProxyAgent[] proxyAgentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPThopCount {
            get {
                return this.uCPThopCountField;
            }
            set {
                this.uCPThopCountField = value;
                this.RaisePropertyChanged("UCPThopCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RepeatChain", Order=1)]
        public LON_Device_RepeatingData_InvokeResponseRepeatChain[] RepeatChain {
            get {
                return this.repeatChainField;
            }
            set {
                this.repeatChainField = value;
                this.RaisePropertyChanged("RepeatChain");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProxyAgent", Order=2)]
        public LON_Device_RepeatingData_InvokeResponseProxyAgent[] ProxyAgent {
            get {
                return this.proxyAgentField;
            }
            set {
                this.proxyAgentField = value;
                this.RaisePropertyChanged("ProxyAgent");
            }
        }
    }
}
