namespace SmartServer_Library.ServiceReferenceLNS {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UFPTtypeTranslator_Rule_CfgCaseRule : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;

        private E_Path uCPTinputPathField;

        private string uCPTinputFieldNameField;

        private E_Path uCPToutputPathField;

        private string uCPToutputFieldNameField;

        private E_LonString uCPTcompFunctionField;

        private E_LonString uCPTcompValueField;

        private float uCPTmultiplierField;

        private bool uCPTmultiplierFieldSpecified;

        private E_LonString uCPTconstantField;

        private float uCPTmultiplierConstantField;

        private bool uCPTmultiplierConstantFieldSpecified;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_Path UCPTinputPath {
            get {
                return this.uCPTinputPathField;
            }
            set {
                this.uCPTinputPathField = value;
                this.RaisePropertyChanged("UCPTinputPath");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTinputFieldName {
            get {
                return this.uCPTinputFieldNameField;
            }
            set {
                this.uCPTinputFieldNameField = value;
                this.RaisePropertyChanged("UCPTinputFieldName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_Path UCPToutputPath {
            get {
                return this.uCPToutputPathField;
            }
            set {
                this.uCPToutputPathField = value;
                this.RaisePropertyChanged("UCPToutputPath");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPToutputFieldName {
            get {
                return this.uCPToutputFieldNameField;
            }
            set {
                this.uCPToutputFieldNameField = value;
                this.RaisePropertyChanged("UCPToutputFieldName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public E_LonString UCPTcompFunction {
            get {
                return this.uCPTcompFunctionField;
            }
            set {
                this.uCPTcompFunctionField = value;
                this.RaisePropertyChanged("UCPTcompFunction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public E_LonString UCPTcompValue {
            get {
                return this.uCPTcompValueField;
            }
            set {
                this.uCPTcompValueField = value;
                this.RaisePropertyChanged("UCPTcompValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public float UCPTmultiplier {
            get {
                return this.uCPTmultiplierField;
            }
            set {
                this.uCPTmultiplierField = value;
                this.RaisePropertyChanged("UCPTmultiplier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmultiplierSpecified {
            get {
                return this.uCPTmultiplierFieldSpecified;
            }
            set {
                this.uCPTmultiplierFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmultiplierSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public E_LonString UCPTconstant {
            get {
                return this.uCPTconstantField;
            }
            set {
                this.uCPTconstantField = value;
                this.RaisePropertyChanged("UCPTconstant");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public float UCPTmultiplierConstant {
            get {
                return this.uCPTmultiplierConstantField;
            }
            set {
                this.uCPTmultiplierConstantField = value;
                this.RaisePropertyChanged("UCPTmultiplierConstant");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmultiplierConstantSpecified {
            get {
                return this.uCPTmultiplierConstantFieldSpecified;
            }
            set {
                this.uCPTmultiplierConstantFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmultiplierConstantSpecified");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
