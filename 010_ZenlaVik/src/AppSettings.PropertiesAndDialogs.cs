/*
 * Holds application-wide state and the helpers around it: licence and module flags, the current
 * company, cash box and user, lazily built objects (INI values, resource managers, grid images,
 * chart palette names), and message and dialog helpers. Several getters do real work on each
 * access. AppDisplayName reads the licence file and company table, then caches the result until
 * the company changes. The ExHandler getter refreshes its title and message level from
 * AppDisplayName and the INI values. IdCashBox and IsRKSVActive query the cash box by IP address,
 * then by machine name. User getters return INI admin values when UserIsAdmin is set, otherwise
 * per-user fields.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Resources; 
using TX.Framework.WindowsUI.SpellChecking;   
using ZallaFen;
using DevExpress.XtraSpellChecker;
using TXSpell;
using ZenlaVik.Tables;
using ZallaFen.DBConnection;
using DevExpress.XtraCharts;
using ZallaFen.SDIndiv;
using CalvoLia;



namespace ZenlaVik
{
	#region Klasse AppSettings - generische Daten, welche Anwendungsübergreifend verwendet werden
	public partial class AppSettings
	{
		
		/// <summary>
		/// Runs when the TX spell checker is disposed. It writes the dictionary registered as
		/// "Benutzer" to custom_DE.txd in the Layout folder under AppPath. Every exception,
		/// including a failed cast or save, is ignored silently.
		/// </summary>
		private void mTXChecker_Disposed(object sender, EventArgs e)
		{
			try
			{
                if (mTXChecker != null)
				{
					string dictPath = AppPath + @"Layout\";
                    // GetItem can return null when no dictionary has this name, and the null check
                    // below then skips the save.
                    TXTextControl.Proofing.UserDictionary teUserDictionary = (TXTextControl.Proofing.UserDictionary)mTXChecker.Dictionaries.GetItem("Benutzer");
					if(teUserDictionary != null)
					{
						teUserDictionary.Save(dictPath + "custom_DE.txd");
					}					
				}
			}
			catch (Exception ex)
			{
                // This goes through the ExHandler property, which recomputes AppDisplayName before
                // handling; the error never reaches the user.
                this.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.IgnoreSilently); 
			}	
		}

        /// <summary>
        /// Marking the event as handled stops the DevExpress spell checker from showing its own
        /// "check complete" form.
        /// </summary>
        private void mChecker_CheckCompleteFormShowing(object sender, DevExpress.XtraSpellChecker.FormShowingEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Relative folder name with a trailing backslash, so a file name can be appended directly.
        /// </summary>
        public string AttachmentPath
        {
            get { return @"Attachments\"; }
        }


        /// <summary>
        /// Returns the stored miIDCashBox without querying, unlike IdCashBox, which looks the cash
        /// box up on every access.
        /// </summary>
        public int CurrentIDCashBox
        {
            get { return miIDCashBox; }
        }


		/// <summary>
		/// Builds "AppName: licence" or "AppName DEMO", then appends " - Mandant:
		/// &lt;lettering&gt;" when the companies module is installed and more than one company
		/// exists. The result is cached in msAppDisplayName. It is rebuilt only while the cache is
		/// empty or mbCompanyChanged is set. Nothing in this getter clears mbCompanyChanged, so
		/// after a company switch it rebuilds on every access until IdCompany is set again to the
		/// same value.
		/// </summary>
		public string AppDisplayName
        {
            get
			{							
				// Nach dem ersten Lesen -> dann fix
				if(msAppDisplayName != "" && !mbCompanyChanged) 
				{
					return msAppDisplayName;
				}
				// neu Lesen ...
				StringBuilder sb = new StringBuilder(this.AppName);
				try
				{
					// The licence file name is fixed as System.liz inside the licence folder taken
					// from the INI values.
					string Filename = Routines.AddSlashToPath(IniValues.PathForLicences, true) + "System.liz";    // Pfad für Systemlizenz über INI ermitteln
					LizenzDatei clsLizenz = new LizenzDatei();

					string sLicenceNumber = "";
					// With no licence file the number stays empty, so a non-demo name ends in ":
					// ". For example, "X" becomes "X: ".
					if(!File.Exists(Filename)) // Lizenzdatei nicht vorhanden -> Lizenzzeile löschen
					{  
						sLicenceNumber = "";  
					}
					// Lizenznummer auslesen
					if(File.Exists(Filename))
					{
						// Every asterisk is removed from the line read, so a value of "*123*"
						// gives "X: 123".
						sLicenceNumber = clsLizenz.ReadLine(Filename, 2).Replace("*", "");   // Lizenznummer auslesen und Stern entfernen
					}

					if(mbDemoVersion)
					{
						sb.Append(" DEMO");
					}
					else
					{
						sb.Append(": " + sLicenceNumber);
					}
					//bei mehreren Mandanten eingetragen den Mandanten im Form anzeigen
					if (IsCompaniesModulInstalled && Companies.Count() > 1)
                    {
						sb.Append (" - Mandant: ");							
						// Loads the record for the current IdCompany so that Lettering belongs to
						// that company; errors here are shown as a dialog.
						Companies.Read(this.IdCompany.ToString(), ExHandler.enuExHandling.DisplayDialog);
						sb.Append (Companies.Lettering.ToString());
					}
					// The name is cached only after every step succeeded.
					msAppDisplayName = sb.ToString();
				
					return msAppDisplayName;
				}
				catch
				{
					// On any failure, returns the partial text built so far without caching it, so
					// the next access tries again.
					return sb.ToString();
				}
            }
        }

        public DataHandler.SupportedDatabases DatabaseType
        {
          
            get { return mDatabaseType; }
		}

		public SDDBConnection.DBConnectionType ConnectionType
		{
			get { return mConnectionType; }
		}

        /// <summary>
        /// Each read updates DialogTitle and ErrorMessagesLevel on the shared handler. A simple
        /// access therefore evaluates AppDisplayName, which may read the licence file, and
        /// IniValues.
        /// </summary>
        public ExHandler ExHandler
        {
            get 
			{
				mclsExHandler.DialogTitle = AppDisplayName;		
				// The INI switch chooses between the Advanced and Minimal message levels on every
				// access, so a changed INI value takes effect at the next use.
				if(IniValues.AdvancedErrorMessages) 
				{
					mclsExHandler.ErrorMessagesLevel = ZallaFen.ExHandler.enuMessageLevel.Advanced;
				}	
				else
				{
					mclsExHandler.ErrorMessagesLevel = ZallaFen.ExHandler.enuMessageLevel.Minimal;
				}
				
				return mclsExHandler; 
			}
        }

        public int IdCompany
        {
            get { return miIdCompany; }
            // The change flag is set only when the value differs from the current one. Setting the
            // same id clears the flag again, which lets AppDisplayName return its cached text.
            set 
			{
				if(value != miIdCompany)
				{
					mbCompanyChanged = true;
				}
				else
				{
					mbCompanyChanged = false;
				} 
				
				miIdCompany = value; 
			}
        }

		/// <summary>
		/// Returns -1 when no cash box matches this machine or when the lookup throws. Otherwise it
		/// returns the IDCashBox of the record found by ReadCurrentCashBox. Each access hits the
		/// database.
		/// </summary>
		public int IdCashBox
		{
			get 
			{
				int fncIDCashBox = -1;
				try
				{
					if(ReadCurrentCashBox())
					{
						fncIDCashBox = DataHandler.CInt(mclsCashBox.IDCashBox);						
					}
				}
				catch
				{										
				}
				return fncIDCashBox;
			}
		}

        public int IdLogin
        {
            get { return miIdLogin; }
            set { miIdLogin = value; }
        }

		public IniFileHandler IniFileHandler
		{
			get { return mclsIniFileHandler; }
		}

		public IniFileHandler ScreenFileHandler
		{
			get { return mclsScreenFileHandler; }
		}

		/// <summary>
		/// Created on first access from mclsIniFileHandler, so the INI file handler must already be
		/// assigned at that point.
		/// </summary>
		public IniValues IniValues 
		{
			get 
			{
				if(mclsIniValues == null)
				{
					mclsIniValues = new IniValues(mclsIniFileHandler);
				}
				return mclsIniValues;
			} 
		}

       
		/// <summary>
		/// Built once from the DevExpress grid column-menu bitmap, cut into 16×16 images. If
		/// creation fails the field stays null, the getter returns null, and the next access
		/// retries.
		/// </summary>
		public System.Windows.Forms.ImageList GridImages
		{
			get 
			{ 
				if (mColGridImages == null)
				{
					try
					{
						mColGridImages = DevExpress.Utils.ResourceImageHelper.CreateImageListFromResources(
						"DevExpress.XtraGrid.Images.GridColumnMenu.bmp",
						typeof(DevExpress.XtraGrid.Menu.GridMenuImages).Assembly, new System.Drawing.Size(16, 16));
					}
					catch(Exception)
					{
					
					}

				}
				return mColGridImages;
			}
		}

		public ImageList ImageList16
		{
			get { return mImageList16; }
			set { mImageList16 = value; }
		}

		public ImageList ImageList32
		{
			get { return mImageList32; }
			set { mImageList32 = value; }
		}

		public bool IsDemoversion
		{
			get { return mbDemoVersion; }
		}

		public bool IsBETAVersion
		{
			get { return mbBETAVersion; }
		}

		public bool IsEnterpriseVersion
		{
			get { return mbEnterpriseVersion; }
		}

		/// <summary>
		/// Like the flags around it, this is a read-only view of a field assigned elsewhere; this
		/// class offers no setter for any module flag.
		/// </summary>
		public bool IsCalculationModulInstalled
		{
			get { return mbCalculationModulInstalled; }
		}

        public bool IsWorkingTimesModulInstalled
		{
			get { return mbWorkingTimesModulInstalled; }
		}

        public bool IsActivitiesModulInstalled
		{
			get { return mbActivitiesModulInstalled; }
		}

        public bool IsAdressInfoCenterModulInstalled
		{
			get { return mbAdressInfoCenterModulInstalled; }
		}

        public bool IsCashBoxModulInstalled
		{
			get { return mbCashBoxModulInstalled; }
		}

		public bool IsEDIImportModulInstalled
		{
			get { return mbEDIImportInstalled; }
		}

		public bool IsEDIExportModulInstalled
		{
			get { return mbEDIExportInstalled; }
		}

		public bool IsRKSVCashBoxModulInstalled
		{
			get { return mbRKSVCashBoxModulInstalled; }
		}

		public bool IsDocsTemplateModulInstalled
		{
			get { return mbDocsTemplatesModulInstalled; }
		}

		public bool IsPrivacyModulInstalled
		{
			get { return mbPrivacyInstalled; }
		}

		public bool IsBulkPricesInstalled
		{
			get { return mbBulkPricesInstalled; }
		}

        public bool IsArticlesInfoCenterModulInstalled
		{
			get { return mbArticlesInfoCenterModulInstalled; }
		}

		public bool IsDatanormImportModulInstalled
		{
			get { return mbDatanormImportModulInstalled; }
		}

        public bool IsCollectDeliveryNotesModulInstalled
		{
			get { return mbCollectDeliveryNotesModulInstalled; }
		}

		public bool IsDatanormExportModulInstalled
		{
			get { return mbDatanormExportModulInstalled; }
		}

		public bool IsPocketPCTimeModuleInstalled
		{
			get { return mbPocketPCTimeModuleInstalled; }
		}

        public bool IsInstrumentsModuleInstalled
		{
			get { return mbInstrumentsModuleInstalled; }
		}

		public bool IsRoomsModuleInstalled
		{
			get { return mbRoomsModuleInstalled; }
		}

		public bool IsCubeModuleInstalled
		{
			get { return mbCubeModuleInstalled; }
		}

		public bool IsGaebModulInstalled
		{
			get { return mbGaebModulInstalled; }
		}

		public bool IsUGLImportModulInstalled
		{
			get { return mbUGLImportInstalled; }
		}

		public bool IsUGLExportModulInstalled
		{
			get { return mbUGLExportInstalled; }
		}

		public bool IsIDSInterfaceInstalled
		{
			get { return mbIDSInterfaceInstalled; }
		}

		public bool IsSpecificationModulInstalled
		{
			get { return mbSpecificationsModuleInstalled; }
		}

		public bool IsCashSaleModulInstalled
		{
			get { return mbCashSaleModulInstalled; }
		}

        public bool IsOfferModulInstalled
		{
			get { return mbOfferModulInstalled; }
		}
		
		public bool IsOrderModulInstalled
		{
			get { return mbOrderModulInstalled; }
		}

        public bool IsDeliveryNoteModulInstalled
		{
			get { return mbDeliveryNoteModulInstalled; }
		}

        public bool IsLetterModulInstalled
		{
			get { return mbLetterModulInstalled; }
		}

		public bool IsSupplierOrderModulInstalled
		{
			get { return mbSupplierOrderModulInstalled; }
		}

		public bool IsExporttoOfficeModulInstalled
		{
			get { return mbExporttoOfficeModulInstalled; }
		}

        public bool IsXmlInvoiceModulInstalled
		{
			get { return mbXmlInvoiceModulInstalled; }
		}

        public bool IsZUGFerdModulInstalled
		{
			get { return mbZUGFerdModulInstalled; }
		}


		public bool IsManufacturingModulInstalled
		{
			get { return mbManufacturingModulInstalled; }
		}


        public bool IsInventoryModulInstalled
		{
			get { return mbInventoryModulInstalled; }
		}

        public bool IsOutlookModulInstalled
		{
			get { return mbMSOutlookModuleInstalled; }
		}

		public bool IsArticlesMeasuresModulInstalled
		{
			get { return mbArticleMeasuresModuleInstalled; }
		}

		public bool IsOENORMModulInstalled
		{
			get { return mbOENORMModuleInstalled; }
		}


		public bool IsGridExtendedModulInstalled
		{
			get { return mbGridExtendedModulInstalled; }
		}

		public bool IsOpenAIModulInstalled
		{
			get { return mbOpenAIModulInstalled; }
		}

		public bool IsObjectModulInstalled
		{
			get { return mbObjectModulInstalled; }
		}

		public bool IsAppointmentModulInstalled
		{
			get { return mbAppointmentModulInstalled; }
		}

		public bool IsCompaniesModulInstalled
		{
			get { return mbCompaniesModulInstalled; }
		}

		public bool IsServiceOrderModulInstalled
		{
			get { return mbServiceOrderModulInstalled; }
		}


		public bool IsStoreModulInstalled
		{
			get { return mbStoreModulInstalled; }
		}

		public bool IsDMSModulInstalled
		{
			get { return mbDMSModulInstalled; }
		}

		public bool IsCRMModulInstalled
		{
			get { return mbCRMModulInstalled; }
		}

		public bool IsComplaintModulInstalled
		{
			get { return mbComplaintModulInstalled; }
		}
		public bool IsCreditAdviceModulInstalled
		{
			get { return mbCreditAdviceModulInstalled; }
		}

        public bool IsSchedulerModulInstalled
		{
			get { return mbSchedulerModulInstalled; }
		}

        public bool IseMailsModulInstalled
		{
			get { return mbeMailsModulInstalled; }
		}

        public bool IsPriceListModulInstalled
		{
			get { return mbPriceListModulInstalled; }
		}

		public bool IsAccountingExportModulInstalled
		{
			get { return mbAccountingExportModulInstalled; }
		}

		public bool IsXMLImportModulInstalled
		{
			get { return mbXMLImportModulInstalled; }
		}

		public bool IsPriceRequestModulInstalled
		{
			get { return mbPriceRequestModulInstalled; }
		}


		public bool IsPDFExportModulInstalled
		{
			get { return mbPDFExportModulInstalled; }
		}


		public bool IsPocketPCModulInstalled
		{
			get { return mbPocketPCModulInstalled; }
		}

		public bool IsXMLExportPriceRequestModulInstalled
		{
			get { return mbXMLExportPriceRequestModulInstalled; }
		}

		public bool IsXMLExportSupplierOrderModulInstalled
		{
			get { return mbXMLExportSupplierOrderModulInstalled; }
		}

		public bool IsXMLExportOfferModulInstalled
		{
			get { return mbXMLExportOfferModulInstalled; }
		}

		public bool IsXMLExportOrderModulInstalled
		{
			get { return mbXMLExportOrderModulInstalled; }
		}

        
        public bool IsXMLExportDeliveryNoteModulInstalled
        {
            get { return mbXMLExportDeliveryNoteModulInstalled; }
        }

        public bool IsXMLExportInvoiceModulInstalled
        {
            get { return mbXMLExportInvoiceModulInstalled; }
        }

        public bool IsXMLExportCashSaleModulInstalled
        {
            get { return mbXMLExportCashSaleModulInstalled; }
        }

		public bool IsArticleAssembliesModulInstalled
		{
			get { return mbArticleAssembliesModulInstalled; }
		}

        
        public bool IsXMLExportCreditNoteModulInstalled
        {
            get { return mbXMLExportCreditNoteModulInstalled; }
        }

        public bool IsXMLExportServiceOrderModulInstalled
        {
            get { return mbXMLExportServiceOrderModulInstalled; }
        }

		public bool IsIntrastatModulInstalled
		{
			get { return mbIntrastatModulInstalled; }
		}

        public int NoOfNetworkLicenes
        {
            get { return miNoOfNetworkLicenses; }
        }

		public DateTime NextReminder
        {
			get { return mdtNextReminder; }
			set { mdtNextReminder = value; }
        }

		public DateTime LicenceDuration
		{
			get { return mdtLicenceDuration; }
			set { mdtLicenceDuration = value; }
		}

        /// <summary>
        /// Resource set used by GetMessage, created on first access from this assembly. On an
        /// exception it shows the error and returns null, and GetMessage then falls back to
        /// returning the ID itself.
        /// </summary>
        private System.Resources.ResourceManager ResourceManager  
        {
            get
            {
                try
                {
                    // Wurde die Eigenschaft bereits belegt ?
                    if(mResourceManager != null)
                        return mResourceManager;
                                    
                    // Indizieren der Messages	
                    mResourceManager = new ResourceManager("ZenlaVik.ZenlaVikMessages", Assembly.GetExecutingAssembly());
                    return mResourceManager;  
                }
                catch(Exception ex)
                {
                    this.ExHandler.ShowException(ex); 
                    return null;
                }
            }        
        }

       
        /// <summary>
        /// Public counterpart of ResourceManager for the dictionary resource set, built the same
        /// lazy way and also returning null after showing an exception.
        /// </summary>
        public System.Resources.ResourceManager Dictionary  
        {
            get
            {
                try
                {
                    // Wurde die Eigenschaft bereits belegt ?
                    if(mDictionary != null)
                        return mDictionary;
                                    
                    // Indizieren der Messages	
					mDictionary = new ResourceManager("ZenlaVik.ZenlaVikDictionary", Assembly.GetExecutingAssembly());
                    return mDictionary;  
                }
                catch(Exception ex)
                {
                    this.ExHandler.ShowException(ex); 
                    return null;
                }
            }        
        }

		public string ToolTipSearchWithStrgF
		{
			// Tooltip texts are passed through Translate on every read, so they follow the current
			// translation rather than being fixed at startup.
			get { return this.Translate("Suche mit Strg+F");}
		}

        public string ToolTipStartProcess
        {
			get { return this.Translate("Verarbeitung starten");}
        }

        public string ToolTipValuesFromAssembly
        {
			get { return this.Translate("Werte kommen aus der Stücklistenkalkulation");}
        }

        /// <summary>
        /// Looks up this machine's cash box for the current company, first by IP address and then
        /// by machine name. It returns true if either lookup succeeds. The CashBox object is
        /// created on first use with the current Connection and is reused. After a successful call,
        /// mclsCashBox holds the record that IdCashBox and IsRKSVActive read.
        /// </summary>
        public bool ReadCurrentCashBox()
        {
            bool functionReturnValue = false;
            string sIP = RoutinesWin32.IPAddress;
            if (mclsCashBox == null)
            {
                mclsCashBox = new CashBox(this.Connection);
            }
            if (mclsCashBox.ReadIPAdress(sIP, miIdCompany.ToString(), ExHandler.enuExHandling.DoNotHandle))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                // Fallback for setups where the cash box is registered under the machine name
                // instead of the IP address.
                sIP = System.Environment.MachineName;
                if (mclsCashBox.ReadIPAdress(sIP, miIdCompany.ToString(), ExHandler.enuExHandling.DoNotHandle))
                {
                    functionReturnValue = true;
                }
            }
            return functionReturnValue;

        }

        /// <summary>
        /// Always false when the RKSV module is not installed. If no cash box matches this machine,
        /// the result is true as soon as any active cash box exists. Otherwise it is this machine's
        /// own IsActive value.
        /// </summary>
        public bool IsRKSVActive
        {
            get
            {
                bool functionReturnValue = false;
                if (mbRKSVCashBoxModulInstalled)
                {
                    // Sub-Mac "Kassenmodul"
                    if (ReadCurrentCashBox() == false)
                    {
                        if (mclsCashBox.ActiveCashBoxCount() > 0)
                        {
                            functionReturnValue = true;
                        }
                    }
                    else
                    {
                        functionReturnValue = DataHandler.CBoolean(mclsCashBox.IsActive);
                    }
                    return functionReturnValue;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // The setter ignores the module flag and only writes when this machine has a cash
                // box; otherwise the value is dropped silently.
                if (ReadCurrentCashBox() == true)
                {
                    // The record is put into edit mode, changed and then saved with Update, the
                    // same Edit/assign/Update sequence used for employee records below.
                    mclsCashBox.Edit();
                    mclsCashBox.IsActive = value;
                    mclsCashBox.Update();
                }
            }
        }

        /// <summary>
        /// Uses DoNotHandle, so the caller gets only the boolean result.
        /// </summary>
        public bool UserHasPermission(string category, string id)
        {
            return UserHasPermission(category, id, ExHandler.enuExHandling.DoNotHandle);
        }

        /// <summary>
        /// Admins always pass. For other users, the permission table is loaded once for UserId and
        /// cached. The first row matching ID and Category supplies IdEmployee and Check to
        /// Employees_Permissions.IsAllowed. With no matching row the result stays false.
        /// </summary>
        public bool UserHasPermission(string category, string id, ZallaFen.ExHandler.enuExHandling onEx)
        {
            bool bPermission = false;
            try
            {
                if (UserIsAdmin == true)
                {
                    bPermission = true;
                }
                else
                {
                    if (mclsPermissions == null)
                    {
                        mclsPermissions = new Employees_Permissions(mconDb);
                        // The first load always uses DisplayDialog, whatever onEx the caller
                        // passed.
                        mdtPermissions = mclsPermissions.Query(this.UserId, "", "", ExHandler.enuExHandling.DisplayDialog);
                    }
                    DataRow [] dr = mdtPermissions.Select ("ID='" + id + "' AND Category='" + category + "'");
                    if (dr.Length > 0)
                    {
                        bPermission = Employees_Permissions.IsAllowed(DataHandler.CString(dr[0]["IdEmployee"]), category, id, DataHandler.CInt(dr[0]["Check"]));
                    }
                    if (!bPermission)
                    {
                        // The NoPermission exception raised here is caught just below. The denial
                        // is reported according to onEx, and the method still returns false.
                        mclsExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.NoPermission, "", "");
                    }				
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, onEx);
            }
            return bPermission;
        }

        public bool UserIsAdmin
        {
            get { return mbUserIsAdmin; }
            set { mbUserIsAdmin = value;}
        }

        /// <summary>
        /// Like the user properties that follow, this returns the INI admin value while UserIsAdmin
        /// is set. The setter always writes the per-user field, so a value set while admin only
        /// shows once the admin flag is cleared.
        /// </summary>
        public string UserEmail
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.Admin_Email;
                }
                else
                {
                    return msUserEmail;
                }
            }
            set { msUserEmail = value; }
        }

        public string UserSender
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.Admin_Sender;
                }
                else
                {
                    return msUserSender;
                }
            }
            set { msUserSender = value; }
        }

        public string UserPOP3ServerLogin
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.POP3_ServerLogin;
                }
                else
                {
                    return msUserServerLogin;
                }
            }
            set { msUserServerLogin = value; }
        }

        public string UserPOP3Password
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    // Admins get the decrypted POP3 password from the INI values; other users get
                    // the stored per-user value unchanged.
                    return this.IniValues.POP3_PasswordDecrypted;
                }
                else
                {
                    return msUserPOP3Password;
                }
            }
            set { msUserPOP3Password = value; }
        }


        public string UserSMTPServerLogin
        {
            get
            {
                // Like the password, the admin uses the INI login and every other user the
                // per-user login.
                if (UserIsAdmin == false)
                {
                    return msUserSMTPServerLogin;
                }
                else
                {
                    return this.IniValues.SMTP_ServerLogin;
                }
            }
            set { msUserSMTPServerLogin = value; }
        }

        public string UserSMTPPassword
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.SMTP_PasswordDecrypted;
                }
                else
                {
                    return msUserSMTPPassword;
                }
            }
            set { msUserSMTPPassword = value; }
        }

        public string UserShortcut
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.Admin_Shortcut;
                }
                else
                {
                    return msUserShortcut;
                }
            }
            set { msUserShortcut = value; }
        }

        /// <summary>
        /// Admins always get the fixed text "ADMIN"; the stored msUserFullName is returned only for
        /// other users.
        /// </summary>
        public string UserFullName
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return "ADMIN";
                }
                else
                {
                    return msUserFullName;
                }
            }
            set { msUserFullName = value; }
        }

        public string UserPhoneBusiness
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return this.IniValues.Admin_PhoneBusiness;
                }
                else
                {
                    return msUserPhoneBusiness;
                }
            }
            set { msUserPhoneBusiness = value; }
        }

        /// <summary>
        /// Admins read and write the INI-wide search string. Other users go through their Employees
        /// record, which is read on every access. The getter returns an empty string when the
        /// record is not found, and the setter changes nothing in that case.
        /// </summary>
        public string UserArticleSearchString
        {
            get
            {
                if(UserIsAdmin == true)
                {
                    return this.IniValues.Article_GlobalSearchString;
                }
                else
                {
                    string functionReturnValue = "";
                    // Uses UserId, which is the empty string for admins; this branch is only
                    // reached for non-admins.
                    if (Employees.Read(UserId, ExHandler.enuExHandling.DisplayDialog) == true)
                    {
                        functionReturnValue = Employees.ArticleSearchString.ToString();
                    }
                    return functionReturnValue;
                }
            }
            set 
            {
                if (UserIsAdmin == true)
                {
                    this.IniValues.Article_GlobalSearchString = value;
                }
                else
                {
                    if(Employees.Read(UserId, ExHandler.enuExHandling.DisplayDialog))
                    {
                        Employees.Edit();
                        Employees.ArticleSearchString = value;
                        Employees.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Admins always get an empty id, whatever msUserId holds.
        /// </summary>
        public string UserId
        {
            get
            {
                if (UserIsAdmin == true)
                {
                    return "";
                }
                else
                {
                    return msUserId;
                }
            }
            set
            {
                msUserId = value;
                // Permissions are reloaded only if they were already loaded, and then for the new
                // msUserId. Otherwise the first UserHasPermission call loads them. mdtPermissions
                // is only assigned after mclsPermissions exists, so the object is set whenever
                // this branch runs.
                if (mdtPermissions != null)
                {
                    mdtPermissions = mclsPermissions.Query(msUserId, "", "", ExHandler.enuExHandling.DoNotHandle);
                }
            }
        }

        /// <summary>
        /// A temporary ChartControl is created only to read the palette names. It is disposed at
        /// once, and the array is cached for all later reads.
        /// </summary>
        private string [] PaletteNames
        {
            get
            {
                if (msPaletteNames == null)
                {
                    ChartControl chartControl1 = new ChartControl();
                    msPaletteNames = chartControl1.GetPaletteNames();
                    chartControl1.Dispose();
                }
                return msPaletteNames;
            }
        }


        public StatusBarPanel PanelInfo
        {
            get { return mpnlInfo; }
            set { mpnlInfo = value; }
        }

		public object CurrentOpenAIContext
		{
			get {return mGlobalOpenAIObject; }
			// Keeps the old value in mGlobalOpenAIObject_Previous before replacing it. Assigning
			// the same object twice leaves previous and current equal.
			set 
			{
				mGlobalOpenAIObject_Previous = mGlobalOpenAIObject;
				mGlobalOpenAIObject = value; 
			}
		}

		public void SetMenuSource(Control ctlx)
		{
			menuSource = ctlx;
		}

		#region string AddTranslation(string textGerman) - fügt zu deutscher Text eine Englische Übersetzung an
		/// <summary>
		/// Diese Routine fügt an den angegebenen deutschen Text eine Englische Übersetzung an, falls diese
		/// in der Datei "ZenlaVikDictionary.resx" hinterlegt ist.
		/// </summary>
		/// <returns> deutschen Text wenn keine Übersetzung / Englischen Text wenn eine Übersetzung brauchbar</returns>
		public string AddTranslation(string textGerman)
		{
			try
			{
				// If Translate returns text that differs case-sensitively from the input, the
				// translation is appended in parentheses. For example, "Text" with translation "T"
				// gives "Text (T)". An identical result or any exception returns the input
				// unchanged.
				string sTranslation = Translate(textGerman);
				if(string.Compare(sTranslation, textGerman, false) != 0)
				{
					return textGerman + " (" + sTranslation + ")";
				}
				else
				{
					return textGerman;
				}
			}
			catch 
			{
				return textGerman;
			}
		}
		#endregion

		#region string RemoveTranslation(string text) - entfernt Klammer mit englischen Text
		/// <summary>
		/// Entfernt Klammer mit Englischen-Text
		/// </summary>
		public static string RemoveTranslation(string text)
		{
			 
			try
			{
				// Cuts at the first "(" and trims, so "Text (T)" becomes "Text". A "(" at index 0
				// does not count, so "(x) y" is returned unchanged. A null text makes IndexOf
				// throw, and the catch returns null.
				if(text.IndexOf("(") > 0)
				{                                      
					return text.Split ('(')[0].Trim();					
				}
				else
				{
					return text;
				}
			}
			catch 
			{
				return text;
			}
		}
		#endregion


        #region void ClearOpticalStyle() - Parameter vorwählen
		public void ClearOpticalStyle()
		{
			msOpticalStyle = "";
		}
        #endregion

		public void CloseConnection()
		{
			try
			{
				// Does nothing when no connection exists; any exception from Close is swallowed.
				if (Connection == null)
				{
					return;
				}

				Connection.Close();

			}
			catch
			{ }
		}

		

		#region void IndivAfterOpen() - AfterOpenForm() Aufruf in Indiv
		/// <summary>
		/// Prozedure fuer den Aufruf von AfterOpenForm nach dem Öffnen einer Form
		/// </summary>
		public void IndivAfterOpen(Control ctlX, bool mbDoEvents)
		{
			try
			{
				// A new SDIndiv is created for every call. Any exception becomes a fixed German
				// message box and is not rethrown to the caller.
				SDIndiv clsIndiv = new SDIndiv();
				clsIndiv.AfterOpenForm(ctlX, mbDoEvents);
			}
			catch
			{
				SDMessageBox.Show("Fehler in Indiv - Aufruf der Prozedur: AfterOpenForm()");
			}
		}

		#endregion

        #region string GetMessage(string ID) - eine Fehlermeldung aus der DLL lesen

        public string GetMessage(string ID)
        {
            // Passes empty strings, so "$1" and "$2" in the text are removed.
            return GetMessage (ID, "", "");
        }

        /// <summary>
        /// Looks the ID up in the messages resource. A missing entry returns the ID itself. A found
        /// text has every "$1" and "$2" replaced by the parameters' ToString() and every "|" turned
        /// into a newline. For example, "File $1|Continue?" with "a.txt" becomes "File
        /// a.txt\nContinue?". A null parameter throws, which is caught, and the ID is returned.
        /// </summary>
        public string GetMessage(string ID, object vParam1, object vParam2)
        {

            string msg = null;
            try
            {

                // In Dictionary nachsehen ?   
                if (ResourceManager != null)
                {
                    msg = ResourceManager .GetString(ID);
                }  
               
                // Nummer zurückliefern, falls Text nicht gefunden
                if (msg == null)
                {
                    msg = ID;
                }
                else
                {
                    msg = msg.Replace("$1", vParam1.ToString());
                    msg = msg.Replace("$2", vParam2.ToString());
                    msg = msg.Replace("|", "\n");
                }
            }
            catch (Exception ex)
            {
                // Uses the mclsExHandler field directly, skipping the title and level refresh the
                // ExHandler property performs.
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.IgnoreSilently);
                msg = ID;
            }
            return msg;
        }

        #endregion


		#region void DialogCopyRecord() - Kopieren

		/// <summary>
		/// Shows the input box with an empty default answer; the shared validator below rejects
		/// blank entries.
		/// </summary>
		public static InputBoxResult DialogCopyRecord()
		{
			return frmInputBox.Show("Neue ID:", 
				"Kopieren", "", 
				new InputBoxValidatingHandler( inputBox_Validating));
		}

		#endregion


        #region void DialogInputFreeId(string defaultResponse) - Neue ID vergeben

        public static InputBoxResult DialogInputFreeId(string defaultResponse)
        {
			return frmInputBox.Show("Neue ID:", 
				"Datensatz anlegen", defaultResponse, 
				new InputBoxValidatingHandler( inputBox_Validating));
        }
		
		/// <summary>
		/// Cancels closing with the message "Required" when the entered text is empty or only
		/// whitespace; any other text is accepted.
		/// </summary>
		private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
		{
			if (e.Text.Trim().Length == 0) 
			{
				e.Cancel = true;
				e.Message = "Required";
			}
		}


		
		#endregion

        #region void DialogInputAuthentificationCode() - Eingabe Freischaltungs-Code

        /// <summary>
        /// Only shows a fixed information message with AppDisplayName as caption; it reads no code
        /// and changes no state.
        /// </summary>
        public void DialogInputAuthentificationCode()
        {
            SDMessageBox.Show("Dieses Modul ist eine kostenpflichtige Erweiterung ! Bitte kontaktieren sie Ihren Händler .", AppDisplayName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region void DialogProVersionNeeded() - PRO Version erforderlich

        public void DialogProVersionNeeded()
        {
            SDMessageBox.Show("Diese Funktion ist nur in der Voll-Version von SD Win verfügbar !", AppDisplayName,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion


		#region DialogResult DialogDatasWillAdulterated() - Daten verfälscht

		/// <summary>
		/// Yes/No question with the first button, Yes, as default; the caller decides what a No
		/// answer means.
		/// </summary>
		public DialogResult DialogDatasWillAdulterated()
		{
			return SDMessageBox.Show("Das Modul läuft im DEMO-Modus - Daten werden abgeschnitten oder verfälscht !\r\nWeiter ?", AppDisplayName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		#endregion

		#region void DialogChangeCalculation() - Änderung der Kalkulation

		public DialogResult DialogChangeCalculation()
		{
			return SDMessageBox.Show("Änderung der Kalkulation durchführen ?", AppDisplayName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		#endregion

        #region void DisplayDialg() - Dialog mit JA/NEIN anzeigen

        /// <summary>
        /// Like its overloads, this shows a Yes/No question with Yes as default and AppDisplayName
        /// as caption.
        /// </summary>
        public DialogResult DisplayDialog(string sText)
        {
			return SDMessageBox.Show(sText, this.AppDisplayName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		public DialogResult DisplayDialog(IWin32Window owner, string sText)
		{
			return SDMessageBox.Show(owner, sText, this.AppDisplayName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// A raw window handle is wrapped in WindowWrapper so the message box can be owned by a
		/// native window.
		/// </summary>
		public DialogResult DisplayDialog(IntPtr owner, string sText)
		{
			return SDMessageBox.Show(new RoutinesWin32.WindowWrapper(owner), sText, this.AppDisplayName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		/// This overload uses the given caption and buttons instead of AppDisplayName and Yes/No;
		/// the icon and default button stay fixed.
		/// </summary>
		public DialogResult DisplayDialog(string sText, string sCaption, MessageBoxButtons buttons)
        {
			return SDMessageBox.Show(sText, sCaption,
				buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}
		#endregion
		
        #region void DisplayMessage(string IdMsg) - Dialog-Meldungsfenster anzeigen

        public void DisplayMessageBox(string IdMsg)
        {
            DisplayMessageBox(IdMsg, "", "");
        }

        /// <summary>
        /// The ID is first resolved through GetMessage, so an unknown ID is shown as the ID text
        /// itself.
        /// </summary>
        public void DisplayMessageBox(string IdMsg, object param1, object param2)
        {
			SDMessageBox.Show(GetMessage(IdMsg, param1, param2), this.AppDisplayName, 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void DisplayMessage(string msg)
        {
			SDMessageBox.Show(msg, this.AppDisplayName, 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		public void DisplayMessage(IWin32Window owner, string msg)
		{
			SDMessageBox.Show(owner, msg, this.AppDisplayName, 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void DisplayMessage(IntPtr owner, string msg)
		{
			SDMessageBox.Show(new RoutinesWin32.WindowWrapper(owner), msg, this.AppDisplayName, 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void DisplayMessage(string msg, string caption)
		{
			SDMessageBox.Show(msg, caption, 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

        #endregion
		
		#region void DisplayInfo(string msg) - Anzeige der Infomeldung in der Arbeitsleiste

		public void DisplayInfo(string msg)
		{
            // Does nothing until a status bar panel has been assigned through PanelInfo.
            if(this.PanelInfo != null)
            {
                this.PanelInfo.Text = msg;
            }
            
		}
		#endregion

		public bool UseInternalEmailClient
		{
			get
			{
				// The internal client is used only when all five external-client INI switches are
				// off; any one of them set returns false.
				if (this.IniValues.Email_UseOutlook == false &&
					this.IniValues.Email_UseWebmailClient == false &&
					this.IniValues.Email_UseThunderbird == false &&
					this.IniValues.Email_UseSimpleMapi == false &&
					this.IniValues.Email_UseConsolidate == false)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}


        #region void FillListVAT() - Kombo mit vorgegebenen Werten füllen

        public void FillListVAT(Control ctlX)
        {
            FillListVAT(ctlX, null);
        }


        /// <summary>
        /// Builds an in-memory table of five rows, Index 1 to 5 with the matching strings "1" to
        /// "5". It hands the table to ScreenHandler.ListControlFill together with emptyItem. Errors
        /// go through a ChoiceDialog.
        /// </summary>
        public void FillListVAT(Control ctlX, string emptyItem)
        {
            try
            {
                DataTable dtTable = new DataTable("VAT");

                DataColumn Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Int32");
                Column.ColumnName = "Index";
                dtTable.Columns.Add(Column);
                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "Value";
                dtTable.Columns.Add(Column);

                DataRow NewRow = dtTable.NewRow();
                NewRow["Index"] = 1;
                NewRow["Value"] = "1";
                dtTable.Rows.Add(NewRow);
                NewRow = dtTable.NewRow();
                NewRow["Index"] = 2;
                NewRow["Value"] = "2";
                dtTable.Rows.Add(NewRow);
                NewRow = dtTable.NewRow();
                NewRow["Index"] = 3;
                NewRow["Value"] = "3";
                dtTable.Rows.Add(NewRow);
                NewRow = dtTable.NewRow();
                NewRow["Index"] = 4;
                NewRow["Value"] = "4";
                dtTable.Rows.Add(NewRow);

                NewRow = dtTable.NewRow();
                NewRow["Index"] = 5;
                NewRow["Value"] = "5";
                dtTable.Rows.Add(NewRow);

                ScreenHandler.ListControlFill(ctlX, dtTable, "Value", "Index", false, emptyItem);
            }
            catch (Exception ex)
            {
                // Fehlermeldung ausgeben
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ChoiceDialog);
            }
        }


        #endregion

        #region void FillListPriceFormulas() - Preisformeln für Kombo bereitstellen

        /// <summary>
        /// Passes null for the empty item, in the same way FillListVAT does in its short overload.
        /// </summary>
        public void FillListPriceFormulas(Control ctlX)
        {
            FillListPriceFormulas(ctlX, null);
        }

        #endregion

	}
	#endregion

}
