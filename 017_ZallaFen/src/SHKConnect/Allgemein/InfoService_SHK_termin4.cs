namespace ZallaFen.SHKConnect.Allgemein {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAllgemeineAuskunftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.shk-connect.de", Order=0)]
        public ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse GetAllgemeineAuskunftAntwort;
        
        public GetAllgemeineAuskunftResponse1() {
        }
        
        public GetAllgemeineAuskunftResponse1(ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse GetAllgemeineAuskunftAntwort) {
            this.GetAllgemeineAuskunftAntwort = GetAllgemeineAuskunftAntwort;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AllgemeineAuskuenfteBeanClient : System.ServiceModel.ClientBase<ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean>, ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean {
        
        public AllgemeineAuskuenfteBeanClient() {
        }
        
        public AllgemeineAuskuenfteBeanClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AllgemeineAuskuenfteBeanClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AllgemeineAuskuenfteBeanClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AllgemeineAuskuenfteBeanClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse1 ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean.GetAllgemeineAuskunft(ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest request) {
            return base.Channel.GetAllgemeineAuskunft(request);
        }
        
        public ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse GetAllgemeineAuskunft(ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunft GetAllgemeineAuskunft1) {
            ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest inValue = new ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest();
            inValue.GetAllgemeineAuskunft = GetAllgemeineAuskunft1;
            ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse1 retVal = ((ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean)(this)).GetAllgemeineAuskunft(inValue);
            return retVal.GetAllgemeineAuskunftAntwort;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse1> ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean.GetAllgemeineAuskunftAsync(ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest request) {
            return base.Channel.GetAllgemeineAuskunftAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftResponse1> GetAllgemeineAuskunftAsync(ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunft GetAllgemeineAuskunft) {
            ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest inValue = new ZallaFen.SHKConnect.Allgemein.GetAllgemeineAuskunftRequest();
            inValue.GetAllgemeineAuskunft = GetAllgemeineAuskunft;
            return ((ZallaFen.SHKConnect.Allgemein.AllgemeineAuskuenfteBean)(this)).GetAllgemeineAuskunftAsync(inValue);
        }
    }
}
