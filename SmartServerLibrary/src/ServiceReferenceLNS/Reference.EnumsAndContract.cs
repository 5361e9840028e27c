namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public enum DpRef_eDiscriminator {

        dir_in,

        dir_out,

        dir_in_out,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public enum Dp_eType {

        _Any,

        Input,

        Output,

        InOut,

        Compare,

        Alarm,

        Alarm2,

        AlarmDestEnable,

        Elevation,

        Azimuth,

        Sunrise,

        Sunset,

        BaseTime,

        Source,

        Target,

        nviEnable,

        nvoDropOut,

        nvoTimeDate,

        nvoSummerTime,

        nvoWinterTime,

        nviTimezone,

        nciMasterSlave,

        nciUpdateRate,

        nvoDateEvent,

        nviDateResync,

        nciInputType,

        nciInvert,

        nvoSetting,

        nviLatchEnable,

        nvoAlarmFlag,

        nvoLevelAlarm,

        nviClear,

        nvoValueDif,

        nciDeltaTime,

        nvoValueFb,

        nviValue,

        nviValueFb,

        nvoValue,

        nviTrigger,

        nciValueSet,

        nciCorrFactor,

        nviRequest,

        nvoStatus,

        nviDateEvent,

        nviTimeSet,

        nvoDateResync,

        nvoDeviceAlarm,

        nvoIpAddress,

        nviFileReq,

        nvoFileStat,

        nviFilePos,

        nvoFileDirectory,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public enum Fault_eType {

        _warning,

        _error,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public enum LON_Device_eCommand {

        Reset,

        ChangeApplicationStatus,

        Wink,

        ChangeCommissionStatus,

        FetchProgId,

        ImageDownload,

        GetTemplate,

        CpFileTransfer,

        QueryStatus,

        ClearStatus,

        RepeatingData,

        PowerlineData,

        SendServicePin,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public enum LON_Network_eCommand {

        Syncronize,

        ListLnsNetworkInterfaces,
    }
}

namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/wsdl/", ConfigurationName="ServiceReferenceLNS.LnsProxyService")]
    public interface LnsProxyService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Clear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClearResponse Clear(ClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/List", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListResponse List(ListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/InvokeCmd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InvokeCmdResponse InvokeCmd(InvokeCmdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetResponse Get(GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Write", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WriteResponse Write(WriteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Set", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetResponse Set(SetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Read", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadResponse Read(ReadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/action/Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteResponse Delete(DeleteRequest request);
    }
}
