namespace ZallaFen.SHKConnect.Individuell
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped = false)]
    public class GetIndividuelleAuskunftRequest
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetIndividuelleAuskunft GetIndividuelleAuskunft;
    }

    [MessageContract(IsWrapped = false)]
    public class GetIndividuelleAuskunftResponse1
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetIndividuelleAuskunftResponse GetIndividuelleAuskunftAntwort;
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetIndividuelleAuskunft
    {
        public string Softwarename { get; set; }
        public string Softwarepasswort { get; set; }
        public string Schnittstellenversion { get; set; }
        public int UnternehmensID { get; set; }
        public string Kundennummer { get; set; }
        public string Benutzername { get; set; }
        public string Passwort { get; set; }
        public string Prozesscode { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetIndividuelleAuskunftResponse
    {
        [XmlElement("Prozessliste")]
        public Prozess[] Prozessliste { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Prozess
    {
        public string Prozesscode { get; set; }
        public string Version { get; set; }
        public string URL { get; set; }
        public Authentifizierungsmethode Authentifizierungsmethode { get; set; }
    }

    public class AnwenderIndividuelleAuskuenfteBeanClient : ClientBase<AnwenderIndividuelleAuskuenfteBean>, AnwenderIndividuelleAuskuenfteBean
    {
        public AnwenderIndividuelleAuskuenfteBeanClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        GetIndividuelleAuskunftResponse1 AnwenderIndividuelleAuskuenfteBean.GetIndividuelleAuskunft(GetIndividuelleAuskunftRequest request)
        {
            return Channel.GetIndividuelleAuskunft(request);
        }

        System.Threading.Tasks.Task<GetIndividuelleAuskunftResponse1> AnwenderIndividuelleAuskuenfteBean.GetIndividuelleAuskunftAsync(GetIndividuelleAuskunftRequest request)
        {
            return Channel.GetIndividuelleAuskunftAsync(request);
        }

        public GetIndividuelleAuskunftResponse GetIndividuelleAuskunft(GetIndividuelleAuskunft request)
        {
            return ((AnwenderIndividuelleAuskuenfteBean)this).GetIndividuelleAuskunft(new GetIndividuelleAuskunftRequest { GetIndividuelleAuskunft = request }).GetIndividuelleAuskunftAntwort;
        }
    }
}
