/*
 * Handles module licences, with 30-day demo licences, and signs RKSV cash-box sales.
 * DemoLicenceHandler maps a module name to its installed flag and passes it to
 * HandleModuleLicence. That method decides from the flag, an encrypted end date kept in
 * tblApplication under "MODUL_" plus the name, and whether a licence file exists. The
 * tblApplication helpers read, upsert and delete single ID/value rows through ApplicationDB. The
 * RKSV methods check that the card in the cash box's reader matches the stored certificate and
 * that a cash sale follows the last protocol record, then sign the sale and log it. mclsCashBox
 * and mclsRKSVCom are created on first use and shared by all these methods.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using SDDataHandler;
using ZallaFen;
using ZenlaVik.Forms;
using static ZallaFen.ExHandler;
using ZallaFen.FT232;
using ZallaFen.Settings;
using ZallaFen.DBConnection;
using ZenlaVik.FFinTxt;
using ZenlaVik.Tables;
using SDControls;
using SDControls.SDListView;
using ZallaFen.RegistryHandler;
using ZenlaVik.FRp;
using ZenlaVik;
using ZenlaVik.FWaehrung;
using Microsoft.Win32;
using SDGraphics;
using SDGridLib;
using SDGridLib.TableViewGridColl;
using SDEtikett;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ZenlaVik.CRM.Interface;
using ZenlaVik.CRM.DataManager;
using ZenlaVik.CRM.ConfigManager;
using System.Security.Policy;
using ZallaFen.SDTranslations.Translator;
using ZallaFen.CsvHandler;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraBars;
using ZenlaVik.FSelect.SDWMailParameters;
using ZenlaVik.Tables;
using ZallaFen.StoreTransfer;
using ZallaFen.FtpHandler;
using DevExpress.Sparkline;
using System.Linq;


namespace ZenlaVik
{
	//der von der Anwendung benutzte Settingstätisch
	public partial class AppSettings
	{
		/// <summary>
		/// The path is the licence folder plus the file name from mclsProdukcodes.GetFileName.
		/// Nothing is written when that file already exists, so an existing licence or demo file is
		/// never replaced. A new file gets four lines: the name joined to the file name, the
		/// encrypted end date, and the encrypted "999999" twice.
		/// </summary>
		public void CreateDemoLicence(string sLicence)
		{
			try
			{
				string sPath = ZallaFen.Routines.AddSlashToPath(this.IniValues.PathForLicences, true);
				string sLine1 = sLicence;
				string sTbl15 = "999999";
				string sTbl16 = "";

				string sTbl14;
				// The end date is 30 days from now, in the current culture's short date format.
				// HandleModuleLicence later decrypts and shows this same string.
				DateTime dt = System.DateTime.Now;
				dt = dt.AddDays(30);
				sTbl14 = dt.ToShortDateString();

				sTbl16 = mclsProdukcodes.GetFileName(sLicence);

				sLine1 = sLine1 + " - " + sTbl16;
				sPath += sTbl16;

				if (!File.Exists(sPath))
				{
					var shellForm = new LizenzDatei();
					sTbl14 = clsCrypto.Encrypt(sTbl14);
					sTbl15 = clsCrypto.Encrypt(sTbl15);

					// An empty file is created and its stream closed at once, releasing the handle
					// before LizenzDatei.WriteLine opens the same path by line number.
					FileInfo myFile = new FileInfo(sPath);
					FileStream fs = myFile.Create();
					fs.Close();

					shellForm.WriteLine(sPath , 1 , sLine1 , true);
					shellForm.WriteLine(sPath , 2 , sTbl14 , true);
					shellForm.WriteLine(sPath , 3 , sTbl15 , true);
					shellForm.WriteLine(sPath , 4 , sTbl15 , true);

					// The "MODUL_" prefix is the key HandleModuleLicence reads and the pattern
					// DeleteModulesTblApplication removes.
					UpdateTblApplication("MODUL_" + sLicence , sTbl14);

				}
			}
			catch (Exception e)
			{
				// Errors are handled here and not rethrown, so HandleModuleLicence still returns
				// true after a failed demo creation.
				mclsExHandler.HandleException(e, enuExHandling.Default);
			}

		}

		/// <summary>
		/// Shows messages by default.
		/// </summary>
		public bool DemoLicenceHandler(string sLicence)
		{
			return DemoLicenceHandler(sLicence, true);
		}
		/// <summary>
		/// The switch compares names exactly and is case-sensitive. A name with no case, including
		/// null, returns false. Each licensed module passes its own installed flag by ref, and
		/// HandleModuleLicence only reads it. An exception is reported with SendAndShow and gives
		/// false.
		/// </summary>
		public bool DemoLicenceHandler(string sLicence, bool bDoMessage)
		{
			try
			{
				bool returnValue = false;

				// Check if the licence is valid
				switch (sLicence)
				{
					case "DatanormImport":
						returnValue = HandleModuleLicence(sLicence, ref mbDatanormImportModulInstalled, bDoMessage);
						break;

					case "DatanormExport":
						returnValue = HandleModuleLicence(sLicence, ref mbDatanormExportModulInstalled, bDoMessage);
						break;

					case "XmlRechnung":
						returnValue = HandleModuleLicence(sLicence, ref mbXmlInvoiceModulInstalled, bDoMessage);
						break;

					case "Lieferscheinabrechnung":
						returnValue = HandleModuleLicence(sLicence, ref mbCollectDeliveryNotesModulInstalled, bDoMessage);
						break;

					case "Fertigung":
						returnValue = HandleModuleLicence(sLicence, ref mbManufacturingModulInstalled, bDoMessage);
						break;

					case "Kalkulation":
						returnValue = HandleModuleLicence(sLicence, ref mbCalculationModulInstalled, bDoMessage);
						break;

					case "GAEB":
						returnValue = HandleModuleLicence(sLicence, ref mbGaebModulInstalled, bDoMessage);
						break;
					case "Objekte":
						returnValue = HandleModuleLicence(sLicence, ref mbObjectModulInstalled, bDoMessage);
						break;
					case "Barverkauf":
						returnValue = HandleModuleLicence(sLicence, ref mbCashSaleModulInstalled, bDoMessage);
						break;
					case "Angebot":
						returnValue = HandleModuleLicence(sLicence, ref mbOfferModulInstalled, bDoMessage);
						break;
					case "Auftrag":
						returnValue = HandleModuleLicence(sLicence, ref mbOrderModulInstalled, bDoMessage);
						break;
					case "Lieferschein":
						returnValue = HandleModuleLicence(sLicence, ref mbDeliveryNoteModulInstalled, bDoMessage);
						break;
					case "Briefe":
						returnValue = HandleModuleLicence(sLicence, ref mbLetterModulInstalled, bDoMessage);
						break;
					case "Bestellung":
						returnValue = HandleModuleLicence(sLicence, ref mbSupplierOrderModulInstalled, bDoMessage);
						break;
					case "ExportMSOffice":
						returnValue = HandleModuleLicence(sLicence, ref mbExporttoOfficeModulInstalled, bDoMessage);
						break;
					case "Inventur":
						returnValue = HandleModuleLicence(sLicence, ref mbInventoryModulInstalled, bDoMessage);
						break;
					case "Terminplaner":
						returnValue = HandleModuleLicence(sLicence, ref mbAppointmentModulInstalled, bDoMessage);
						break;
					case "Mandanten":
						returnValue = HandleModuleLicence(sLicence, ref mbCompaniesModulInstalled, bDoMessage);
						break;
					case "Serviceauftrag":
						returnValue = HandleModuleLicence(sLicence, ref mbServiceOrderModulInstalled, bDoMessage);
						break;
					case "Lager":
						returnValue = HandleModuleLicence(sLicence, ref mbStoreModulInstalled, bDoMessage);
						break;
					case "Scheduler":
						returnValue = HandleModuleLicence(sLicence, ref mbSchedulerModulInstalled, bDoMessage);
						break;
					case "FIBUExport":
						returnValue = HandleModuleLicence(sLicence, ref mbAccountingExportModulInstalled, bDoMessage);
						break;
					case "Preislisten":
						returnValue = HandleModuleLicence(sLicence, ref mbPriceListModulInstalled, bDoMessage);
						break;
					case "eMails":
						returnValue = HandleModuleLicence(sLicence, ref mbeMailsModulInstalled, bDoMessage);
						break;
					// The XML import and export names return true without any licence lookup or
					// message.
					case "XMLImport":
						returnValue = true;
						break;
					case "XMLExportAngebot":
						returnValue = true;
						break;
					case "XMLExportAuftrag":
						returnValue = true;
						break;
					case "XMLExportLieferschein":
						returnValue = true;
						break;
					case "XMLExportRechnung":
						returnValue = true;
						break;
					case "XMLExportBarverkauf":
						returnValue = true;
						break;
					case "XMLExportKundendienstauftrag":
						returnValue = true;
						break;
					case "XMLExportGutschrift":
						returnValue = true;
						break;
					case "XMLExportPreisanfrage":
						returnValue = true;
						break;
					case "XMLExportBestellung":
						returnValue = true;
						break;
					case "Preisanfrage":
						returnValue = HandleModuleLicence(sLicence, ref mbPriceRequestModulInstalled, bDoMessage);
						break;
					case "Gutschrift":
						returnValue = HandleModuleLicence(sLicence, ref mbCreditAdviceModulInstalled, bDoMessage);
						break;
					case "PocketPC":
						returnValue = HandleModuleLicence(sLicence, ref mbPocketPCModulInstalled, bDoMessage);
						break;
					case "Stueckliste":
						returnValue = HandleModuleLicence(sLicence, ref mbArticleAssembliesModulInstalled, bDoMessage);
						break;
					case "PDFExport":
						returnValue = HandleModuleLicence(sLicence, ref mbPDFExportModulInstalled, bDoMessage);
						break;
					case "PocketZeiterfassung":
						returnValue = HandleModuleLicence(sLicence, ref mbPocketPCTimeModuleInstalled, bDoMessage);
						break;
					case "Geraeteverleih":
						returnValue = HandleModuleLicence(sLicence, ref mbInstrumentsModuleInstalled, bDoMessage);
						break;
					case "Raumverwaltung":
						returnValue = HandleModuleLicence(sLicence, ref mbRoomsModuleInstalled, bDoMessage);
						break;
					case "Datenanalyse":
						returnValue = HandleModuleLicence(sLicence, ref mbCubeModuleInstalled, bDoMessage);
						break;
					case "MSOutlook":
						returnValue = HandleModuleLicence(sLicence, ref mbMSOutlookModuleInstalled, bDoMessage);
						break;
					case "Gebinde":
						returnValue = HandleModuleLicence(sLicence, ref mbArticleMeasuresModuleInstalled, bDoMessage);
						break;
					case "Önorm":
						returnValue = HandleModuleLicence(sLicence, ref mbOENORMModuleInstalled, bDoMessage);
						break;
					case "Leistungsstamm":
						returnValue = HandleModuleLicence(sLicence, ref mbSpecificationsModuleInstalled, bDoMessage);
						break;
					// This name shares mbXmlInvoiceModulInstalled with "XmlRechnung" but keeps its
					// own end-date row, "MODUL_XmlRechnung an den Bund".
					case "XmlRechnung an den Bund":
						returnValue = HandleModuleLicence(sLicence, ref mbXmlInvoiceModulInstalled, bDoMessage);
						break;
					case "ZUGFerd XmlRechnung":
						returnValue = HandleModuleLicence(sLicence, ref mbZUGFerdModulInstalled, bDoMessage);
						break;
					case "Adressen Infocenter":
						returnValue = HandleModuleLicence(sLicence, ref mbAdressInfoCenterModulInstalled, bDoMessage);
						break;
					case "Artikel Infocenter":
						returnValue = HandleModuleLicence(sLicence, ref mbArticlesInfoCenterModulInstalled, bDoMessage);
						break;
					case "Aktivitäten":
						returnValue = HandleModuleLicence(sLicence, ref mbActivitiesModulInstalled, bDoMessage);
						break;
					case "Arbeitszeiten":
						returnValue = HandleModuleLicence(sLicence, ref mbWorkingTimesModulInstalled, bDoMessage);
						break;
					case "Kassa":
						returnValue = HandleModuleLicence(sLicence, ref mbCashBoxModulInstalled, bDoMessage);
						break;
					case "RKSVKassa":
						returnValue = HandleModuleLicence(sLicence, ref mbRKSVCashBoxModulInstalled, bDoMessage);
						break;
					case "Dokumentvorlagen":
						returnValue = HandleModuleLicence(sLicence, ref mbDocsTemplatesModulInstalled, bDoMessage);
						break;
					case "Verfahrensverzeichnis":
						returnValue = HandleModuleLicence(sLicence, ref mbPrivacyInstalled, bDoMessage);
						break;
					case "Staffelpreise":
						returnValue = HandleModuleLicence(sLicence, ref mbBulkPricesInstalled, bDoMessage);
						break;
					case "EDIImport":
						returnValue = HandleModuleLicence(sLicence, ref mbEDIImportInstalled, bDoMessage);
						break;
                    case "EDIExport":
                        returnValue = HandleModuleLicence(sLicence, ref mbEDIExportInstalled, bDoMessage);
                        break;
                    case "UGLImport":
                        returnValue = HandleModuleLicence(sLicence, ref mbUGLImportInstalled, bDoMessage);
                        break;
                    case "UGLExport":
                        returnValue = HandleModuleLicence(sLicence, ref mbUGLExportInstalled, bDoMessage);
                        break;
					case "IDS Schnittstelle":
						returnValue = HandleModuleLicence(sLicence, ref mbIDSInterfaceInstalled, bDoMessage);
						break;
					case "Dokumentenmanagement":
						returnValue = HandleModuleLicence(sLicence, ref mbDMSModulInstalled, bDoMessage);
						break;
					case "CRM":
						returnValue = HandleModuleLicence(sLicence, ref mbCRMModulInstalled, bDoMessage);
                        break;
                    case "Reklamation":
                        returnValue = HandleModuleLicence(sLicence, ref mbComplaintModulInstalled, bDoMessage);
                        break;
					case "Grid Erweiterungen":
						returnValue = HandleModuleLicence(sLicence, ref mbGridExtendedModulInstalled, bDoMessage);
						break;
					case "OpenAI Schnittstelle":
						returnValue = HandleModuleLicence(sLicence, ref mbOpenAIModulInstalled, bDoMessage);
						break;
				}

				// Stays false for any name not matched above.
				return returnValue;
			}
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.SendAndShow);
				return false;
			}
		}

		private bool HandleModuleLicence(string licenceName, ref bool isModuleInstalled)
		{
			return HandleModuleLicence(licenceName, ref isModuleInstalled, true);
		}
		/// <summary>
		/// The outcome is set by the flag and the stored date. With no flag, no date and no licence
		/// file, a demo is created and the result is true. With no flag and no date but an existing
		/// file, the "expired" message is shown and the result is false. With the flag and no date
		/// the result is true, as a full licence. With the flag and a date, the decrypted end date
		/// is shown and the result is true. With a date but no flag, the demo-expired message is
		/// shown and the result is false.
		/// </summary>
		private bool HandleModuleLicence(string licenceName, ref bool isModuleInstalled, bool bDoMessage)
		{
			// Get the date for demo version
			string strBis = ReadTblApplication("MODUL_" + licenceName);

			// Check whether a demo licence should be generated
			if (!isModuleInstalled && string.Compare(strBis, "", false) == 0)
			{
				// Check whether a licence file exists
				if (System.IO.File.Exists(ZallaFen.Routines.AddSlashToPath(this.IniValues.PathForLicences, true) + mclsProdukcodes.GetFileName(licenceName)))
				{
					if (bDoMessage)
					{
						DisplayMessage("Ihre Lizenz ist ausgelaufen !");
					}
				}
				else
				{
					if (bDoMessage)
					{
						DisplayMessage("Keine gültige Lizenz für das Modul " + licenceName + " vorhanden !" + System.Environment.NewLine + "Demolizenz wird erstellt !");
					}
					// The demo row is written before SetupVersion runs, and true is returned even
					// though the caller's flag was not changed here.
					CreateDemoLicence(licenceName);
					SetupVersion();
					return true;
				}
			}

			// ReadTblApplication gives "" for both a missing row and a failed read. For that
			// reason this null-or-empty test and the Compare with "" tests agree.
			if (isModuleInstalled && string.IsNullOrEmpty(strBis))
			{
				return true;
			}
			else if (isModuleInstalled && string.Compare(strBis, "", false) != 0)
			{
				// strBis holds the encrypted date written by CreateDemoLicence, so it is decrypted
				// only for display.
				if (bDoMessage)
				{
					// Display license's end date
					DisplayMessage("Ihre Demolizenz gilt noch bis zum " + clsCrypto.Decrypt(strBis));
				}
				return true;
			}
			else if (!isModuleInstalled && string.Compare(strBis, "", false) != 0)
			{
				if (bDoMessage)
				{
					DisplayMessage("Ihre Demolizenz ist ausgelaufen !");
				}
			}

			// Return false if all licence checks fail
			return false;
		}

		/// <summary>
		/// Checks if the module has a valid licence file. If a valid licence file is present the properties 
		/// of the module are set.
		/// </summary>
		/// <param name="licenceName">The licence name of the module</param>
		/// <param name="firstLine">The first line of the licence file</param>
		/// <param name="isModuleInstalled">The property to be changed in ReferenzTabelleModules</param>
		private void InstallModule(string licenceName, string firstLine, ref bool isModuleInstalled)
		{
			// Get path of the licence file
			string strIDPath = "";
			// A failed verification leaves the flag as the caller set it. Only a missing file
			// clears it.
			strIDPath = ZallaFen.Routines.AddSlashToPath(this.IniValues.PathForLicences, true) + mclsProdukcodes.GetFileName(licenceName);
			if (!System.IO.File.Exists(strIDPath))
			{
				isModuleInstalled = false;
				return;
			}
			if (mclsProdukcodes.VerifyModuleLicence(strIDPath, firstLine, this))
			{
				isModuleInstalled = true;
			}
		}

		//ADO.NET Connection für den Windwos Client
		//ab 31.7.2020 für alle Varianten zentralisiert
		private IDbConnection CreateAdressConnection(bool bUseACE)
		{
			try
			{
				// The database is the file AppPath + ProductName + ".res". bUseACE selects the ACE
				// OLE DB provider, and otherwise Jet is used.
				string strCon = "";
				string strRes = AppPath + System.Windows.Forms.Application.ProductName + ".res";
				if (bUseACE)
				{
					strCon = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;User ID=Admin;Data Source=" + strRes + ";Jet OLEDB:Database Password=DATABASE_PASSWORD";
				}
				else
				{
					strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + strRes + ";Jet OLEDB:Database Password=DATABASE_PASSWORD";
				}
				// The connection is returned already open, and the caller must close it. On
				// failure null is returned after the exception is handled. The provider is checked
				// first: a connection made for a missing provider fails in its finalizer under Mono.
				IDbConnection objCon = SDDBConnection.GetConnection(strCon, SDDBConnection.DBConnectionType.Ole, true);

				// The connection is opened here, before it is returned.
				objCon.Open();
				return objCon;
			}
			catch (Exception e)
			{
				ExHandler.HandleException(e , enuExHandling.Default);
				return null;
			}
		}

		#region ReadTblApplication und UpdateTblApplication

		/// <summary>
		/// Returns "" when the row is missing, when Read fails or when any exception occurs.
		/// Callers therefore cannot tell a missing row from a stored empty value.
		/// </summary>
		public string ReadTblApplication(string sDatafield)
		{
			try
			{
				string sReadValue = "";
				if (ApplicationDB.Read(sDatafield, enuExHandling.Silent))
				{
					sReadValue = ApplicationDB.Val.ToString();
				}
				return sReadValue;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Works as an upsert. A found row is edited, and otherwise a new row is added. ID is set
		/// in both cases before Update. Any exception is swallowed and gives false, and
		/// CreateDemoLicence ignores the result.
		/// </summary>
		public bool UpdateTblApplication(string id, string val)
		{
			try
			{
				if (!ApplicationDB.Read(id, enuExHandling.Silent))
				{
					ApplicationDB.Add();
				}
				else
				{
					ApplicationDB.Edit();
				}
				ApplicationDB.ID = id;
				ApplicationDB.Val = val;
				ApplicationDB.Update();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A missing row still counts as success. Only an exception gives false.
		/// </summary>
		public bool DeleteTblApplication(string id)
		{
			try
			{
				if (ApplicationDB.Read(id, enuExHandling.Silent))
				{
					ApplicationDB.Delete(false);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// The key comes from SDGridHelper.GetDefaultRegistryValue for this grid and user. Only
		/// CardView and LayoutView are kept by name. Every other view type stores an empty string,
		/// so the row exists but is blank.
		/// </summary>
		public void StoreGridViewTypeTblApplication(GridControl grdX)
		{
			try
			{
				string strViewType = grdX.MainView.GetType().Name;
				string strRegKey = ZallaFen.SDGridHelper.GetDefaultRegistryValue(grdX, UserId);

				if (strViewType == "CardView" || strViewType == "LayoutView")
				{
					UpdateTblApplication(strRegKey, strViewType);
				}
				else
				{
					UpdateTblApplication(strRegKey, "");
				}
			}
			catch (Exception e)
			{
				ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Removes every demo end-date row in one statement. Afterwards a module with no installed
		/// flag and an existing demo file falls into the "expired" branch of HandleModuleLicence.
		/// </summary>
		public bool DeleteModulesTblApplication()
		{
			try
			{
				IDbCommand cmd = Connection.CreateCommand();
				// The pattern is quoted with the Access or the Sqlite rules of CSqlString,
				// depending on the database type.
				if (DatabaseType == DataHandler.SupportedDatabases.Access)
				{
					cmd.CommandText = "DELETE FROM tblApplication WHERE ID LIKE " + DataHandler.CSqlString("MODUL_%", DataHandler.SupportedDatabases.Access);
				}
				else
				{
					cmd.CommandText = "DELETE FROM tblApplication WHERE ID LIKE " + DataHandler.CSqlString("MODUL_%", DataHandler.SupportedDatabases.Sqlite);
				}
				cmd.ExecuteNonQuery();
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region "RKSV"
		/// <summary>
		/// Returns true whenever RKSV is inactive. When RKSV is active, true needs all of these: a
		/// cash box for this computer, its card reader present, the card certificate readable, and
		/// that certificate equal to the stored one apart from the thumbprint. miIDCashBox gets the
		/// box ID when the reader is found and 0 when it is not.
		/// </summary>
		public bool CheckRKSV()
		{
			bool pRes = true;
			try
			{
				if (IsRKSVActive)
				{
					//Current CashBox
					if (ReadCurrentCashBox())
					{
						//Cashbox defined but no Card Reader installed or no Card
						pRes = false;

						if (mclsRKSVCom == null)
						{
							mclsRKSVCom = new NORNENIX.NORNENIXCom();
						}
						if (mclsRKSVCom.IsCardReaderPresent(mclsCashBox.CardReader.ToString()))
						{
							miIDCashBox = DataHandler.CInt(mclsCashBox.IDCashBox);
							string strCertificate = "";
							string CertificateBase64 = "";
							if (mclsRKSVCom.GetCardCertificate(mclsCashBox.CardReader.ToString(), ref CertificateBase64, ref strCertificate))
							{
								// The Base64 certificate from the card is parsed, and its ToString
								// replaces the text from GetCardCertificate. This puts both sides
								// in the same text form before the thumbprint is removed.
								X509Certificate2 x509cert = new X509Certificate2(Convert.FromBase64String(CertificateBase64));
								strCertificate = x509cert.ToString();
								//Zertifikate ohne Thumbprint vergleichen
								if (AppRoutines.RemoveThumbprintFromCertificate(mclsCashBox.CardCertificate.ToString()).Equals(AppRoutines.RemoveThumbprintFromCertificate(strCertificate)))
								{
									//Card innserted and otherwise Card Reader and Cash Box OK
									pRes = true;
								}
							}
						}
						else
						{
							//Log Cash Box 0
							miIDCashBox = 0;
						}
					}
					else
					{
						//No Cash Box defined
						pRes = false;
					}
				}
			}
			catch (Exception e)
			{
				// After an exception the result is false.
				pRes = false;
				mclsExHandler.HandleException(e, enuExHandling.Ask);
			}

			return pRes;
		}

		/// <summary>
		/// With no reader name, this asks whether any card reader is present at all. This differs
		/// from the overload used with the cash box's reader name.
		/// </summary>
		public bool IsCardReaderPresent()
		{
			bool pRes = true;
			try
			{
				if (mclsRKSVCom == null)
				{
					mclsRKSVCom = new NORNENIX.NORNENIXCom();
				}
				pRes = mclsRKSVCom.IsCardReaderPresent();
			}
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.Ask);
			}

			return pRes;
		}

		/// <summary>
		/// With the current cash box it delegates using the IdCompany and IdCashBox properties and
		/// the distinct read. Otherwise it is true whenever RKSVProtocoll.Count() is above zero,
		/// without checking IsRKSVActive.
		/// </summary>
		public bool IsRKSVProtocollStarted(bool bUseCurrentCashbox)
		{
			if (bUseCurrentCashbox)
			{
				return IsRKSVProtocollStarted(IdCompany, IdCashBox, bUseCurrentCashbox);
			}
			else
			{
				if (RKSVProtocoll.Count() > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Uses the whole-protocol count, not the current cash box.
		/// </summary>
		public bool IsRKSVProtocollStarted()
		{
			return IsRKSVProtocollStarted(false);
		}
		/// <summary>
		/// The parameters hide the properties of the same names. When RKSV is inactive the result
		/// is always false. An exception is handled with Ask and leaves the result false.
		/// </summary>
		public bool IsRKSVProtocollStarted(int IdCompany, int IdCashBox, bool bUseCurrentCashbox)
		{
			bool bReturn = false;
			try
			{
				if (IsRKSVActive)
				{
					if (bUseCurrentCashbox)
					{
						// bUseCurrentCashbox selects ReadDestinctLastRecord here and
						// ReadLastRecord in the other branch. The result is whether a record was
						// found.
						bReturn = RKSVProtocoll.ReadDestinctLastRecord(IdCompany, IdCashBox, enuExHandling.Silent);
					}
					else
					{
						bReturn = RKSVProtocoll.ReadLastRecord(IdCompany, IdCashBox, enuExHandling.Silent);
					}
				}
				else
				{
					bReturn = false;
				}
			}
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.Ask);
			}

			return bReturn;
		}

		/// <summary>
		/// ReadCurrentCashBox selects the box for this IP address or computer name, and the
		/// diagnosis then runs on the ID found in mclsCashBox.
		/// </summary>
		public bool DiagnoseRKSV(ref string sMessage)
		{
			if (ReadCurrentCashBox())
			{
				return DiagnoseRKSV(mclsCashBox.IDCashBox.ToString(), ref sMessage);
			}
			else
			{
				sMessage = "Es ist keine Kassa für die aktuelle IP Adresse / Computernamen vorhanden !";
				return false;
			}
		}

		/// <summary>
		/// The checks run in order and stop at the first failure, each setting its own message. The
		/// order is: the box row, the IP or computer name, the reader, reading the certificate,
		/// then the certificate comparison. True comes only from a matching certificate, and in
		/// that case sMessage is left as the caller passed it. An exception also keeps the caller's
		/// message and returns false.
		/// </summary>
		public bool DiagnoseRKSV(string sCashBoxID, ref string sMessage)
		{
			bool bReturn = false;

			try
			{
				if (mclsCashBox == null)
				{
					mclsCashBox = new ZenlaVik.Tables.CashBox(Connection);
				}

				if (!mclsCashBox.Read(sCashBoxID, enuExHandling.Silent))
				{
					sMessage = "Es ist keine Kassa für diese ID vorhanden !";
				}
				else if (DataHandler.CString(mclsCashBox.IPAdress) == ZallaFen.RoutinesWin32.IPAddress || DataHandler.CString(mclsCashBox.IPAdress) == System.Environment.MachineName)
				{

					// The cash box passed the machine check, because its stored IPAdress matches
					// this computer's IP address or machine name.
					if (mclsRKSVCom == null)
					{
						mclsRKSVCom = new NORNENIX.NORNENIXCom();
					}
					if (mclsRKSVCom.IsCardReaderPresent(mclsCashBox.CardReader.ToString()))
					{
						string strCertificate = "";
						string CertificateBase64 = "";
						if (!mclsRKSVCom.GetCardCertificate(mclsCashBox.CardReader.ToString(), ref CertificateBase64, ref strCertificate))
						{
							sMessage = "Das Kartenzertifikat konnte nicht ausgelesen werden !";
						}
						else
						{
							X509Certificate2 x509cert = new X509Certificate2(Convert.FromBase64String(CertificateBase64));
							strCertificate = x509cert.ToString();
							//Thumbprint aus dem Zertifakt entfernen
							if (AppRoutines.RemoveThumbprintFromCertificate(mclsCashBox.CardCertificate.ToString()).Equals(AppRoutines.RemoveThumbprintFromCertificate(strCertificate)))
							{
								bReturn = true;
							}
							else
							{
								sMessage = "Das Kartenzertifikat ist nicht identisch mit dem gespeicherten Zertifikat !";
								// The diagnosis file lies in AppPath. Its path is added to the
								// message only when the file was written.
								string sPath = "";

								sPath = AppPath + "Kassadiagnose.txt";
								if (WriteDiagnoseFile(sPath, strCertificate))
								{
									sMessage = sMessage + System.Environment.NewLine + "Bitte senden Sie die folgende Datei an entwicklung@vendor.example :";
									sMessage = sMessage + System.Environment.NewLine + sPath;
								}

							}
						}
					}
					else
					{
						sMessage = "Der angegebene Kartenleser (" + mclsCashBox.CardReader.ToString() + ") ist an diesem Computer nicht vorhanden !";
						// Lists every reader that is present, one per line, so a wrongly
						// configured reader name can be compared with the real ones.
						if (IsCardReaderPresent())
						{
							string[] sReaders = mclsRKSVCom.GetCardReaders();

							sMessage = sMessage + System.Environment.NewLine + "Vorhandene Leser: ";
							for (int i = 0; i < sReaders.Length; i++)
							{
								sMessage = sMessage + System.Environment.NewLine + sReaders[i];
							}
						}
						else
						{
							sMessage = sMessage + "Kein Kartenleser vorhanden !";
						}

					}
				}
				else
				{
					sMessage = "Die Kassa ist für eine andere IP Adresse oder Computernamen registriert !";
				}
			}
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.Ask);
			}

			return bReturn;
		}

		/// <summary>
		/// Depends on mclsCashBox already holding the diagnosed box. An old file is deleted first,
		/// so the append-mode writer starts empty. The file records the assembly version, box and
		/// serial numbers, the certificate chain, and the stored and current certificates without
		/// thumbprints.
		/// </summary>
		private bool WriteDiagnoseFile(string sPath, string sCertificate)
		{
			bool bReturn = false;
			try
			{
				if (File.Exists(sPath))
				{
					File.Delete(sPath);
				}
				StreamWriter sw = new StreamWriter(sPath, true, System.Text.Encoding.Default);
				sw.AutoFlush = true;
				sw.WriteLine("Kassadiagnose ZenlaVik Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
				sw.WriteLine("Kassa " + mclsCashBox.IDCashBox.ToString() + " " + mclsCashBox.Description.ToString());
				sw.WriteLine("Zertifikat Seriennummer: " + mclsCashBox.CertificateSerialNumber);
				sw.WriteLine("Karte Seriennummer: " + mclsCashBox.CardSerialNumber);
				sw.WriteLine("----------------------------------------------");
				sw.WriteLine("Zertifikatskette: ");
				//Prüfung, ob ev. ein ParameterString vorliegt.
				if (mclsCashBox.CardCertificateChain.ToString().StartsWith("Zertifikat="))
				{
					// A chain stored as a "#"-delimited parameter string starting with
					// "Zertifikat=" has only its Zertifikatskette value written. Any other chain
					// is written unchanged.
					ParamString cert = new ParamString(mclsCashBox.CardCertificateChain.ToString());
					cert.ParamDelimiter = "#";
					sw.Write(cert.GetValue("Zertifikatskette").ToString()); // Ausgabe Zertifkate
				}
				else
				{
					sw.Write(mclsCashBox.CardCertificateChain.ToString());
				}
				sw.WriteLine();
				sw.WriteLine("----------------------------------------------");
				sw.WriteLine("Gespeichertes Zertifikat");
				//Thumbprint aus dem Zertifakt entfernen
				sw.Write(AppRoutines.RemoveThumbprintFromCertificate(mclsCashBox.CardCertificate.ToString()));
				sw.WriteLine();
				sw.WriteLine("----------------------------------------------");
				sw.WriteLine("aktuell gelesenes Zertifikat");
				//Thumbprint aus dem Zertifakt entfernen
				sw.Write(AppRoutines.RemoveThumbprintFromCertificate(sCertificate));
				sw.WriteLine();

				sw.Dispose();

				bReturn = true;
			}
			catch (Exception ex)
			{
				mclsExHandler.HandleException(ex, enuExHandling.SendAndShow);
			}

			return bReturn;
		}

		/// <summary>
		/// bereitet den Text für den Bon vor
		/// </summary>
		/// <returns></returns>
		public string GetVoucherRemarkText(ZenlaVik.Tables.DocsMerchandise clsDocs, double dblPaymentSum, double dblRestSum, int iPaymentType)
		{
			// Payment types 1, 2 and 3 are card, credit card and other. Every other value,
			// including 0, means cash. A positive rest is added to the payment sum. For example, a
			// payment of 50 with a rest of 5 prints 55 as Zahlbetrag and 5 as Restbetrag, while a
			// rest of -2 leaves Zahlbetrag at 50. On an exception the text built so far is
			// returned.
			string sVoucherRemarkText = "";
			try
			{
				switch (iPaymentType)
				{
					case 1:
						sVoucherRemarkText = "Bezahlung: Bankomat";
						break;
					case 2:
						sVoucherRemarkText = "Bezahlung: Kreditkarte";
						break;
					case 3:
						sVoucherRemarkText = "Bezahlung: Sonstiges";
						break;
					default:
						sVoucherRemarkText = "Bezahlung: Bar";
						break;
				}
				if (dblRestSum > 0)
				{
					sVoucherRemarkText = sVoucherRemarkText + System.Environment.NewLine + "Zahlbetrag: " + DataHandler.FormatPrice(dblPaymentSum + dblRestSum, 2);
				}
				else
				{
					sVoucherRemarkText = sVoucherRemarkText + System.Environment.NewLine + "Zahlbetrag: " + DataHandler.FormatPrice(dblPaymentSum, 2);
				}
				sVoucherRemarkText = sVoucherRemarkText + System.Environment.NewLine + "Restbetrag: " + DataHandler.FormatPrice(dblRestSum, 2);

				//Wenn es sich um einen Gutschriftsbeleg handelt, den Beleg zum Vorgänger anbringen
				//Vorgänger ist hier ein Barverkauf
				if (DataHandler.CInt(clsDocs.IdDocType) == (int)AppSettings.enuDocType.CreditNote)
				{
					sVoucherRemarkText = sVoucherRemarkText + System.Environment.NewLine + "Gutschrift zu Barverkauf " + DataHandler.CString(clsDocs.SourceIdDoc);
				}
				//Wenn es sich um einen Barverkauf handelt, der eine Rechnung in einen Barverkauf verwandelt, Nummer der Rechnung
				//am Bon anbringen
				//Annahme: Wenn der Barverkauf von einer Rechnung (30) erzeugt wurde, ist das IdDocType = 45
				if (DataHandler.CInt(clsDocs.IdDocType) == (int)AppSettings.enuDocType.CashSale && DataHandler.CInt(clsDocs.SourceIdDocType) == (int)AppSettings.enuDocType.Invoice)
				{
					sVoucherRemarkText = sVoucherRemarkText + System.Environment.NewLine + "Barverkauf zu Rechnung " + DataHandler.CString(clsDocs.SourceIdDoc);
				}
			}
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.Default);
			}

			return sVoucherRemarkText;
		}

		/// <summary>
		/// Gives false when no last protocol record is found. When the last record's document type
		/// differs, the sale counts as ordered if that earlier document can still be read. When the
		/// type is the same, the sale counts as ordered if the protocol's document ID equals the
		/// previous document found by ID, the previous one found by date, or this document itself.
		/// For example, protocol 1041 and current 1042 with previous 1041 is ordered.
		/// </summary>
		public bool IsCurrentCashSaleInSignOrder(ZenlaVik.Tables.DocsMerchandise clsDocs)
		{

			bool blnDocIsOrdered = false;
			if (mclsCashBox == null)
			{
				mclsCashBox = new ZenlaVik.Tables.CashBox(Connection);
			}
			mclsCashBox.Read(CurrentIDCashBox.ToString(), enuExHandling.Ask);

			if (RKSVProtocoll.ReadLastRecord(IdCompany, IdCashBox, enuExHandling.Ask))
			{
				if (DataHandler.CInt(RKSVProtocoll.IdDocType) != DataHandler.CInt(clsDocs.IdDocType))
				{
					ZenlaVik.Tables.DocsMerchandise clsOldDocs = new ZenlaVik.Tables.DocsMerchandise(clsDocs.Connection, clsDocs.Transaction, DataHandler.CInt(RKSVProtocoll.IdCompany), DataHandler.CInt(RKSVProtocoll.IdDocType), clsDocs.UseDistinctSums.CBoolean());
					if (clsOldDocs.Read(DataHandler.CString(RKSVProtocoll.IdDoc), enuExHandling.Ask))
					{
						blnDocIsOrdered = true;
					}
					if (!blnDocIsOrdered)
					{
						DisplayMessage("Fehler im RKSV Protokoll !" + System.Environment.NewLine + "Letzter Beleg konnte nicht ermittelt werden !");
					}
				}
				else
				{
					int iDocRKSVProtox = DataHandler.CInt(RKSVProtocoll.IdDoc);
					int iOldID = clsDocs.PreviousIdDoc(DataHandler.CString(clsDocs.IdDoc), enuExHandling.Silent);
					if (iDocRKSVProtox == iOldID)
					{
						blnDocIsOrdered = true;
					}
					// iOldID is overwritten by the date-based lookup, so the error message shows
					// that value and not the ID-based one.
					iOldID = clsDocs.PreviousIdDoc(DataHandler.CDate(clsDocs.DocDate), enuExHandling.Silent);
					if (iDocRKSVProtox == iOldID)
					{
						blnDocIsOrdered = true;
					}
					if (DataHandler.CInt(clsDocs.IdDoc) == iDocRKSVProtox)
					{
						blnDocIsOrdered = true;
					}
					if (!blnDocIsOrdered)
					{
						// A mismatch is reported only when exactly one cash box is active. With
						// several active boxes the sale is accepted, since another box may have
						// signed in between.
						if (mclsCashBox.ActiveCashBoxCount() == 1)
						{
							DisplayMessage("Fehler im RKSV Protokoll !" + System.Environment.NewLine + "Letzter Barverkauf im Protokoll: " + iDocRKSVProtox + " !" + System.Environment.NewLine + "Letzter Barverkauf im System: " + iOldID + " !" + System.Environment.NewLine + "Durchbrechen der Verkettung der Barbelege !");
						}
						else
						{
							blnDocIsOrdered = true;
						}
					}
				}
			}

			return blnDocIsOrdered;
		}

		/// <summary>
		/// Erstellt für das gegebene Barverkaufsdokument eine Signatur
		/// </summary>
		/// <param name="clsDocs"></param>
		/// <returns></returns>
		public bool SignCashSale(ZenlaVik.Tables.DocsMerchandise clsDocs, double dblPaymentSum, double dblRestSum, int iPaymentType)
		{

			bool bRes = false;

			try
			{
				if (CurrentIDCashBox != 0)
				{
					string sRemarkText = GetVoucherRemarkText(clsDocs, dblPaymentSum, dblRestSum, iPaymentType);

					if (mclsCashBox == null)
					{
						mclsCashBox = new ZenlaVik.Tables.CashBox(Connection);
					}
					mclsCashBox.Read(CurrentIDCashBox.ToString(), enuExHandling.Ask);

					if (!IsCurrentCashSaleInSignOrder(clsDocs))
					{
						return false;
					}
					if (RKSVProtocoll.ReadLastRecord(IdCompany, IdCashBox, enuExHandling.Ask))
					{
						if (DataHandler.CInt(RKSVProtocoll.IdDoc) == DataHandler.CInt(clsDocs.IdDoc) && DataHandler.CInt(RKSVProtocoll.IdDocType) == DataHandler.CInt(clsDocs.IdDocType))
						{
							//Signatur bestand bereits bereits beim setzen des Protokollierungsstartes
							bRes = true;
						}
						else
						{
							//Hier die Signatur erstellen
							RKSVDocument clsSign = new RKSVDocument(clsDocs, mclsCashBox);
							// The new signature continues from the last protocol record's counter
							// and JWS result. This keeps each receipt chained to the previous one.
							clsSign.CurrentCounter = DataHandler.CDouble(RKSVProtocoll.CurrentCounter);
							clsSign.LastSignature = RKSVProtocoll.JWSResult.ToString();
							string newSignature = "";
							string sJWSResult = "";

							if (clsSign.SignReceipt())
							{
								newSignature = clsSign.ImageText;
								sJWSResult = clsSign.JWSResult;
								//Aktuelle Signatur als QR-Code abbilden
								bRes = clsSign.SaveQRCode(clsDocs.RKSVBarcodePath.CString());
								//Signatur am Beleg speichern
								clsDocs.Edit();
								// The document stores the ImageText of the signature, while the
								// protocol row gets clsSign.JWSResult and the counter rounded to
								// two decimals.
								clsDocs.JWSResult = newSignature;
								clsDocs.Update();
								//Signatur auch im Protokoll anlegen
								bRes = RKSVProtocoll.InsertNewRecord(clsDocs, CurrentIDCashBox, UserId, iPaymentType, sRemarkText, sJWSResult, ZallaFen.Routines.RoundCommercial(clsSign.CurrentCounter, 2), dblPaymentSum, enuExHandling.Ask);
							}
							else
							{
								DisplayMessage(clsSign.ExceptionMessage);
								bRes = false;
							}
						}
					}
					else
					{
						// No protocol record exists for this company and cash box, so nothing is
						// signed.
						DisplayMessage("Fehler im RKSV Protokoll !" + System.Environment.NewLine + "Vermutlich wurde noch kein Startbeleg erstellt !");
						bRes = false;
					}
				} //CurrentIDCashBox
			} //try
			catch (Exception e)
			{
				mclsExHandler.HandleException(e, enuExHandling.Ask);
			}
			return bRes;
		}
		#endregion

	}
}
