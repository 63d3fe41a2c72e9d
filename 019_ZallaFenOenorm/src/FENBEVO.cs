using System.Xml;

namespace ZallaFen.XML
{
    /// <summary>
    /// XML document wrapper the ONORM reader opens its files with: the project's SDXML under the name the reader uses.
    /// </summary>
    public class FENBEVO : SDXML
    {
        public FENBEVO(string sPath) : base(sPath)
        {
        }

        public FENBEVO(XmlDocument doc) : base(doc)
        {
        }
    }
}
