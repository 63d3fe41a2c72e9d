/*
 * Holds the data of one basket position: article number, unit, quantity, descriptions, prices,
 * reference numbers and message texts. IDSOrder creates items from DataTable rows or, through
 * GetFromXmlNode, from OrderItem elements of a parsed document. When it builds a request, it
 * writes back the article number, quantity, unit and references. Numeric fields start at 0 and
 * strings start empty, except ItemChara, which starts as "normal".
 */
using System;
using System.Xml;

namespace ZallaFen.IDSConnect
{
    public class IDSOrderItem
    {
        //Felder definieren
        private Double dblQuantity = 0;
        /// <summary>
        /// Prices and amounts start at 0, and GetFromXmlNode resets any parsed value that comes
        /// back as NaN or infinity to 0.
        /// </summary>
        private Double dblOfferPrice = 0;
        private Double dblNetPrice = 0;
        private Double dblPriceBasis = 0;
        private Double dblVAT = 0;
        /// <summary>
        /// Backs Zuschlag; IDSOrder fills it from the SurchargePercent column, and GetFromXmlNode
        /// from a Zuschlag element.
        /// </summary>
        private Double dblAdditionalCosts = 0;
        /// <summary>
        /// IDSOrder writes the four reference fields only together under RefItems, and only when
        /// the customer or supplier reference is non-empty.
        /// </summary>
        private String sRefItemsCustomer = "";
        private String sRefItemsCustomerSub = "";
        private String sRefItemsSupplier = "";
        private String sRefItemsSupplierSub = "";
        private String sEAN = "";
        private String sArtNo = "";
        private String sMeasure = "";
        private String sDescriptionLine1 = "";
        private String sDescriptionDetails = "";
        private String sHinweis = "";
        private String sFehlertext = "";
        /// <summary>
        /// Stays "normal" when a parsed position has no ItemChara child.
        /// </summary>
        private String sItemChara = "normal";

        //besondere Einstellungen
        /// <summary>
        /// Angebotspreis der Position
        /// </summary>
        public Double OfferPrice
        {
            get { return dblOfferPrice; }
            set { dblOfferPrice = value; }
        }

        /// <summary>
        /// Nettopreis der Position
        /// </summary> 
        public Double NetPrice
        {
            // VerifyOrder treats a position as empty when this and Quantity are both 0. Items from
            // the basic table load never set it, so they count as empty whenever their quantity is
            // 0.
            get { return dblNetPrice; }
            set { dblNetPrice = value; }
        }

        /// <summary>
        /// Preisbasis der Position
        /// </summary>
        public Double PriceBasis
        {
            get { return dblPriceBasis; }
            set { dblPriceBasis = value; }
        }

        /// <summary>
        /// Mehrwertsteuer der Position
        /// </summary>
        public Double VAT
        {
            get { return dblVAT; }
            set { dblVAT = value; }
        }

        /// <summary>
        /// Zuschlag der Position
        /// </summary>
        public Double Zuschlag
        {
            get { return dblAdditionalCosts; }
            set { dblAdditionalCosts = value; }
        }

        /// <summary>
        /// Referenzierte Position beim Kunden
        /// </summary>
        public String ReferencedItemsCustomer
        {
            get { return sRefItemsCustomer; }
            set { sRefItemsCustomer = value; }
        }

        /// <summary>
        /// Referneziierter Unterschritt beim Kunden
        /// </summary>
        public String ReferencedItemsCustomerSub
        {
            get { return sRefItemsCustomerSub; }
            set { sRefItemsCustomerSub = value; }
        }

        /// <summary>
        /// Referenzierte Position beim Lieferanten
        /// </summary>
        public String ReferencedItemsSupplier
        {
            get { return sRefItemsSupplier; }
            set { sRefItemsSupplier = value; }
        }

        /// <summary>
        /// Referenzierter Unterschritt beim Lieferanten
        /// </summary>
        public String ReferencedItemsSupplierSub
        {
            get { return sRefItemsSupplierSub; }
            set { sRefItemsSupplierSub = value; }
        }

        /// <summary>
        /// Mengeneinheit
        /// </summary>
        public String Einheit
        {
            // Written as the QU element and read back from it; from a table it comes from the
            // Measure column.
            get { return sMeasure; }
            set { sMeasure = value; }
        }

        /// <summary>
        /// Positionskennzeichnung normal, selbstgesetzt, Summenergänzung
        /// </summary>
        public String ItemChara
        {
            get { return sItemChara; }
            set { sItemChara = value; }
        }

        /// <summary>
        /// Kurztext (gesammelt).
        /// </summary>
        public String DescriptionLine1
        {
            // Filled from the Kurztext element when parsing, and from the DescriptionLine1 column
            // when loading a table.
            get { return sDescriptionLine1; }
            set { sDescriptionLine1 = value; }
        }

        /// <summary>
        /// Langtext
        /// </summary>
        public String DescriptionDetails
        {
            get { return sDescriptionDetails; }
            set { sDescriptionDetails = value; }
        }

        public String Hinweis
        {
            // Filled only from the Hinweis element of a parsed position; IDSOrder does not write
            // it out, and Fehlertext is handled the same way.
            get { return sHinweis; }
            set { sHinweis = value; }
        }

        public String Fehlertext
        {
            get { return sFehlertext; }
            set { sFehlertext = value; }
        }

        /// <summary>
        /// EAN Nr.
        /// </summary>
        public String EAN
        {
            get { return sEAN; }
            set { sEAN = value; }
        }

        /// <summary>
        /// Artikelnummer
        /// </summary>
        public String ArticleNumber
        {
            get { return sArtNo; }
            set { sArtNo = value; }
        }

        /// <summary>
        /// Bestellmenge
        /// </summary>
        public Double Quantity
        {
            // Parsed from the Qty element or converted from the Quantity column, and written back
            // as text when a request is built.
            get { return dblQuantity; }
            set { dblQuantity = value; }
        }

        public IDSOrderItem()
        {
        }

        public override string ToString()
        {
            // Joins labelled values in a fixed sequence separated by "|", of the form
            // Artikelnummer=...|Kurztext1=...|Menge=...|Angebotspreis=...|Nettopreis=...;
            // DataHandler.CString decides the number format.
            return "Artikelnummer=" + DataHandler.CString(this.ArticleNumber) +
                "|Kurztext1=" + DataHandler.CString(this.DescriptionLine1) +
                "|Menge=" + DataHandler.CString(this.Quantity) +
                "|Angebotspreis=" + DataHandler.CString(this.OfferPrice) +
                "|Nettopreis=" + DataHandler.CString(this.NetPrice);
        }

        public static IDSOrderItem GetFromXmlNode(System.Xml.XmlNode node)
        {
            IDSOrderItem returnValue = null;
            // A null node gives null rather than an empty item.
            if (node != null)
            {
                returnValue = new IDSOrderItem();
                // Each direct child is matched by name. Unknown names are skipped, and a repeated
                // element overwrites the earlier value, so the last one wins.
                for (Int32 i = 0; i < node.ChildNodes.Count; i++)
                {
                    switch (node.ChildNodes[i].Name)
                    {
                        case "ItemChara":
                            returnValue.ItemChara = node.ChildNodes[i].InnerText;
                            break;
                        case "EAN":
                            returnValue.EAN = node.ChildNodes[i].InnerText;
                            break;
                        case "ArtNo":
                            returnValue.ArticleNumber = node.ChildNodes[i].InnerText;
                            break;
                        case "Kurztext":
                            returnValue.DescriptionLine1 = node.ChildNodes[i].InnerText;
                            break;
                        case "Langtext":
                            returnValue.DescriptionDetails = node.ChildNodes[i].InnerText;
                            break;
                        case "Hinweis":
                            returnValue.Hinweis = node.ChildNodes[i].InnerText;
                            break;
                        case "Fehlertext":
                            returnValue.Fehlertext = node.ChildNodes[i].InnerText;
                            break;
                        case "QU":
                            returnValue.Einheit = node.ChildNodes[i].InnerText;
                            break;
                        case "Qty":
                            // DataHandler.CDouble does the conversion. If it yields NaN or an
                            // infinity, Quantity is set back to 0; the same guard follows every
                            // numeric field below.
                            returnValue.Quantity = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.Quantity) || Double.IsInfinity(returnValue.Quantity))
                                returnValue.Quantity = 0;
                            break;
                        case "OfferPrice":
                            returnValue.OfferPrice = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.OfferPrice) || Double.IsInfinity(returnValue.OfferPrice))
                                returnValue.OfferPrice = 0;
                            break;
                        case "PriceBasis":
                            // PriceBasis is read here, but IDSOrder writes no PriceBasis element.
                            returnValue.PriceBasis = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.PriceBasis) || Double.IsInfinity(returnValue.PriceBasis))
                                returnValue.PriceBasis = 0;
                            break;
                        case "NetPrice":
                            returnValue.NetPrice = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.NetPrice) || Double.IsInfinity(returnValue.NetPrice))
                                returnValue.NetPrice = 0;
                            break;
                        case "VAT":
                            returnValue.VAT = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.VAT) || Double.IsInfinity(returnValue.VAT))
                                returnValue.VAT = 0;
                            break;
                        case "RefItems":
                            // RefItems may carry up to four named children, and each one present
                            // sets its reference. Absent ones keep their current value, which is
                            // empty unless set before.
                            for (Int32 j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                            {
                                switch (node.ChildNodes[i].ChildNodes[j].Name)
                                {
                                    case "Customer":
                                        returnValue.ReferencedItemsCustomer = node.ChildNodes[i].ChildNodes[j].InnerText;
                                        break;
                                    case "CustomerSubNo":
                                        returnValue.ReferencedItemsCustomerSub = node.ChildNodes[i].ChildNodes[j].InnerText;
                                        break;
                                    case "Supplier":
                                        returnValue.ReferencedItemsSupplier = node.ChildNodes[i].ChildNodes[j].InnerText;
                                        break;
                                    case "SupplierSubNo":
                                        returnValue.ReferencedItemsSupplierSub = node.ChildNodes[i].ChildNodes[j].InnerText;
                                        break;
                                }
                            }
                            break;
                        case "Zuschlag":
                            returnValue.Zuschlag = DataHandler.CDouble(node.ChildNodes[i].InnerText);
                            if (Double.IsNaN(returnValue.Zuschlag) || Double.IsInfinity(returnValue.Zuschlag))
                                returnValue.Zuschlag = 0;
                            break;
                    }
                }
            }
            return returnValue;
        }
    }
}
