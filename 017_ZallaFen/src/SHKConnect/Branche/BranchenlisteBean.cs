namespace ZallaFen.SHKConnect.Branche {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.shk-connect.de", ConfigurationName="BranchenlisteBean")]
    public interface BranchenlisteBean {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ZallaFen.SHKConnect.Branche.GetBranchenListeResponse1 GetBranchenListe(GetBranchenListeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBranchenListeResponse1> GetBranchenListeAsync(GetBranchenListeRequest request);
    }
}
