namespace ZallaFen.SHKConnect.Allgemein
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped = false)]
    public class GetAllgemeineAuskunftRequest
    {
        [MessageBodyMember(Namespace = "http://service.shk-connect.de", Order = 0)]
        public GetAllgemeineAuskunft GetAllgemeineAuskunft;
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetAllgemeineAuskunft
    {
        public string Softwarename { get; set; }
        public string Softwarepasswort { get; set; }
        public string Schnittstellenversion { get; set; }
        public Umkreis Umkreis { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Umkreis
    {
        public string Postleitzahl { get; set; }
        public string Entfernung { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class GetAllgemeineAuskunftResponse
    {
        [XmlElement("Unternehmen")]
        public Unternehmen[] Unternehmen { get; set; }
    }

    [XmlType(Namespace = "http://service.shk-connect.de")]
    public class Unternehmen
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Strasse { get; set; }
        public string PLZ { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public bool Kundennummer_erforderlich { get; set; }
        [XmlIgnore]
        public bool Kundennummer_erforderlichSpecified { get; set; }
        public bool Benutzername_erforderlich { get; set; }
        [XmlIgnore]
        public bool Benutzername_erforderlichSpecified { get; set; }
        public bool Passwort_erforderlich { get; set; }
        [XmlIgnore]
        public bool Passwort_erforderlichSpecified { get; set; }
    }
}
