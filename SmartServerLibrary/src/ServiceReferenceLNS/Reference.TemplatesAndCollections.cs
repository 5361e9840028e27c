namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_CPT_Cfg : TemplateManager_Cfg {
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
        
        private int uCPTlengthField;
        
        private short uCPTinheritingField;
        
        private bool uCPTinheritingFieldSpecified;
        
        private E_LonString uCPTminValueField;
        
        private E_LonString uCPTmaxValueField;
        
        private E_LonString uCPTdefaultValueField;
        
        private TemplateManager_CfgFormatString[] formatStringField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UCPTunit", Order=1)]
        public E_Unit[] UCPTunit {
            get {
                return this.uCPTunitField;
            }
            set {
                this.uCPTunitField = value;
                this.RaisePropertyChanged("UCPTunit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTmemberName {
            get {
                return this.uCPTmemberNameField;
            }
            set {
                this.uCPTmemberNameField = value;
                this.RaisePropertyChanged("UCPTmemberName");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TemplateManager_CfgEnum enum_ {
            get {
                return this.enum_Field;
            }
            set {
                this.enum_Field = value;
                this.RaisePropertyChanged("enum_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TemplateManager_CfgFloat float_ {
            get {
                return this.float_Field;
            }
            set {
                this.float_Field = value;
                this.RaisePropertyChanged("float_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public TemplateManager_CfgScalar scalar_ {
            get {
                return this.scalar_Field;
            }
            set {
                this.scalar_Field = value;
                this.RaisePropertyChanged("scalar_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public TemplateManager_CfgBitfield bitfield_ {
            get {
                return this.bitfield_Field;
            }
            set {
                this.bitfield_Field = value;
                this.RaisePropertyChanged("bitfield_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int UCPTlength {
            get {
                return this.uCPTlengthField;
            }
            set {
                this.uCPTlengthField = value;
                this.RaisePropertyChanged("UCPTlength");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public short UCPTinheriting {
            get {
                return this.uCPTinheritingField;
            }
            set {
                this.uCPTinheritingField = value;
                this.RaisePropertyChanged("UCPTinheriting");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTinheritingSpecified {
            get {
                return this.uCPTinheritingFieldSpecified;
            }
            set {
                this.uCPTinheritingFieldSpecified = value;
                this.RaisePropertyChanged("UCPTinheritingSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public E_LonString UCPTminValue {
            get {
                return this.uCPTminValueField;
            }
            set {
                this.uCPTminValueField = value;
                this.RaisePropertyChanged("UCPTminValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public E_LonString UCPTmaxValue {
            get {
                return this.uCPTmaxValueField;
            }
            set {
                this.uCPTmaxValueField = value;
                this.RaisePropertyChanged("UCPTmaxValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public E_LonString UCPTdefaultValue {
            get {
                return this.uCPTdefaultValueField;
            }
            set {
                this.uCPTdefaultValueField = value;
                this.RaisePropertyChanged("UCPTdefaultValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FormatString", Order=15)]
        public TemplateManager_CfgFormatString[] FormatString {
            get {
                return this.formatStringField;
            }
            set {
                this.formatStringField = value;
                this.RaisePropertyChanged("FormatString");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_NVT_Cfg : TemplateManager_Cfg {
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
        
        private int uCPTlengthField;
        
        private TemplateManager_CfgFormatString[] formatStringField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UCPTunit", Order=1)]
        public E_Unit[] UCPTunit {
            get {
                return this.uCPTunitField;
            }
            set {
                this.uCPTunitField = value;
                this.RaisePropertyChanged("UCPTunit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTmemberName {
            get {
                return this.uCPTmemberNameField;
            }
            set {
                this.uCPTmemberNameField = value;
                this.RaisePropertyChanged("UCPTmemberName");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TemplateManager_CfgEnum enum_ {
            get {
                return this.enum_Field;
            }
            set {
                this.enum_Field = value;
                this.RaisePropertyChanged("enum_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TemplateManager_CfgFloat float_ {
            get {
                return this.float_Field;
            }
            set {
                this.float_Field = value;
                this.RaisePropertyChanged("float_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public TemplateManager_CfgScalar scalar_ {
            get {
                return this.scalar_Field;
            }
            set {
                this.scalar_Field = value;
                this.RaisePropertyChanged("scalar_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public TemplateManager_CfgBitfield bitfield_ {
            get {
                return this.bitfield_Field;
            }
            set {
                this.bitfield_Field = value;
                this.RaisePropertyChanged("bitfield_");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int UCPTlength {
            get {
                return this.uCPTlengthField;
            }
            set {
                this.uCPTlengthField = value;
                this.RaisePropertyChanged("UCPTlength");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FormatString", Order=11)]
        public TemplateManager_CfgFormatString[] FormatString {
            get {
                return this.formatStringField;
            }
            set {
                this.formatStringField = value;
                this.RaisePropertyChanged("FormatString");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_FILE_Cfg : TemplateManager_Cfg {
        private string uCPTresourceFileField;
        
        private string uCPTdataVersionField;
        
        private string uCPTformatVersionField;
        
        private string uCPTcreatorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UCPTresourceFile {
            get {
                return this.uCPTresourceFileField;
            }
            set {
                this.uCPTresourceFileField = value;
                this.RaisePropertyChanged("UCPTresourceFile");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UCPTdataVersion {
            get {
                return this.uCPTdataVersionField;
            }
            set {
                this.uCPTdataVersionField = value;
                this.RaisePropertyChanged("UCPTdataVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTformatVersion {
            get {
                return this.uCPTformatVersionField;
            }
            set {
                this.uCPTformatVersionField = value;
                this.RaisePropertyChanged("UCPTformatVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string UCPTcreator {
            get {
                return this.uCPTcreatorField;
            }
            set {
                this.uCPTcreatorField = value;
                this.RaisePropertyChanged("UCPTcreator");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class TemplateManager_Surrogate_Cfg : Item_Cfg {
        private Item_CfgColl embeddedItemCollField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Item_CfgColl EmbeddedItemColl {
            get {
                return this.embeddedItemCollField;
            }
            set {
                this.embeddedItemCollField = value;
                this.RaisePropertyChanged("EmbeddedItemColl");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Item_CfgColl : E_xSelect {
        private int uCPTfaultCountField;
        
        private bool uCPTfaultCountFieldSpecified;
        
        private E_Fault faultField;
        
        private Item_Cfg[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTfaultCount {
            get {
                return this.uCPTfaultCountField;
            }
            set {
                this.uCPTfaultCountField = value;
                this.RaisePropertyChanged("UCPTfaultCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTfaultCountSpecified {
            get {
                return this.uCPTfaultCountFieldSpecified;
            }
            set {
                this.uCPTfaultCountFieldSpecified = value;
                this.RaisePropertyChanged("UCPTfaultCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_Fault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
                this.RaisePropertyChanged("fault");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=2)]
        public Item_Cfg[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Item_DataColl : E_xSelect {
        private int uCPTfaultCountField;
        
        private bool uCPTfaultCountFieldSpecified;
        
        private E_Fault faultField;
        
        private Item_Data[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTfaultCount {
            get {
                return this.uCPTfaultCountField;
            }
            set {
                this.uCPTfaultCountField = value;
                this.RaisePropertyChanged("UCPTfaultCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTfaultCountSpecified {
            get {
                return this.uCPTfaultCountFieldSpecified;
            }
            set {
                this.uCPTfaultCountFieldSpecified = value;
                this.RaisePropertyChanged("UCPTfaultCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_Fault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
                this.RaisePropertyChanged("fault");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=2)]
        public Item_Data[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class Item_Coll : E_xSelect {
        private int uCPTfaultCountField;
        
        private bool uCPTfaultCountFieldSpecified;
        
        private E_Fault faultField;
        
        private string uCPTcurrentConfigField;
        
        private Item[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UCPTfaultCount {
            get {
                return this.uCPTfaultCountField;
            }
            set {
                this.uCPTfaultCountField = value;
                this.RaisePropertyChanged("UCPTfaultCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTfaultCountSpecified {
            get {
                return this.uCPTfaultCountFieldSpecified;
            }
            set {
                this.uCPTfaultCountFieldSpecified = value;
                this.RaisePropertyChanged("UCPTfaultCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_Fault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
                this.RaisePropertyChanged("fault");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTcurrentConfig {
            get {
                return this.uCPTcurrentConfigField;
            }
            set {
                this.uCPTcurrentConfigField = value;
                this.RaisePropertyChanged("UCPTcurrentConfig");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=3)]
        public Item[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class FileSystem_Cfg : Item_Cfg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class UFPTtypeTranslator_Rule_Cfg : Item_Cfg {
        private UFPTtypeTranslator_Rule_CfgDataPointFormat[] dataPointFormatField;
        
        private UFPTtypeTranslator_Rule_CfgCase[] caseField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataPointFormat", Order=0)]
        public UFPTtypeTranslator_Rule_CfgDataPointFormat[] DataPointFormat {
            get {
                return this.dataPointFormatField;
            }
            set {
                this.dataPointFormatField = value;
                this.RaisePropertyChanged("DataPointFormat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Case", Order=1)]
        public UFPTtypeTranslator_Rule_CfgCase[] Case {
            get {
                return this.caseField;
            }
            set {
                this.caseField = value;
                this.RaisePropertyChanged("Case");
            }
        }
    }
}
