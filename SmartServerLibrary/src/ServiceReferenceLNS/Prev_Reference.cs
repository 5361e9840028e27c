namespace SmartServer_Library.ServiceReferenceLNS {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class UFPTcalendar_CfgException : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;

        private string uCPTexceptionNameField;

        private string uCPTaliasNameField;

        private short uCPTtemporaryField;

        private bool uCPTtemporaryFieldSpecified;

        private UFPTcalendar_CfgExceptionSchedule[] scheduleField;

        private int uCPTmaxClientField;

        private bool uCPTmaxClientFieldSpecified;

        private UFPTcalendar_CfgExceptionClient[] clientField;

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
        public string UCPTexceptionName {
            get {
                return this.uCPTexceptionNameField;
            }
            set {
                this.uCPTexceptionNameField = value;
                this.RaisePropertyChanged("UCPTexceptionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTaliasName {
            get {
                return this.uCPTaliasNameField;
            }
            set {
                this.uCPTaliasNameField = value;
                this.RaisePropertyChanged("UCPTaliasName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UCPTtemporary {
            get {
                return this.uCPTtemporaryField;
            }
            set {
                this.uCPTtemporaryField = value;
                this.RaisePropertyChanged("UCPTtemporary");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTtemporarySpecified {
            get {
                return this.uCPTtemporaryFieldSpecified;
            }
            set {
                this.uCPTtemporaryFieldSpecified = value;
                this.RaisePropertyChanged("UCPTtemporarySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Schedule", Order=4)]
        public UFPTcalendar_CfgExceptionSchedule[] Schedule {
            get {
                return this.scheduleField;
            }
            set {
                this.scheduleField = value;
                this.RaisePropertyChanged("Schedule");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int UCPTmaxClient {
            get {
                return this.uCPTmaxClientField;
            }
            set {
                this.uCPTmaxClientField = value;
                this.RaisePropertyChanged("UCPTmaxClient");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTmaxClientSpecified {
            get {
                return this.uCPTmaxClientFieldSpecified;
            }
            set {
                this.uCPTmaxClientFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmaxClientSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Client", Order=6)]
        public UFPTcalendar_CfgExceptionClient[] Client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
                this.RaisePropertyChanged("Client");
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
    public class UFPTcalendar_CfgExceptionSchedule : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UFPTcalendar_CfgESDate startDateField;

        private UFPTcalendar_CfgESDate endDateField;

        private E_LonString uCPTschedDayField;

        private E_LonString uCPTschedMonthField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UFPTcalendar_CfgESDate StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
                this.RaisePropertyChanged("StartDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public UFPTcalendar_CfgESDate EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
                this.RaisePropertyChanged("EndDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_LonString UCPTschedDay {
            get {
                return this.uCPTschedDayField;
            }
            set {
                this.uCPTschedDayField = value;
                this.RaisePropertyChanged("UCPTschedDay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTschedMonth {
            get {
                return this.uCPTschedMonthField;
            }
            set {
                this.uCPTschedMonthField = value;
                this.RaisePropertyChanged("UCPTschedMonth");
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
    public class UFPTcalendar_CfgExceptionClient : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class UFPTalarmNotifier_CfgMail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;

        private string uCPTnickNameField;

        private string uCPTemailAddressField;

        private string uCPTemailFormatField;

        private string uCPTemailSubjectField;

        private string uCPTemailAttachmentField;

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
        public string UCPTnickName {
            get {
                return this.uCPTnickNameField;
            }
            set {
                this.uCPTnickNameField = value;
                this.RaisePropertyChanged("UCPTnickName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UCPTemailAddress {
            get {
                return this.uCPTemailAddressField;
            }
            set {
                this.uCPTemailAddressField = value;
                this.RaisePropertyChanged("UCPTemailAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string UCPTemailFormat {
            get {
                return this.uCPTemailFormatField;
            }
            set {
                this.uCPTemailFormatField = value;
                this.RaisePropertyChanged("UCPTemailFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTemailSubject {
            get {
                return this.uCPTemailSubjectField;
            }
            set {
                this.uCPTemailSubjectField = value;
                this.RaisePropertyChanged("UCPTemailSubject");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UCPTemailAttachment {
            get {
                return this.uCPTemailAttachmentField;
            }
            set {
                this.uCPTemailAttachmentField = value;
                this.RaisePropertyChanged("UCPTemailAttachment");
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
    public class UFPTalarmNotifier_CfgAlarmDest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int uCPTindexField;

        private bool uCPTindexFieldSpecified;

        private E_Path uCPTenablePathField;

        private UFPTalarmNotifier_CfgAlarmDestination activeDestField;

        private UFPTalarmNotifier_CfgAlarmDestination passiveDestField;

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
        public E_Path UCPTenablePath {
            get {
                return this.uCPTenablePathField;
            }
            set {
                this.uCPTenablePathField = value;
                this.RaisePropertyChanged("UCPTenablePath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public UFPTalarmNotifier_CfgAlarmDestination ActiveDest {
            get {
                return this.activeDestField;
            }
            set {
                this.activeDestField = value;
                this.RaisePropertyChanged("ActiveDest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public UFPTalarmNotifier_CfgAlarmDestination PassiveDest {
            get {
                return this.passiveDestField;
            }
            set {
                this.passiveDestField = value;
                this.RaisePropertyChanged("PassiveDest");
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
