namespace SmartServer_Library.ServiceReferenceLNS {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(E_Dummy))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(E_Variant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_Command_Invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Network_Command_Invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Dp_ResetPrio_Invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_Service))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_PowerlineData_InvokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_RepeatingData_InvokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_StatusData_InvokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_Data_Invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_Data_InvokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileSystem_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_ListSchedules_Invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_RealTimeClock_Request_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Calendar_Request_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Dp_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdataLogger_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmNotifier_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Fb_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_ListSchedules_InvokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Meta_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTrealTimeClock_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_RealTimeClock_Meta_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdataLogger_Meta_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdataLogger_ClearResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTcalendar_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Calendar_Meta_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmNotifier_Meta_Data))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmNotifier_ClearResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBS_Device_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBS_Channel_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBS_Network_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MOD_Device_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MOD_Channel_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MOD_Network_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Virtual_Device_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Virtual_Channel_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Virtual_Network_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_Router_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_RNI_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_NetworkInterface_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Channel_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Network_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Dp_Ref))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_FPT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_ENUM_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_CPT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_NVT_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_FILE_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TemplateManager_Surrogate_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileSystem_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTtypeTranslator_Rule_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Dp_Cfg_Base))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBS_Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MOD_Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Virtual_Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Cp_File_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Cp_Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Dp_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Fb_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBS_Fb_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MOD_Fb_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Virtual_Fb_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Fb_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTtypeTranslator_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTrealTimeClock_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTpulseCounter_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTnodeObject_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdigitalOutput_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdigitalInput_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTdataLogger_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTcalendar_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmNotifier_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmGenerator_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTanalogFunctionBlock_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FPM_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Device_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Channel_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Network_Cfg))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class Item : System.ComponentModel.INotifyPropertyChanged {
        
        private E_Fault faultField;
        
        private string uCPTnameField;
        
        private string uCPTannotationField;
        
        private short uCPThiddenField;

        private bool uCPThiddenFieldSpecified;
        
        private string uCPTaliasNameField;
        
        private E_LonString uCPTitemStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_Fault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
                this.RaisePropertyChanged("fault");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTname {
            get {
                return this.uCPTnameField;
            }
            set {
                this.uCPTnameField = value;
                this.RaisePropertyChanged("UCPTname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTannotation {
            get {
                return this.uCPTannotationField;
            }
            set {
                this.uCPTannotationField = value;
                this.RaisePropertyChanged("UCPTannotation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UCPThidden {
            get {
                return this.uCPThiddenField;
            }
            set {
                this.uCPThiddenField = value;
                this.RaisePropertyChanged("UCPThidden");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPThiddenSpecified {
            get {
                return this.uCPThiddenFieldSpecified;
            }
            set {
                this.uCPThiddenFieldSpecified = value;
                this.RaisePropertyChanged("UCPThiddenSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTaliasName {
            get {
                return this.uCPTaliasNameField;
            }
            set {
                this.uCPTaliasNameField = value;
                this.RaisePropertyChanged("UCPTaliasName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public E_LonString UCPTitemStatus {
            get {
                return this.uCPTitemStatusField;
            }
            set {
                this.uCPTitemStatusField = value;
                this.RaisePropertyChanged("UCPTitemStatus");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class E_Fault : System.ComponentModel.INotifyPropertyChanged {
        
        private E_FaultFaultcode faultcodeField;
        
        private string faultstringField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_FaultFaultcode faultcode {
            get {
                return this.faultcodeField;
            }
            set {
                this.faultcodeField = value;
                this.RaisePropertyChanged("faultcode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string faultstring {
            get {
                return this.faultstringField;
            }
            set {
                this.faultstringField = value;
                this.RaisePropertyChanged("faultstring");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class E_FaultFaultcode : System.ComponentModel.INotifyPropertyChanged {
        
        private Fault_eType faultTypeField;
        
        private int valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Fault_eType faultType {
            get {
                return this.faultTypeField;
            }
            set {
                this.faultTypeField = value;
                this.RaisePropertyChanged("faultType");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class E_VariantData : System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;
        
        private string uCPTnameField;
        
        private E_LonString uCPTvalueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTindex {
            get {
                return this.uCPTindexField;
            }
            set {
                this.uCPTindexField = value;
                this.RaisePropertyChanged("UCPTindex");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTindexSpecified {
            get {
                return this.uCPTindexFieldSpecified;
            }
            set {
                this.uCPTindexFieldSpecified = value;
                this.RaisePropertyChanged("UCPTindexSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTname {
            get {
                return this.uCPTnameField;
            }
            set {
                this.uCPTnameField = value;
                this.RaisePropertyChanged("UCPTname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_LonString UCPTvalue {
            get {
                return this.uCPTvalueField;
            }
            set {
                this.uCPTvalueField = value;
                this.RaisePropertyChanged("UCPTvalue");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class LON_Device_RepeatingData_InvokeResponseRepeatChain : System.ComponentModel.INotifyPropertyChanged {
        
        private string uCPTnameField;
        
        private LON_Device_DataFrequencyInfo frequencyInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UCPTname {
            get {
                return this.uCPTnameField;
            }
            set {
                this.uCPTnameField = value;
                this.RaisePropertyChanged("UCPTname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public LON_Device_DataFrequencyInfo FrequencyInfo {
            get {
                return this.frequencyInfoField;
            }
            set {
                this.frequencyInfoField = value;
                this.RaisePropertyChanged("FrequencyInfo");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
