namespace SmartServer_Library.ServiceReferenceLNS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml;
    using System.ServiceModel.Channels;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class LON_Network_CfgLnsDatabase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string uCPTnameField;
        
        private E_Path uCPTservicePathField;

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
        public E_Path UCPTservicePath {
            get {
                return this.uCPTservicePathField;
            }
            set {
                this.uCPTservicePathField = value;
                this.RaisePropertyChanged("UCPTservicePath");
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
    public partial class LON_Network_CfgDomain : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTdomainIndexField;
        
        private int uCPTdomainLengthField;
        
        private byte[] uCPTdomainKeyField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTdomainIndex {
            get {
                return this.uCPTdomainIndexField;
            }
            set {
                this.uCPTdomainIndexField = value;
                this.RaisePropertyChanged("UCPTdomainIndex");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int UCPTdomainLength {
            get {
                return this.uCPTdomainLengthField;
            }
            set {
                this.uCPTdomainLengthField = value;
                this.RaisePropertyChanged("UCPTdomainLength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=2)]
        public byte[] UCPTdomainKey {
            get {
                return this.uCPTdomainKeyField;
            }
            set {
                this.uCPTdomainKeyField = value;
                this.RaisePropertyChanged("UCPTdomainKey");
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
    public partial class TemplateManager_FPT_CfgNV : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;
        
        private string uCPTnameField;
        
        private string uCPTdescriptionField;
        
        private int uCPTmemberIndexField;
        
        private short uCPTmandatoryField;
        
        private string uCPTshortDescriptionField;
        
        private string uCPTreferenceField;
        
        private E_LonString uCPTminValueField;
        
        private E_LonString uCPTmaxValueField;
        
        private E_LonString uCPTdirectionField;
        
        private E_LonString uCPTserviceTypeField;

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
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int UCPTmemberIndex {
            get {
                return this.uCPTmemberIndexField;
            }
            set {
                this.uCPTmemberIndexField = value;
                this.RaisePropertyChanged("UCPTmemberIndex");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public short UCPTmandatory {
            get {
                return this.uCPTmandatoryField;
            }
            set {
                this.uCPTmandatoryField = value;
                this.RaisePropertyChanged("UCPTmandatory");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UCPTshortDescription {
            get {
                return this.uCPTshortDescriptionField;
            }
            set {
                this.uCPTshortDescriptionField = value;
                this.RaisePropertyChanged("UCPTshortDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string UCPTreference {
            get {
                return this.uCPTreferenceField;
            }
            set {
                this.uCPTreferenceField = value;
                this.RaisePropertyChanged("UCPTreference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public E_LonString UCPTminValue {
            get {
                return this.uCPTminValueField;
            }
            set {
                this.uCPTminValueField = value;
                this.RaisePropertyChanged("UCPTminValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public E_LonString UCPTmaxValue {
            get {
                return this.uCPTmaxValueField;
            }
            set {
                this.uCPTmaxValueField = value;
                this.RaisePropertyChanged("UCPTmaxValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public E_LonString UCPTdirection {
            get {
                return this.uCPTdirectionField;
            }
            set {
                this.uCPTdirectionField = value;
                this.RaisePropertyChanged("UCPTdirection");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public E_LonString UCPTserviceType {
            get {
                return this.uCPTserviceTypeField;
            }
            set {
                this.uCPTserviceTypeField = value;
                this.RaisePropertyChanged("UCPTserviceType");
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
    public partial class TemplateManager_FPT_CfgCP : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;
        
        private string uCPTnameField;
        
        private string uCPTdescriptionField;
        
        private int uCPTmemberIndexField;
        
        private short uCPTmandatoryField;
        
        private string uCPTshortDescriptionField;
        
        private string uCPTreferenceField;
        
        private E_LonString uCPTminValueField;
        
        private E_LonString uCPTmaxValueField;
        
        private E_LonString uCPTdefaultValueField;
        
        private string uCPTappliesToField;
        
        private short uCPTreadOnlyFlagField;
        
        private bool uCPTreadOnlyFlagFieldSpecified;
        
        private short uCPTdeviceFlagField;
        
        private bool uCPTdeviceFlagFieldSpecified;
        
        private short uCPTmanufactureFlagField;
        
        private bool uCPTmanufactureFlagFieldSpecified;
        
        private short uCPTobjDisableFlagField;
        
        private bool uCPTobjDisableFlagFieldSpecified;
        
        private short uCPTofflineFlagField;
        
        private bool uCPTofflineFlagFieldSpecified;
        
        private short uCPTresetFlagField;
        
        private bool uCPTresetFlagFieldSpecified;
        
        private int uCPTminArraySizeField;
        
        private bool uCPTminArraySizeFieldSpecified;
        
        private int uCPTmaxArraySizeField;
        
        private bool uCPTmaxArraySizeFieldSpecified;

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
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int UCPTmemberIndex {
            get {
                return this.uCPTmemberIndexField;
            }
            set {
                this.uCPTmemberIndexField = value;
                this.RaisePropertyChanged("UCPTmemberIndex");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public short UCPTmandatory {
            get {
                return this.uCPTmandatoryField;
            }
            set {
                this.uCPTmandatoryField = value;
                this.RaisePropertyChanged("UCPTmandatory");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UCPTshortDescription {
            get {
                return this.uCPTshortDescriptionField;
            }
            set {
                this.uCPTshortDescriptionField = value;
                this.RaisePropertyChanged("UCPTshortDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string UCPTreference {
            get {
                return this.uCPTreferenceField;
            }
            set {
                this.uCPTreferenceField = value;
                this.RaisePropertyChanged("UCPTreference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public E_LonString UCPTminValue {
            get {
                return this.uCPTminValueField;
            }
            set {
                this.uCPTminValueField = value;
                this.RaisePropertyChanged("UCPTminValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public E_LonString UCPTmaxValue {
            get {
                return this.uCPTmaxValueField;
            }
            set {
                this.uCPTmaxValueField = value;
                this.RaisePropertyChanged("UCPTmaxValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public E_LonString UCPTdefaultValue {
            get {
                return this.uCPTdefaultValueField;
            }
            set {
                this.uCPTdefaultValueField = value;
                this.RaisePropertyChanged("UCPTdefaultValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string UCPTappliesTo {
            get {
                return this.uCPTappliesToField;
            }
            set {
                this.uCPTappliesToField = value;
                this.RaisePropertyChanged("UCPTappliesTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public short UCPTreadOnlyFlag {
            get {
                return this.uCPTreadOnlyFlagField;
            }
            set {
                this.uCPTreadOnlyFlagField = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTreadOnlyFlagSpecified {
            get {
                return this.uCPTreadOnlyFlagFieldSpecified;
            }
            set {
                this.uCPTreadOnlyFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public short UCPTdeviceFlag {
            get {
                return this.uCPTdeviceFlagField;
            }
            set {
                this.uCPTdeviceFlagField = value;
                this.RaisePropertyChanged("UCPTdeviceFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTdeviceFlagSpecified {
            get {
                return this.uCPTdeviceFlagFieldSpecified;
            }
            set {
                this.uCPTdeviceFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTdeviceFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public short UCPTmanufactureFlag {
            get {
                return this.uCPTmanufactureFlagField;
            }
            set {
                this.uCPTmanufactureFlagField = value;
                this.RaisePropertyChanged("UCPTmanufactureFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmanufactureFlagSpecified {
            get {
                return this.uCPTmanufactureFlagFieldSpecified;
            }
            set {
                this.uCPTmanufactureFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmanufactureFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public short UCPTobjDisableFlag {
            get {
                return this.uCPTobjDisableFlagField;
            }
            set {
                this.uCPTobjDisableFlagField = value;
                this.RaisePropertyChanged("UCPTobjDisableFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTobjDisableFlagSpecified {
            get {
                return this.uCPTobjDisableFlagFieldSpecified;
            }
            set {
                this.uCPTobjDisableFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTobjDisableFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public short UCPTofflineFlag {
            get {
                return this.uCPTofflineFlagField;
            }
            set {
                this.uCPTofflineFlagField = value;
                this.RaisePropertyChanged("UCPTofflineFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTofflineFlagSpecified {
            get {
                return this.uCPTofflineFlagFieldSpecified;
            }
            set {
                this.uCPTofflineFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTofflineFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public short UCPTresetFlag {
            get {
                return this.uCPTresetFlagField;
            }
            set {
                this.uCPTresetFlagField = value;
                this.RaisePropertyChanged("UCPTresetFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTresetFlagSpecified {
            get {
                return this.uCPTresetFlagFieldSpecified;
            }
            set {
                this.uCPTresetFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTresetFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int UCPTminArraySize {
            get {
                return this.uCPTminArraySizeField;
            }
            set {
                this.uCPTminArraySizeField = value;
                this.RaisePropertyChanged("UCPTminArraySize");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTminArraySizeSpecified {
            get {
                return this.uCPTminArraySizeFieldSpecified;
            }
            set {
                this.uCPTminArraySizeFieldSpecified = value;
                this.RaisePropertyChanged("UCPTminArraySizeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int UCPTmaxArraySize {
            get {
                return this.uCPTmaxArraySizeField;
            }
            set {
                this.uCPTmaxArraySizeField = value;
                this.RaisePropertyChanged("UCPTmaxArraySize");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxArraySizeSpecified {
            get {
                return this.uCPTmaxArraySizeFieldSpecified;
            }
            set {
                this.uCPTmaxArraySizeFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxArraySizeSpecified");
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
    public partial class TemplateManager_ENUM_CfgMember : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string uCPTdescriptionField;
        
        private string uCPTmemberNameField;
        
        private int uCPTvalueField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UCPTdescription {
            get {
                return this.uCPTdescriptionField;
            }
            set {
                this.uCPTdescriptionField = value;
                this.RaisePropertyChanged("UCPTdescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTmemberName {
            get {
                return this.uCPTmemberNameField;
            }
            set {
                this.uCPTmemberNameField = value;
                this.RaisePropertyChanged("UCPTmemberName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int UCPTvalue {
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
}
