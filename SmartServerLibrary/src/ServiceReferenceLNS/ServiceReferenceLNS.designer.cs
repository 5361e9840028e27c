namespace SmartServer_Library.ServiceReferenceLNS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_CfgStructMember : object, System.ComponentModel.INotifyPropertyChanged {

        private string uCPTdescriptionField;

        private string uCPTshortDescriptionField;

        private E_Unit[] uCPTunitField;

        private string uCPTmemberNameField;

        private string uCPTreferenceField;

        private TemplateManager_CfgEnum enum_Field;

        private TemplateManager_CfgFloat float_Field;

        private TemplateManager_CfgStructMember[] struct_Field;

        private TemplateManager_CfgStructMember[] union_Field;

        private TemplateManager_CfgScalar scalar_Field;

        private TemplateManager_CfgBitfield bitfield_Field;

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
        public string UCPTshortDescription {
            get {
                return this.uCPTshortDescriptionField;
            }
            set {
                this.uCPTshortDescriptionField = value;
                this.RaisePropertyChanged("UCPTshortDescription");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("UCPTunit", Order=2)]
        public E_Unit[] UCPTunit {
            get {
                return this.uCPTunitField;
            }
            set {
                this.uCPTunitField = value;
                this.RaisePropertyChanged("UCPTunit");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string UCPTmemberName {
            get {
                return this.uCPTmemberNameField;
            }
            set {
                this.uCPTmemberNameField = value;
                this.RaisePropertyChanged("UCPTmemberName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTreference {
            get {
                return this.uCPTreferenceField;
            }
            set {
                this.uCPTreferenceField = value;
                this.RaisePropertyChanged("UCPTreference");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TemplateManager_CfgEnum enum_ {
            get {
                return this.enum_Field;
            }
            set {
                this.enum_Field = value;
                this.RaisePropertyChanged("enum_");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public TemplateManager_CfgFloat float_ {
            get {
                return this.float_Field;
            }
            set {
                this.float_Field = value;
                this.RaisePropertyChanged("float_");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Member", IsNullable=false)]
        public TemplateManager_CfgStructMember[] struct_ {
            get {
                return this.struct_Field;
            }
            set {
                this.struct_Field = value;
                this.RaisePropertyChanged("struct_");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Member", IsNullable=false)]
        public TemplateManager_CfgStructMember[] union_ {
            get {
                return this.union_Field;
            }
            set {
                this.union_Field = value;
                this.RaisePropertyChanged("union_");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public TemplateManager_CfgScalar scalar_ {
            get {
                return this.scalar_Field;
            }
            set {
                this.scalar_Field = value;
                this.RaisePropertyChanged("scalar_");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public TemplateManager_CfgBitfield bitfield_ {
            get {
                return this.bitfield_Field;
            }
            set {
                this.bitfield_Field = value;
                this.RaisePropertyChanged("bitfield_");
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_CfgColl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_DataColl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_Coll))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class E_xSelect : object, System.ComponentModel.INotifyPropertyChanged {

        private string xSelectField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string xSelect {
            get {
                return this.xSelectField;
            }
            set {
                this.xSelectField = value;
                this.RaisePropertyChanged("xSelect");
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
    public partial class UFPTtypeTranslator_Rule_CfgDataPointFormat : object, System.ComponentModel.INotifyPropertyChanged {

        private string uCPTnickNameField;

        private string uCPTformatDescriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UCPTnickName {
            get {
                return this.uCPTnickNameField;
            }
            set {
                this.uCPTnickNameField = value;
                this.RaisePropertyChanged("UCPTnickName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTformatDescription {
            get {
                return this.uCPTformatDescriptionField;
            }
            set {
                this.uCPTformatDescriptionField = value;
                this.RaisePropertyChanged("UCPTformatDescription");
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
    public partial class UFPTtypeTranslator_Rule_CfgCase : object, System.ComponentModel.INotifyPropertyChanged {

        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;

        private E_Path uCPTinputPathField;

        private string uCPTinputFieldNameField;

        private E_LonString uCPTcompFunctionField;

        private E_LonString uCPTcompValueField;

        private UFPTtypeTranslator_Rule_CfgCaseRule[] ruleField;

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
        public E_Path UCPTinputPath {
            get {
                return this.uCPTinputPathField;
            }
            set {
                this.uCPTinputPathField = value;
                this.RaisePropertyChanged("UCPTinputPath");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTcompFunction {
            get {
                return this.uCPTcompFunctionField;
            }
            set {
                this.uCPTcompFunctionField = value;
                this.RaisePropertyChanged("UCPTcompFunction");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public E_LonString UCPTcompValue {
            get {
                return this.uCPTcompValueField;
            }
            set {
                this.uCPTcompValueField = value;
                this.RaisePropertyChanged("UCPTcompValue");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rule", Order=5)]
        public UFPTtypeTranslator_Rule_CfgCaseRule[] Rule {
            get {
                return this.ruleField;
            }
            set {
                this.ruleField = value;
                this.RaisePropertyChanged("Rule");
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
