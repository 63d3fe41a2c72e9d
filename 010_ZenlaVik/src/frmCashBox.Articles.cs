/*
 * Handles article entry on the cash box form. It looks up an article by ID or EAN, turns it or its
 * bill of materials into priced position rows, adds a credit line, highlights the active article
 * group button, and cancels the current document. A failed lookup in LoadArticle opens
 * SearchArticle, which feeds the chosen ID back into LoadArticle. Each position is built as a new
 * mdtblPos row, priced by AppRoutines.LoadArticle, recalculated, and passed as a ParamString to
 * AddLine, then RefreshData and ClearDisplay update the screen. mclsArticles holds the article
 * last read, and mclsDocs supplies the document's pricing settings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public partial class frmCashBox : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens the article search dialog with basket and standard size turned off. It then loads
        /// the returned ID through LoadArticle with search enabled, so an ID that still cannot be
        /// read opens the dialog again.
        /// </summary>
        private void SearchArticle()
        {
            try
            {
                string SelectedID = "";

                frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, false);
                {
                    frm.mbUseBasket = false;
                    frm.mbUseStandardSize = false;
                }
                frm.ShowDialog();
                // The selection is copied out before the dialog is disposed; if it is null or
                // empty, nothing is loaded.
                SelectedID = frm.SelectedID;
                frm.Dispose();

                if (!string.IsNullOrEmpty(SelectedID))
                {
                    LoadArticle(SelectedID);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Tries the string first as an article key and then as an EAN. It returns false for an
        /// empty ID, when neither lookup succeeds, or after an exception has been shown. Whatever
        /// record was read last stays in mclsArticles for LoadArticle to use.
        /// </summary>
        private bool ReadArticle(string sID)
        {
            bool bValid = false;
            try
            {

                if (!string.IsNullOrEmpty(sID))
                {
                    bValid = mclsArticles.Read(sID, ZallaFen.ExHandler.enuExHandling.None);
                    if (bValid == false)
                    {
                        bValid = mclsArticles.ReadEAN(sID, ZallaFen.ExHandler.enuExHandling.None);
                    }
                    else if (DataHandler.CBoolean(mclsArticles.IsObstructed) == true)
                    {
                        // An article found by key but flagged as obstructed is not accepted as is;
                        // the same string is retried as an EAN, and the result of that lookup
                        // alone decides validity.
                        bValid = mclsArticles.ReadEAN(sID, ZallaFen.ExHandler.enuExHandling.None);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
            return bValid;
        }

        /// <summary>
        /// Default overload that falls back to the search dialog when the article cannot be read.
        /// </summary>
        private bool LoadArticle(string sID)
        {
            return LoadArticle(sID, true);
        }

        /// <summary>
        /// With bStartSearch true, an unreadable ID opens the search dialog and the method returns
        /// false. With bStartSearch false, it simply returns false. It returns true once the lines
        /// have been handled and the display refreshed.
        /// </summary>
        private bool LoadArticle(string sID, bool bStartSearch)
        {
            bool bValid = false;
            try
            {

                if (!string.IsNullOrEmpty(sID))
                {
                    bValid = ReadArticle(sID);

                    if (bStartSearch == true)
                    {
                        if (bValid == false)
                        {
                            SearchArticle();
                            // Returns false even if the search dialog loaded an article, because
                            // that load ran through its own LoadArticle call.
                            return false;
                        }
                    }
                    else
                    {
                        if (bValid == false)
                        {
                            return false;
                        }
                    }

                    bool bLoadArticle = true;
                    string sMessage;
                    // For an article with a bill of materials, answering Yes loads all components
                    // instead of the article itself.
                    if (mclsArticles.HasAssembly.CBoolean() == true)
                    {
                        sMessage = "Dieser Artikel besitzt eine Stückliste !" + Environment.NewLine + "Wollen Sie statt des Artikels die gesamte Stückliste laden ?" + Environment.NewLine + Environment.NewLine +
                            "Ja (Stückliste laden)       Nein (Artikel laden):";

                        if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                        {
                            bLoadArticle = false;
                        }
                    }

                    if (bLoadArticle == true)
                    {
                        // The new row takes mdtblPos's schema, and the document's surcharge
                        // settings are set before AppRoutines.LoadArticle fills in prices. Those
                        // prices depend on the recipient address, price formula, rebate display
                        // flag and price list.
                        DataRow drwValues = mdtblPos.NewRow();
                        drwValues["CalcNetPlusSurcharge"] = DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge);
                        drwValues["SurchargePercent"] = DataHandler.CDouble(mclsDocs.CalcSurchargePercent);

                        AppRoutines.LoadArticle(ref drwValues, mclsArticles.ID.ToString(), mclsDocs.Recipient.IdAdress.ToString(), false, DataHandler.CInt(mclsDocs.PriceFormula),
                            DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice), DataHandler.CString(mclsDocs.IdPriceList), mclsAppSettings);

                        // When no piece price was found, SalesPriceMisc is used instead.
                        if (DataHandler.CDouble(drwValues["PiecePrice"]) == 0)
                        {
                            drwValues["PiecePrice"] = drwValues["SalesPriceMisc"];
                        }

                        // The line price is Quantity times PiecePrice, for example 2 × 4.50 =
                        // 9.00. RecalcDataRow and FillVatValues then work from that value.
                        drwValues["LinePrice"] = DataHandler.CDouble(drwValues["Quantity"]) * DataHandler.CDouble(drwValues["PiecePrice"]);

                        RecalcDataRow(ref drwValues, true);
                        FillVatValues(ref drwValues);

                        ParamString clsParamString = ParamString.FromDataRow(drwValues);
                        AddLine(clsParamString);
                    }
                    else
                    {
                        sMessage = "Bitte geben Sie die gewünschte Menge ein:";
                        // Asks how many complete sets to load, with a default of 1; the input is
                        // checked by inputBox2_Validating.
                        InputBoxResult clsInputResult = ZallaFen.frmInputBox.Show(sMessage, "Menge", "1", new InputBoxValidatingHandler(inputBox2_Validating), -1, -1, false, false);

                        if (clsInputResult.OK == true)
                        {
                            double dblQuantity = DataHandler.CDouble(clsInputResult.Text);

                            // One position is added for each component row, each priced separately
                            // by its own ArticleId.
                            DataTable dtblAssembly = mclsArticles.Assembly.Query();
                            for (int iPos = 0; iPos < dtblAssembly.Rows.Count; iPos++)
                            {
                                DataRow drwValues = mdtblPos.NewRow();
                                drwValues["CalcNetPlusSurcharge"] = DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge);
                                drwValues["SurchargePercent"] = DataHandler.CDouble(mclsDocs.CalcSurchargePercent);

                                AppRoutines.LoadArticle(ref drwValues, dtblAssembly.Rows[iPos]["ArticleId"].ToString(), mclsDocs.Recipient.IdAdress.ToString(), false, DataHandler.CInt(mclsDocs.PriceFormula),
                            DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice), DataHandler.CString(mclsDocs.IdPriceList), mclsAppSettings);

                                if (DataHandler.CDouble(drwValues["PiecePrice"]) == 0)
                                {
                                    drwValues["PiecePrice"] = drwValues["SalesPriceMisc"];
                                }

                                // The component quantity is scaled by the number of sets, for
                                // example 3 sets × 2 per set gives 6.
                                drwValues["Quantity"] = dblQuantity * DataHandler.CDouble(dtblAssembly.Rows[iPos]["Quantity"]);
                                drwValues["LinePrice"] = DataHandler.CDouble(drwValues["Quantity"]) * DataHandler.CDouble(drwValues["PiecePrice"]);

                                RecalcDataRow(ref drwValues, true);
                                FillVatValues(ref drwValues);

                                ParamString clsParamString = ParamString.FromDataRow(drwValues);
                                AddLine(clsParamString);
                            }
                        }
                    }

                    // Runs after either branch, including when the quantity prompt was cancelled,
                    // so the method then returns true even though no line was added.
                    RefreshData();

                    ClearDisplay();

                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
            return bValid;
        }

        /// <summary>
        /// Adds a credit line under fixed article ID "999999" with quantity 1. VAT fields are set
        /// directly instead of through FillVatValues, and the input label is switched to "Preis"
        /// afterwards.
        /// </summary>
        private void AddArticleCreditAdvice()
        {
            try
            {
                DataRow drwValues = mdtblPos.NewRow();
                drwValues["CalcNetPlusSurcharge"] = DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge);

                drwValues["IdArticle"] = "999999";
                drwValues["DescriptionLine1"] = "Gutschrift";
                drwValues["Quantity"] = 1;

                // The new row gets no price from an article here, so the piece price and line
                // price come only from what the new row already holds.
                if (DataHandler.CDouble(drwValues["PiecePrice"]) == 0)
                {
                    drwValues["PiecePrice"] = drwValues["SalesPriceMisc"];
                }

                drwValues["LinePrice"] = DataHandler.CDouble(drwValues["Quantity"]) * DataHandler.CDouble(drwValues["PiecePrice"]);

                drwValues["IdVAT"] = 1;
                drwValues["LinePriceInclVat"] = 0;
                drwValues["VatPercent"] = 0;
                drwValues["PosType"] = "A";

                ParamString clsParamString = ParamString.FromDataRow(drwValues);
                AddLine(clsParamString);

                RefreshData();
                ClearDisplay();
                lblInput.Text = "Preis";
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// First resets every article group button except the forward and back navigation buttons
        /// to the default look. It then gives the first button whose Tag matches
        /// sIdArticleGroupCurrent a green skin. The type check compares the exact type name, so
        /// subclasses of SimpleButton are skipped.
        /// </summary>
        private void HighlightCurrentArticleGroup()
        {
            try
            {

                foreach (Control clsControl in groupArticleGroups.Controls)
                {
                    if (clsControl.GetType().Name == "SimpleButton" && clsControl.Name != "btnGroupForward" && clsControl.Name != "btnGroupBack")
                    {
                        ((SimpleButton)clsControl).LookAndFeel.UseDefaultLookAndFeel = true;
                    }
                }

                // When no group is current, all buttons are left at the default look.
                if (!string.IsNullOrEmpty(sIdArticleGroupCurrent))
                {
                    foreach (Control clsControl in groupArticleGroups.Controls)
                    {
                        if (clsControl.GetType().Name == "SimpleButton" && clsControl.Name != "btnGroupForward" && clsControl.Name != "btnGroupBack")
                        {
                            if (DataHandler.CString(clsControl.Tag) == sIdArticleGroupCurrent)
                            {
                                ((SimpleButton)clsControl).LookAndFeel.UseDefaultLookAndFeel = false;
                                ((SimpleButton)clsControl).LookAndFeel.SetSkinStyle("Office 2007 Green");
                                break;
                            }
                        }
                    }
                }
            } 
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Asks before discarding the current document, but only when it has positions and has not
        /// yet been saved. RecordAdd starts the new document whenever the user confirms.
        /// </summary>
        private void CancelDocument()
        {
            try
            {

                string sMsg = "Wollen Sie die Erfassung des aktuellen Belegs wirklich abbrechen ?";
                bool bRelease = false;
                int iCountPos = mdtblPos.Rows.Count;
                string sDocsNumber = DataHandler.CString(mclsDocs.IdDoc);

                if (mclsDocs.IsNothing == true || mclsDocs.IsUpdateable == false)
                {
                    if (iCountPos > 0)
                    {
                        bRelease = true;
                    }
                }

                // Together with the check above, this sets bRelease whenever mdtblPos has rows,
                // whatever state mclsDocs is in.
                if (mclsDocs.IsNothing == false && mclsDocs.IsUpdateable == true && iCountPos > 0)
                {
                    bRelease = true;
                }

                // A non-empty IdDoc other than "0" marks the document as already saved. The user
                // is then offered a new document instead, and bRelease is cleared either way, so
                // the cancel question below is not asked as a second prompt.
                if (string.IsNullOrEmpty(sDocsNumber) == false && sDocsNumber != "0")
                {
                    sMsg = "Das Dokument wurde bereits gespeichert !" + Environment.NewLine + "Löschen nicht mehr möglich !" + Environment.NewLine +
                        "Wollen Sie ein neues Dokument beginnen ?";
                    if (mclsAppSettings.DisplayDialog(sMsg) == DialogResult.Yes)
                    {
                        RecordAdd();
                        bRelease = false;
                    }
                    else
                    {
                        bRelease = false;
                    }
                }

                // With no positions, nothing is asked and the document stays as it is.
                if (bRelease == true)
                {
                    if (mclsAppSettings.DisplayDialog(sMsg) == DialogResult.Yes)
                    {
                        RecordAdd();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
   }
}
