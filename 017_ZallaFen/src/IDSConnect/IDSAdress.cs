/*
 * Holds one party address (four name lines, street, post code, city, country, ILN, contact, phone,
 * fax, email and an ID number) whose fields all start as empty strings. Values arrive three ways:
 * the constructors, which split an overlong name across two name lines; the property setters,
 * which pass every value through StringUtilities.Truncate with a per-field limit; and
 * GetFromXmlNode, which walks an XML element and assigns matching child elements through those
 * setters. The limits are 40 characters for names, street, city, country, contact and ID number,
 * 20 for post code, phone, fax and ILN, and 256 for email.
 */
using System;
using System.Xml;

namespace ZallaFen.IDSConnect
{
    /// <summary>
    /// Generic Adress Object Delivery and Invoice-Adresses will be extended by that class
    /// </summary>
    public class IDSAdress
    {

        #region Variablen

        /// <summary>
        /// Every field starts as an empty string, so a new object, or one filled from sparse XML,
        /// returns "" for anything never assigned.
        /// </summary>
        private string sName1 = "";
        private string sName2 = "";
        private string sName3 = "";
        private string sName4 = "";
        private string sStreet = "";
        private string sPCode = "";
        private string sCity = "";
        private string sCountry = "";
        private string sILN = "";
        private string sContact = "";
        private string sPhone = "";
        private string sFax = "";
        private string sEmail = "";
        /// <summary>
        /// Backing field for the IDNo property.
        /// </summary>
        private string sNumber = "";  

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Default constructor, initializes a new IDS-Adress
        /// </summary>
        public IDSAdress()
        {
        }

        /// <summary>
        /// Initializes a IDS-Adress and sets basic informations
        /// </summary>
        /// <param name="Name">Customer name</param>
        /// <param name="Street">Street</param>
        /// <param name="Zip">Zip Code</param>
        /// <param name="City">City</param>
        /// <param name="Country">Country</param>
        public IDSAdress(string Name, string Street, string Zip, string City, string Country)
        {
            // Street, post code, city and country go through the property setters and are cut to
            // their limits, while the name goes to PartName, which writes the name fields
            // directly; a null name throws a NullReferenceException there on Length.
            this.Street = Street ;
            this.PostCode = Zip;
            this.City = City ;
            this.Country = Country;
            this.PartName(Name);
        }

        /// <summary>
        /// Splits the first name over Name1/Name2 and the second over Name3/Name4; every other
        /// field stays empty, and a null argument throws on Length.
        /// </summary>
        public IDSAdress(string Name, string Name2)
        {
            this.PartName(Name);
            this.PartName2(Name2);
        }

        /// <summary>
        /// Splits a name at fixed 40-character positions, possibly mid-word. Up to 40 characters
        /// fill Name1 alone, 41 to 80 put the tail into Name2, and beyond 80 Name2 takes only
        /// characters 40 to 79 and the rest is lost. Example: a 95-character name gives Name1 =
        /// characters 0-39, Name2 = 40-79, and 15 characters are dropped. Name2 is not reset for
        /// short names, which leaves it empty only because this runs on a new object.
        /// </summary>
        private void PartName(string Name)
        {
            if (Name.Length <= 40)
            {
                this.sName1 = Name;
            }
            else {
                this.sName1 = Name.Substring(0, 40);
                // Substring throws if the requested length runs past the end, so the 41-80 case
                // takes the exact remainder rather than a fixed 40.
                if (Name.Length <= 80)
                {
                    this.sName2 = Name.Substring(40, Name.Length - 40);
                }
                else
                {
                    this.sName2 = Name.Substring(40, 40);
                }
            }            
        }

        /// <summary>
        /// Same split as PartName, applied to the second name and writing Name3 and Name4 instead
        /// of Name1 and Name2.
        /// </summary>
        private void PartName2(string Name)
        {
            if (Name.Length <= 40)
            {
                this.sName3 = Name;
            }
            else
            {
                this.sName3 = Name.Substring(0, 40);
                if (Name.Length <= 80)
                {
                    this.sName4 = Name.Substring(40, Name.Length - 40);
                }
                else
                {
                    this.sName4 = Name.Substring(40, 40);
                }
            }
        }

        #endregion

        /// <summary>
        /// fills a IDS-Adress without knowing its a deliveryadress or a invoiceadress
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static IDSAdress GetFromXmlNode(XmlNode node)
        {
            // Returns null for a null node; otherwise the result is never null, even when no child
            // element matches.
            IDSAdress clsAdress = null;
            if (node != null)
            {
                clsAdress = new IDSAdress();
                // Only two levels are read: a direct child named IDNo gives the ID number, and the
                // children of every direct child that has children are matched by name against the
                // address fields. The grouping element's own name is not checked, so fields from
                // several groups merge, and a later element with the same name overwrites an
                // earlier one.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].Name == "IDNo")
                        clsAdress.IDNo = node.ChildNodes[i].InnerText;

                    // An IDNo element also has a child (its text node), but that node is named
                    // "#text", matches no case and adds nothing.
                    if (node.ChildNodes[i].HasChildNodes)
                    {
                        for (int n = 0; n < node.ChildNodes[i].ChildNodes.Count; n++)
                        {
                            switch (node.ChildNodes[i].ChildNodes[n].Name)
                            {
                                // Names read here go through the 40-character setters and are cut,
                                // not split over the next name line as the constructors do;
                                // element names not listed fall through the switch and are
                                // ignored.
                                case "Name1":
                                    clsAdress.Name1 = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Name2":
                                    clsAdress.Name2 = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Name3":
                                    clsAdress.Name3 = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Name4":
                                    clsAdress.Name4 = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Street":
                                    clsAdress.Street = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "PCode":
                                    clsAdress.PostCode = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "City":
                                    clsAdress.City = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Country":
                                    clsAdress.Country = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "ILN":
                                    clsAdress.ILN = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Contact":
                                    clsAdress.Contact = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Phone":
                                    clsAdress.Phone = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Fax":
                                    clsAdress.Fax = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                                case "Email":
                                    clsAdress.Email = node.ChildNodes[i].ChildNodes[n].InnerText;
                                    break;
                            }
                        }
                    }
                }
            }
            return clsAdress;
        }

        /// <summary>
        /// Name1 from node: Name1 (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string Name1
        {
            get { return this.sName1; }
            // PartName writes sName1 without using this setter; its Substring bounds keep the same
            // 40-character limit.
            set {this.sName1 =  StringUtilities.Truncate(value, 40);}
        }

        /// <summary>
        /// Name2 from node: Name2 (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string Name2
        {
            get { return this.sName2; }
            set { this.sName2 = StringUtilities.Truncate(value, 40); }
        }

        public string Name3
        {
            get { return this.sName3; }
            set { this.sName3 = StringUtilities.Truncate(value, 40); }
        }
        public string Name4
        {
            get { return this.sName4; }
            set { this.sName4 = StringUtilities.Truncate(value, 40); }
        }

        public string IDNo
        {
            get { return this.sNumber; }
            // IDNo is stored in sNumber and GetFromXmlNode fills it only from a direct child of
            // the given node, not from inside an address group.
            set { this.sNumber = StringUtilities.Truncate(value, 40); }
        }

        /// <summary>
        /// Street from node: Street (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string Street
        {
            get { return this.sStreet; }
            set { this.sStreet = StringUtilities.Truncate(value, 40); }
        }

        /// <summary>
        /// City from node: City (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string City
        {
            get { return this.sCity; }
            set { this.sCity = StringUtilities.Truncate(value, 40); }
        }

        /// <summary>
        /// Post code from node: PCode (InvoiceAddressedParty, DeliveryAddressedParty) max. 20 chars
        /// </summary>
        public string PostCode
        {
            get { return this.sPCode; }
            // Post code shares the shorter 20-character limit with phone, fax and ILN, half that
            // of the name and street fields.
            set { this.sPCode = StringUtilities.Truncate(value, 20); }
        }

        /// <summary>
        /// Country from node: Country (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string Country
        {
            get { return this.sCountry; }
            set { this.sCountry = StringUtilities.Truncate(value, 40); }
        }

        /// <summary>
        /// Phonenumber from node: Phone (InvoiceAddressedParty, DeliveryAddressedParty) max. 20 chars
        /// </summary>
        public string Phone
        {
            get { return this.sPhone; }
            set { this.sPhone = StringUtilities.Truncate(value, 20); }
        }

        /// <summary>
        /// Faxnumber from node: Fax (InvoiceAddressedParty, DeliveryAddressedParty) max. 20 chars
        /// </summary>
        public string Fax
        {
            get { return this.sFax; }
            set { this.sFax = StringUtilities.Truncate(value, 20); }
        }

        /// <summary>
        /// email from node: Email (InvoiceAddressedParty, DeliveryAddressedParty) max. 256 chars
        /// </summary>
        public string Email
        {
            get { return this.sEmail; }
            set { this.sEmail = StringUtilities.Truncate(value, 256); }
        }

        /// <summary>
        /// contactperson from node: Contact (InvoiceAddressedParty, DeliveryAddressedParty) max. 40 chars
        /// </summary>
        public string Contact
        {
            get { return this.sContact; }
            set { this.sContact = StringUtilities.Truncate(value, 40); }
        }


        /// <summary>
        /// iln from node: ILN (InvoiceAddressedParty, DeliveryAddressedParty) max. 20 chars
        /// </summary>
        public string ILN
        {
            get { return this.sILN; }
            set { this.sILN = StringUtilities.Truncate(value, 20); }
        }
        
    }
}
