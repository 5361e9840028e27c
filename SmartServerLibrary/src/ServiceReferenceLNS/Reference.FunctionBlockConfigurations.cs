namespace SmartServer_Library.ServiceReferenceLNS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class UFPTdataLogger_Cfg : Fb_Cfg {
        
        private E_LonString uCPTlogTypeField;
        
        private float uCPTlogSizeField;
        
        private E_LonString uCPTlogFormatField;
        
        private float uCPTlogLevelAlarmField;
        
        private string uCPTlogFileNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public E_LonString UCPTlogType {
            get {
                return this.uCPTlogTypeField;
            }
            set {
                this.uCPTlogTypeField = value;
                this.RaisePropertyChanged("UCPTlogType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float UCPTlogSize {
            get {
                return this.uCPTlogSizeField;
            }
            set {
                this.uCPTlogSizeField = value;
                this.RaisePropertyChanged("UCPTlogSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public E_LonString UCPTlogFormat {
            get {
                return this.uCPTlogFormatField;
            }
            set {
                this.uCPTlogFormatField = value;
                this.RaisePropertyChanged("UCPTlogFormat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public float UCPTlogLevelAlarm {
            get {
                return this.uCPTlogLevelAlarmField;
            }
            set {
                this.uCPTlogLevelAlarmField = value;
                this.RaisePropertyChanged("UCPTlogLevelAlarm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTlogFileName {
            get {
                return this.uCPTlogFileNameField;
            }
            set {
                this.uCPTlogFileNameField = value;
                this.RaisePropertyChanged("UCPTlogFileName");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class UFPTcalendar_Cfg : Fb_Cfg {
        
        private UFPTscheduler_CfgEffectivePeriod scheduleEffectivePeriodField;
        
        private UFPTcalendar_CfgException[] exceptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UFPTscheduler_CfgEffectivePeriod ScheduleEffectivePeriod {
            get {
                return this.scheduleEffectivePeriodField;
            }
            set {
                this.scheduleEffectivePeriodField = value;
                this.RaisePropertyChanged("ScheduleEffectivePeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Exception", Order=1)]
        public UFPTcalendar_CfgException[] Exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
                this.RaisePropertyChanged("Exception");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class UFPTalarmNotifier_Cfg : Fb_Cfg {
        
        private double sCPTdelayTimeField;
        
        private bool sCPTdelayTimeFieldSpecified;
        
        private float uCPTsumLogSizeField;
        
        private float uCPThistLogSizeField;
        
        private E_LonString uCPTlogFormatField;
        
        private string uCPTsumLogFileNameField;
        
        private string uCPThistLogFileNameField;
        
        private int uCPTemailAggregTimeField;
        
        private bool uCPTemailAggregTimeFieldSpecified;
        
        private UFPTalarmNotifier_CfgMail[] mailField;
        
        private UFPTalarmNotifier_CfgAlarm[] activeAlarmField;
        
        private UFPTalarmNotifier_CfgAlarm[] passiveAlarmField;
        
        private UFPTalarmNotifier_CfgAlarmDest[] alarmDestField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double SCPTdelayTime {
            get {
                return this.sCPTdelayTimeField;
            }
            set {
                this.sCPTdelayTimeField = value;
                this.RaisePropertyChanged("SCPTdelayTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCPTdelayTimeSpecified {
            get {
                return this.sCPTdelayTimeFieldSpecified;
            }
            set {
                this.sCPTdelayTimeFieldSpecified = value;
                this.RaisePropertyChanged("SCPTdelayTimeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float UCPTsumLogSize {
            get {
                return this.uCPTsumLogSizeField;
            }
            set {
                this.uCPTsumLogSizeField = value;
                this.RaisePropertyChanged("UCPTsumLogSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public float UCPThistLogSize {
            get {
                return this.uCPThistLogSizeField;
            }
            set {
                this.uCPThistLogSizeField = value;
                this.RaisePropertyChanged("UCPThistLogSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public E_LonString UCPTlogFormat {
            get {
                return this.uCPTlogFormatField;
            }
            set {
                this.uCPTlogFormatField = value;
                this.RaisePropertyChanged("UCPTlogFormat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTsumLogFileName {
            get {
                return this.uCPTsumLogFileNameField;
            }
            set {
                this.uCPTsumLogFileNameField = value;
                this.RaisePropertyChanged("UCPTsumLogFileName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UCPThistLogFileName {
            get {
                return this.uCPThistLogFileNameField;
            }
            set {
                this.uCPThistLogFileNameField = value;
                this.RaisePropertyChanged("UCPThistLogFileName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int UCPTemailAggregTime {
            get {
                return this.uCPTemailAggregTimeField;
            }
            set {
                this.uCPTemailAggregTimeField = value;
                this.RaisePropertyChanged("UCPTemailAggregTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCPTemailAggregTimeSpecified {
            get {
                return this.uCPTemailAggregTimeFieldSpecified;
            }
            set {
                this.uCPTemailAggregTimeFieldSpecified = value;
                this.RaisePropertyChanged("UCPTemailAggregTimeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Mail", Order=7)]
        public UFPTalarmNotifier_CfgMail[] Mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
                this.RaisePropertyChanged("Mail");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ActiveAlarm", Order=8)]
        public UFPTalarmNotifier_CfgAlarm[] ActiveAlarm {
            get {
                return this.activeAlarmField;
            }
            set {
                this.activeAlarmField = value;
                this.RaisePropertyChanged("ActiveAlarm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PassiveAlarm", Order=9)]
        public UFPTalarmNotifier_CfgAlarm[] PassiveAlarm {
            get {
                return this.passiveAlarmField;
            }
            set {
                this.passiveAlarmField = value;
                this.RaisePropertyChanged("PassiveAlarm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AlarmDest", Order=10)]
        public UFPTalarmNotifier_CfgAlarmDest[] AlarmDest {
            get {
                return this.alarmDestField;
            }
            set {
                this.alarmDestField = value;
                this.RaisePropertyChanged("AlarmDest");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class UFPTalarmGenerator_Cfg : Fb_Cfg {
        
        private double uCPTalrmIhbDField;
        
        private E_LonString uCPTalarmPriorityField;
        
        private double uCPTpollOnResetDelayField;
        
        private double uCPTpollRateField;
        
        private string uCPTalarm2DescriptionField;
        
        private E_LonString uCPTcompFunctionField;
        
        private double uCPTalarmSetTimeDField;
        
        private double uCPTalarmClrTimeDField;
        
        private E_LonString uCPTlowLimit1OffsetField;
        
        private E_LonString uCPTlowLimit2OffsetField;
        
        private E_LonString uCPThighLimit1OffsetField;
        
        private E_LonString uCPThighLimit2OffsetField;
        
        private E_LonString sCPThystHigh1Field;
        
        private E_LonString sCPThystHigh2Field;
        
        private E_LonString sCPThystLow1Field;
        
        private E_LonString sCPThystLow2Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double UCPTalrmIhbD {
            get {
                return this.uCPTalrmIhbDField;
            }
            set {
                this.uCPTalrmIhbDField = value;
                this.RaisePropertyChanged("UCPTalrmIhbD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public E_LonString UCPTalarmPriority {
            get {
                return this.uCPTalarmPriorityField;
            }
            set {
                this.uCPTalarmPriorityField = value;
                this.RaisePropertyChanged("UCPTalarmPriority");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double UCPTpollOnResetDelay {
            get {
                return this.uCPTpollOnResetDelayField;
            }
            set {
                this.uCPTpollOnResetDelayField = value;
                this.RaisePropertyChanged("UCPTpollOnResetDelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double UCPTpollRate {
            get {
                return this.uCPTpollRateField;
            }
            set {
                this.uCPTpollRateField = value;
                this.RaisePropertyChanged("UCPTpollRate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UCPTalarm2Description {
            get {
                return this.uCPTalarm2DescriptionField;
            }
            set {
                this.uCPTalarm2DescriptionField = value;
                this.RaisePropertyChanged("UCPTalarm2Description");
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
        public double UCPTalarmSetTimeD {
            get {
                return this.uCPTalarmSetTimeDField;
            }
            set {
                this.uCPTalarmSetTimeDField = value;
                this.RaisePropertyChanged("UCPTalarmSetTimeD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public double UCPTalarmClrTimeD {
            get {
                return this.uCPTalarmClrTimeDField;
            }
            set {
                this.uCPTalarmClrTimeDField = value;
                this.RaisePropertyChanged("UCPTalarmClrTimeD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public E_LonString UCPTlowLimit1Offset {
            get {
                return this.uCPTlowLimit1OffsetField;
            }
            set {
                this.uCPTlowLimit1OffsetField = value;
                this.RaisePropertyChanged("UCPTlowLimit1Offset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public E_LonString UCPTlowLimit2Offset {
            get {
                return this.uCPTlowLimit2OffsetField;
            }
            set {
                this.uCPTlowLimit2OffsetField = value;
                this.RaisePropertyChanged("UCPTlowLimit2Offset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public E_LonString UCPThighLimit1Offset {
            get {
                return this.uCPThighLimit1OffsetField;
            }
            set {
                this.uCPThighLimit1OffsetField = value;
                this.RaisePropertyChanged("UCPThighLimit1Offset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public E_LonString UCPThighLimit2Offset {
            get {
                return this.uCPThighLimit2OffsetField;
            }
            set {
                this.uCPThighLimit2OffsetField = value;
                this.RaisePropertyChanged("UCPThighLimit2Offset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public E_LonString SCPThystHigh1 {
            get {
                return this.sCPThystHigh1Field;
            }
            set {
                this.sCPThystHigh1Field = value;
                this.RaisePropertyChanged("SCPThystHigh1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public E_LonString SCPThystHigh2 {
            get {
                return this.sCPThystHigh2Field;
            }
            set {
                this.sCPThystHigh2Field = value;
                this.RaisePropertyChanged("SCPThystHigh2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public E_LonString SCPThystLow1 {
            get {
                return this.sCPThystLow1Field;
            }
            set {
                this.sCPThystLow1Field = value;
                this.RaisePropertyChanged("SCPThystLow1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public E_LonString SCPThystLow2 {
            get {
                return this.sCPThystLow2Field;
            }
            set {
                this.sCPThystLow2Field = value;
                this.RaisePropertyChanged("SCPThystLow2");
            }
        }
    }
}
