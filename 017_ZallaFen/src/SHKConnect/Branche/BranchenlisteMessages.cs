namespace ZallaFen.SHKConnect.Branche
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped = false)]
    public class GetBranchenListeRequest
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetBranchenListe GetBranchenListe;
    }

    [MessageContract(IsWrapped = false)]
    public class GetBranchenListeResponse1
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetBranchenListeResponse GetBranchenListeAntwort;
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetBranchenListe
    {
        public string Softwarename { get; set; }
        public string Softwarepasswort { get; set; }
        public string Schnittstellenversion { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetBranchenListeResponse
    {
        [XmlElement("Branche")]
        public Branche[] Branche { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Branche
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class BranchenlisteBeanClient : ClientBase<BranchenlisteBean>, BranchenlisteBean
    {
        public BranchenlisteBeanClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        GetBranchenListeResponse1 BranchenlisteBean.GetBranchenListe(GetBranchenListeRequest request)
        {
            return Channel.GetBranchenListe(request);
        }

        System.Threading.Tasks.Task<GetBranchenListeResponse1> BranchenlisteBean.GetBranchenListeAsync(GetBranchenListeRequest request)
        {
            return Channel.GetBranchenListeAsync(request);
        }

        public GetBranchenListeResponse GetBranchenListe(GetBranchenListe request)
        {
            return ((BranchenlisteBean)this).GetBranchenListe(new GetBranchenListeRequest { GetBranchenListe = request }).GetBranchenListeAntwort;
        }
    }
}
