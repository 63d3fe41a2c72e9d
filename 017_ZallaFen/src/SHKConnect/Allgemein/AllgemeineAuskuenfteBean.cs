namespace ZallaFen.SHKConnect.Allgemein {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.shk-connect.de", ConfigurationName="AllgemeineAuskuenfteBean")]
    public interface AllgemeineAuskuenfteBean {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAllgemeineAuskunftResponse1 GetAllgemeineAuskunft(GetAllgemeineAuskunftRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllgemeineAuskunftResponse1> GetAllgemeineAuskunftAsync(GetAllgemeineAuskunftRequest request);
    }
}
