namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Virtual_Channel_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private string uCPTchannelTypeField;
        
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
        public string UCPTchannelType {
            get {
                return this.uCPTchannelTypeField;
            }
            set {
                this.uCPTchannelTypeField = value;
                this.RaisePropertyChanged("UCPTchannelType");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Virtual_Network_Cfg : Item_Cfg {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_Router_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_RNI_Cfg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LON_Device_NetworkInterface_Cfg))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private byte[] uCPTuniqueIdField;
        
        private byte[] uCPTreplacementIdField;
        
        private byte[] uCPTprogramIdField;
        
        private string uCPTgeoPositionField;
        
        private byte[] uCPTlocationIdField;
        
        private int uCPTmaxDynamicFbField;
        
        private bool uCPTmaxDynamicFbFieldSpecified;
        
        private int uCPTmaxDynamicDpField;
        
        private bool uCPTmaxDynamicDpFieldSpecified;
        
        private int uCPTmaxTxTransactionsField;
        
        private bool uCPTmaxTxTransactionsFieldSpecified;
        
        private int uCPTmaxTxLifetimeField;
        
        private bool uCPTmaxTxLifetimeFieldSpecified;
        
        private short uCPTlocalField;
        
        private bool uCPTlocalFieldSpecified;
        
        private E_LonString uCPTapplicationStatusField;
        
        private E_LonString uCPTcommissionStatusField;
        
        private string uCPTurlImageField;
        
        private string uCPTurlTemplateField;
        
        private E_LonString uCPTdynamicField;

        private LON_Device_CfgUCPTurlCpFile[] uCPTurlCpFileField;

        private LON_Device_CfgAddress[] addressField;

        private LON_Device_CfgCommand[] commandField;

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
        public byte[] UCPTuniqueId {
            get {
                return this.uCPTuniqueIdField;
            }
            set {
                this.uCPTuniqueIdField = value;
                this.RaisePropertyChanged("UCPTuniqueId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=2)]
        public byte[] UCPTreplacementId {
            get {
                return this.uCPTreplacementIdField;
            }
            set {
                this.uCPTreplacementIdField = value;
                this.RaisePropertyChanged("UCPTreplacementId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTgeoPosition {
            get {
                return this.uCPTgeoPositionField;
            }
            set {
                this.uCPTgeoPositionField = value;
                this.RaisePropertyChanged("UCPTgeoPosition");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=5)]
        public byte[] UCPTlocationId {
            get {
                return this.uCPTlocationIdField;
            }
            set {
                this.uCPTlocationIdField = value;
                this.RaisePropertyChanged("UCPTlocationId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int UCPTmaxDynamicFb {
            get {
                return this.uCPTmaxDynamicFbField;
            }
            set {
                this.uCPTmaxDynamicFbField = value;
                this.RaisePropertyChanged("UCPTmaxDynamicFb");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxDynamicFbSpecified {
            get {
                return this.uCPTmaxDynamicFbFieldSpecified;
            }
            set {
                this.uCPTmaxDynamicFbFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxDynamicFbSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int UCPTmaxDynamicDp {
            get {
                return this.uCPTmaxDynamicDpField;
            }
            set {
                this.uCPTmaxDynamicDpField = value;
                this.RaisePropertyChanged("UCPTmaxDynamicDp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxDynamicDpSpecified {
            get {
                return this.uCPTmaxDynamicDpFieldSpecified;
            }
            set {
                this.uCPTmaxDynamicDpFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxDynamicDpSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int UCPTmaxTxTransactions {
            get {
                return this.uCPTmaxTxTransactionsField;
            }
            set {
                this.uCPTmaxTxTransactionsField = value;
                this.RaisePropertyChanged("UCPTmaxTxTransactions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxTxTransactionsSpecified {
            get {
                return this.uCPTmaxTxTransactionsFieldSpecified;
            }
            set {
                this.uCPTmaxTxTransactionsFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxTxTransactionsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int UCPTmaxTxLifetime {
            get {
                return this.uCPTmaxTxLifetimeField;
            }
            set {
                this.uCPTmaxTxLifetimeField = value;
                this.RaisePropertyChanged("UCPTmaxTxLifetime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxTxLifetimeSpecified {
            get {
                return this.uCPTmaxTxLifetimeFieldSpecified;
            }
            set {
                this.uCPTmaxTxLifetimeFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxTxLifetimeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public short UCPTlocal {
            get {
                return this.uCPTlocalField;
            }
            set {
                this.uCPTlocalField = value;
                this.RaisePropertyChanged("UCPTlocal");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTlocalSpecified {
            get {
                return this.uCPTlocalFieldSpecified;
            }
            set {
                this.uCPTlocalFieldSpecified = value;
                this.RaisePropertyChanged("UCPTlocalSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public E_LonString UCPTapplicationStatus {
            get {
                return this.uCPTapplicationStatusField;
            }
            set {
                this.uCPTapplicationStatusField = value;
                this.RaisePropertyChanged("UCPTapplicationStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public E_LonString UCPTcommissionStatus {
            get {
                return this.uCPTcommissionStatusField;
            }
            set {
                this.uCPTcommissionStatusField = value;
                this.RaisePropertyChanged("UCPTcommissionStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string UCPTurlImage {
            get {
                return this.uCPTurlImageField;
            }
            set {
                this.uCPTurlImageField = value;
                this.RaisePropertyChanged("UCPTurlImage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string UCPTurlTemplate {
            get {
                return this.uCPTurlTemplateField;
            }
            set {
                this.uCPTurlTemplateField = value;
                this.RaisePropertyChanged("UCPTurlTemplate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public E_LonString UCPTdynamic {
            get {
                return this.uCPTdynamicField;
            }
            set {
                this.uCPTdynamicField = value;
                this.RaisePropertyChanged("UCPTdynamic");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UCPTurlCpFile", Order=16)]
        public LON_Device_CfgUCPTurlCpFile[] UCPTurlCpFile {
            get {
                return this.uCPTurlCpFileField;
            }
            set {
                this.uCPTurlCpFileField = value;
                this.RaisePropertyChanged("UCPTurlCpFile");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Address", Order=17)]
        public LON_Device_CfgAddress[] Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Command", Order=18)]
        public LON_Device_CfgCommand[] Command {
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
    public partial class LON_Device_Router_Cfg : LON_Device_Cfg {
        
        private string deviceField;
        
        private E_LonString uCPTrouterClassField;
        
        private string uCPTauthKeyField;
        
        private int uCPTportField;
        
        private bool uCPTportFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
                this.RaisePropertyChanged("Device");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_LonString UCPTrouterClass {
            get {
                return this.uCPTrouterClassField;
            }
            set {
                this.uCPTrouterClassField = value;
                this.RaisePropertyChanged("UCPTrouterClass");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTauthKey {
            get {
                return this.uCPTauthKeyField;
            }
            set {
                this.uCPTauthKeyField = value;
                this.RaisePropertyChanged("UCPTauthKey");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_RNI_Cfg : LON_Device_Cfg {
        
        private int uCPTportField;
        
        private bool uCPTportFieldSpecified;
        
        private int uCPTmaxRxTransactionsField;
        
        private bool uCPTmaxRxTransactionsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int UCPTmaxRxTransactions {
            get {
                return this.uCPTmaxRxTransactionsField;
            }
            set {
                this.uCPTmaxRxTransactionsField = value;
                this.RaisePropertyChanged("UCPTmaxRxTransactions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxRxTransactionsSpecified {
            get {
                return this.uCPTmaxRxTransactionsFieldSpecified;
            }
            set {
                this.uCPTmaxRxTransactionsFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxRxTransactionsSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Device_NetworkInterface_Cfg : LON_Device_Cfg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Channel_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private E_LonString uCPTchannelTypeField;
        
        private E_LonString uCPTtransceiverIdField;
        
        private E_LonString uCPTtransmitTimerField;
        
        private int uCPTretryCountField;
        
        private bool uCPTretryCountFieldSpecified;
        
        private int uCPTmaxPriorityField;
        
        private bool uCPTmaxPriorityFieldSpecified;
        
        private double uCPTdelayField;
        
        private bool uCPTdelayFieldSpecified;
        
        private E_LonString uCPTchannelModeField;
        
        private E_LonString uCPTminOfflineTimeField;
        
        private double uCPTofflineIhbDField;
        
        private bool uCPTofflineIhbDFieldSpecified;
        
        private E_LonString uCPTdynamicField;
        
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
        public E_LonString UCPTtransceiverId {
            get {
                return this.uCPTtransceiverIdField;
            }
            set {
                this.uCPTtransceiverIdField = value;
                this.RaisePropertyChanged("UCPTtransceiverId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTtransmitTimer {
            get {
                return this.uCPTtransmitTimerField;
            }
            set {
                this.uCPTtransmitTimerField = value;
                this.RaisePropertyChanged("UCPTtransmitTimer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int UCPTretryCount {
            get {
                return this.uCPTretryCountField;
            }
            set {
                this.uCPTretryCountField = value;
                this.RaisePropertyChanged("UCPTretryCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTretryCountSpecified {
            get {
                return this.uCPTretryCountFieldSpecified;
            }
            set {
                this.uCPTretryCountFieldSpecified = value;
                this.RaisePropertyChanged("UCPTretryCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int UCPTmaxPriority {
            get {
                return this.uCPTmaxPriorityField;
            }
            set {
                this.uCPTmaxPriorityField = value;
                this.RaisePropertyChanged("UCPTmaxPriority");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxPrioritySpecified {
            get {
                return this.uCPTmaxPriorityFieldSpecified;
            }
            set {
                this.uCPTmaxPriorityFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxPrioritySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double UCPTdelay {
            get {
                return this.uCPTdelayField;
            }
            set {
                this.uCPTdelayField = value;
                this.RaisePropertyChanged("UCPTdelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTdelaySpecified {
            get {
                return this.uCPTdelayFieldSpecified;
            }
            set {
                this.uCPTdelayFieldSpecified = value;
                this.RaisePropertyChanged("UCPTdelaySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public E_LonString UCPTchannelMode {
            get {
                return this.uCPTchannelModeField;
            }
            set {
                this.uCPTchannelModeField = value;
                this.RaisePropertyChanged("UCPTchannelMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public E_LonString UCPTminOfflineTime {
            get {
                return this.uCPTminOfflineTimeField;
            }
            set {
                this.uCPTminOfflineTimeField = value;
                this.RaisePropertyChanged("UCPTminOfflineTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double UCPTofflineIhbD {
            get {
                return this.uCPTofflineIhbDField;
            }
            set {
                this.uCPTofflineIhbDField = value;
                this.RaisePropertyChanged("UCPTofflineIhbD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTofflineIhbDSpecified {
            get {
                return this.uCPTofflineIhbDFieldSpecified;
            }
            set {
                this.uCPTofflineIhbDFieldSpecified = value;
                this.RaisePropertyChanged("UCPTofflineIhbDSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public E_LonString UCPTdynamic {
            get {
                return this.uCPTdynamicField;
            }
            set {
                this.uCPTdynamicField = value;
                this.RaisePropertyChanged("UCPTdynamic");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Network_Cfg : Item_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private LON_Network_CfgLnsDatabase lnsDatabaseField;
        
        private E_LonString uCPTlnsSyncField;
        
        private E_LonString uCPTmgmtModeField;
        
        private string uCPTlnsNetworkInterfaceField;
        
        private LON_Network_CfgDomain[] domainField;
        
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
        public LON_Network_CfgLnsDatabase LnsDatabase {
            get {
                return this.lnsDatabaseField;
            }
            set {
                this.lnsDatabaseField = value;
                this.RaisePropertyChanged("LnsDatabase");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_LonString UCPTlnsSync {
            get {
                return this.uCPTlnsSyncField;
            }
            set {
                this.uCPTlnsSyncField = value;
                this.RaisePropertyChanged("UCPTlnsSync");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTmgmtMode {
            get {
                return this.uCPTmgmtModeField;
            }
            set {
                this.uCPTmgmtModeField = value;
                this.RaisePropertyChanged("UCPTmgmtMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTlnsNetworkInterface {
            get {
                return this.uCPTlnsNetworkInterfaceField;
            }
            set {
                this.uCPTlnsNetworkInterfaceField = value;
                this.RaisePropertyChanged("UCPTlnsNetworkInterface");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Domain", Order=5)]
        public LON_Network_CfgDomain[] Domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
                this.RaisePropertyChanged("Domain");
            }
        }
    }
}
