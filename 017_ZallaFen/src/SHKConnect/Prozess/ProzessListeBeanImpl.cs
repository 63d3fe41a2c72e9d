namespace ZallaFen.SHKConnect.Prozess {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.shk-connect.de", ConfigurationName="ProzessListeBeanImpl")]
    public interface ProzessListeBeanImpl {

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetProzessListeResponse1 GetProzessListe(GetProzessListeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<GetProzessListeResponse1> GetProzessListeAsync(GetProzessListeRequest request);
    }
}
