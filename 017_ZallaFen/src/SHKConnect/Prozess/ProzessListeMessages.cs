namespace ZallaFen.SHKConnect.Prozess
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped = false)]
    public class GetProzessListeRequest
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetProzessListe GetProzessListe;
    }

    [MessageContract(IsWrapped = false)]
    public class GetProzessListeResponse1
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetProzessListeResponse GetProzessListeAntwort;
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetProzessListe
    {
        public string Softwarename { get; set; }
        public string Softwarepasswort { get; set; }
        public string Schnittstellenversion { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetProzessListeResponse
    {
        [XmlElement("Prozess")]
        public Prozess[] Prozess { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Prozess
    {
        public string Name { get; set; }
        public string Prozesscode { get; set; }
        public string Version { get; set; }
        [XmlElement("Teilprozess")]
        public Teilprozess[] Teilprozess { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Teilprozess
    {
        public string Name { get; set; }
        public string Prozesscode { get; set; }
    }

    public class ProzessListeBeanImplClient : ClientBase<ProzessListeBeanImpl>, ProzessListeBeanImpl
    {
        public ProzessListeBeanImplClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        GetProzessListeResponse1 ProzessListeBeanImpl.GetProzessListe(GetProzessListeRequest request)
        {
            return Channel.GetProzessListe(request);
        }

        System.Threading.Tasks.Task<GetProzessListeResponse1> ProzessListeBeanImpl.GetProzessListeAsync(GetProzessListeRequest request)
        {
            return Channel.GetProzessListeAsync(request);
        }

        public GetProzessListeResponse GetProzessListe(GetProzessListe request)
        {
            return ((ProzessListeBeanImpl)this).GetProzessListe(new GetProzessListeRequest { GetProzessListe = request }).GetProzessListeAntwort;
        }
    }
}
