namespace SmartServer_Library.ServiceReferenceLNS {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTscheduler_Calendar_Meta_Data))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class UFPTcalendar_Data : Fb_Data {
        
        private System.DateTime uCPTstartField;
        
        private bool uCPTstartFieldSpecified;
        
        private System.DateTime uCPTstopField;
        
        private bool uCPTstopFieldSpecified;
        
        private string[] uCPTexceptionNameField;
        
        private E_LonString[] dateEventField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime UCPTstart {
            get {
                return this.uCPTstartField;
            }
            set {
                this.uCPTstartField = value;
                this.RaisePropertyChanged("UCPTstart");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTstartSpecified {
            get {
                return this.uCPTstartFieldSpecified;
            }
            set {
                this.uCPTstartFieldSpecified = value;
                this.RaisePropertyChanged("UCPTstartSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime UCPTstop {
            get {
                return this.uCPTstopField;
            }
            set {
                this.uCPTstopField = value;
                this.RaisePropertyChanged("UCPTstop");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTstopSpecified {
            get {
                return this.uCPTstopFieldSpecified;
            }
            set {
                this.uCPTstopFieldSpecified = value;
                this.RaisePropertyChanged("UCPTstopSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UCPTexceptionName", Order=2)]
        public string[] UCPTexceptionName {
            get {
                return this.uCPTexceptionNameField;
            }
            set {
                this.uCPTexceptionNameField = value;
                this.RaisePropertyChanged("UCPTexceptionName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DateEvent", Order=3)]
        public E_LonString[] DateEvent {
            get {
                return this.dateEventField;
            }
            set {
                this.dateEventField = value;
                this.RaisePropertyChanged("DateEvent");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class UFPTscheduler_Calendar_Meta_Data : UFPTcalendar_Data {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UFPTalarmNotifier_ClearResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class UFPTalarmNotifier_Meta_Data : Fb_Data {
        
        private E_LonString uCPTalarmLogField;
        
        private System.DateTime uCPTstartField;
        
        private bool uCPTstartFieldSpecified;
        
        private System.DateTime uCPTstopField;
        
        private bool uCPTstopFieldSpecified;
        
        private int uCPTmodificationNumberField;
        
        private float uCPTlogLevelField;
        
        private int uCPTtotalCountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_LonString UCPTalarmLog {
            get {
                return this.uCPTalarmLogField;
            }
            set {
                this.uCPTalarmLogField = value;
                this.RaisePropertyChanged("UCPTalarmLog");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime UCPTstart {
            get {
                return this.uCPTstartField;
            }
            set {
                this.uCPTstartField = value;
                this.RaisePropertyChanged("UCPTstart");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTstartSpecified {
            get {
                return this.uCPTstartFieldSpecified;
            }
            set {
                this.uCPTstartFieldSpecified = value;
                this.RaisePropertyChanged("UCPTstartSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime UCPTstop {
            get {
                return this.uCPTstopField;
            }
            set {
                this.uCPTstopField = value;
                this.RaisePropertyChanged("UCPTstop");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTstopSpecified {
            get {
                return this.uCPTstopFieldSpecified;
            }
            set {
                this.uCPTstopFieldSpecified = value;
                this.RaisePropertyChanged("UCPTstopSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int UCPTmodificationNumber {
            get {
                return this.uCPTmodificationNumberField;
            }
            set {
                this.uCPTmodificationNumberField = value;
                this.RaisePropertyChanged("UCPTmodificationNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public float UCPTlogLevel {
            get {
                return this.uCPTlogLevelField;
            }
            set {
                this.uCPTlogLevelField = value;
                this.RaisePropertyChanged("UCPTlogLevel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int UCPTtotalCount {
            get {
                return this.uCPTtotalCountField;
            }
            set {
                this.uCPTtotalCountField = value;
                this.RaisePropertyChanged("UCPTtotalCount");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class UFPTalarmNotifier_ClearResponse : UFPTalarmNotifier_Meta_Data {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class Item_Cfg : Item {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MBS_Device_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private byte[] uCPTprogramIdField;
        
        private E_LonString uCPTspeedField;
        
        private short uCPTmbusFcbEnableField;
        
        private bool uCPTmbusFcbEnableFieldSpecified;
        
        private short uCPTmbusFcvEnableField;
        
        private bool uCPTmbusFcvEnableFieldSpecified;
        
        private E_LonString uCPTmbusModeField;
        
        private string uCPTmbusMedIdField;
        
        private string uCPTmbusManIdField;
        
        private string uCPTmbusGenIdField;
        
        private MBS_Device_CfgAddress addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=1)]
        public byte[] UCPTprogramId {
            get {
                return this.uCPTprogramIdField;
            }
            set {
                this.uCPTprogramIdField = value;
                this.RaisePropertyChanged("UCPTprogramId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_LonString UCPTspeed {
            get {
                return this.uCPTspeedField;
            }
            set {
                this.uCPTspeedField = value;
                this.RaisePropertyChanged("UCPTspeed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UCPTmbusFcbEnable {
            get {
                return this.uCPTmbusFcbEnableField;
            }
            set {
                this.uCPTmbusFcbEnableField = value;
                this.RaisePropertyChanged("UCPTmbusFcbEnable");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmbusFcbEnableSpecified {
            get {
                return this.uCPTmbusFcbEnableFieldSpecified;
            }
            set {
                this.uCPTmbusFcbEnableFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmbusFcbEnableSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public short UCPTmbusFcvEnable {
            get {
                return this.uCPTmbusFcvEnableField;
            }
            set {
                this.uCPTmbusFcvEnableField = value;
                this.RaisePropertyChanged("UCPTmbusFcvEnable");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmbusFcvEnableSpecified {
            get {
                return this.uCPTmbusFcvEnableFieldSpecified;
            }
            set {
                this.uCPTmbusFcvEnableFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmbusFcvEnableSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public E_LonString UCPTmbusMode {
            get {
                return this.uCPTmbusModeField;
            }
            set {
                this.uCPTmbusModeField = value;
                this.RaisePropertyChanged("UCPTmbusMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string UCPTmbusMedId {
            get {
                return this.uCPTmbusMedIdField;
            }
            set {
                this.uCPTmbusMedIdField = value;
                this.RaisePropertyChanged("UCPTmbusMedId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string UCPTmbusManId {
            get {
                return this.uCPTmbusManIdField;
            }
            set {
                this.uCPTmbusManIdField = value;
                this.RaisePropertyChanged("UCPTmbusManId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string UCPTmbusGenId {
            get {
                return this.uCPTmbusGenIdField;
            }
            set {
                this.uCPTmbusGenIdField = value;
                this.RaisePropertyChanged("UCPTmbusGenId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public MBS_Device_CfgAddress Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MBS_Channel_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private E_LonString uCPTchannelTypeField;
        
        private E_InterfaceOptions interfaceOptionsField;
        
        private E_LonString uCPTretryCountField;
        
        private E_LonString uCPTminOfflineTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_LonString UCPTchannelType {
            get {
                return this.uCPTchannelTypeField;
            }
            set {
                this.uCPTchannelTypeField = value;
                this.RaisePropertyChanged("UCPTchannelType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_InterfaceOptions InterfaceOptions {
            get {
                return this.interfaceOptionsField;
            }
            set {
                this.interfaceOptionsField = value;
                this.RaisePropertyChanged("InterfaceOptions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTretryCount {
            get {
                return this.uCPTretryCountField;
            }
            set {
                this.uCPTretryCountField = value;
                this.RaisePropertyChanged("UCPTretryCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public E_LonString UCPTminOfflineTime {
            get {
                return this.uCPTminOfflineTimeField;
            }
            set {
                this.uCPTminOfflineTimeField = value;
                this.RaisePropertyChanged("UCPTminOfflineTime");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MBS_Network_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MOD_Device_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private byte[] uCPTprogramIdField;
        
        private int uCPTmaxElementsField;
        
        private bool uCPTmaxElementsFieldSpecified;
        
        private MOD_Device_CfgAddress addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=1)]
        public byte[] UCPTprogramId {
            get {
                return this.uCPTprogramIdField;
            }
            set {
                this.uCPTprogramIdField = value;
                this.RaisePropertyChanged("UCPTprogramId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int UCPTmaxElements {
            get {
                return this.uCPTmaxElementsField;
            }
            set {
                this.uCPTmaxElementsField = value;
                this.RaisePropertyChanged("UCPTmaxElements");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxElementsSpecified {
            get {
                return this.uCPTmaxElementsFieldSpecified;
            }
            set {
                this.uCPTmaxElementsFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxElementsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MOD_Device_CfgAddress Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MOD_Channel_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private E_LonString uCPTchannelTypeField;
        
        private int uCPTportField;
        
        private bool uCPTportFieldSpecified;
        
        private E_InterfaceOptions interfaceOptionsField;
        
        private E_LonString uCPTserialModeField;
        
        private E_LonString uCPTretryCountField;
        
        private E_LonString uCPTminOfflineTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_LonString UCPTchannelType {
            get {
                return this.uCPTchannelTypeField;
            }
            set {
                this.uCPTchannelTypeField = value;
                this.RaisePropertyChanged("UCPTchannelType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int UCPTport {
            get {
                return this.uCPTportField;
            }
            set {
                this.uCPTportField = value;
                this.RaisePropertyChanged("UCPTport");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTportSpecified {
            get {
                return this.uCPTportFieldSpecified;
            }
            set {
                this.uCPTportFieldSpecified = value;
                this.RaisePropertyChanged("UCPTportSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_InterfaceOptions InterfaceOptions {
            get {
                return this.interfaceOptionsField;
            }
            set {
                this.interfaceOptionsField = value;
                this.RaisePropertyChanged("InterfaceOptions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public E_LonString UCPTserialMode {
            get {
                return this.uCPTserialModeField;
            }
            set {
                this.uCPTserialModeField = value;
                this.RaisePropertyChanged("UCPTserialMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public E_LonString UCPTretryCount {
            get {
                return this.uCPTretryCountField;
            }
            set {
                this.uCPTretryCountField = value;
                this.RaisePropertyChanged("UCPTretryCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public E_LonString UCPTminOfflineTime {
            get {
                return this.uCPTminOfflineTimeField;
            }
            set {
                this.uCPTminOfflineTimeField = value;
                this.RaisePropertyChanged("UCPTminOfflineTime");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class MOD_Network_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    public partial class Virtual_Device_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private byte[] uCPTprogramIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=1)]
        public byte[] UCPTprogramId {
            get {
                return this.uCPTprogramIdField;
            }
            set {
                this.uCPTprogramIdField = value;
                this.RaisePropertyChanged("UCPTprogramId");
            }
        }
    }
}
