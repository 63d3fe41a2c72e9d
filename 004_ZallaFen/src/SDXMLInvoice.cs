/*
 * Builds an ebInterface XML invoice from one merchandise document and saves it to a file. The
 * caller constructs the object with a target path, the document and optionally a schema version.
 * It may then set OrderID and SupplierID, and finally calls CreateDocument, which runs the 6.0 or
 * the 4.0 builder. Each builder takes the same path: root attributes; biller and recipient from
 * address records; one line item per queried position plus deduction lines for part invoices;
 * per-rate rebate and tax sections; totals, payment data and due dates. Both builders share the
 * XmlDocument field, the lazily loaded company record and the helpers that format numbers and
 * dates and look up VAT rates from the company's country record.
 */
using System;
using System.Xml;
using System.Data;

namespace ZallaFen
{
    public class SDXMLInvoice
    {
        /// <summary>
        /// Selects which builder CreateDocument runs. Only the switch in CreateDocument reads this
        /// value; the numeric values 4 and 6 are not used for arithmetic anywhere in this class.
        /// </summary>
        public enum ebInterfaceVersion
        {
            Version40 = 4,
            Version60 = 6
        }
        /// <summary>
        /// Source document for almost every value written. Its Connection and Transaction are also
        /// handed to every company, country, voucher and part-invoice table object created here, so
        /// all reads share that connection and transaction.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Cached company record, set only through the Company property. It stays null until that
        /// property is first read; both builders read it in their Biller section.
        /// </summary>
        private ZenlaVik.Tables.Companies mclsCompany;
        /// <summary>
        /// The XML tree under construction. It is created on first use by a builder and kept in
        /// this field for the life of the object.
        /// </summary>
        private XmlDocument mXmlDoc;
        /// <summary>
        /// Target file for XmlDocument.Save at the very end of each builder.
        /// </summary>
        private string msFilePath = "";

        /// <summary>
        /// Receives every exception caught by the builders. Init sets its display options before
        /// any builder can run.
        /// </summary>
        ExHandler mclsExHandler = new ExHandler();

        /// <summary>
        /// External order number, empty by default. When non-empty it replaces SourceIdDoc in
        /// OrderReference. When it is exactly ten characters long it also adds a per-line order
        /// reference, and in the 4.0 layout it suppresses DiscountFlag.
        /// </summary>
        string sOrderReferenceID = "";
        /// <summary>
        /// External biller id, empty by default. When non-empty it is written as
        /// InvoiceRecipientsBillerID in place of any YourIdForUs value from the address records.
        /// </summary>
        string sSupplierID = "";

        /// <summary>
        /// Default used by the two-argument constructor, so that constructor always leads to the
        /// 6.0 layout.
        /// </summary>
        private ebInterfaceVersion mVersion = ebInterfaceVersion.Version60;

        /// <summary>
        /// Stores the path, the document and the version, then configures the error handler. No
        /// record is read and no XML is built until CreateDocument runs.
        /// </summary>
        public SDXMLInvoice(string FilePath, ZenlaVik.Tables.DocsMerchandise clsDocs, ebInterfaceVersion version)
        {
            this.msFilePath = FilePath;
            this.mclsDocs = clsDocs;
            this.mVersion = version;
            Init();
        }

        /// <summary>
        /// Same as the three-argument constructor, but mVersion keeps its 6.0 default.
        /// </summary>
        public SDXMLInvoice(string FilePath, ZenlaVik.Tables.DocsMerchandise clsDocs)
        {
            this.msFilePath = FilePath;
            this.mclsDocs = clsDocs;
            Init();
        }

        /// <summary>
        /// Must be set before CreateDocument to affect the output. For example, a ten-character
        /// value fills OrderReference/OrderID and also adds InvoiceRecipientsOrderReference to
        /// every line item built from the document's positions.
        /// </summary>
        public string OrderID
        {
            get
            {
                return this.sOrderReferenceID;
            }
            set
            {
                this.sOrderReferenceID = value;
            }
        }

        /// <summary>
        /// Must be set before CreateDocument. An empty or null value lets the builders fall back to
        /// the YourIdForUs values of the recipient and company addresses.
        /// </summary>
        public string SupplierID
        {
            get
            {
                return this.sSupplierID;
            }
            set
            {
                this.sSupplierID = value;
            }
        }

        /// <summary>
        /// Returns whatever a builder has built so far, or null before the first build.
        /// </summary>
        private XmlDocument Document
        {
            get
            {
                return this.mXmlDoc;
            }
        }

        /// <summary>
        /// Creates the company table object on first access, bound to the document's connection and
        /// transaction, and returns that same instance on every later access. Because of this, a
        /// Read done in the Biller section leaves its address loaded for the payment section and
        /// for PresentationDetails.
        /// </summary>
        private ZenlaVik.Tables.Companies Company
        {
            get
            {
                if (mclsCompany == null)
                { 
                    mclsCompany = new ZenlaVik.Tables.Companies( this.mclsDocs.Connection,  this.mclsDocs.Transaction);                
                }                
                return mclsCompany;
            }
        }

        /// <summary>
        /// Sets the handler's message level and dialog title. ShowException in both builders' catch
        /// blocks uses these settings, and both constructors call this method.
        /// </summary>
        private void Init()
        {
            mclsExHandler.ErrorMessagesLevel = ExHandler.enuMessageLevel.MessageAndProtocolingAndMessageBox;
            mclsExHandler.DialogTitle = "XML Rechnungserstellung";
        }

        /// <summary>
        /// Returns the chosen builder's result. A version value outside the two enum members
        /// matches no case, so the method returns false and writes no file.
        /// </summary>
        public bool CreateDocument()
        {
            bool bRet = false;
            switch( this.mVersion)
            { 
                case ebInterfaceVersion.Version40:
                    bRet = this.CreateDocument40();
                    break;
                case ebInterfaceVersion.Version60:
                    bRet = this.CreateDocument60();
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Builds the 6.0 layout: elements carry no prefix, and the 6.0 namespace is written as a
        /// plain xmlns attribute on the root. Returns true only after Save. Any exception is caught
        /// below, reported through the handler, and turned into a false result. Sources include
        /// record reads, the IdVATs cast, an index of -1 into the per-rate sums, or Save itself.
        /// </summary>
        private bool CreateDocument60()
        {
            try
            {
                // Only the first build creates the document; later calls append to the same
                // object.
                if (mXmlDoc == null)
                {
                    this.mXmlDoc = new XmlDocument();
                }

                string invoiceNamespaceUri = @"http://www.ebinterface.at/schema/6p0/";

                XmlDeclaration xmldecl;
                // Passing an empty standalone value leaves the standalone attribute out of the
                // declaration.
                xmldecl = mXmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                mXmlDoc.AppendChild(xmldecl);

                XmlElement elemRoot = mXmlDoc.CreateElement("Invoice");
                mXmlDoc.AppendChild(elemRoot);

                //namespace
                XmlAttribute xAtt = mXmlDoc.CreateAttribute("xmlns");
                xAtt.Value = invoiceNamespaceUri;
                elemRoot.Attributes.Append(xAtt);

                //Systemangabe: das erstellende System mit version
                xAtt = mXmlDoc.CreateAttribute("GeneratingSystem");
                xAtt.Value = "ZenlaVik Version 6.1.7";
                elemRoot.Attributes.Append(xAtt);

                //Art der Rechnung
                xAtt = mXmlDoc.CreateAttribute("DocumentType");

                // For invoice and cash-sale types the value depends on IdDocSpecification. The
                // text "0" gives Invoice, 3012 gives FinalSettlement, and 3010 or 3011 give
                // InvoiceForPartialDelivery. Any other specification leaves the value empty. A
                // credit-note type sets CreditMemo below, and every other type keeps an empty
                // value.
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)//RGN, RGA
                {
                    // The specification is compared as text here but as a converted integer in the
                    // branches below.
                    if (this.mclsDocs.IdDocSpecification.ToString() == "0" )
				    {
					    xAtt.Value = "Invoice";
				    }
				    else
				    {
					    if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3012)
					    {
						    xAtt.Value = "FinalSettlement";
					    }
					    if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3010 || DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3011)
					    {
						    xAtt.Value = "InvoiceForPartialDelivery";
					    }			
				    }                    
                }
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CreditNote) //GS
                {
                    xAtt.Value = "CreditMemo";
                }
                elemRoot.Attributes.Append(xAtt);

                //Währung
                xAtt = mXmlDoc.CreateAttribute("InvoiceCurrency");
                // Currency is fixed; no amount in this method is converted.
                xAtt.Value = "EUR";
                elemRoot.Attributes.Append(xAtt);

                //DocumentTitle on Message = 
                xAtt = mXmlDoc.CreateAttribute("DocumentTitle");
                // Prefix RE: for invoice and cash-sale types and GS: for credit notes, followed by
                // IdDoc. For example, IdDoc 1042 gives "RE:1042". Any other type still gets the
                // attribute, with an empty value.
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)
                {
                    xAtt.Value = "RE:" + this.mclsDocs.IdDoc;
                }
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CreditNote)
                {
                    xAtt.Value = "GS:" + this.mclsDocs.IdDoc;
                }
                elemRoot.Attributes.Append(xAtt);

                //Sprachenkennzeichen der Rechnung 
                //de= deutsch, en=englisch, it= italienisch
                xAtt = mXmlDoc.CreateAttribute("Language");
                xAtt.Value = "de";
                elemRoot.Attributes.Append(xAtt);
               
                XmlElement elemChild = mXmlDoc.CreateElement("InvoiceNumber");
                // The invoice number is the document id as text.
                elemChild.InnerText = this.mclsDocs.IdDoc.ToString();
                elemRoot.AppendChild(elemChild);

                elemChild = mXmlDoc.CreateElement("InvoiceDate");
                // DocDate is converted by CDate and written as year-month-day through FormatDate;
                // the same conversion is used for every date below.
                DateTime dtValue = DataHandler.CDate(this.mclsDocs.DocDate);
                elemChild.InnerText = FormatDate(dtValue);
                elemRoot.AppendChild(elemChild);

                // Delivery holds only the date taken from DeliveryDate.
                elemChild = mXmlDoc.CreateElement("Delivery");
                elemRoot.AppendChild(elemChild);

                XmlElement elemChild2 = mXmlDoc.CreateElement("Date");
                dtValue = DataHandler.CDate(this.mclsDocs.DeliveryDate);
                elemChild2.InnerText = FormatDate(dtValue);
                elemChild.AppendChild(elemChild2);

                // Scratch variables for the nesting levels below the root's direct children. Each
                // one is reassigned before it is used in a new section.
                XmlElement elemGrandChild = null;
                XmlElement elemGrandChild2 = null;
                XmlElement elemGrandChild3 = null;
                XmlElement elemGrandChild4 = null;

                //Sender
                if (this.Company.Read(this.mclsDocs.IdCompany.ToString()))
                {
                    // An empty address id ends the build. The exception lands in the catch, is
                    // shown with this message, and the method returns false without writing a
                    // file.
                    if (Company.IdAdress.ToString() == "")
                    {
                        throw new Exception("Dem Mandant muss zuerst eine Adresse zugeordnet werden!" + System.Environment.NewLine + "Nur so können die notwendigen Details verwendet werden.");
                    }
                    // The address read here stays loaded in the cached Company. The payment
                    // section later reuses it for bank data.
                    if (Company.Adress.Read(Company.IdAdress.ToString()))
                    {
                        //Lieferant (defaulted herstand)
                        elemChild = mXmlDoc.CreateElement("Biller");
                        elemRoot.AppendChild(elemChild);

                        elemChild2 = mXmlDoc.CreateElement("VATIdentificationNumber");
                        // An empty tax id is replaced by a fixed string of eight zeros, so the
                        // element is never empty.
                        if (Company.Adress.TaxID.ToString() == "")
                        {
                            elemChild2.InnerText = "00000000";
                        }
                        else
                        {
                            elemChild2.InnerText = Company.Adress.TaxID.ToString();
                        }
                        elemChild.AppendChild(elemChild2);

                        // Biller address fields are copied as text from the company address; empty
                        // fields still produce empty elements.
                        elemChild2 = mXmlDoc.CreateElement("Address");
                        elemChild.AppendChild(elemChild2);

                        elemGrandChild = mXmlDoc.CreateElement("Name");
                        elemGrandChild.InnerText = Company.Adress.CompanyName1.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("Street");
                        elemGrandChild.InnerText = Company.Adress.Street.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("Town");
                        elemGrandChild.InnerText = Company.Adress.City.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("ZIP");
                        elemGrandChild.InnerText = Company.Adress.Zip.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        //country
                        if (Company.Adress.Countries.Read(Company.Adress.IdCountry.ToString()))
                        {
                            elemGrandChild = mXmlDoc.CreateElement("Country");
                            elemGrandChild.InnerText = Company.Adress.Countries.Country.ToString();
                            elemChild2.AppendChild(elemGrandChild);

                            xAtt = mXmlDoc.CreateAttribute("CountryCode");
                            xAtt.Value = Company.Adress.Countries.Shortcut.ToString();
                            elemGrandChild.Attributes.Append(xAtt);

                        }
                        elemGrandChild = mXmlDoc.CreateElement("Phone");
                        elemGrandChild.InnerText = Company.Adress.Phone.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("Email");
                        elemGrandChild.InnerText = Company.Adress.Email.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        // The biller id comes from, in order: the SupplierID property, the
                        // recipient address's YourIdForUs, then the company address's YourIdForUs.
                        // The two fallbacks apply only when the recipient address reads. If all
                        // three are empty, no element is written. In this layout the id follows
                        // the Address element.
                        if (string.IsNullOrEmpty(this.sSupplierID))
                        {
                            if (this.mclsDocs.Recipient.Adress.Read(this.mclsDocs.Recipient.IdAdress.ToString()))
                            {
                                if (this.mclsDocs.Recipient.Adress.YourIdForUs.ToString() != "")
                                {
                                    elemChild2 = mXmlDoc.CreateElement("InvoiceRecipientsBillerID");
                                    elemChild2.InnerText = mclsDocs.Recipient.Adress.YourIdForUs.ToString();
                                    elemChild.AppendChild(elemChild2);
                                }
                                else if( this.Company.Adress.YourIdForUs.ToString() != "")
                                {
                                    elemChild2 = mXmlDoc.CreateElement("InvoiceRecipientsBillerID");
                                    elemChild2.InnerText = Company.Adress.YourIdForUs.ToString();
                                    elemChild.AppendChild(elemChild2);
                                }
                            }
                        }
                        else
                        {
                            elemChild2 = mXmlDoc.CreateElement("InvoiceRecipientsBillerID");
                            elemChild2.InnerText = sSupplierID;
                            elemChild.AppendChild(elemChild2);
                        }
                    }
                }

                //Recipient
                elemChild = mXmlDoc.CreateElement("InvoiceRecipient");
                elemRoot.AppendChild(elemChild);

                // The recipient address is read again here, independently of the read made for the
                // biller id.
                if (this.mclsDocs.Recipient.Adress.Read(this.mclsDocs.Recipient.IdAdress.ToString()))
                {
                    elemChild2 = mXmlDoc.CreateElement("VATIdentificationNumber");
                    // Same eight-zero replacement as for the biller when the recipient has no tax
                    // id.
                    if (mclsDocs.Recipient.Adress.TaxID.ToString() == "")
                    {
                        elemChild2.InnerText = "00000000";
                    }
                    else
                    {
                        elemChild2.InnerText = mclsDocs.Recipient.Adress.TaxID.ToString();
                    }
                    elemChild.AppendChild(elemChild2);

                    // OrderReference is written when the document has a source document
                    // (SourceIdDoc is not "0") or an external OrderID was set. OrderID prefers the
                    // external value. For example, OrderID "PO-77" with SourceIdDoc 15 writes
                    // PO-77, while an empty OrderID writes 15.
                    if (this.mclsDocs.SourceIdDoc.ToString() != "0"  || sOrderReferenceID != "")
                    {
                        elemChild2 = mXmlDoc.CreateElement("OrderReference");
                        elemChild.AppendChild(elemChild2);
                        elemGrandChild = mXmlDoc.CreateElement("OrderID");
                        
                        if( sOrderReferenceID == "")
                        {
                            elemGrandChild.InnerText = this.mclsDocs.SourceIdDoc.ToString();
                        }
                        else
                        {
                            elemGrandChild.InnerText = this.sOrderReferenceID;
                        }
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("ReferenceDate");
                        // ReferenceDate always comes from DateOfOrder, whichever order id was
                        // chosen.
                        dtValue = DataHandler.CDate(this.mclsDocs.DateOfOrder);
                        elemGrandChild.InnerText = FormatDate(dtValue);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("Description");
                        if (this.sOrderReferenceID == "")
                        {
                            elemGrandChild.InnerText = "Auftrag " + mclsDocs.SourceIdDoc.ToString();
                        }
                        else
                        {
                            elemGrandChild.InnerText = this.sOrderReferenceID;
                        }
                        elemGrandChild.InnerText = "Auftrag " + this.sOrderReferenceID;
                        elemChild2.AppendChild(elemGrandChild);

                    }
                    elemChild2 = mXmlDoc.CreateElement("Address");
                    elemChild.AppendChild(elemChild2);

                    elemGrandChild = mXmlDoc.CreateElement("Name");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.CompanyName1.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("Street");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Street.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("Town");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.City.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("ZIP");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Zip.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    //country
                    if (this.mclsDocs.Recipient.Adress.Countries.Read(this.mclsDocs.Recipient.IdCountry.ToString()))
                    {
                        elemGrandChild = mXmlDoc.CreateElement("Country");
                        elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Countries.Country.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        xAtt = mXmlDoc.CreateAttribute("CountryCode");
                        xAtt.Value = this.mclsDocs.Recipient.Adress.Countries.Shortcut.ToString();
                        elemGrandChild.Attributes.Append(xAtt);

                    }
                    elemGrandChild = mXmlDoc.CreateElement("Phone");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Phone.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("Email");
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Email.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    // The recipient address's ID is written as the biller's id for this recipient,
                    // as the last child of InvoiceRecipient.
                    elemChild2 = mXmlDoc.CreateElement("BillersInvoiceRecipientID");
                    elemChild2.InnerText = this.mclsDocs.Recipient.Adress.ID.ToString();
                    elemChild.AppendChild(elemChild2);
                }

                //Details
                elemChild = mXmlDoc.CreateElement("Details");
                elemRoot.AppendChild(elemChild);

                // Exactly one HeaderDescription is written: StartText if non-empty, else Subject
                // if non-empty, else Ordertext even when that is empty. Line breaks become single
                // spaces.
                if (this.mclsDocs.StartText.ToString() != "")
                {
                    elemChild2 = mXmlDoc.CreateElement("HeaderDescription");
                    elemChild2.InnerText = this.mclsDocs.StartText.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }
                else if (this.mclsDocs.Subject.ToString() != "")
                {
                    elemChild2 = mXmlDoc.CreateElement("HeaderDescription");
                    elemChild2.InnerText = this.mclsDocs.Subject.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }
                else
                {
                    elemChild2 = mXmlDoc.CreateElement("HeaderDescription");
                    elemChild2.InnerText = this.mclsDocs.Ordertext.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }

                // Only positions whose type is one of these four letters are queried. Rows of
                // other types produce no line item and no share of the per-rate sums.
                char[] cValidPostypes = { 'A', 'M', 'G', 'R' };
                // The direct cast requires IdVATs to hold an int array. Its order fixes the order
                // of the per-rate sums, the rebate section and the tax section.
                int[] iIdVATSPerInvoice = (int[])this.mclsDocs.IdVATs;
                DataTable dtbPositions = this.mclsDocs.Details.Query("", cValidPostypes);

                elemChild2 = mXmlDoc.CreateElement("ItemList");
                elemChild.AppendChild(elemChild2);
                int intpos = 0;
                // Net total per VAT id, parallel to iIdVATSPerInvoice. The position loop and the
                // part-invoice loop fill it; the rebate section and the 0 percent tax branch read
                // it.
                double[] dSumNetPerVAT = new double[iIdVATSPerInvoice.Length];
                //Positions
                for (int n = 0; n < dtbPositions.Rows.Count; n++)
                {
                    elemGrandChild = mXmlDoc.CreateElement("ListLineItem");
                    elemChild2.AppendChild(elemGrandChild);

                    string sPosType = dtbPositions.Rows[n]["PosType"].ToString();
                    // Position numbers run from 1 in query order, independent of the stored PosNr.
                    intpos = n + 1;

                    //Position
                    elemGrandChild2 = mXmlDoc.CreateElement("PositionNumber");
                    elemGrandChild2.InnerText = intpos.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //Text
                    elemGrandChild2 = mXmlDoc.CreateElement("Description");
                    // Only DescriptionLine1 is used, and its line breaks are removed without a
                    // space, unlike the header and footer texts.
                    elemGrandChild2.InnerText = DataHandler.CString(dtbPositions.Rows[n]["DescriptionLine1"]).Replace(System.Environment.NewLine,"");
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //ArticleNumber
                    elemGrandChild2 = mXmlDoc.CreateElement("ArticleNumber");
                    elemGrandChild2.InnerText = dtbPositions.Rows[n]["IdArticle"].ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    // Marks the article id as the biller's own article number.
                    xAtt = mXmlDoc.CreateAttribute("ArticleNumberType");
                    xAtt.Value = "BillersArticleNumber";
                    elemGrandChild2.Attributes.Append(xAtt);


                    // Quantity is converted with CDouble and written with two decimals, and the
                    // Measure column becomes its Unit attribute.
                    double dQuantity = DataHandler.CDouble(dtbPositions.Rows[n]["Quantity"]);
                    elemGrandChild2 = mXmlDoc.CreateElement("Quantity");
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dQuantity);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    xAtt = mXmlDoc.CreateAttribute("Unit");
                    xAtt.Value = dtbPositions.Rows[n]["Measure"].ToString();
                    elemGrandChild2.Attributes.Append(xAtt);

                    
                    double dPPrice = 0;
                    // The stored percentage goes through NegateValue and a sign flip. A positive
                    // result marks a rebate and drives both rebate branches and the reduction
                    // detail; zero or negative results leave price and amount untouched.
                    double dPlusMinus = DataHandler.NegateValue(DataHandler.CDouble(dtbPositions.Rows[n]["PlusMinusPercent"])) * -1;
                    dPPrice = DataHandler.CDouble(dtbPositions.Rows[n]["PiecePrice"]);
                    // Rows of type G have their piece price passed through NegateValue before any
                    // amount is computed, so their line and tax amounts follow that result's sign.
                    if (sPosType == "G")
                    {
                        dPPrice = DataHandler.NegateValue(dPPrice);                    
                    }
                    
                    double dPlusMinusValue = 0;
                    double dDiscountValuePerUnit = 0;
                    double dPPriceGross= dPPrice;
                    // The default line net is price times quantity, for example 90.00 * 2 =
                    // 180.00. Only the second rebate branch replaces it.
                    double dAmountToBePaid = (dPPrice * dQuantity);

                    if (dPlusMinus > 0)//Rabatt
                    {
                        // When the stored piece price already contains the rebate, the price
                        // before rebate is recovered. For example, 90.00 at 10 percent gives
                        // 90*100/90 = 100.00, so UnitPrice shows 100.00, the reduction base for
                        // quantity 2 is 200.00, and the line net stays 180.00. A percentage of 100
                        // or more keeps the stored price, which avoids a zero or negative divisor.
                        if (DataHandler.CBoolean(this.mclsDocs.DocsShowRebatInPiecePrice))
                        {
                            dPPriceGross = dPlusMinus < 100 ? (dPPrice * 100.0) / (100.0 - dPlusMinus) : dPPrice;
                            dPlusMinusValue = dPPriceGross - dPPrice;

                            dDiscountValuePerUnit = dPPriceGross * dQuantity;
                        }
                        else
                        {
                            // Otherwise the stored price is taken as the price before rebate. The
                            // reduction base is price times quantity, and the line net becomes
                            // price plus NegateValue of price*percent/100, all times quantity. For
                            // example, 100.00 at 10 percent adds NegateValue(10.00) to each unit.
                            dPlusMinusValue = DataHandler.NegateValue(dPPrice * (dPlusMinus / 100.0));
                            dDiscountValuePerUnit = (dPPrice) * dQuantity;
                            dAmountToBePaid = (dPPrice + dPlusMinusValue) * dQuantity ;
                        }
                    }

                    //UnitPrice
                    elemGrandChild2 = mXmlDoc.CreateElement("UnitPrice");
                    // UnitPrice is the recovered price in the first rebate branch and the stored
                    // (possibly negated) price in every other case.
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dPPriceGross);
                    elemGrandChild.AppendChild(elemGrandChild2);


                    
                    // The position's IdVAT picks the country field named VAT followed by this id
                    // through GetVat. It is also the key for the per-rate sums.
                    int idVAT = DataHandler.CInt(dtbPositions.Rows[n]["IdVAT"]);

                    //TaxItem
                    elemGrandChild2 = mXmlDoc.CreateElement("TaxItem");
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //TaxableAmount (netto)
                    elemGrandChild3 = mXmlDoc.CreateElement("TaxableAmount");
                    // TaxableAmount carries the same line net as LineItemAmount below.
                    elemGrandChild3.InnerText = this.FormatDoubleValue(dAmountToBePaid);
                    elemGrandChild2.AppendChild(elemGrandChild3);

                    //TaxPercent
                    elemGrandChild3 = mXmlDoc.CreateElement("TaxPercent");
                    // Each GetVat call reads the company and country records again, and this loop
                    // calls it twice per position.
                    elemGrandChild3.InnerText = FormatDoubleValue(this.GetVat(idVAT));
                    elemGrandChild2.AppendChild(elemGrandChild3);

                    xAtt = mXmlDoc.CreateAttribute("TaxCategoryCode");
                    // Category code S is written for every rate, including 0 percent.
                    xAtt.Value = "S";
                    elemGrandChild3.Attributes.Append(xAtt);

                    //TaxAmount (ust)
                    elemGrandChild3 = mXmlDoc.CreateElement("TaxAmount");
                    // The tax is rate times net / 100, for example 20 percent of 180.00 gives
                    // 36.00, and is formatted to two decimals without separate rounding.
                    elemGrandChild3.InnerText = this.FormatDoubleValue(this.GetVat(idVAT) * dAmountToBePaid / 100.0);
                    elemGrandChild2.AppendChild(elemGrandChild3);

                    // The reduction detail only reports base and percentage; the line net written
                    // above already reflects the rebate.
                    if (dPlusMinus > 0 )
                    {

                        elemGrandChild2 = mXmlDoc.CreateElement("ReductionAndSurchargeListLineItemDetails");
                        elemGrandChild.AppendChild(elemGrandChild2);

                        elemGrandChild3 = mXmlDoc.CreateElement("ReductionListLineItem");
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        elemGrandChild4 = mXmlDoc.CreateElement("BaseAmount");
                        elemGrandChild4.InnerText = this.FormatDoubleValue(dDiscountValuePerUnit);
                        elemGrandChild3.AppendChild(elemGrandChild4);

                        elemGrandChild4 = mXmlDoc.CreateElement("Percentage");
                        elemGrandChild4.InnerText = this.FormatDoubleValue(dPlusMinus);
                        elemGrandChild3.AppendChild(elemGrandChild4);
                    }

                    // A ten-character OrderID adds a per-line order reference. Any other length,
                    // including empty, adds none.
                    if (sOrderReferenceID.Length == 10)
                    {
                        elemGrandChild2 = mXmlDoc.CreateElement("InvoiceRecipientsOrderReference");
                        elemGrandChild.AppendChild(elemGrandChild2);

                        elemGrandChild3 = mXmlDoc.CreateElement("OrderID");
                        elemGrandChild3.InnerText = this.sOrderReferenceID;
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        elemGrandChild3 = mXmlDoc.CreateElement("OrderPositionNumber");
                        // PosNr with its dots removed is used if it is numeric, for example "2.10"
                        // becomes "210". Otherwise the running position number is written.
                        string sCheck = DataHandler.CString(dtbPositions.Rows[n]["PosNr"]).Replace(".","");
                        if (! DataHandler.IsNumeric(sCheck))
                        {
                            elemGrandChild3.InnerText = intpos.ToString();
                        }
                        else
                        {
                            elemGrandChild3.InnerText = sCheck;
                        }
                        elemGrandChild2.AppendChild(elemGrandChild3);
                    }

                    //LineItemAmount
                    elemGrandChild2 = mXmlDoc.CreateElement("LineItemAmount");
                    // The line amount equals TaxableAmount above, so line totals and per-line tax
                    // bases agree.
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dAmountToBePaid);
                    elemGrandChild.AppendChild(elemGrandChild2);


                    // Adds the line net under its VAT id. An id that is not in the invoice's list
                    // gives index -1, which throws here and sends the whole build to the catch.
                    dSumNetPerVAT[this.GetVatIndex(iIdVATSPerInvoice, idVAT)] += dAmountToBePaid;
                }

                //Positions -> Teilrechnung abziehen
                if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3012)//Schlussrechnung
                {
                    // One voucher table object serves all part-invoice rows; it is read once per
                    // row when payments are used.
                    ZenlaVik.Tables.Vouchers clsVouchers = new ZenlaVik.Tables.Vouchers(mclsDocs.Connection, mclsDocs.Transaction);

                    dtbPositions = this.mclsDocs.PartInvoices.Query( true );
            
                    for (int n = 0; n < dtbPositions.Rows.Count; n++)
                    {
                        elemGrandChild = mXmlDoc.CreateElement("ListLineItem");
                        elemChild2.AppendChild(elemGrandChild);

                        intpos = intpos + n + 1;

                        //Position
                        elemGrandChild2 = mXmlDoc.CreateElement("PositionNumber");
                        elemGrandChild2.InnerText = intpos.ToString();
                        elemGrandChild.AppendChild(elemGrandChild2);


                        string sPID = dtbPositions.Rows[n]["IdDoc"].ToString();
                        string sCID = dtbPositions.Rows[n]["IdCompany"].ToString();
                        string sTID = dtbPositions.Rows[n]["IdDocType"].ToString();

                        // Each part invoice is read only to get its document date for the
                        // description. Company and type come from the query row, and the
                        // UseDistinctSums flag comes from the current document.
                        ZenlaVik.Tables.DocsMerchandise clsInvoice = new ZenlaVik.Tables.DocsMerchandise(mclsDocs.Connection, mclsDocs.Transaction, DataHandler.CInt(sCID), DataHandler.CInt(sTID), DataHandler.CBoolean(mclsDocs.UseDistinctSums)); //zugeordnete Rechnung einlesen
                        clsInvoice.Read(sPID);                        

                        // The description numbers part invoices from 1 in query order, and
                        // ToShortDateString formats the date in the current culture.
                        string sText = "abzüglich " + (n + 1).ToString() + ". Teilrechnung " + sPID + " vom " + DataHandler.CDate(clsInvoice.DocDate).ToShortDateString();
                        //Text
                        elemGrandChild2 = mXmlDoc.CreateElement("Description");
                        elemGrandChild2.InnerText = sText;
                        elemGrandChild.AppendChild(elemGrandChild2);

                        //ArticleNumber
                        elemGrandChild2 = mXmlDoc.CreateElement("ArticleNumber");
                        // A fixed article number and unit mark the deduction row. Quantity is
                        // always 1, so unit price, taxable amount and line amount are the same
                        // value.
                        elemGrandChild2.InnerText = "TR";
                        elemGrandChild.AppendChild(elemGrandChild2);


                        double dQuantity = 1;
                        elemGrandChild2 = mXmlDoc.CreateElement("Quantity");
                        elemGrandChild2.InnerText = this.FormatDoubleValue(dQuantity);
                        elemGrandChild.AppendChild(elemGrandChild2);

                        xAtt = mXmlDoc.CreateAttribute("Unit");
                        xAtt.Value = "X";
                        elemGrandChild2.Attributes.Append(xAtt);

                        double dNetSum = 0;
                        double dVAT = 0;
                        // With PartInvoiceSumFromPayments set, the net comes from the payment
                        // recorded for the part invoice. If no voucher reads, net and rate both
                        // stay 0 and the line shows 0.00.
                        if (DataHandler.CBoolean(this.mclsDocs.PartInvoiceSumFromPayments))
                        {
                            if (clsVouchers.Read(DataHandler.CInt(sCID), DataHandler.CInt(sTID), sPID, ExHandler.enuExHandling.None))
                            {
                                // The rate is recovered from the part invoice's sums. For example,
                                // SumNet 1000 and SumVAT 200 give (1200/1000 - 1)*100 = 20. The
                                // payment is then treated as gross at that rate, so 600.00 paid
                                // gives 600/120*100 = 500.00 net.
                                dVAT = Routines.RoundCommercial(((DataHandler.CDouble(dtbPositions.Rows[n]["SumVAT"]) + DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"])) / DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"]) - 1) * 100);
                                dNetSum = DataHandler.CDouble(clsVouchers.AmountOfPayment) / (100 + dVAT) * 100;
                            }
                        }
                        else
                        {
                            // Without payments, the stored net is used with the same rate formula.
                            // For example, SumNet 500 and SumVAT 50 give 10 percent.
                            dNetSum = DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"]);
                            dVAT = Routines.RoundCommercial(((DataHandler.CDouble(dtbPositions.Rows[n]["SumVAT"]) + dNetSum) / dNetSum - 1) * 100);
                        }

                        //UnitPrice
                        elemGrandChild2 = mXmlDoc.CreateElement("UnitPrice");
                        // The part-invoice net is passed through NegateValue for price, line
                        // amount and the tax item below.
                        elemGrandChild2.InnerText = this.FormatDoubleValue(DataHandler.NegateValue(dNetSum));
                        elemGrandChild.AppendChild(elemGrandChild2);


                        //TaxItem
                        elemGrandChild2 = mXmlDoc.CreateElement("TaxItem");
                        elemGrandChild.AppendChild(elemGrandChild2);

                        //TaxableAmount (netto)
                        elemGrandChild3 = mXmlDoc.CreateElement("TaxableAmount");
                        elemGrandChild3.InnerText = this.FormatDoubleValue(DataHandler.NegateValue(dNetSum));
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        //TaxPercent
                        elemGrandChild3 = mXmlDoc.CreateElement("TaxPercent");
                        elemGrandChild3.InnerText = FormatDoubleValue(dVAT);
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        xAtt = mXmlDoc.CreateAttribute("TaxCategoryCode");
                        xAtt.Value = "S";
                        elemGrandChild3.Attributes.Append(xAtt);

                        //TaxAmount (ust)
                        elemGrandChild3 = mXmlDoc.CreateElement("TaxAmount");
                        // The tax uses the same NegateValue result as the price, times the
                        // recovered rate / 100.
                        elemGrandChild3.InnerText = this.FormatDoubleValue(dVAT * DataHandler.NegateValue(dNetSum) / 100);
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        //LineItemAmount
                        elemGrandChild2 = mXmlDoc.CreateElement("LineItemAmount");
                        elemGrandChild2.InnerText = this.FormatDoubleValue(DataHandler.NegateValue(dNetSum));
                        elemGrandChild.AppendChild(elemGrandChild2);

                        
                        //Summierung MwsT.
                        int iSumIndex = this.GetVatIndex(dVAT);
                        int iVatPos = this.GetVatIndex(iIdVATSPerInvoice, iSumIndex);
                        if (iVatPos >= 0)
                        {
                            dSumNetPerVAT[iVatPos] += DataHandler.NegateValue( dNetSum );
                        }
                    }
                }



                //Fusstext
                if (this.mclsDocs.EndText.ToString() != "")
                {
                    // FooterDescription is added to Details after the item list, and only when
                    // EndText is non-empty; line breaks become spaces.
                    elemChild2 = mXmlDoc.CreateElement("FooterDescription");
                    elemChild2.InnerText = this.mclsDocs.EndText.ToString().Replace(System.Environment.NewLine," ");
                    elemChild.AppendChild(elemChild2);
                }

                //addictional discount
                double dAddictionalDiscount = DataHandler.CDouble(this.mclsDocs.AdditionalRebat);
                dAddictionalDiscount = DataHandler.NegateValue( dAddictionalDiscount ) * -1;

                if (dAddictionalDiscount != 0)
                {
                    elemChild = mXmlDoc.CreateElement("ReductionAndSurchargeDetails");
                    elemRoot.AppendChild(elemChild);

                    // One Reduction per VAT id, in list order. Its base is the net collected for
                    // that id; for example, a net of 500.00 with rebate 3 writes base 500.00 and
                    // percentage 3.00. The rebate amount itself is not written.
                    for (int i = 0; i < iIdVATSPerInvoice.Length; i++)//je Steuerklasse
                    {
                        //TaxItemVATType
                        elemGrandChild2 = mXmlDoc.CreateElement("Reduction");
                        elemChild.AppendChild(elemGrandChild2);

                        elemGrandChild3 = mXmlDoc.CreateElement("BaseAmount");
                        elemGrandChild3.InnerText = this.FormatDoubleValue(dSumNetPerVAT[i]);
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        elemGrandChild3 = mXmlDoc.CreateElement("Percentage");
                        elemGrandChild3.InnerText = this.FormatDoubleValue(dAddictionalDiscount); 
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        //Details
                        elemGrandChild4 = mXmlDoc.CreateElement("TaxItem");
                        elemGrandChild2.AppendChild(elemGrandChild4);

                        //Involved Tax
                        XmlElement elemGrandChild5 = mXmlDoc.CreateElement("TaxableAmount");
                        elemGrandChild5.InnerText = this.FormatDoubleValue(dSumNetPerVAT[i]);
                        elemGrandChild4.AppendChild(elemGrandChild5);

                        //VAT - Tax Value per type
                        elemGrandChild5 = mXmlDoc.CreateElement("TaxPercent");
                        elemGrandChild5.InnerText = FormatDoubleValue(this.GetVat(iIdVATSPerInvoice[i]));
                        elemGrandChild4.AppendChild(elemGrandChild5);

                        xAtt = mXmlDoc.CreateAttribute("TaxCategoryCode");
                        xAtt.Value = "S";
                        elemGrandChild5.Attributes.Append(xAtt);

                        elemGrandChild5 = mXmlDoc.CreateElement("TaxAmount");
                        // This tax item states the full base and its tax before the rebate, for
                        // example 20 percent of 500.00 gives 100.00.
                        elemGrandChild5.InnerText = this.FormatDoubleValue(this.GetVat(iIdVATSPerInvoice[i]) * dSumNetPerVAT[i] / 100);
                        elemGrandChild4.AppendChild(elemGrandChild5);

                        
                    }
                }




                // One TaxItem per VAT id in list order. The tax comes from the document's
                // CalcVATSum for that id, and the net is derived from it.
                elemChild = mXmlDoc.CreateElement("Tax");
                elemRoot.AppendChild(elemChild);

                for (int i = 0; i < iIdVATSPerInvoice.Length; i++)//je mwst satzart
                {
                    
                    //TaxItemVATType
                    elemGrandChild = mXmlDoc.CreateElement("TaxItem");
                    elemChild.AppendChild(elemGrandChild);

                    // mwst value 
                    double dVATValue = this.mclsDocs.CalcVATSum( 0, iIdVATSPerInvoice[i] );

                    //mwst value netto
                    double dVAT = DataHandler.CDouble(this.GetVat(iIdVATSPerInvoice[i]));
                    // Derives the net base from the stored VAT sum and the rate, e.g. a VAT sum of
                    // 20.00 at 20 percent gives 100.00. A 0 percent class uses its collected net
                    // after the additional rebate.
                    double dNetValue = dVAT != 0 ? dVATValue / (dVAT / 100) : dSumNetPerVAT[i] * (100 - dAddictionalDiscount) / 100;
                    


                    //Involved Tax
                    elemGrandChild2 = mXmlDoc.CreateElement("TaxableAmount");
                    // For a 0 percent class with a collected net of 500.00 and an additional
                    // rebate of 3, the taxable amount is 500*(100-3)/100 = 485.00.
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dNetValue);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //VAT - Tax Value per type
                    elemGrandChild2 = mXmlDoc.CreateElement("TaxPercent");
                    elemGrandChild2.InnerText = FormatDoubleValue(dVAT);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    xAtt = mXmlDoc.CreateAttribute("TaxCategoryCode");
                    xAtt.Value = "S";
                    elemGrandChild2.Attributes.Append(xAtt);

                    elemGrandChild2 = mXmlDoc.CreateElement("TaxAmount");
                    // The tax amount is the document's own sum for the id, not the per-line taxes
                    // added up in this method.
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dVATValue);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    
                }

                //Amount to be paid
                double dSumInclVAT = this.mclsDocs.SumInclVAT();
                elemChild = mXmlDoc.CreateElement("TotalGrossAmount");
                elemChild.InnerText = FormatDoubleValue(dSumInclVAT);
                elemRoot.AppendChild(elemChild);

                elemChild = mXmlDoc.CreateElement("PayableAmount");
                elemChild.InnerText = FormatDoubleValue(dSumInclVAT);
                elemRoot.AppendChild(elemChild);




                //Payment
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)//RGN, RGA
                {
                    elemChild = mXmlDoc.CreateElement("PaymentMethod");
                    elemRoot.AppendChild(elemChild);

                    elemChild2 = mXmlDoc.CreateElement("Comment");
                    elemChild2.InnerText = "Wir ersuchen um termingerechte Bezahlung.";
                    elemChild.AppendChild(elemChild2);

                    elemChild2 = mXmlDoc.CreateElement("UniversalBankTransaction");
                    elemChild.AppendChild(elemChild2);

                    //BeneficiaryAccountBankType
                    elemGrandChild = mXmlDoc.CreateElement("BeneficiaryAccount");
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild2 = mXmlDoc.CreateElement("BankName");
                    // Bank values come from the company address loaded in the Biller section
                    // through the cached Company.
                    elemGrandChild2.InnerText = this.Company.Adress.BankName.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    // BankCode and its type attribute are written only when BankNumber converts to
                    // a non-empty string.
                    if (!string.IsNullOrEmpty(DataHandler.CString( this.Company.Adress.BankNumber)))
                    {
                        elemGrandChild2 = mXmlDoc.CreateElement("BankCode");
                        elemGrandChild2.InnerText = this.Company.Adress.BankNumber.ToString();
                        elemGrandChild.AppendChild(elemGrandChild2);

                        xAtt = mXmlDoc.CreateAttribute("BankCodeType");
                        xAtt.Value = this.Company.Adress.IBAN.ToString().Substring(0,2);
                        elemGrandChild2.Attributes.Append(xAtt);
                    }

                    // BIC is optional and omitted when empty.
                    if (this.Company.Adress.BIC.ToString() != "")
                    {
                        elemGrandChild2 = mXmlDoc.CreateElement("BIC");
                        elemGrandChild2.InnerText = this.Company.Adress.BIC.ToString();
                        elemGrandChild.AppendChild(elemGrandChild2);
                    }

                    elemGrandChild2 = mXmlDoc.CreateElement("BankAccountNr");
                    elemGrandChild2.InnerText = this.Company.Adress.AccountingNumber.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    elemGrandChild2 = mXmlDoc.CreateElement("IBAN");
                    elemGrandChild2.InnerText = this.Company.Adress.IBAN.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    elemGrandChild2 = mXmlDoc.CreateElement("BankAccountOwner");
                    // The account owner is the first company name, cut to at most 70 characters by
                    // StringUtilities.Truncate.
                    elemGrandChild2.InnerText = StringUtilities.Truncate(this.Company.Adress.CompanyName1.ToString(), 70);
                    elemGrandChild.AppendChild(elemGrandChild2);
                }
                

                //DueDate
                int iDueDays = DataHandler.CInt(this.mclsDocs.PaymentDays);
                // Payment conditions appear only for a positive number of payment days. The due
                // date is DocDate plus that many days.
                if (iDueDays > 0)
                { 
                    elemChild = mXmlDoc.CreateElement("PaymentConditions");
                    elemRoot.AppendChild(elemChild);

                    elemChild2 = mXmlDoc.CreateElement("DueDate");
                    DateTime dtDueDate = DataHandler.CDate(this.mclsDocs.DocDate).AddDays(DataHandler.CInt(this.mclsDocs.PaymentDays));
                    elemChild2.InnerText = FormatDate(dtDueDate);
                    elemChild.AppendChild(elemChild2);

                    // A discount block needs a positive percentage. Its date is DocDate plus
                    // PaymentDiscountDays, and its amount is the gross total times the percentage
                    // / 100, for example 1200.00 at 2 percent gives 24.00.
                    if (DataHandler.CDouble(this.mclsDocs.PaymentDiscount) > 0)
                    {
                        elemChild2 = mXmlDoc.CreateElement("Discount");
                        elemChild.AppendChild(elemChild2);

                        DateTime dtDueDateDiscount = DataHandler.CDate(this.mclsDocs.DocDate).AddDays(DataHandler.CInt(this.mclsDocs.PaymentDiscountDays));

                        elemGrandChild = mXmlDoc.CreateElement("PaymentDate");
                        elemGrandChild.InnerText = FormatDate(dtDueDateDiscount);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild2 = mXmlDoc.CreateElement("Percentage");
                        elemGrandChild2.InnerText = FormatDoubleValue(DataHandler.CDouble(this.mclsDocs.PaymentDiscount));
                        elemChild2.AppendChild(elemGrandChild2);

                        elemGrandChild = mXmlDoc.CreateElement("Amount");
                        elemGrandChild.InnerText = FormatDoubleValue(dSumInclVAT * (DataHandler.CDouble(this.mclsDocs.PaymentDiscount) / 100));
                        elemChild2.AppendChild(elemGrandChild);

                    }
                }

                // Saving is the last step, so an exception anywhere before it leaves no file from
                // this call.
                mXmlDoc.Save(msFilePath);
                return true;

            }
            catch (System.Exception exc)
            {
                // The handler shows and logs the exception according to Init's settings, and false
                // tells the caller no file was written.
                mclsExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// Builds the 4.0 layout: every element and attribute is created in the 4.0 namespace under
        /// prefix eb, and the root declares eb, xsi and a schemaLocation. The steps and amounts
        /// match CreateDocument60, with these differences: lines carry TaxRate instead of a
        /// TaxItem, it adds DiscountFlag, a VAT/Item tax section, a recipient Salutation and
        /// PresentationDetails, and it writes no PayableAmount. It returns true after Save, and
        /// false from the catch.
        /// </summary>
        private bool CreateDocument40()
        {
            try
            {
                // As in the 6.0 builder, the document is created once and reused on later calls.
                if (mXmlDoc == null)
                {
                    this.mXmlDoc = new XmlDocument();
                }

                string invoiceNamespaceUri = @"http://www.ebinterface.at/schema/4p0/";
                string xsiNamespaceUri = @"http://www.w3.org/2001/XMLSchema-instance";
                string schemaInfo = @"http://www.ebinterface.at/schema/4p0/ http://www.ebinterface.at/schema/4p0/Invoice.xsd";
                // Attributes with prefix xmlns must use this reserved namespace URI; XmlDocument
                // rejects any other URI for them.
                string xmlNamespaceUri = @"http://www.w3.org/2000/xmlns/";

                XmlDeclaration xmldecl;
                xmldecl = mXmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                mXmlDoc.AppendChild(xmldecl);

                // The root is created with prefix eb bound to the 4.0 namespace. The attribute
                // below makes the binding explicit in the output.
                XmlElement elemRoot = mXmlDoc.CreateElement("eb:Invoice", invoiceNamespaceUri);
                mXmlDoc.AppendChild(elemRoot);

                //namespace
                XmlAttribute xAtt;
                xAtt = mXmlDoc.CreateAttribute("xmlns", "eb", xmlNamespaceUri);
                xAtt.Value = invoiceNamespaceUri;
                elemRoot.Attributes.Append(xAtt);

                xAtt = mXmlDoc.CreateAttribute("xmlns", "xsi", xmlNamespaceUri);
                xAtt.Value = xsiNamespaceUri;
                elemRoot.Attributes.Append(xAtt);

                // schemaLocation pairs the 4.0 namespace with its schema file, separated by a
                // space.
                xAtt = mXmlDoc.CreateAttribute("xsi", "schemaLocation", xsiNamespaceUri);
                xAtt.Value = schemaInfo;
                elemRoot.Attributes.Append(xAtt);

                //Systemangabe: das erstellende System mit version
                xAtt = mXmlDoc.CreateAttribute("eb", "GeneratingSystem", invoiceNamespaceUri);
                xAtt.Value = "ZenlaVik Version 6.1.7";
                elemRoot.Attributes.Append(xAtt);

                //Art der Rechnung
                xAtt = mXmlDoc.CreateAttribute("eb", "DocumentType", invoiceNamespaceUri);
                
                // Same document-type mapping as in the 6.0 builder: "0" gives Invoice, 3012 gives
                // FinalSettlement, and 3010 or 3011 give InvoiceForPartialDelivery. Credit notes
                // get CreditMemo, and other cases keep an empty value.
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)//RGN, RGA
                {
                    if (this.mclsDocs.IdDocSpecification.ToString() == "0" )
				    {
					    xAtt.Value = "Invoice";
				    }
				    else
				    {
					    if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3012)
					    {
						    xAtt.Value = "FinalSettlement";
					    }
					    if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3010 || DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3011)
					    {
						    xAtt.Value = "InvoiceForPartialDelivery";
					    }			
				    }
                    
                    
                }
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CreditNote) //GS
                {
                    xAtt.Value = "CreditMemo";
                }
                elemRoot.Attributes.Append(xAtt);

                //Währung
                xAtt = mXmlDoc.CreateAttribute("eb", "InvoiceCurrency", invoiceNamespaceUri);
                xAtt.Value = "EUR";
                elemRoot.Attributes.Append(xAtt);


                //DocumentTitle on Message = 
                xAtt = mXmlDoc.CreateAttribute("eb", "DocumentTitle", invoiceNamespaceUri);
                // Same RE:/GS: title rule as in the 6.0 builder, with every attribute in the eb
                // namespace.
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)
                {
                    xAtt.Value = "RE:" + this.mclsDocs.IdDoc;
                }
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CreditNote)
                {
                    xAtt.Value = "GS:" + this.mclsDocs.IdDoc;
                }
                elemRoot.Attributes.Append(xAtt);

                //Sprachenkennzeichen der Rechnung 
                //ger= deutsch, eng=englisch, ita= italienisch
                xAtt = mXmlDoc.CreateAttribute("eb", "Language", invoiceNamespaceUri);
                xAtt.Value = "ger";
                elemRoot.Attributes.Append(xAtt);

                XmlElement elemChild = mXmlDoc.CreateElement("eb:InvoiceNumber", invoiceNamespaceUri);
                elemChild.InnerText = this.mclsDocs.IdDoc.ToString();
                elemRoot.AppendChild(elemChild);

                elemChild = mXmlDoc.CreateElement("eb:InvoiceDate", invoiceNamespaceUri);
                DateTime dtValue = DataHandler.CDate(this.mclsDocs.DocDate);
                elemChild.InnerText = FormatDate(dtValue);
                elemRoot.AppendChild(elemChild);

                elemChild = mXmlDoc.CreateElement("eb:Delivery", invoiceNamespaceUri);
                elemRoot.AppendChild(elemChild);

                XmlElement elemChild2 = mXmlDoc.CreateElement("eb:Date", invoiceNamespaceUri);
                dtValue = DataHandler.CDate(this.mclsDocs.DeliveryDate);
                elemChild2.InnerText = FormatDate(dtValue);
                elemChild.AppendChild(elemChild2);

                XmlElement elemGrandChild = null;
                XmlElement elemGrandChild2 = null;
                XmlElement elemGrandChild3 = null;
                XmlElement elemGrandChild4 = null;

                //Sender
                if (this.Company.Read(this.mclsDocs.IdCompany.ToString()))
                {
                    // An empty company address id ends the build through the catch, exactly as in
                    // the 6.0 builder.
                    if (Company.IdAdress.ToString() == "")
                    {
                        throw new Exception("Dem Mandant muss zuerst eine Adresse zugeordnet werden!" + System.Environment.NewLine + "Nur so können die notwendigen Details verwendet werden.");
                    }
                    if (Company.Adress.Read(Company.IdAdress.ToString()))
                    {
                        //Lieferant (defaulted herstand)
                        elemChild = mXmlDoc.CreateElement("eb:Biller", invoiceNamespaceUri);
                        elemRoot.AppendChild(elemChild);

                        elemChild2 = mXmlDoc.CreateElement("eb:VATIdentificationNumber", invoiceNamespaceUri);
                        if (Company.Adress.TaxID.ToString() == "")
                        {
                            elemChild2.InnerText = "00000000";
                        }
                        else
                        {
                            elemChild2.InnerText = Company.Adress.TaxID.ToString();
                        }
                        elemChild.AppendChild(elemChild2);

                        // Same priority as in the 6.0 builder (SupplierID, then the recipient's
                        // YourIdForUs, then the company's), but here the id comes before the
                        // Address element.
                        if (string.IsNullOrEmpty(this.sSupplierID))
                        {
                            if (this.mclsDocs.Recipient.Adress.Read(this.mclsDocs.Recipient.IdAdress.ToString()))
                            {
                                if (this.mclsDocs.Recipient.Adress.YourIdForUs.ToString() != "")
                                {
                                    elemChild2 = mXmlDoc.CreateElement("eb:InvoiceRecipientsBillerID", invoiceNamespaceUri);
                                    elemChild2.InnerText = mclsDocs.Recipient.Adress.YourIdForUs.ToString();
                                    elemChild.AppendChild(elemChild2);
                                }
                                else if (this.Company.Adress.YourIdForUs.ToString() != "")
                                {
                                    elemChild2 = mXmlDoc.CreateElement("eb:InvoiceRecipientsBillerID", invoiceNamespaceUri);
                                    elemChild2.InnerText = Company.Adress.YourIdForUs.ToString();
                                    elemChild.AppendChild(elemChild2);
                                }
                            }

                        }
                        else
                        {
                            elemChild2 = mXmlDoc.CreateElement("eb:InvoiceRecipientsBillerID", invoiceNamespaceUri);
                            elemChild2.InnerText = sSupplierID;
                            elemChild.AppendChild(elemChild2);
                        }
                        

                        elemChild2 = mXmlDoc.CreateElement("eb:Address", invoiceNamespaceUri);
                        elemChild.AppendChild(elemChild2);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Name", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.CompanyName1.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Street", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.Street.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Town", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.City.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:ZIP", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.Zip.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        //country
                        if (Company.Adress.Countries.Read(Company.Adress.IdCountry.ToString()))
                        {
                            elemGrandChild = mXmlDoc.CreateElement("eb:Country", invoiceNamespaceUri);
                            elemGrandChild.InnerText = Company.Adress.Countries.Country.ToString();
                            elemChild2.AppendChild(elemGrandChild);

                            xAtt = mXmlDoc.CreateAttribute("eb", "CountryCode", invoiceNamespaceUri);
                            xAtt.Value = Company.Adress.Countries.Shortcut.ToString();
                            elemGrandChild.Attributes.Append(xAtt);

                        }
                        elemGrandChild = mXmlDoc.CreateElement("eb:Phone", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.Phone.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Email", invoiceNamespaceUri);
                        elemGrandChild.InnerText = Company.Adress.Email.ToString();
                        elemChild2.AppendChild(elemGrandChild);


                    }
                }

                //Recipient
                elemChild = mXmlDoc.CreateElement("eb:InvoiceRecipient", invoiceNamespaceUri);
                elemRoot.AppendChild(elemChild);

                if (this.mclsDocs.Recipient.Adress.Read(this.mclsDocs.Recipient.IdAdress.ToString()))
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:VATIdentificationNumber", invoiceNamespaceUri);
                    if (mclsDocs.Recipient.Adress.TaxID.ToString() == "")
                    {
                        elemChild2.InnerText = "00000000";
                    }
                    else
                    {
                        elemChild2.InnerText = mclsDocs.Recipient.Adress.TaxID.ToString();
                    }
                    elemChild.AppendChild(elemChild2);

                    // In this layout BillersInvoiceRecipientID comes right after the tax id,
                    // before OrderReference and Address.
                    elemChild2 = mXmlDoc.CreateElement("eb:BillersInvoiceRecipientID", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsDocs.Recipient.Adress.ID.ToString();
                    elemChild.AppendChild(elemChild2);

                    // Same OrderReference rule as in the 6.0 builder: it is written when there is
                    // a source document or an external OrderID, and the external OrderID wins.
                    if (this.mclsDocs.SourceIdDoc.ToString() != "0" || sOrderReferenceID != "")
                    {
                        elemChild2 = mXmlDoc.CreateElement("eb:OrderReference", invoiceNamespaceUri);
                        elemChild.AppendChild(elemChild2);
                        elemGrandChild = mXmlDoc.CreateElement("eb:OrderID", invoiceNamespaceUri);

                        if (sOrderReferenceID == "")
                        {
                            elemGrandChild.InnerText = this.mclsDocs.SourceIdDoc.ToString();
                        }
                        else
                        {
                            elemGrandChild.InnerText = this.sOrderReferenceID;
                        }
                        
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:ReferenceDate", invoiceNamespaceUri);
                        dtValue = DataHandler.CDate(this.mclsDocs.DateOfOrder);
                        elemGrandChild.InnerText = FormatDate(dtValue);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Description", invoiceNamespaceUri);
                        if (this.sOrderReferenceID == "")
                        {
                            elemGrandChild.InnerText = "Auftrag " + mclsDocs.SourceIdDoc.ToString();
                        }
                        else
                        {
                            elemGrandChild.InnerText = this.sOrderReferenceID;
                        }
                        elemGrandChild.InnerText = "Auftrag " + this.sOrderReferenceID;
                        elemChild2.AppendChild(elemGrandChild);

                    }
                    elemChild2 = mXmlDoc.CreateElement("eb:Address", invoiceNamespaceUri);
                    elemChild.AppendChild(elemChild2);

                    // Salutation is written only in the 4.0 layout.
                    elemGrandChild = mXmlDoc.CreateElement("eb:Salutation", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Salutation.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("eb:Name", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.CompanyName1.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("eb:Street", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Street.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("eb:Town", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.City.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("eb:ZIP", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Zip.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    //country
                    if (this.mclsDocs.Recipient.Adress.Countries.Read(this.mclsDocs.Recipient.IdCountry.ToString()))
                    {
                        elemGrandChild = mXmlDoc.CreateElement("eb:Country", invoiceNamespaceUri);
                        elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Countries.Country.ToString();
                        elemChild2.AppendChild(elemGrandChild);

                        xAtt = mXmlDoc.CreateAttribute("eb", "CountryCode", invoiceNamespaceUri);
                        xAtt.Value = this.mclsDocs.Recipient.Adress.Countries.Shortcut.ToString();
                        elemGrandChild.Attributes.Append(xAtt);

                    }
                    elemGrandChild = mXmlDoc.CreateElement("eb:Phone", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Phone.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                    elemGrandChild = mXmlDoc.CreateElement("eb:Email", invoiceNamespaceUri);
                    elemGrandChild.InnerText = this.mclsDocs.Recipient.Adress.Email.ToString();
                    elemChild2.AppendChild(elemGrandChild);

                }

                //Details
                elemChild = mXmlDoc.CreateElement("eb:Details", invoiceNamespaceUri);
                elemRoot.AppendChild(elemChild);

                // Same StartText, Subject, Ordertext fallback for the single HeaderDescription,
                // with line breaks turned into spaces.
                if (this.mclsDocs.StartText.ToString() != "")
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:HeaderDescription", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsDocs.StartText.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }
                else if (this.mclsDocs.Subject.ToString() != "")
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:HeaderDescription", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsDocs.Subject.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }
                else
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:HeaderDescription", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsDocs.Ordertext.ToString().Replace(System.Environment.NewLine, " ");
                    elemChild.AppendChild(elemChild2);
                }

                

                char[] cValidPostypes ={'A', 'M', 'G', 'R'};
                // Same cast and ordering rule as in the 6.0 builder; the per-rate array below
                // follows this order.
                int[] iIdVATSPerInvoice = (int[])this.mclsDocs.IdVATs;
                DataTable dtbPositions = this.mclsDocs.Details.Query("", cValidPostypes);

                elemChild2 = mXmlDoc.CreateElement("eb:ItemList", invoiceNamespaceUri);
                elemChild.AppendChild(elemChild2);
                int intpos = 0;
                double[] dSumNetPerVAT = new double[iIdVATSPerInvoice.Length];
                //Positions
                for (int n = 0; n < dtbPositions.Rows.Count; n++)
                {
                    elemGrandChild = mXmlDoc.CreateElement("eb:ListLineItem", invoiceNamespaceUri);
                    elemChild2.AppendChild(elemGrandChild);

                    string sPosType = dtbPositions.Rows[n]["PosType"].ToString();
                    intpos = n + 1;

                    //Position
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:PositionNumber", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = intpos.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //Text
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:Description", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = DataHandler.CString(dtbPositions.Rows[n]["DescriptionLine1"]).Replace(System.Environment.NewLine,"");
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //ArticleNumber
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:ArticleNumber", invoiceNamespaceUri);
                    // In this layout the article number has no type attribute.
                    elemGrandChild2.InnerText = dtbPositions.Rows[n]["IdArticle"].ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    double dQuantity = DataHandler.CDouble(dtbPositions.Rows[n]["Quantity"]);
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:Quantity", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dQuantity);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    xAtt = mXmlDoc.CreateAttribute("eb", "Unit", invoiceNamespaceUri);
                    xAtt.Value = dtbPositions.Rows[n]["Measure"].ToString();

                    elemGrandChild2.Attributes.Append(xAtt);

                    
                    double dPPrice = 0;
                    // Same sign handling as in the 6.0 builder: a positive result is a rebate
                    // percentage.
                    double dPlusMinus = DataHandler.NegateValue(DataHandler.CDouble(dtbPositions.Rows[n]["PlusMinusPercent"])) * -1;
                    dPPrice = DataHandler.CDouble(dtbPositions.Rows[n]["PiecePrice"]);
                    if (sPosType == "G")
                    {
                        dPPrice = DataHandler.NegateValue(dPPrice);                    
                    }
                    
                    double dPlusMinusValue = 0;
                    double dDiscountValuePerUnit = 0;
                    double dPPriceGross= dPPrice;
                    double dAmountToBePaid = (dPPrice * dQuantity);

                    if (dPlusMinus > 0)//Rabatt
                    {
                        if (DataHandler.CBoolean(this.mclsDocs.DocsShowRebatInPiecePrice))
                        {
                            // Same recovery as in the 6.0 builder: 90.00 at 10 percent shows
                            // 100.00 as the unit price, while the line net stays 90.00 per unit.
                            dPPriceGross = dPlusMinus < 100 ? (dPPrice * 100.0) / (100.0 - dPlusMinus) : dPPrice;
                            dPlusMinusValue = dPPriceGross - dPPrice;

                            dDiscountValuePerUnit = dPPriceGross * dQuantity;
                        }
                        else
                        {
                            // Same second rebate branch as in the 6.0 builder: the line net
                            // becomes price plus the NegateValue term, times quantity.
                            dPlusMinusValue = DataHandler.NegateValue(dPPrice * (dPlusMinus / 100.0));
                            dDiscountValuePerUnit = (dPPrice) * dQuantity;
                            dAmountToBePaid = (dPPrice + dPlusMinusValue) * dQuantity ;
                        }
                    }


                    //UnitPrice
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:UnitPrice", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dPPriceGross);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    int idVAT = DataHandler.CInt(dtbPositions.Rows[n]["IdVAT"]);

                    // The 4.0 line carries only the rate from GetVat, with no per-line taxable or
                    // tax amount.
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:TaxRate", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = FormatDoubleValue(this.GetVat(idVAT));
                    elemGrandChild.AppendChild(elemGrandChild2);

                    // DiscountFlag is written unless OrderID has exactly ten characters. It is
                    // "true" for a positive effective piece price and "false" otherwise, so rows
                    // whose price became zero or negative get "false".
                    if (sOrderReferenceID.Length != 10)  
                    {
                        if (dPPrice > 0)
                        {
                            //DiscountFlag
                            elemGrandChild2 = mXmlDoc.CreateElement("eb:DiscountFlag", invoiceNamespaceUri);
                            elemGrandChild2.InnerText = "true";
                            elemGrandChild.AppendChild(elemGrandChild2);
                        }
                        else
                        {
                            //DiscountFlag
                            elemGrandChild2 = mXmlDoc.CreateElement("eb:DiscountFlag", invoiceNamespaceUri);
                            elemGrandChild2.InnerText = "false";
                            elemGrandChild.AppendChild(elemGrandChild2);
                        }
                    }

                    // The reduction detail is added only for a positive rebate percentage, with
                    // the same base as in the 6.0 builder.
                    if (dPlusMinus > 0 )
                    {

                        elemGrandChild2 = mXmlDoc.CreateElement("eb:ReductionAndSurchargeListLineItemDetails", invoiceNamespaceUri);
                        elemGrandChild.AppendChild(elemGrandChild2);

                        elemGrandChild3 = mXmlDoc.CreateElement("eb:ReductionListLineItem", invoiceNamespaceUri);
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        elemGrandChild4 = mXmlDoc.CreateElement("eb:BaseAmount", invoiceNamespaceUri);
                        elemGrandChild4.InnerText = this.FormatDoubleValue(dDiscountValuePerUnit);
                        elemGrandChild3.AppendChild(elemGrandChild4);

                        elemGrandChild4 = mXmlDoc.CreateElement("eb:Percentage", invoiceNamespaceUri);
                        elemGrandChild4.InnerText = this.FormatDoubleValue(dPlusMinus);
                        elemGrandChild3.AppendChild(elemGrandChild4);
                    }


                    
                    if (sOrderReferenceID.Length == 10)
                    {
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:InvoiceRecipientsOrderReference", invoiceNamespaceUri);
                        elemGrandChild.AppendChild(elemGrandChild2);

                        elemGrandChild3 = mXmlDoc.CreateElement("eb:OrderID", invoiceNamespaceUri);
                        elemGrandChild3.InnerText = this.sOrderReferenceID;
                        elemGrandChild2.AppendChild(elemGrandChild3);

                        elemGrandChild3 = mXmlDoc.CreateElement("eb:OrderPositionNumber", invoiceNamespaceUri);
                        // Same PosNr rule: dots removed, used if numeric, otherwise the running
                        // position number.
                        string sCheck = DataHandler.CString(dtbPositions.Rows[n]["PosNr"]).Replace(".","");
                        if (!DataHandler.IsNumeric(sCheck))
                        {
                            elemGrandChild3.InnerText = intpos.ToString();
                        }
                        else
                        {
                            elemGrandChild3.InnerText = sCheck;
                        }
                        elemGrandChild2.AppendChild(elemGrandChild3);
                    }


                    //LineItemAmount
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:LineItemAmount", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dAmountToBePaid);
                    elemGrandChild.AppendChild(elemGrandChild2);


                    // Same per-rate accumulation as in the 6.0 builder; an id missing from the
                    // list throws and ends the build in the catch.
                    dSumNetPerVAT[this.GetVatIndex(iIdVATSPerInvoice, idVAT)] += dAmountToBePaid;
                }

                //Positions -> Teilrechnung abziehen
                if (DataHandler.CInt(this.mclsDocs.IdDocSpecification) == 3012)//Schlussrechnung
                {
                    ZenlaVik.Tables.Vouchers clsVouchers = new ZenlaVik.Tables.Vouchers(mclsDocs.Connection, mclsDocs.Transaction);

                    dtbPositions = this.mclsDocs.PartInvoices.Query( true );
            
                    for (int n = 0; n < dtbPositions.Rows.Count; n++)
                    {
                        elemGrandChild = mXmlDoc.CreateElement("eb:ListLineItem", invoiceNamespaceUri);
                        elemChild2.AppendChild(elemGrandChild);

                        intpos = intpos + n + 1;

                        //Position
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:PositionNumber", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = intpos.ToString();
                        elemGrandChild.AppendChild(elemGrandChild2);


                        string sPID = dtbPositions.Rows[n]["IdDoc"].ToString();
                        string sCID = dtbPositions.Rows[n]["IdCompany"].ToString();
                        string sTID = dtbPositions.Rows[n]["IdDocType"].ToString();

                        ZenlaVik.Tables.DocsMerchandise clsInvoice = new ZenlaVik.Tables.DocsMerchandise(mclsDocs.Connection, mclsDocs.Transaction, DataHandler.CInt(sCID), DataHandler.CInt(sTID), DataHandler.CBoolean(mclsDocs.UseDistinctSums)); //zugeordnete Rechnung einlesen
                        clsInvoice.Read(sPID);                        

                        string sText = "abzüglich " + (n + 1).ToString() + ". Teilrechnung " + sPID + " vom " + DataHandler.CDate(clsInvoice.DocDate).ToShortDateString();
                        //Text
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:Description", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = sText;
                        elemGrandChild.AppendChild(elemGrandChild2);

                        //ArticleNumber
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:ArticleNumber", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = "TR";
                        elemGrandChild.AppendChild(elemGrandChild2);


                        double dQuantity = 1;
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:Quantity", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = this.FormatDoubleValue(dQuantity);
                        elemGrandChild.AppendChild(elemGrandChild2);

                        xAtt = mXmlDoc.CreateAttribute("eb", "Unit", invoiceNamespaceUri);
                        xAtt.Value = "X";
                        elemGrandChild2.Attributes.Append(xAtt);

                        double dNetSum = 0;
                        double dVAT = 0;
                        if (DataHandler.CBoolean(this.mclsDocs.PartInvoiceSumFromPayments))
                        {
                            if (clsVouchers.Read(DataHandler.CInt(sCID), DataHandler.CInt(sTID), sPID, ExHandler.enuExHandling.None))
                            {
                                // Same rate recovery: SumNet 1000 with SumVAT 200 gives 20
                                // percent, and a 600.00 payment becomes 500.00 net.
                                dVAT = Routines.RoundCommercial(((DataHandler.CDouble(dtbPositions.Rows[n]["SumVAT"]) + DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"])) / DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"]) - 1) * 100);
                                dNetSum = DataHandler.CDouble(clsVouchers.AmountOfPayment) / (100 + dVAT) * 100;
                            }
                        }
                        else
                        {
                            dNetSum = DataHandler.CDouble(dtbPositions.Rows[n]["SumNet"]);
                            dVAT = Routines.RoundCommercial(((DataHandler.CDouble(dtbPositions.Rows[n]["SumVAT"]) + dNetSum) / dNetSum - 1) * 100 );
                        }

                        //UnitPrice
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:UnitPrice", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = this.FormatDoubleValue(DataHandler.NegateValue(dNetSum));
                        elemGrandChild.AppendChild(elemGrandChild2);

                        // The deduction row carries the recovered rate as TaxRate.
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:TaxRate", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = this.FormatDoubleValue(dVAT);
                        elemGrandChild.AppendChild(elemGrandChild2);

                        //LineItemAmount
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:LineItemAmount", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = this.FormatDoubleValue(DataHandler.NegateValue(dNetSum));
                        elemGrandChild.AppendChild(elemGrandChild2);

                        //Summierung MwsT.
                        int iSumIndex = this.GetVatIndex(dVAT);
                        int iVatPos = this.GetVatIndex( iIdVATSPerInvoice, iSumIndex );
                        if (iVatPos >= 0)
                        {
                            dSumNetPerVAT[iVatPos] += DataHandler.NegateValue( dNetSum );
                        }
                    }
                }



                //Fusstext
                if (this.mclsDocs.EndText.ToString() != "")
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:FooterDescription", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsDocs.EndText.ToString().Replace(System.Environment.NewLine," ");
                    elemChild.AppendChild(elemChild2);
                }

                //addictional discount
                double dAddictionalDiscount = DataHandler.CDouble(this.mclsDocs.AdditionalRebat);
                // Same sign handling for the additional rebate; any non-zero result creates the
                // section.
                dAddictionalDiscount = DataHandler.NegateValue( dAddictionalDiscount ) * -1;

                if (dAddictionalDiscount != 0)
                {
                    elemChild = mXmlDoc.CreateElement("eb:ReductionAndSurchargeDetails", invoiceNamespaceUri);
                    elemRoot.AppendChild(elemChild);

                    // In 4.0 each Reduction gives the base, the percentage and the id's rate,
                    // without a nested tax item.
                    for (int i = 0; i < iIdVATSPerInvoice.Length; i++)//je Steuerklasse
                    {
                        elemChild2 = mXmlDoc.CreateElement("eb:Reduction", invoiceNamespaceUri);
                        elemChild.AppendChild(elemChild2);

                        //ReductionBasisProductorServiceGrossType
                        elemGrandChild = mXmlDoc.CreateElement("eb:BaseAmount", invoiceNamespaceUri);
                        elemGrandChild.InnerText = this.FormatDoubleValue(dSumNetPerVAT[i]);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Percentage", invoiceNamespaceUri);
                        elemGrandChild.InnerText = this.FormatDoubleValue(dAddictionalDiscount);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:TaxRate", invoiceNamespaceUri);
                        elemGrandChild.InnerText = FormatDoubleValue(this.GetVat(iIdVATSPerInvoice[i]));
                        elemChild2.AppendChild(elemGrandChild);

                        
                    }
                }




                elemChild = mXmlDoc.CreateElement("eb:Tax", invoiceNamespaceUri);
                elemRoot.AppendChild(elemChild);

                // All per-rate items sit inside a single VAT element under Tax.
                elemChild2 = mXmlDoc.CreateElement("eb:VAT", invoiceNamespaceUri);
                elemChild.AppendChild(elemChild2);

                for (int i = 0; i < iIdVATSPerInvoice.Length; i++)//je mwst satzart
                {
                    
                    //TaxItemVATType
                    elemGrandChild = mXmlDoc.CreateElement("eb:Item", invoiceNamespaceUri);
                    elemChild2.AppendChild(elemGrandChild);

                    // mwst value 
                    double dVATValue = this.mclsDocs.CalcVATSum( 0, iIdVATSPerInvoice[i] );

                    //mwst value netto
                    double dVAT = DataHandler.CDouble(this.GetVat(iIdVATSPerInvoice[i]));
                    // Net base from the VAT sum and rate, e.g. 20.00 VAT at 20 percent gives
                    // 100.00. A 0 percent class uses its collected net after the additional rebate.
                    double dNetValue = dVAT != 0 ? dVATValue / (dVAT / 100) : dSumNetPerVAT[i] * (100 - dAddictionalDiscount) / 100;
                    


                    //Involved Tax
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:TaxedAmount", invoiceNamespaceUri);
                    // TaxedAmount is the same derived net as the 6.0 TaxableAmount: the tax sum
                    // divided by rate/100, or the rebated collected net at 0 percent.
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dNetValue);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    //VAT - Tax Value per type
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:TaxRate", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = FormatDoubleValue(dVAT);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    elemGrandChild2 = mXmlDoc.CreateElement("eb:Amount", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.FormatDoubleValue(dVATValue);
                    elemGrandChild.AppendChild(elemGrandChild2);

                    
                }

                //Amount to be paid
                double dSumInclVAT = this.mclsDocs.SumInclVAT();
                // Only TotalGrossAmount is written in this layout.
                elemChild = mXmlDoc.CreateElement("eb:TotalGrossAmount", invoiceNamespaceUri);
                elemChild.InnerText = FormatDoubleValue(dSumInclVAT);
                elemRoot.AppendChild(elemChild);

                //Payment
                if (DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice || DataHandler.CInt(this.mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)//RGN, RGA
                {
                    elemChild = mXmlDoc.CreateElement("eb:PaymentMethod", invoiceNamespaceUri);
                    elemRoot.AppendChild(elemChild);

                    // xsi:type selects the bank-transfer payment type, so the account details are
                    // placed directly inside PaymentMethod.
                    xAtt = mXmlDoc.CreateAttribute("xsi", "type", xsiNamespaceUri);
                    xAtt.Value = "eb:UniversalBankTransactionType";
                    elemChild.Attributes.Append(xAtt);

                    

                    elemChild2 = mXmlDoc.CreateElement("eb:Comment", invoiceNamespaceUri);
                    elemChild2.InnerText = "Wir ersuchen um termingerechte Bezahlung.";
                    elemChild.AppendChild(elemChild2);

                    //BeneficiaryAccountBankType
                    elemGrandChild = mXmlDoc.CreateElement("eb:BeneficiaryAccount", invoiceNamespaceUri);
                    elemChild.AppendChild(elemGrandChild);

                    elemGrandChild2 = mXmlDoc.CreateElement("eb:BankName", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.Company.Adress.BankName.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    // BankCode is written even when BankNumber is empty. Its type attribute takes
                    // the Shortcut of the country record last read into the company address, which
                    // is the biller's country when that read succeeded.
                    elemGrandChild2 = mXmlDoc.CreateElement("eb:BankCode", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.Company.Adress.BankNumber.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    xAtt = mXmlDoc.CreateAttribute("eb", "BankCodeType", invoiceNamespaceUri);
                    xAtt.Value = this.Company.Adress.Countries.Shortcut.ToString();
                    elemGrandChild2.Attributes.Append(xAtt);

                    if (this.Company.Adress.BIC.ToString() != "")
                    {
                        elemGrandChild2 = mXmlDoc.CreateElement("eb:BIC", invoiceNamespaceUri);
                        elemGrandChild2.InnerText = this.Company.Adress.BIC.ToString();
                        elemGrandChild.AppendChild(elemGrandChild2);
                    }

                    elemGrandChild2 = mXmlDoc.CreateElement("eb:BankAccountNr", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.Company.Adress.AccountingNumber.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    elemGrandChild2 = mXmlDoc.CreateElement("eb:IBAN", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = this.Company.Adress.IBAN.ToString();
                    elemGrandChild.AppendChild(elemGrandChild2);

                    elemGrandChild2 = mXmlDoc.CreateElement("eb:BankAccountOwner", invoiceNamespaceUri);
                    elemGrandChild2.InnerText = StringUtilities.Truncate(this.Company.Adress.CompanyName1.ToString(),70);
                    elemGrandChild.AppendChild(elemGrandChild2);
                }
                

                //DueDate
                int iDueDays = DataHandler.CInt(this.mclsDocs.PaymentDays);
                if (iDueDays > 0)
                { 
                    elemChild = mXmlDoc.CreateElement("eb:PaymentConditions", invoiceNamespaceUri);
                    elemRoot.AppendChild(elemChild);

                    elemChild2 = mXmlDoc.CreateElement("eb:DueDate", invoiceNamespaceUri);
                    DateTime dtDueDate = DataHandler.CDate(this.mclsDocs.DocDate).AddDays(DataHandler.CInt(this.mclsDocs.PaymentDays));
                    elemChild2.InnerText = FormatDate(dtDueDate);
                    elemChild.AppendChild(elemChild2);

                    if (DataHandler.CDouble(this.mclsDocs.PaymentDiscount) > 0)
                    {
                        elemChild2 = mXmlDoc.CreateElement("eb:Discount", invoiceNamespaceUri);
                        elemChild.AppendChild(elemChild2);

                        DateTime dtDueDateDiscount = DataHandler.CDate(this.mclsDocs.DocDate).AddDays(DataHandler.CInt(this.mclsDocs.PaymentDiscountDays));

                        elemGrandChild = mXmlDoc.CreateElement("eb:PaymentDate", invoiceNamespaceUri);
                        elemGrandChild.InnerText = FormatDate(dtDueDateDiscount);
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Percentage", invoiceNamespaceUri);
                        elemGrandChild.InnerText = FormatDoubleValue(DataHandler.CDouble(this.mclsDocs.PaymentDiscount));
                        elemChild2.AppendChild(elemGrandChild);

                        elemGrandChild = mXmlDoc.CreateElement("eb:Amount", invoiceNamespaceUri);
                        elemGrandChild.InnerText = FormatDoubleValue(dSumInclVAT * (DataHandler.CDouble(this.mclsDocs.PaymentDiscount) / 100));
                        elemChild2.AppendChild(elemGrandChild);

                    }
                }

                // PresentationDetails always appears. mclsCompany is already set here because the
                // Biller section accessed the Company property. A URL is added only for a
                // non-empty homepage, and SuppressZero is always true.
                elemChild = mXmlDoc.CreateElement("eb:PresentationDetails", invoiceNamespaceUri);
                elemRoot.AppendChild(elemChild);

                if(!string.IsNullOrEmpty(this.mclsCompany.Adress.Homepage.ToString()))
                {
                    elemChild2 = mXmlDoc.CreateElement("eb:URL", invoiceNamespaceUri);
                    elemChild2.InnerText = this.mclsCompany.Adress.Homepage.ToString();
                    elemChild.AppendChild(elemChild2);
                }
                
                elemChild2 = mXmlDoc.CreateElement("eb:SuppressZero", invoiceNamespaceUri);
                elemChild2.InnerText = "true";
                elemChild.AppendChild(elemChild2);
                
                mXmlDoc.Save(msFilePath);
                return true;

            }
            catch (System.Exception exc)
            {
                mclsExHandler.ShowException(exc);
                return false;
            }

        }

        /// <summary>
        /// Formats with exactly two decimals using the current culture, then turns a comma into a
        /// dot. For example, 1234.5 becomes "1234.50" whether the culture's decimal separator is a
        /// comma or a dot. Float rates from GetVat are widened to double first and rounded by the
        /// same two-decimal format.
        /// </summary>
        private string FormatDoubleValue(double dblValue)
        {
            return dblValue.ToString("F2").Replace(",",".");
        }

        /// <summary>
        /// Builds year-month-day by hand with zero padding, so the result does not depend on the
        /// current culture. The time of day is dropped.
        /// </summary>
        private string FormatDate( DateTime dtValue)
        {
            return dtValue.Year.ToString("0000") + "-" + dtValue.Month.ToString("00") + "-" + dtValue.Day.ToString("00");
        }

        /// <summary>
        /// Returns the position of IdVat in the list, or -1 when it is absent. With duplicate ids
        /// the last match wins, because the loop does not stop at the first match.
        /// </summary>
        private int GetVatIndex( int[] idVats, int IdVat)
        {
            int intRet = -1;

            for (int i = 0; i < idVats.Length; i++) 
            {
                if (idVats[i] == IdVat)
                {
                    intRet = i;
                }
            }
            return intRet;
        }

        /// <summary>
        /// Maps a tax rate back to a VAT id by reading the company's country record. It returns 0
        /// when the company or country cannot be read, when no field matches, or when any exception
        /// occurs, because the empty catch swallows it.
        /// </summary>
        private int GetVatIndex(double dVatValue)
        {
            int intRet = 0;
            
            try
            {
                ZenlaVik.Tables.Companies clsCompany = new ZenlaVik.Tables.Companies(mclsDocs.Connection, mclsDocs.Transaction);

                // Country 0 is used when the company record does not read; the country read below
                // then decides the result.
                int intCountry = 0;
                if (clsCompany.Read(mclsDocs.IdCompany.ToString(), ExHandler.enuExHandling.None))
                {
       
                    intCountry = DataHandler.CInt(clsCompany.IdCountry);
                }
                ZenlaVik.Tables.Countries clsCountry = new ZenlaVik.Tables.Countries(mclsDocs.Connection, mclsDocs.Transaction);
                if (clsCountry.Read(intCountry.ToString(), ExHandler.enuExHandling.None))
                {
                    // Checks fields VAT1 to VAT4 in order and returns the first id whose value
                    // equals the rate exactly. The commercial rounding applied to recovered rates
                    // lets whole rates such as 20 match.
                    for (int n = 0; n < 4; n++)
                    {
                        if (DataHandler.CDouble(clsCountry.FieldValGet("VAT" + (n + 1).ToString())) == dVatValue)
                        {
                            intRet = n + 1;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return intRet;
        }

        /// <summary>
        /// Reads the rate for a VAT id from the field named VAT followed by that id in the
        /// company's country record. It returns 0 when the company or country cannot be read, or
        /// when any exception occurs, because the empty catch swallows it. Each call creates and
        /// reads new company and country table objects on the document's connection.
        /// </summary>
        private float GetVat(int IdVAT) 
        {
            float fltRet = 0;
            
            try
            {
                float fltVATValue = 0;

                ZenlaVik.Tables.Companies clsCompany = new ZenlaVik.Tables.Companies(mclsDocs.Connection, mclsDocs.Transaction);

                int intCountry = 0;
                if (clsCompany.Read(mclsDocs.IdCompany.ToString(), ExHandler.enuExHandling.None))
                {
       
                    intCountry = DataHandler.CInt(clsCompany.IdCountry);
                }

                int IDVat = IdVAT;
                ZenlaVik.Tables.Countries clsCountry = new ZenlaVik.Tables.Countries(mclsDocs.Connection, mclsDocs.Transaction);
                if (clsCountry.Read(intCountry.ToString(), ExHandler.enuExHandling.None))
                {
                    // Id 2, for example, reads the field VAT2. The value goes through CFloat
                    // before it is returned.
                    fltVATValue = DataHandler.CFloat(clsCountry.FieldValGet("VAT" + IDVat.ToString()));
                }


                fltRet = fltVATValue;
            }
            catch
            {
            }
            return fltRet;
        }
    }
}
