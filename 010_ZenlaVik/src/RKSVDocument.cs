/*
 * Computes a merchandise document's gross totals per VAT rate when constructed, then sends them
 * with cash box data and a running turnover counter to NORNENIXCom to sign a regular or training
 * receipt, and can check the returned JWS against the card's certificate chain. Init reads each
 * VAT id's rate through GetVat and sorts the gross sums into five totals by rate. Before
 * SignReceipt the caller must set CurrentCounter and, except for a start receipt, LastSignature. A
 * successful signing stores the JWS and the QR and OCR-A images as Base64 and advances the
 * counter. Failures come back as a false return plus HasErrors and ExceptionMessage instead of
 * exceptions.
 */
using System;
using System.IO;
using ZallaFen;
using NORNENIX;
using System.Drawing;

namespace ZenlaVik
{
    /// <summary>
    /// Zusammenfassung für RKSVDocuments.
    /// </summary>
    public partial class RKSVDocument
    {
        /// <summary>
        /// Document being signed; its connection and transaction are reused for the company and
        /// country lookups in Init.
        /// </summary>
        ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Gross totals rounded to two places, chosen by rate in Init: 20 goes to Normal, 10 to
        /// Reduced1, 13 to Reduced2, 19 to Special and 0 to Zero.
        /// </summary>
        private double m_dblValueNormal;
        private double m_dblValueReduced1;
        private double m_dblValueReduced2;
        private double m_dblValueZero;
        private double m_dblValueSpecial;
        /// <summary>
        /// Turnover counter; the caller sets it before signing, and a successful SignReceipt
        /// replaces it with the advanced value.
        /// </summary>
        private double m_dblCurrentCounter;
        /// <summary>
        /// Becomes true only through the CurrentCounter setter; SignReceipt refuses to run while it
        /// is false, so a starting counter of 0 must still be set explicitly.
        /// </summary>
        private bool m_bIsCounterSet;
        private bool m_bHasErrors = false;
        /// <summary>
        /// Message of the last failure; empty after ResetErrors and null if nothing has failed yet.
        /// </summary>
        private string m_eException;
        private string m_sJWSResult = "";
        /// <summary>
        /// Base64 image data from the last successful signing; while empty, QRCode and OCRA return
        /// null and the save methods return false.
        /// </summary>
        private string m_sQRImageBase = "";
        private string m_sOCRAImageBase = "";
        private string m_sImageText = "";
        private string m_sLastSignature = "";
        ZenlaVik.Tables.Companies mclsCompany;
        ZenlaVik.Tables.Countries mclsCountries;
        ZenlaVik.Tables.CashBox mclsCashBox;
        NORNENIX.NORNENIXCom mclsRKSVCom;

        //===============================================================================
        // Construktor
        //===============================================================================
        public RKSVDocument(ZenlaVik.Tables.DocsMerchandise clsDoc, ZenlaVik.Tables.CashBox clsCashBox)
        {
            mclsDocs = clsDoc;
            mclsCashBox = clsCashBox;
            // Every signing and verification on this document goes through this one instance.
            mclsRKSVCom = new NORNENIXCom();

            // Runs only here, so the totals reflect the document as it was at construction.
            Init();
        }
        //===============================================================================
        // Properties
        public bool HasErrors
        {
            get { return m_bHasErrors; }
        }
        public string ExceptionMessage
        {
            get { return m_eException; }
        }
        public double ValueNormal
        {
            get{return m_dblValueNormal;}
        }
        public double ValueReduced1
        {
            get{return m_dblValueReduced1;}
        }
        public double ValueReduced2
        {
            get{return m_dblValueReduced2;}
        }
        public double ValueSpecial
        {
            get{return m_dblValueSpecial;}
        }
        public double ValueZero
        {
            get{return m_dblValueZero;}
        }
        public NORNENIXCom RKSV
        {
            get{return mclsRKSVCom;}
        }
        public double CurrentCounter
        {
            get{return m_dblCurrentCounter;}
            // Any assignment, including 0, marks the counter as set for SignReceipt.
            set { m_dblCurrentCounter = value; m_bIsCounterSet = true; }
        }
        public string LastSignature
        {
            get { return m_sLastSignature; }
            set { m_sLastSignature = value; }
        }
        public string ImageText 
        {
            get { return m_sImageText; }
        }
        public string QRImageBase64
        {
            get { return m_sQRImageBase; }
        }
        public System.Drawing.Image QRCode
        {
            get
            {
                // Decodes again on each read, so every access yields a new Image; an invalid
                // Base64 string throws FormatException to the caller.
                if (!string.IsNullOrEmpty(m_sQRImageBase))
                {
                    byte[] bit = Convert.FromBase64String(m_sQRImageBase);
                    MemoryStream Mem = new MemoryStream(bit, 0, bit.Length);
                    Mem.Write(bit, 0, bit.Length);
                    return System.Drawing.Image.FromStream(Mem, true);
                }
                else return null;
            }
        }
        public string OCRAImageBase64
        {
            get { return m_sOCRAImageBase; }
        }
        public System.Drawing.Image OCRA
        {
            get
            {
                // Same decoding as QRCode, applied to the OCR-A image data.
                if (!string.IsNullOrEmpty(m_sOCRAImageBase))
                {
                    byte[] bit = Convert.FromBase64String(m_sOCRAImageBase);
                    MemoryStream Mem = new MemoryStream(bit, 0, bit.Length);
                    Mem.Write(bit, 0, bit.Length);
                    return System.Drawing.Image.FromStream(Mem, true);
                }
                else return null;
            }
        }
        public string JWSResult
        {
            get { return m_sJWSResult; }
        }

        //================================================================================================
        // Daten initialisieren
        //================================================================================================
        private void Init()
        {
            try
            {
                // Both lookups use the document's connection and transaction, so they read inside
                // the same transaction as the document.
                mclsCompany = new ZenlaVik.Tables.Companies(mclsDocs.Connection, mclsDocs.Transaction);
                mclsCountries = new ZenlaVik.Tables.Countries(mclsDocs.Connection, mclsDocs.Transaction);

                // One pass per VAT id of the document; a rate matching none of the five checked
                // values adds to no total, and two ids with the same rate leave only the later
                // sum.
                int[] arIdVATs = (int[])mclsDocs.IdVATs;
                for (int i = 0; i < arIdVATs.Length; i++)
                {
                    double dblVat = GetVat(arIdVATs[i]);
                    double dblNetSum = mclsDocs.CalcNetSum(0, arIdVATs[i]);
                    double dblVATSum = mclsDocs.CalcVATSum(0, arIdVATs[i]);

                    // Example: rate 20 with net 100.00 and VAT 20.00 gives ValueNormal 120.00. The
                    // comparisons are exact, so a stored rate of 20.5 matches none of them.
                    if (dblVat == 20) m_dblValueNormal = Math.Round(dblNetSum + dblVATSum, 2);
                    if (dblVat == 10) m_dblValueReduced1 = Math.Round(dblNetSum + dblVATSum, 2);
                    if (dblVat == 13) m_dblValueReduced2 = Math.Round(dblNetSum + dblVATSum, 2);
                    if (dblVat == 19) m_dblValueSpecial = Math.Round(dblNetSum + dblVATSum, 2);
                    if (dblVat == 0) m_dblValueZero = Math.Round(dblNetSum + dblVATSum, 2);

                    // Rechnungskükgeld Umsätze sind als negative Umsätze zu melden!
                    if (DataHandler.CInt(mclsDocs.IdDocType) == (int)SDGlobalConst.enuDocType.DocKOut)
                    {
                        m_dblValueNormal = DataHandler.NegateValue(m_dblValueNormal);
                        m_dblValueReduced1 = DataHandler.NegateValue(m_dblValueReduced1);
                        m_dblValueReduced2 = DataHandler.NegateValue(m_dblValueReduced2);
                        m_dblValueSpecial = DataHandler.NegateValue(m_dblValueSpecial);
                        m_dblValueZero = DataHandler.NegateValue(m_dblValueZero);
                    }
                }
                m_bHasErrors = false;
            }
            catch (Exception e)
            {
                // Errors from construction stay readable only until the next sign or verify call,
                // whose ResetErrors clears them.
                m_eException = e.Message;
                m_bHasErrors = true;
            }
        }

        //================================================================================================
        // Errors zurücksetzen
        //================================================================================================
        private void ResetErrors()
        {
            m_eException = "";
            m_bHasErrors = false;
        }

        //================================================================================================
        // Landesspezifischen VAT besorgen
        //================================================================================================
        private double GetVat(int IdVAT)
        {
            // Reads the column "VAT" + id from the record of the company's country, e.g. id 2
            // reads VAT2. Returns 0 when the company or country can't be read. An exception
            // from the lookup is passed on to the caller.
            double retVal = 0;
            try
            {
                double dblVAT = 0;
                int iIdCountry = 0;
                // If the company can't be read, iIdCountry stays 0 and the country lookup below is
                // tried with id 0.
                if (mclsCompany.Read(mclsDocs.IdCompany.ToString()))
                {
                    iIdCountry = DataHandler.CInt(mclsCompany.IdCountry);
                }


                int iTemp = IdVAT;
                if (mclsCountries.Read(iIdCountry.ToString()))
                {
                    dblVAT = DataHandler.CDouble(mclsCountries.FieldValGet("VAT" + iTemp.ToString()));
                }

                retVal = dblVAT;
            }
            catch
            {
                throw;
            }

            return retVal;
        }
        public bool SaveQRCode(string sPath)
        {
            bool retVal = false;
            try
            {
                // Writes nothing and returns false when no signing has produced an image; any
                // error from decoding or saving is swallowed and also gives false.
                if (!string.IsNullOrEmpty(m_sQRImageBase))
                {
                    QRCode.Save(sPath);
                    retVal = true;
                }
            }
            catch
            { }
            return retVal;
        }
        public bool SaveOCRA(string sPath)
        {
            bool retVal = false;
            try
            {
                // Same as SaveQRCode, for the OCR-A image.
                if (!string.IsNullOrEmpty(m_sOCRAImageBase))
                {
                    OCRA.Save(sPath);
                    retVal = true;
                }
            }
            catch
            { }
            return retVal;
        }

        //****************************
        // Signieren
        //****************************
        public bool SignReceipt()
        {
            // Regular receipt, so a previous signature is required.
            return SignReceipt(false);
        }
        public bool SignReceipt(bool bIsStartReceipt)
        {
            bool bRetVal = false;
            try
            {
                ResetErrors();

                string sStanErrText = "";
                string sStanJWSResult = "";
                string sStanQR = "";
                string sStanImage = "";
                string sStanImageText = "";
                // Read before the checks below but used only after they pass.
                double dblCurCounter = this.CurrentCounter;

                // Umsatzzähler muss vorgängig gesetzt werden :
                if (!m_bIsCounterSet)
                {
                    m_eException = "Der Umsatzzähler wurde nicht gesetzt !";
                    m_bHasErrors = true;
                    return false;
                }

                // Signatur der letzten Bonsequenz muss vorhanden sein :
                if (!bIsStartReceipt)
                {
                    if (string.IsNullOrEmpty(this.LastSignature))
                    {
                        m_eException = "Die letzte Signatur wurde nicht übergeben !";
                        m_bHasErrors = true;
                        return false;
                    }
                }

                // Only DocOrderExtern and DocKOut are signed; any other type leaves the switch and
                // returns false without setting HasErrors.
                switch (DataHandler.CInt(mclsDocs.IdDocType))
                {
                    case (int)SDGlobalConst.enuDocType.DocOrderExtern:
                        {
                            // Normaler Beleg :
                            dblCurCounter = dblCurCounter + m_dblValueNormal + m_dblValueReduced1 + m_dblValueReduced2 + m_dblValueSpecial + m_dblValueZero;
                            // The counter sent already includes this receipt's totals, e.g.
                            // counter 500.00 with ValueNormal 120.00 and ValueReduced1 11.00 sends
                            // 631.00. Amounts are passed as double.ToString(), so their format
                            // follows the current culture.
                            if (!mclsRKSVCom.SignReceipt(mclsCashBox.IDCashBox.ToString(), mclsCashBox.CardReader.ToString(), mclsCashBox.CardPin.ToString(),
                                mclsDocs.IdDoc.ToString(), mclsDocs.DocDate.ToString(), m_dblValueNormal.ToString(), m_dblValueReduced1.ToString(), m_dblValueReduced2.ToString(), m_dblValueSpecial.ToString(),
                                m_dblValueZero.ToString(), dblCurCounter.ToString(), this.LastSignature, mclsCashBox.AESKey.ToString(), ref sStanJWSResult, ref sStanQR, ref sStanImage, ref sStanImageText, ref sStanErrText))
                            {
                                m_eException = sStanErrText;
                                m_bHasErrors = true;
                                return false;
                            }

                            // Resultat zurückübergeben :
                            m_sJWSResult = sStanJWSResult;
                            m_sQRImageBase = sStanQR;
                            m_sOCRAImageBase = sStanImage;
                            m_sImageText = sStanImageText;
                            // The counter is stored only after signing succeeded, so a failed call
                            // can be repeated from the same starting value.
                            m_dblCurrentCounter = dblCurCounter;
                            bRetVal = true;
                            m_bHasErrors = false;
                        }
                        break;

                    case (int)SDGlobalConst.enuDocType.DocKOut:
                        {
                            // Rechnungskükgeld :
                            if (DataHandler.CInt(mclsDocs.SourceIdDocType) == (int)SDGlobalConst.enuDocType.DocOrderExtern)
                            {
                                // Only a DocKOut whose source is a DocOrderExtern is signed, using
                                // the totals Init passed through NegateValue for this type; any
                                // other source returns false with no error set.
                                dblCurCounter = dblCurCounter + m_dblValueNormal + m_dblValueReduced1 + m_dblValueReduced2 + m_dblValueSpecial + m_dblValueZero;
                                if (!mclsRKSVCom.SignReceipt(mclsCashBox.IDCashBox.ToString(), mclsCashBox.CardReader.ToString(), mclsCashBox.CardPin.ToString(),
                                    mclsDocs.IdDoc.ToString(), mclsDocs.DocDate.ToString(), m_dblValueNormal.ToString(), m_dblValueReduced1.ToString(), m_dblValueReduced2.ToString(), m_dblValueSpecial.ToString(),
                                    m_dblValueZero.ToString(), dblCurCounter.ToString(), this.LastSignature, mclsCashBox.AESKey.ToString(), ref sStanJWSResult, ref sStanQR, ref sStanImage, ref sStanImageText, ref sStanErrText))
                                {
                                    m_eException = sStanErrText;
                                    m_bHasErrors = true;
                                    return false;
                                }
                                // Resultat zurückübergeben :
                                m_sJWSResult = sStanJWSResult;
                                m_sQRImageBase = sStanQR;
                                m_sOCRAImageBase = sStanImage;
                                m_sImageText = sStanImageText;
                                m_dblCurrentCounter = dblCurCounter;
                                bRetVal = true;
                                m_bHasErrors = false;
                            }
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                // Exceptions, including those from ToString on the cash box fields, end here with
                // false; the counter is left unchanged.
                m_eException = e.Message;
                m_bHasErrors = true;
            }
            return bRetVal;
        }
        //****************************
        // Train-Signieren
        //****************************
        public bool SignTrainReceipt()
        {
            bool bRetVal = false;
            try
            {
                // Unlike SignReceipt, this needs no counter and sends neither counter nor AES key;
                // it leaves CurrentCounter and ImageText unchanged.
                ResetErrors();

                string sStanErrText = "";
                string sStanJWSResult = "";
                string sStanQR = "";
                string sStanImage = "";

                // Signatur der letzten Bonsequenz muss vorhanden sein :
                if (string.IsNullOrEmpty(this.LastSignature))
                {
                    // Training receipts always need a previous signature; there is no
                    // start-receipt variant.
                    m_eException = "Die letzte Signatur wurde nicht übergeben !";
                    m_bHasErrors = true;
                    return false;
                }

                // Train-Receipt signieren Signieren :
                if (!mclsRKSVCom.SignTrainReceipt(mclsCashBox.IDCashBox.ToString(), mclsCashBox.CardReader.ToString(), mclsCashBox.CardPin.ToString(),
                    mclsDocs.IdDoc.ToString(), mclsDocs.DocDate.ToString(), m_dblValueNormal.ToString(), m_dblValueReduced1.ToString(), m_dblValueReduced2.ToString(), m_dblValueSpecial.ToString(),
                    m_dblValueZero.ToString(), this.LastSignature, ref sStanJWSResult, ref sStanQR, ref sStanImage, ref sStanErrText))
                {
                    m_eException = sStanErrText;
                    m_bHasErrors = true;
                    return false;
                }

                // Resultat zurückübergeben :
                m_sJWSResult = sStanJWSResult;
                // Replaces the JWS and images of any earlier signing on this instance.
                m_sQRImageBase = sStanQR;
                m_sOCRAImageBase = sStanImage;
                bRetVal = true;
                m_bHasErrors = false;
            }
            catch (Exception e)
            {
                m_eException = e.Message;
                m_bHasErrors = true;
            }
            return bRetVal;
        }
        //****************************
        // Überprüfung
        //****************************
        public bool VerifyJWS()
        {
            bool bRetVal = false;
            try
            {
                ResetErrors();

                // JWS muss vorhanden sein
                if (string.IsNullOrEmpty(m_sJWSResult))
                {
                    // Verification needs the JWS from a successful SignReceipt or SignTrainReceipt
                    // on this instance.
                    m_eException = "Das Dokument wurde noch nicht signiert !";
                    m_bHasErrors = true;
                    return false;
                }

                // The stored chain is used as it is unless it starts with "Zertifikat="; then it
                // is read as a ParamString with "#" as delimiter, and only the Zertifikat value is
                // used.
                string zertchain = mclsCashBox.CardCertificateChain.ToString();
                if (mclsCashBox.CardCertificateChain.ToString().StartsWith("Zertifikat="))
                {
                    ParamString pszerts = new ParamString(mclsCashBox.CardCertificateChain.ToString()) { ParamDelimiter = "#" };
                    zertchain = pszerts.GetValue("Zertifikat").ToString();
                }


                // A rejected signature gives a fixed message, not the reason from NORNENIXCom.
                if (mclsRKSVCom.VerifyJWS(m_sJWSResult, zertchain))
                {
                    bRetVal = true;
                }
                else
                {
                    m_eException = "Die Signaturprüfung ist fehlgeschlagen !";
                    m_bHasErrors = true;
                    bRetVal = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from reading the chain or from verifying are reported as errors, and
                // false is returned.
                m_eException = e.Message;
                m_bHasErrors = true;
            }
            return bRetVal;
        }
    }
}
