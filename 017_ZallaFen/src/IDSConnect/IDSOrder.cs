/*
 * Builds and reads shopping-basket orders as XML documents whose root Warenkorb element sits in a
 * fixed namespace. An order is filled in one of three ways: from a DataTable through the
 * constructors, from a web response through FillFromResponse, or from a loaded XmlDocument through
 * FillFromXmlDocument. The last two hand the document to ProcessXmlDocument, which turns it into
 * header properties, addresses and IDSOrderItem positions. In the other direction,
 * GetRequestDocument writes the header, order info, addresses and items into a new document.
 * OrderAsXml builds that document on first access for the send action and keeps it in sXMLDoc.
 * Both directions share sXMLDoc, so a held document stops FillFromResponse from parsing.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

namespace ZallaFen.IDSConnect
{
    /// <summary>
    /// Klasse standardisiert die Warenkorbinformationen nach IDS-connect
    /// </summary>
    public class IDSOrder
    {
        /// <summary>
        /// Zero means no delivery week or year was given. GetRequestDocument writes week and year
        /// only when the week is above zero and no delivery date is set.
        /// </summary>
        private int iDeliveryYear = 0;
        private int iDeliveryWeek = 0;
        /// <summary>
        /// Set to true only by a FillFromResponse call whose XML both loaded and parsed, and
        /// nothing in this class resets it.
        /// </summary>
        private bool bValidOrder = false;

        private IDSAdress clsSupplier = null;
        private IDSAdress clsCustomer = null;
        private IDSAdress clsDeliveryPlace = null;

        #region private XML-Klassen
        /// <summary>
        /// Holds either the parsed response or the generated request. While it is not null,
        /// FillFromResponse does not parse, and OrderAsXml returns it unchanged.
        /// </summary>
        private XmlDocument sXMLDoc = null;
        #endregion

        /// <summary>
        /// Source rows for the DataTable constructors; when it is null, no positions are read.
        /// </summary>
        private DataTable mdtRecords;

        #region private Nodenamen
        /// <summary>
        /// XML requires xmlns declaration attributes to be in this namespace; it is used to declare
        /// the xsi prefix on the root element.
        /// </summary>
        private string sStandardNameSpaceW3 = "http://www.w3.org/2000/xmlns/";
        /// <summary>
        /// Namespace bound to the xsi prefix, under which the schemaLocation attribute is created.
        /// </summary>
        private string sxsiNameSpace = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Every element written by this class is created in this namespace, and the same value
        /// forms the first half of the schemaLocation attribute.
        /// </summary>
        private string sStandardNameSpace = "http://www.itek.de/Shop-Anbindung/Warenkorb/";
        #endregion

        /// <summary>
        /// Wertezugriff auf die Felderwerte
        /// </summary>
        #region Felderwerte

        private string sVersion = "1.3";
        private string sInquiryNumber = "";
        private string sOfferNumber = "";
        private string sPartNumber = "";
        private string sOrderConfirmationNumber = "";
        private string sCurrency = "EUR";
        private string sModeOfShipment = "Lieferung";
        private string sZusatztext = "";
        private string sKommission = "";
        /// <summary>
        /// DateTime.MinValue marks that no delivery date is set, which lets GetRequestDocument fall
        /// back to week and year.
        /// </summary>
        private DateTime dDeliveryDate = DateTime.MinValue;

        /// <summary>
        /// Picks the schema file name, and decides whether OrderAsXml generates a document; only
        /// Warenkorb_Senden triggers generation.
        /// </summary>
        private IDSAction eActionType = IDSAction.Warenkorb_empfangen;

        /// <summary>
        /// Returned by reference through Positions, so callers change this list directly. The table
        /// constructors and ProcessXmlDocument append to it.
        /// </summary>
        private List<IDSOrderItem> lstItems = new List<IDSOrderItem>();

        public IDSOrder(IDSAction actionType, string version)
        {
            eActionType = actionType;
            sVersion = version;
        }

        public IDSOrder(IDSAction actionType)
        {
            eActionType = actionType;
        }

        /// <summary>
        /// Reads positions right away using only the basic columns, so EAN, surcharge, VAT and net
        /// price keep their defaults.
        /// </summary>
        public IDSOrder(IDSAction actionType, DataTable dtRecords)
        {
            eActionType = actionType;
            mdtRecords = dtRecords;
            FillOrderItemsFromTable();
        }

        public IDSOrder(IDSAction actionType, string version, DataTable dtRecords)
        {
            eActionType = actionType;
            sVersion = version;
            mdtRecords = dtRecords;
            FillOrderItemsFromTable();
        }

        public IDSAdress Supplier
        {
            get { return clsSupplier; }
            set { clsSupplier = value; }
        }

        public IDSAdress Customer
        {
            get { return clsCustomer; }
            set { clsCustomer = value; }
        }

        public IDSAdress DeliveryPlace
        {
            get { return clsDeliveryPlace; }
            set { clsDeliveryPlace = value; }
        }

        public Boolean IsOrderValid
        {
            get { return bValidOrder; }
        }

        public List<IDSOrderItem> Positions
        {
            get { return lstItems; }
        }

        public XmlDocument OrderAsXml
        {
            get
            {
                // A held document is returned as is, whether it was generated, assigned or parsed.
                // Property changes made after the first build therefore do not appear in it. For
                // any action other than Warenkorb_Senden, with nothing held, the result is null.
                if (sXMLDoc == null)
                {
                    //Falls das Dokument nicht schon mit Daten gefüllt ist, erstellen
                    if (eActionType == IDSAction.Warenkorb_Senden)
                        sXMLDoc = GetRequestDocument();
                }
                return sXMLDoc;
            }
            set { sXMLDoc = value; }
        }

        public DateTime DeliveryDate
        {
            get { return dDeliveryDate; }
            set { dDeliveryDate = value; }
        }

        public int DeliveryYear
        {
            get { return iDeliveryYear; }
            set { iDeliveryYear = value; }
        }

        public int DeliveryWeek
        {
            get { return iDeliveryWeek; }
            set { 
                // Clamps to 1..53: 0 or -4 becomes 1, 60 becomes 53, and 12 stays 12. The field
                // can therefore be 0 only while this setter has never run.
                if (value <= 0)
                    iDeliveryWeek = 1;
                else if (value > 53)
                    iDeliveryWeek = 53;
                else
                    iDeliveryWeek = value;
            }
        }

        public string Currency
        {
            get { return sCurrency; }
            set { sCurrency = value; }
        }

        public string ModeOfShipment
        {
            get { return sModeOfShipment; }
            set { sModeOfShipment = value; }
        }

        public string ZusatzText
        {
            get { return sZusatztext; }
            set { sZusatztext = value; }
        }

        public string Kommission
        {
            get { return sKommission; }
            set { sKommission = value; }
        }

        public string InquiryNumber
        {
            get { return sInquiryNumber; }
            set { sInquiryNumber = value; }
        }

        public string OfferNumber
        {
            get { return sOfferNumber; }
            set { sOfferNumber = value; }
        }

        public string PartNumber
        {
            get { return sPartNumber; }
            set { sPartNumber = value; }
        }

        public string OrderConfirmationNumber
        {
            get { return sOrderConfirmationNumber; }
            set { sOrderConfirmationNumber = value; }
        }

        #endregion

        /// <summary>
        /// Erzeugt das XmlDocument des IDSOrders
        /// </summary>
        /// <returns></returns>
        internal XmlDocument GetRequestDocument()
        {
            XmlDocument newXmlDoc = new XmlDocument();

            // schemaLocation expects a namespace and a schema file separated by a space, so the
            // result is the namespace, a space and then the .xsd name chosen below.
            String sSchemaFile = sStandardNameSpace + " ";

            // Any action other than Warenkorb_Senden gets the receive schema.
            if (eActionType == IDSAction.Warenkorb_Senden)
            {
                sSchemaFile += "warenkorb_senden.xsd";
            }
            else
            {
                sSchemaFile += "warenkorb_empfangen.xsd";
            }

            XmlDeclaration newXmlDeclaration = newXmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            newXmlDoc.AppendChild(newXmlDeclaration);

            XmlElement warenkorbElement = newXmlDoc.CreateElement("Warenkorb", sStandardNameSpace);
            newXmlDoc.AppendChild(warenkorbElement);

            //***********************************************************************************

            XmlAttribute attri = newXmlDoc.CreateAttribute("xmlns", "xsi", sStandardNameSpaceW3);
            // Declaring the xsi prefix on the root lets the schemaLocation attribute below
            // serialize under that prefix.
            attri.Value = sxsiNameSpace;
            warenkorbElement.Attributes.Append(attri);

            attri = newXmlDoc.CreateAttribute("xsi", "schemaLocation", sxsiNameSpace);
            attri.Value = sSchemaFile;

            warenkorbElement.Attributes.Append(attri);

            //***********************************************************************************

            XmlElement warenkorbInfoElement = newXmlDoc.CreateElement("WarenkorbInfo", sStandardNameSpace);
            warenkorbElement.AppendChild(warenkorbInfoElement);

            XmlElement dateElement = newXmlDoc.CreateElement("Date", sStandardNameSpace);
            // Date and time are taken when the document is built, not stored on the order, so two
            // builds can carry different header values.
            dateElement.InnerText = IDSMethods.GetDate(DateTime.Today);
            warenkorbInfoElement.AppendChild(dateElement);

            dateElement = newXmlDoc.CreateElement("Time", sStandardNameSpace);
            dateElement.InnerText = IDSMethods.GetTime(DateTime.Now);
            warenkorbInfoElement.AppendChild(dateElement);

            dateElement = newXmlDoc.CreateElement("Version", sStandardNameSpace);
            dateElement.InnerText = sVersion;
            warenkorbInfoElement.AppendChild(dateElement);

            //***********************************************************************************

            XmlElement orderElement = newXmlDoc.CreateElement("Order", sStandardNameSpace);
            warenkorbElement.AppendChild(orderElement);

            XmlElement orderInfoElement = newXmlDoc.CreateElement("OrderInfo", sStandardNameSpace);
            orderElement.AppendChild(orderInfoElement);

            XmlElement infoWertElement = newXmlDoc.CreateElement("InquiryNo", sStandardNameSpace);
            infoWertElement.InnerText = InquiryNumber;
            orderInfoElement.AppendChild(infoWertElement);
            
            infoWertElement = newXmlDoc.CreateElement("OfferNo", sStandardNameSpace);
            infoWertElement.InnerText = OfferNumber;
            orderInfoElement.AppendChild(infoWertElement);
            
            infoWertElement = newXmlDoc.CreateElement("PartNo", sStandardNameSpace);
            infoWertElement.InnerText = PartNumber;
            orderInfoElement.AppendChild(infoWertElement);

            infoWertElement = newXmlDoc.CreateElement("ModeOfShipment", sStandardNameSpace);
            infoWertElement.InnerText = ModeOfShipment;
            orderInfoElement.AppendChild(infoWertElement);

            infoWertElement = newXmlDoc.CreateElement("Cur", sStandardNameSpace);
            infoWertElement.InnerText = Currency;
            orderInfoElement.AppendChild(infoWertElement);

            // The delivery date wins: when it is set, week and year are not written even if
            // present. Example: with no date and DeliveryWeek 12, DeliveryWeek 12 is written,
            // along with DeliveryYear as stored, which is 0 if it was never set.
            if (dDeliveryDate != DateTime.MinValue)
            {
                infoWertElement = newXmlDoc.CreateElement("DeliveryDate", sStandardNameSpace);
                infoWertElement.InnerText = IDSMethods.GetDate(DeliveryDate);
                orderInfoElement.AppendChild(infoWertElement);
            }
            else if (iDeliveryWeek > 0)
            {
                infoWertElement = newXmlDoc.CreateElement("DeliveryWeek", sStandardNameSpace);
                infoWertElement.InnerText = DeliveryWeek.ToString();
                orderInfoElement.AppendChild(infoWertElement);

                infoWertElement = newXmlDoc.CreateElement("DeliveryYear", sStandardNameSpace);
                infoWertElement.InnerText = DeliveryYear.ToString();
                orderInfoElement.AppendChild(infoWertElement);
            }

            //********************
            //Suppliers
            if (Supplier != null)
            {
                // Address blocks go under Order in the fixed sequence supplier, customer, delivery
                // place. Each is written only when set, and all come before the items.
                AddAdresssInfo(newXmlDoc, orderElement, Supplier, "SupplierInfo");
            }
            //Customer Information
            if (Customer != null)
            {
                AddAdresssInfo(newXmlDoc, orderElement, Customer, "CustomerInfo");
            }
            //DeliveryPlace
            if (DeliveryPlace != null)
            {
                AddAdresssInfo(newXmlDoc, orderElement, DeliveryPlace, "DeliveryPlaceInfo");
            }
            //********************
            //Items
            for (int i = 0; i < lstItems.Count; i++)
            {
                // Items follow the addresses in list order, one OrderItem element each.
                AddOrderItem(newXmlDoc, orderElement, lstItems[i]);
            }

            return newXmlDoc;
        }

        /// <summary>
        /// Fügt die Adressinformationen zusätzlich zum XMLDokument hinzu
        /// </summary>
        /// <param name="xmlDoc">Aktuelles XmlDocument</param>
        /// <param name="mainNode">Hauptknoten</param>
        /// <param name="adress">IDSAdress.</param>
        /// <param name="adressType">Name des Adressknotens (SupplierInfo, CustomerInfo, DeliveryPlaceInfo).</param>
        private void AddAdresssInfo(XmlDocument xmlDoc, XmlElement mainNode, IDSAdress adress, String adressType)
        {
            // Only IdNo and an Address element holding Name1 and Name2 are written; the element
            // name passed in decides which block this becomes.
            XmlElement supplierInfoElement = xmlDoc.CreateElement(adressType, sStandardNameSpace);
            mainNode.AppendChild(supplierInfoElement);

            XmlElement supplierNumberElement = xmlDoc.CreateElement("IdNo", sStandardNameSpace);
            supplierNumberElement.InnerText = adress.IDNo;
            supplierInfoElement.AppendChild(supplierNumberElement);

            supplierNumberElement = xmlDoc.CreateElement("Address", sStandardNameSpace);
            supplierInfoElement.AppendChild(supplierNumberElement);

            XmlElement supplierNumberSubElement = xmlDoc.CreateElement("Name1", sStandardNameSpace);
            supplierNumberSubElement.InnerText = adress.Name1;
            supplierNumberElement.AppendChild(supplierNumberSubElement);

            supplierNumberSubElement = xmlDoc.CreateElement("Name2", sStandardNameSpace);
            supplierNumberSubElement.InnerText = adress.Name2;
            supplierNumberElement.AppendChild(supplierNumberSubElement);
        }

        /// <summary>
        /// Fügt die Position zusätzlich zum XMLDokument hinzu
        /// </summary>
        /// <param name="xmlDoc">Aktuelles XmlDocument</param>
        /// <param name="mainNode">Hauptknoten</param>
        /// <param name="item">IDSOrderItem.</param>
        private void AddOrderItem(XmlDocument xmlDoc, XmlElement mainNode, IDSOrderItem item)
        {
            //***** OrderItem
            XmlElement orderItemElement = xmlDoc.CreateElement("OrderItem", sStandardNameSpace);
            mainNode.AppendChild(orderItemElement);

            // ArtNo die Artikelnummer
            XmlElement elArtNo = xmlDoc.CreateElement("ArtNo", sStandardNameSpace);
            elArtNo.InnerText = item.ArticleNumber;
            orderItemElement.AppendChild(elArtNo);

            // Qty Menge bestellte Menge des Artikels
            XmlElement elQty = xmlDoc.CreateElement("Qty", sStandardNameSpace);
            // ToString uses the current culture, so a quantity of 2.5 is written as "2,5" under a
            // German culture.
            elQty.InnerText = item.Quantity.ToString();
            orderItemElement.AppendChild(elQty);

            // Einheit
            XmlElement elEinheit = xmlDoc.CreateElement("QU", sStandardNameSpace);
            elEinheit.InnerText = item.Einheit;
            orderItemElement.AppendChild(elEinheit);
            
            // RefItems appears only when a customer or supplier reference is non-empty; sub
            // numbers alone do not trigger it. Once it appears, all four children are written,
            // empty ones included.
            if (!String.IsNullOrEmpty(item.ReferencedItemsCustomer) || !String.IsNullOrEmpty(item.ReferencedItemsSupplier))
            {
                // RefItems Referenzen auf Positionen.
                XmlElement elRefItemsqty = xmlDoc.CreateElement("RefItems", sStandardNameSpace);
                orderItemElement.AppendChild(elRefItemsqty);

                XmlElement elRefItems = xmlDoc.CreateElement("Customer", sStandardNameSpace);
                elRefItems.InnerText = item.ReferencedItemsCustomer;
                elRefItemsqty.AppendChild(elRefItems);

                elRefItems = xmlDoc.CreateElement("CustomerSubNo", sStandardNameSpace);
                elRefItems.InnerText = item.ReferencedItemsCustomerSub;
                elRefItemsqty.AppendChild(elRefItems);

                elRefItems = xmlDoc.CreateElement("Supplier", sStandardNameSpace);
                elRefItems.InnerText = item.ReferencedItemsSupplier;
                elRefItemsqty.AppendChild(elRefItems);

                elRefItems = xmlDoc.CreateElement("SupplierSubNo", sStandardNameSpace);
                elRefItems.InnerText = item.ReferencedItemsSupplierSub;
                elRefItemsqty.AppendChild(elRefItems);

            }

        }

        /// <summary>
        /// Füllt das Objekt mit den übergebenen Antwort-XML-Daten aufeinander auf.
        /// </summary>
        /// <param name="sWebResponse">Antwort des WebServices (XML-Response und evtl. weiteres)</param>
        /// <returns>true falls erfolgreich, ansonsten false.</returns>
        internal bool FillFromResponse(String sWebResponse)
        {
            Boolean bReturnValue = false;

            // Parsing runs only for non-empty input while no document is held. A second call on
            // the same object, or a call after OrderAsXml built a request, returns false.
            if (!String.IsNullOrEmpty(sWebResponse) && sXMLDoc == null)
            {
                try
                {
                    // Cuts the Warenkorb element out of the surrounding response text. An empty
                    // result leaves the order untouched and returns false.
                    String sExtractedXml = ExtractXml(sWebResponse);
                    if (!String.IsNullOrEmpty(sExtractedXml))
                    {
                        sXMLDoc = new XmlDocument();
                        // With no resolver set, LoadXml does not fetch external DTDs or entities
                        // referenced by the response.
                        sXMLDoc.XmlResolver = null;
                        sXMLDoc.LoadXml(sExtractedXml);
                        // Positions are appended to any already in the list; unlike
                        // FillFromXmlDocument, the list is not cleared first.
                        ProcessXmlDocument();
                        bValidOrder = true;
                        bReturnValue = true;
                    }
                }
                catch (System.Exception)
                {
                    //Bei Fehlern nichts machen.
                }
            }

            // Any exception while loading or parsing is swallowed and yields false. If LoadXml
            // succeeded before the failure, sXMLDoc stays assigned and bValidOrder stays false.
            return bReturnValue;
        }

        /// <summary>
        /// Füllt die Bestelldaten anhand eines XmlDocumentes
        /// </summary>
        /// <param name="doc"></param>
        internal void FillFromXmlDocument(XmlDocument doc)
        {
            // Replaces the held document and the positions. Header fields and addresses change
            // only where the new document contains them, and IsOrderValid is not touched.
            if (doc != null)
            {
                sXMLDoc = doc;
                lstItems.Clear();
                ProcessXmlDocument();
            }
        }

        /// <summary>
        /// Verifiziert das Objekt auf Konsistenz.
        /// </summary>
        /// <returns></returns>
        internal bool VerifyOrder()
        {
            //Prüfung der Bestellung

            //1. Mindestens 1 Position
            // Optional: Menge > 0 Pflicht, wird aber häufig nicht gemacht.
            Boolean bValidOrder = lstItems.Count > 0;
            // Counts positions whose quantity and net price are both zero; the order fails only
            // when every position is like that. Example: with 3 positions of which 2 are empty, it
            // passes; with all 3 empty, or with no positions at all, it fails. The local
            // bValidOrder hides the field, so IsOrderValid is unaffected.
            if (lstItems.Count > 0)
            {
                Int32 iAmountOrderPositions = lstItems.Count;
                Int32 iEmptyOrderPositions = 0;
                for (int i = 0; i < lstItems.Count; i++)
                {
                    if (lstItems[i].Quantity == 0 && lstItems[i].NetPrice == 0)
                    {
                        iEmptyOrderPositions++;
                    }
                }
                if (iAmountOrderPositions == iEmptyOrderPositions)
                {
                    bValidOrder = false;
                }
            }

            return bValidOrder;
        }

        private void FillOrderItemsFromTable()
        {
            // The constructors use this overload, which reads only unit, descriptions, article
            // number and quantity.
            FillOrderItemsFromTable(false);
        }


        private void FillOrderItemsFromTable(bool bIncludeAllDetails)
        {
            if (mdtRecords != null)
            {
                for (int i=0; i < mdtRecords.Rows.Count; i++)
                {
                    bool bInclude = false;
                    // Only rows whose PosType is exactly "A" become positions; a table without a
                    // PosType column yields none.
                    if (mdtRecords.Columns.Contains("PosType") && mdtRecords.Rows[i]["PosType"].ToString() == "A")
                    {
                        bInclude = true;
                    }
                    if (bInclude == true)
                    {
                        IDSOrderItem item = new IDSOrderItem();
                        // Measure becomes the unit written as QU, and IdArticle becomes ArtNo.
                        item.Einheit = GetValueFromRow(mdtRecords.Rows[i], "Measure");
                        item.DescriptionLine1 = GetValueFromRow(mdtRecords.Rows[i], "DescriptionLine1");
                        item.DescriptionDetails = GetValueFromRow(mdtRecords.Rows[i], "DescriptionDetails");
                        item.ArticleNumber = GetValueFromRow(mdtRecords.Rows[i], "IdArticle");
                        item.Quantity = DataHandler.CDouble(GetValueFromRow(mdtRecords.Rows[i], "Quantity"));
                        // Price-related columns are read only when all details are requested:
                        // SurchargePercent goes to Zuschlag and PiecePrice to NetPrice.
                        if (bIncludeAllDetails == true)
                        {
                            item.EAN = GetValueFromRow(mdtRecords.Rows[i], "EAN");
                            item.Zuschlag = DataHandler.CDouble(GetValueFromRow(mdtRecords.Rows[i], "SurchargePercent"));
                            item.VAT = DataHandler.CDouble(GetValueFromRow(mdtRecords.Rows[i], "VAT"));
                            item.NetPrice = DataHandler.CDouble(GetValueFromRow(mdtRecords.Rows[i], "PiecePrice"));
                        }
                        lstItems.Add(item);
                    }
                }
            }
        }

        private String GetValueFromRow(DataRow dr, String FieldName)
        {
            String sReturnValue = "";
            // A missing column gives an empty string instead of an exception, so tables with fewer
            // columns still load.
            if (dr.Table.Columns.Contains(FieldName))
                sReturnValue = DataHandler.CString(dr[FieldName]);
            return sReturnValue;
        }

        private void ProcessXmlDocument()
        {
            try
            {
                if (sXMLDoc != null)
                {
                    // Takes the second child of the root, which in the layout GetRequestDocument
                    // writes is Order, after WarenkorbInfo. With the default PreserveWhitespace of
                    // false, indentation adds no child nodes, so the index holds for indented
                    // input. A root with fewer than two children yields null here, and the loop
                    // then throws.
                    XmlNode warenkorb = sXMLDoc.DocumentElement.ChildNodes[1];
                    for (Int32 i = 0; i < warenkorb.ChildNodes.Count; i++)
                    {
                        XmlNode currentNode = warenkorb.ChildNodes[i];
                        // Name includes any prefix, so elements match only when unprefixed, as in
                        // a default-namespace document; unknown names are skipped.
                        switch (currentNode.Name)
                        {
                            case "OrderInfo":
                                for (Int32 j = 0; j < currentNode.ChildNodes.Count; j++)
                                {
                                    XmlNode OrderInfoNode = currentNode.ChildNodes[j];
                                    switch (OrderInfoNode.Name)
                                    {
                                        case "InquiryNo":
                                            InquiryNumber = OrderInfoNode.InnerText;
                                            break;
                                        case "OfferNo":
                                            OfferNumber = OrderInfoNode.InnerText;
                                            break;
                                        case "PartNo":
                                            PartNumber = OrderInfoNode.InnerText;
                                            break;
                                        // OrderConfNo, ZusatzText and Kommission are read here,
                                        // but GetRequestDocument never writes them.
                                        case "OrderConfNo":
                                            OrderConfirmationNumber = OrderInfoNode.InnerText;
                                            break;
                                        case "DeliveryDate":
                                            DeliveryDate = IDSMethods.GetDate(OrderInfoNode.InnerText);
                                            break;
                                        case "DeliveryYear":
                                            DeliveryYear = DataHandler.CInt(OrderInfoNode.InnerText);
                                            break;
                                        case "DeliveryWeek":
                                            // Passes through the DeliveryWeek setter, so 0 becomes
                                            // 1 and 99 becomes 53; DeliveryYear is stored as
                                            // converted.
                                            DeliveryWeek = DataHandler.CInt(OrderInfoNode.InnerText);
                                            break;
                                        case "ModeOfShipment":
                                            ModeOfShipment = OrderInfoNode.InnerText;
                                            break;
                                        case "Cur":
                                            Currency = OrderInfoNode.InnerText;
                                            break;
                                        case "ZusatzText":
                                            ZusatzText = OrderInfoNode.InnerText;
                                            break;
                                        case "Kommission":
                                            Kommission = OrderInfoNode.InnerText;
                                            break;
                                    }
                                }
                                break;
                            case "SupplierInfo":
                                // A repeated address element replaces the earlier one, so the last
                                // occurrence wins.
                                Supplier = IDSAdress.GetFromXmlNode(currentNode);
                                break;
                            case "DeliveryPlaceInfo":
                                DeliveryPlace = IDSAdress.GetFromXmlNode(currentNode);
                                break;
                            case "CustomerInfo":
                                Customer = IDSAdress.GetFromXmlNode(currentNode);
                                break;
                           // Each OrderItem element adds one position, in document order.
                           case "OrderItem":
                                //OrderInfos dem OrderItem hinzufügen.
                                lstItems.Add(IDSOrderItem.GetFromXmlNode(currentNode));
                                break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Walks the root's children: leaf children are compared by name directly, and children
        /// with content are searched through FindChildNode.
        /// </summary>
        XmlNode FindNode(String sNodeName)
        {
            XmlNode returnValue = null;
            if (sXMLDoc != null)
            {
                XmlNode exportResult = sXMLDoc.DocumentElement;
                for (Int32 i = 0; i < exportResult.ChildNodes.Count; i++)
                {
                    if (!exportResult.ChildNodes[i].HasChildNodes)
                    {
                        if (exportResult.ChildNodes[i].Name == sNodeName)
                        {
                            returnValue = exportResult.ChildNodes[i];
                        }
                    }
                    else
                    {
                        returnValue = FindChildNode(exportResult.ChildNodes[i], sNodeName);
                    }
                }
            }
            return returnValue;
        }

        XmlNode FindChildNode(XmlNode mainNode, String sNodeName)
        {
            XmlNode returnValue = null;

            // The start node itself counts as a match. Otherwise children are checked in order,
            // and the first hit, leaf or nested, is returned at once. This gives a depth-first
            // search in document order, with null meaning no match.
            if (mainNode.Name == sNodeName)
            {
                return mainNode;
            }
            else
            {
                for (Int32 i = 0; i < mainNode.ChildNodes.Count; i++)
                {
                    if (!mainNode.ChildNodes[i].HasChildNodes)
                    {
                        if (mainNode.ChildNodes[i].Name == sNodeName)
                        {
                            returnValue = mainNode.ChildNodes[i];
                        }
                    }
                    else
                    {
                        returnValue = FindChildNode(mainNode.ChildNodes[i], sNodeName);
                    }
                    if (returnValue != null)
                        return returnValue;
                }
                return returnValue;
            }
        }

        private String ExtractXml(String sXmlPart)
        {
            String sReturnVal = "";
            // Drops everything before the first "<Warenkorb" and after the first "</Warenkorb>".
            // Example: "OK <Warenkorb>x</Warenkorb> end" gives "<Warenkorb>x</Warenkorb>".
            String sStart = "<Warenkorb";
            String sEnd = "</Warenkorb>";
            // Missing tags are thrown and caught below, so every failure path returns an empty
            // string.
            try
            {
                Int32 iPosStart = sXmlPart.IndexOf(sStart);
                if (iPosStart == -1)
                    throw new Exception("Start-Tag <Warenkorb> nicht gefunden.");
                Int32 iPosEnd = sXmlPart.IndexOf(sEnd);
                if (iPosEnd == -1)
                    throw new Exception("End-Tag </Warenkorb> nicht gefunden.");
                // Moves the end past the closing tag so it is included. If the end tag lies before
                // the start, Substring gets a negative length and throws, which the catch turns
                // into an empty string.
                iPosEnd += sEnd.Length;
                sReturnVal = sXmlPart.Substring(iPosStart, iPosEnd-iPosStart);
            }
            catch (System.Exception)
            {
                sReturnVal = "";
            }

            return sReturnVal;
        }

    }
}
