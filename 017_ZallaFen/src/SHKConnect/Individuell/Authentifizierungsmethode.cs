namespace ZallaFen.SHKConnect.Individuell {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.shk-connect.de")]
    public enum Authentifizierungsmethode {
        
        URL,
        
        HTTPAUTH,
        
        KEINE,

        COOKIE,
    }
}
