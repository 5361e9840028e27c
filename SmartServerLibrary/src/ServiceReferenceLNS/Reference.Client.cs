// WCF plumbing of the generated proxy for the LnsProxyService contract in Reference.EnumsAndContract.cs, which was
// not shipped with it: the SOAP header type, the request/response message contracts and the client.
namespace SmartServer_Library.ServiceReferenceLNS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public partial class messageProperties {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Clear", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ClearRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public ClearRequest() {
        }
        
        public ClearRequest(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ClearResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public ClearResponse() {
        }
        
        public ClearResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public E_xSelect iLonItem;
        
        public ListRequest() {
        }
        
        public ListRequest(messageProperties messageProperties, E_xSelect iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ListResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public ListResponse() {
        }
        
        public ListResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InvokeCmd", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class InvokeCmdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public InvokeCmdRequest() {
        }
        
        public InvokeCmdRequest(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InvokeCmdResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class InvokeCmdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public InvokeCmdResponse() {
        }
        
        public InvokeCmdResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Get", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public GetRequest() {
        }
        
        public GetRequest(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class GetResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_CfgColl iLonItem;
        
        public GetResponse() {
        }
        
        public GetResponse(messageProperties messageProperties, Item_CfgColl iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Write", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class WriteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_DataColl iLonItem;
        
        public WriteRequest() {
        }
        
        public WriteRequest(messageProperties messageProperties, Item_DataColl iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class WriteResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public WriteResponse() {
        }
        
        public WriteResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Set", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class SetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_CfgColl iLonItem;
        
        public SetRequest() {
        }
        
        public SetRequest(messageProperties messageProperties, Item_CfgColl iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class SetResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public SetResponse() {
        }
        
        public SetResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Read", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ReadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public ReadRequest() {
        }
        
        public ReadRequest(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class ReadResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_DataColl iLonItem;
        
        public ReadResponse() {
        }
        
        public ReadResponse(messageProperties messageProperties, Item_DataColl iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Delete", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class DeleteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public DeleteRequest() {
        }
        
        public DeleteRequest(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteResponse", WrapperNamespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", IsWrapped=true)]
    public partial class DeleteResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
        public messageProperties messageProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/", Order=0)]
        public Item_Coll iLonItem;
        
        public DeleteResponse() {
        }
        
        public DeleteResponse(messageProperties messageProperties, Item_Coll iLonItem) {
            this.messageProperties = messageProperties;
            this.iLonItem = iLonItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LnsProxyServiceClient : System.ServiceModel.ClientBase<LnsProxyService>, LnsProxyService {
        
        public LnsProxyServiceClient() {
        }
        
        public LnsProxyServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LnsProxyServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        // Under Mono a synchronous call made on a thread with a Windows Forms synchronization context
        // (the UI thread, where the LNS tools make their calls) can wait for a continuation posted
        // back to that same busy thread, and then hangs until its timeout. Each call runs without it.
        static T WithoutSynchronizationContext<T>(System.Func<T> call) {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return call();
            }
            finally {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClearResponse LnsProxyService.Clear(ClearRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Clear(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListResponse LnsProxyService.List(ListRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.List(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InvokeCmdResponse LnsProxyService.InvokeCmd(InvokeCmdRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.InvokeCmd(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetResponse LnsProxyService.Get(GetRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Get(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteResponse LnsProxyService.Write(WriteRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Write(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetResponse LnsProxyService.Set(SetRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Set(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadResponse LnsProxyService.Read(ReadRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Read(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteResponse LnsProxyService.Delete(DeleteRequest request) {
            return WithoutSynchronizationContext(() => base.Channel.Delete(request));
        }
        
        public void Clear(ref messageProperties messageProperties, ref Item_Coll iLonItem) {
            ClearRequest inValue = new ClearRequest(messageProperties, iLonItem);
            ClearResponse retVal = ((LnsProxyService)(this)).Clear(inValue);
            messageProperties = retVal.messageProperties;
            iLonItem = retVal.iLonItem;
        }
        
        public Item_Coll List(ref messageProperties messageProperties, E_xSelect iLonItem) {
            ListRequest inValue = new ListRequest(messageProperties, iLonItem);
            ListResponse retVal = ((LnsProxyService)(this)).List(inValue);
            messageProperties = retVal.messageProperties;
            return retVal.iLonItem;
        }
        
        public void InvokeCmd(ref messageProperties messageProperties, ref Item_Coll iLonItem) {
            InvokeCmdRequest inValue = new InvokeCmdRequest(messageProperties, iLonItem);
            InvokeCmdResponse retVal = ((LnsProxyService)(this)).InvokeCmd(inValue);
            messageProperties = retVal.messageProperties;
            iLonItem = retVal.iLonItem;
        }
        
        public Item_CfgColl Get(ref messageProperties messageProperties, Item_Coll iLonItem) {
            GetRequest inValue = new GetRequest(messageProperties, iLonItem);
            GetResponse retVal = ((LnsProxyService)(this)).Get(inValue);
            messageProperties = retVal.messageProperties;
            return retVal.iLonItem;
        }
        
        public Item_Coll Write(ref messageProperties messageProperties, Item_DataColl iLonItem) {
            WriteRequest inValue = new WriteRequest(messageProperties, iLonItem);
            WriteResponse retVal = ((LnsProxyService)(this)).Write(inValue);
            messageProperties = retVal.messageProperties;
            return retVal.iLonItem;
        }
        
        // The library's callers keep the result of Set as the reply header and treat null as a
        // failure; the Item_Coll the service returns is not used, so Set gives the header back.
        public messageProperties Set(ref messageProperties messageProperties, Item_CfgColl iLonItem) {
            SetRequest inValue = new SetRequest(messageProperties, iLonItem);
            SetResponse retVal = ((LnsProxyService)(this)).Set(inValue);
            messageProperties = retVal.messageProperties;
            return (retVal.messageProperties ?? new messageProperties());
        }
        
        public Item_DataColl Read(ref messageProperties messageProperties, Item_Coll iLonItem) {
            ReadRequest inValue = new ReadRequest(messageProperties, iLonItem);
            ReadResponse retVal = ((LnsProxyService)(this)).Read(inValue);
            messageProperties = retVal.messageProperties;
            return retVal.iLonItem;
        }
        
        public void Delete(ref messageProperties messageProperties, ref Item_Coll iLonItem) {
            DeleteRequest inValue = new DeleteRequest(messageProperties, iLonItem);
            DeleteResponse retVal = ((LnsProxyService)(this)).Delete(inValue);
            messageProperties = retVal.messageProperties;
            iLonItem = retVal.iLonItem;
        }
    }
}
