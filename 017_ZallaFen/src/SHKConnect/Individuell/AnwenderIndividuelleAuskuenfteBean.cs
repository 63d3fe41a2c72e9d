namespace ZallaFen.SHKConnect.Individuell {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.shk-connect.de", ConfigurationName="AnwenderIndividuelleAuskuenfteBean")]
    public interface AnwenderIndividuelleAuskuenfteBean {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetIndividuelleAuskunftResponse1 GetIndividuelleAuskunft(GetIndividuelleAuskunftRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<GetIndividuelleAuskunftResponse1> GetIndividuelleAuskunftAsync(GetIndividuelleAuskunftRequest request);
    }
}
