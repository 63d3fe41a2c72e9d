/*
 * Shows mail rows from a caller-supplied DataTable in a checkbox grid and imports the ticked rows
 * as document records. The load handler adds a string Status column, builds the grid and clears
 * every tick; the switch button and double clicks change ticks later. On confirm, StartProcess
 * walks a copy of the rows and calls ReceiveEmail for each ticked one. ReceiveEmail looks up an
 * address or contact by email, writes the document and its attachment records in one database
 * transaction, then saves the mail body to the document's file. mbIsEmailIn picks the field
 * mapping and body format, and miNewMails counts successful imports.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using SDHelpers;
using ZallaFen;
using ZallaFen.Controls.IO;
using SDImages;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public partial class frmExchangeEmails : XtraForm
	{
		private AppSettings mclsAppSettings;

		/// <summary>
		/// Document record that ReceiveEmail reuses for every mail: it is either edited or added
		/// per row, so it holds only the latest mail's values.
		/// </summary>
		private DocsMerchandise mclsDocs;

		/// <summary>
		/// Used only to make sure the catch-all address "99999" exists before a document is pointed
		/// at it.
		/// </summary>
		private Adress mclsAdress;

		/// <summary>
		/// Created lazily on the first StartProcess because the constructor does not build it.
		/// </summary>
		private FileAttachments mclsFileAttachments;

		private DataTable mdtEMails;

		/// <summary>
		/// The value SwitchSelection writes next ("1" when true, "0" when false). It starts false,
		/// so the call made on load unticks every row and sets it to true.
		/// </summary>
		private bool mbDownloadSelection;

		private bool mbIsEmailIn;

		public string msOutlookFolderName;

		/// <summary>
		/// Set by StartProcess when the helper's session is logged on to an Exchange mailbox
		/// server. When true, outgoing mails store SenderName instead of the sender address.
		/// </summary>
		private bool mbIsExchangeServer;

		private GridControl grdEMails;

		private AdvBandedGridView GridView1;

		/// <summary>
		/// Incremented once per successfully imported mail. StartProcess never resets it, so a
		/// second run adds to the first count.
		/// </summary>
		public int miNewMails;

		private SimpleButton btnCheck;

		private SimpleButton btnCancel;

		private SimpleButton btnSwitchSelection;

		private SDTextControl SDTextControl1;

		private IContainer components;

		/// <summary>
		/// Folder for saved attachments: the document path followed by the configured attachment
		/// sub-path. It is created on access if it does not exist.
		/// </summary>
		private string AttachementPath
		{
			get
			{
				string docPath = mclsDocs.DocPath.CString();
				string attachmentPath = mclsAppSettings.AttachmentPath;
				string location = docPath + attachmentPath;
				if (!Directory.Exists(location))
				{
					Directory.CreateDirectory(location);
				}
				return location;
			}
		}

		/// <summary>
		/// Index of the first selected grid row. The getter returns -1 when nothing is selected or
		/// the helper throws.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdEMails)[0];
				}
				catch
				{
				}
				return -1;
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdEMails, value);
			}
		}

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it. target must be a
		/// DocsMerchandise, because its properties are set right after the cast.
		/// </summary>
		public frmExchangeEmails(AppSettings clsX, object target, DataTable dtEmails, bool IsEmailIn, RedemptionHelper helper)
		{
			msOutlookFolderName = "";

			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDocs = (target as DocsMerchandise);
			mclsDocs.AppPath = AppSettings.AppPath;
			mclsDocs.UserId = mclsAppSettings.UserId;
			mclsDocs.AttachmentPath = mclsAppSettings.AttachmentPath;
			mclsAdress = new Adress(mclsAppSettings.Connection);
			mdtEMails = dtEmails;
			mHelper = helper;
			mbIsEmailIn = IsEmailIn;
			// The text control is never shown for editing; it only converts outgoing HTML bodies
			// to the document file format, so its bars and undo are switched off.
			SDTextControl1.TextControl.ButtonBar.Visible = false;
			SDTextControl1.TextControl.RulerBar.Visible = false;
			SDTextControl1.TextControl.AllowUndo = false;
			SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.PageView;
			SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
			SDTextControl1.FieldsPath = AppSettings.FieldsPath;
		}

		protected override FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		protected override void Dispose(bool disposing)
		{
			// Form settings are saved before the components are disposed.
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SwitchSelection()
		{
			try
			{
				checked
				{
					int rowCount = GridView1.RowCount;
					if (rowCount > 0)
					{
						int num = rowCount - 1;
						for (int i = 0; i <= num; i++)
						{
							string value = GridView1.GetRowCellValue(i, "Status").ToString();
							// Every row gets the same value regardless of its current tick.
							// Example: on load the flag is false, so all rows become "0" and the
							// flag flips to true; the next click ticks them all.
							value = ((mbDownloadSelection ? true : false) ? "1" : "0");
							GridView1.SetRowCellValue(i, "Status", value);
						}
					}
					mbDownloadSelection = !mbDownloadSelection;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				mclsAppSettings.HandleInternalException(ex2);
			}
		}

		private void SetupGrid()
		{
			try
			{
				SDGridBand sDGridBand = new SDGridBand();
				sDGridBand.Caption = "Emails";
				sDGridBand.Name = "gridBand1";
				sDGridBand.OptionsBand.ShowCaption = false;
				sDGridBand.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();
				// The Status column uses string values "1"/"0" to match the string column added in
				// the load handler.
				BandedGridColumn bandedGridColumn = SDGridHelper.GetBandedGridColumn("Status", "Import", true, false, true, true, true, 30);
				RepositoryItemCheckEdit repositoryItemCheckEdit = grdEMails.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
				repositoryItemCheckEdit.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repositoryItemCheckEdit.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				repositoryItemCheckEdit.CheckStyle = CheckStyles.UserDefined;
				repositoryItemCheckEdit.ValueChecked = "1";
				repositoryItemCheckEdit.ValueUnchecked = "0";
				bandedGridColumn.ColumnEdit = repositoryItemCheckEdit;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, bandedGridColumn);
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("EntryID", "OutlookID", false, 40, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("SenderEmailAddress", "Absender", true, 90, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("To", "Gesendet an", true, 90, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("CC", "CC", true, 90, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("ReceivedTime", "Empfangszeit", true, 80, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Size", "Bytes", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Body", "Text", true, 150, false));
				GridView1.Bands.Add(sDGridBand);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				mclsAppSettings.ExHandler.ShowException(ex2);
			}
		}

		private void StartProcess()
		{
			try
			{
				// Attachments added in ReceiveEmail go through this object, so it must exist
				// before the loop.
				if (mclsFileAttachments == null)
				{
					mclsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
				}
				btnCheck.Enabled = false;
				if (mHelper.Session.LoggedOn && mHelper.Session.ExchangeMailboxServerName != null && mHelper.Session.ExchangeConnectionMode != 0)
				{
					mbIsExchangeServer = true;
				}
				// The rows are a copy made by ToTable, so tick changes made while the import runs
				// do not affect which rows are processed.
				DataRowCollection rows = ((DataView)GridView1.DataSource).ToTable().Rows;
				checked
				{
					int num = rows.Count - 1;
					for (int i = 0; i <= num; i++)
					{
						DataRow dataRow = rows[i];
						// Only rows whose Status converts to true are imported; each failure is
						// handled inside ReceiveEmail, so the loop goes on unless the user chooses
						// Abort.
						if (DataHandler.CBoolean(dataRow["Status"]))
						{
							ReceiveEmail(dataRow);
						}
					}
					if (miNewMails != 0)
					{
						string message = miNewMails + " Mails wurden importiert!";
						mclsAppSettings.DisplayMessage(message);
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				mclsAppSettings.ExHandler.ShowException(ex2);
			}
		}

		private void ReceiveEmail(DataRow dr)
		{
			IDbTransaction dbTransaction = null;
			StreamWriter streamWriter = null;
			string text = "";
			bool flag = false;
			checked
			{
				try
				{
					string text2 = dr["EntryID"].ToString();
					// Fallback address id used when no contact matches the mail address.
					string text3 = "99999";
					string value = "";
					string text4 = "";
					if (!mbIsEmailIn)
					{
						// For outgoing mails each recipient is looked up, and the first non-empty
						// match is kept.
						string[] array = dr["Recipients"].ToString().Split(';');
						int num = Information.UBound(array);
						for (int i = 0; i <= num; i++)
						{
							string empty = string.Empty;
							empty = SearchEmailContact(array[i]);
							if (!string.IsNullOrEmpty(empty) && string.IsNullOrEmpty(text4))
							{
								text4 = empty;
							}
						}
					}
					else
					{
						text4 = SearchEmailContact(dr["SenderEmailAddress"].ToString());
					}
					if (!string.IsNullOrEmpty(text4))
					{
						string[] array2 = null;
						// SearchEmailContact returns either "IdAdress|IdAuto" or a bare address
						// ID. Example: "42|7" gives address 42 and contact 7, while "42" leaves
						// the contact empty.
						array2 = text4.Split('|');
						if (array2 != null)
						{
							if (array2.Length >= 1)
							{
								text3 = array2[0];
							}
							if (array2.Length >= 2)
							{
								value = array2[1];
							}
						}
					}
					// The document, the attachment records and the catch-all address all share
					// this transaction, so a failure before Commit leaves none of them written.
					dbTransaction = mclsAppSettings.Connection.BeginTransaction();
					mclsDocs.Transaction = dbTransaction;
					mclsFileAttachments.Transaction = dbTransaction;
					mclsAdress.Transaction = dbTransaction;
					if (!mclsAdress.Read("99999", ExHandler.enuExHandling.NoException))
					{
						mclsAdress.Add("99999");
						mclsAdress.CompanyName1 = "Diverse Kunden + Lieferanten";
						mclsAdress.Matchcode = "Diverse";
						mclsAdress.Update();
					}
					// A document already carrying this EntryID is edited instead of added, so
					// importing the same mail again updates the existing record.
					if (mclsDocs.ReadOutlookID(text2, ExHandler.enuExHandling.NoException))
					{
						mclsDocs.Edit();
					}
					else
					{
						mclsDocs.Add();
					}
					mclsDocs.IdClerk = mclsAppSettings.UserId;
					string text5 = dr["Subject"].ToString();
					// Nulls and line breaks are removed from the subject, which is then cut to the
					// column's maximum length.
					text5 = text5.Replace("\0", "").Replace(Environment.NewLine, "");
					mclsDocs.DocDate = System.DateTime.Now;
					mclsDocs.IdAdress = text3;
					mclsDocs.Recipients.IdContact = value;
					mclsDocs.Subject = StringUtilities.Truncate(text5, mclsDocs.FieldMaxLength("Subject"));
					mclsDocs.IdOutlook = text2;
					if (mbIsEmailIn)
					{
						mclsDocs.Recipient.EmailFrom = StringUtilities.Truncate(dr["SenderEmailAddress"].ToString(), mclsDocs.Recipient.FieldMaxLength("EmailFrom"));
						mclsDocs.Recipient.Email = StringUtilities.Truncate(dr["To"].ToString(), mclsDocs.Recipient.FieldMaxLength("Email"));
						mclsDocs.Recipient.EmailCC = StringUtilities.Truncate(dr["CC"].ToString(), mclsDocs.Recipient.FieldMaxLength("EmailCC"));
						mclsDocs.Recipients.LastDateOfShipment = DataHandler.CDate(dr["ReceivedTime"]);
					}
					else
					{
						mclsDocs.Recipient.EmailFrom = StringUtilities.Truncate(dr["SenderEmailAddress"].ToString(), mclsDocs.Recipient.FieldMaxLength("EmailFrom"));
						mclsDocs.Recipient.Email = StringUtilities.Truncate(dr["To"].ToString(), mclsDocs.Recipient.FieldMaxLength("Email"));
						mclsDocs.Recipient.EmailCC = StringUtilities.Truncate(dr["CC"].ToString(), mclsDocs.Recipient.FieldMaxLength("EmailCC"));
						mclsDocs.Recipients.LastDateOfShipment = DataHandler.CDate(dr["SentOn"]);
						if (mbIsExchangeServer)
						{
							mclsDocs.Recipient.EmailFrom = StringUtilities.Truncate(dr["SenderName"].ToString(), mclsDocs.Recipient.FieldMaxLength("EmailFrom"));
						}
					}
					mclsDocs.Update();
					int num2 = DataHandler.CInt(dr["AttachmentsCount"]);
					Redemption.RDOAttachment rDOAttachment = null;
					Redemption.RDOMail rDOMail = null;
					if (num2 > 0 && mHelper.Session.LoggedOn)
					{
						rDOMail = mHelper.GetMail(dr["EntryID"].ToString(), dr["FolderID"].ToString());
						if (rDOMail != null)
						{
							string iD = mclsDocs.IdCompany.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdDoc.ToString();
							int num3 = num2;
							// Existing attachment records for this document are deleted first, so
							// a re-import replaces them instead of adding duplicates.
							mclsDocs.FileAttachments.DeleteX(mclsDocs.Tablename, "ID", iD);
							// The attachment collection is indexed from 1 up to AttachmentsCount.
							for (int j = 1; j <= num3; j++)
							{
								rDOAttachment = rDOMail.Attachments.Item(j);
								if (rDOAttachment != null)
								{
									string attachmentFileName = Path.GetFileName(rDOAttachment.FileName);
									// Files are named by company, doc type and doc id plus the
									// original file name. For example, company 1, type 5, doc 123
									// and "a.pdf" give "01_5_00000123_a.pdf".
									string text6 = AttachementPath + DataHandler.FormatValue(mclsDocs.IdCompany, "00") + "_" + mclsDocs.IdDocType.ToString() + "_" + DataHandler.FormatValue(mclsDocs.IdDoc, "00000000") + "_" + attachmentFileName;
									rDOAttachment.SaveAsFile(text6);
									mclsFileAttachments.Add();
									mclsFileAttachments.SourceTable = mclsDocs.Tablename;
									mclsFileAttachments.SourceField = "ID";
									mclsFileAttachments.SourceId = iD;
									mclsFileAttachments.FileName = attachmentFileName;
									// For a hidden attachment that has a ContentID, the ContentID
									// is kept in Details.
									if (rDOAttachment.Hidden && rDOAttachment.ContentID != null)
									{
										mclsFileAttachments.Details = rDOAttachment.ContentID;
									}
									mclsFileAttachments.Update();
								}
							}
						}
					}
					dbTransaction.Commit();
					// Marks the commit as done, so an error while writing the body file no longer
					// rolls back the committed records.
					flag = true;
					text = mclsDocs.DocPath.CString() + mclsDocs.Filename;
					if (mbIsEmailIn)
					{
						// Incoming bodies are written as raw HTML in UTF-16. Outgoing bodies are
						// loaded into the text control as HTML and saved in its document format.
						Encoding encoding = Encoding.Unicode;
						streamWriter = new StreamWriter(text, false, encoding);
						streamWriter.Write(dr["HTMLBody"].ToString());
					}
					else
					{
						SDTextControl1.TextControl.Text = "";
						SDTextControl1.TextControl.Load(dr["HTMLBody"].ToString(), TXTextControl.StringStreamType.HTMLFormat);
						SDTextControl1.DocumentSave(text);
					}
					miNewMails++;
				}
				catch (Exception ex)
				{
					Exception ex2 = ex;
					if (dbTransaction != null && !flag)
					{
						dbTransaction.Rollback();
					}
					// A partly written body file is closed and deleted.
					if (streamWriter != null)
					{
						streamWriter.Close();
						File.Delete(text);
						streamWriter = null;
					}
					DialogResult dialogResult = mclsAppSettings.ExHandler.ShowException(ex2, MessageBoxButtons.AbortRetryIgnore);
					if (dialogResult != DialogResult.Abort)
					{
						// Retry calls this method again with the same row. Ignore returns, so
						// StartProcess moves on to the next row.
						if (dialogResult == DialogResult.Retry)
						{
							ReceiveEmail(dr);
						}
					}
					else
					{
						// Abort raises an exception that leaves this method and ends the
						// StartProcess loop in its catch.
						mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.AbortAccepted);
					}
				}
				finally
				{
					mclsDocs.Transaction = null;
					if (streamWriter != null)
					{
						streamWriter.Close();
					}
				}
			}
		}

		private void ToggleStatus()
		{
			try
			{
				if (CurrentRowIndex >= 0)
				{
					string text = GridView1.GetRowCellValue(CurrentRowIndex, "Status").ToString();
					text = ((!DataHandler.CBoolean(text)) ? "1" : "0");
					GridView1.SetRowCellValue(CurrentRowIndex, "Status", text);
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				mclsAppSettings.HandleInternalException(ex2);
			}
		}

		/// <summary>
		/// Returns "IdAdress|IdAuto" from the first matching contact (business or private email).
		/// If no contact matches, it returns the ID of the first address with that email, and
		/// otherwise "". Errors are shown and also yield "".
		/// </summary>
		private string SearchEmailContact(string mailadress)
		{
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			string result = "";
			checked
			{
				try
				{
					string text = CorrectEmailAdress(mailadress);
					dbCommand = mclsAppSettings.Connection.CreateCommand();
					// SQL Server, Access and SQL Server CE use TOP 1; every other database type
					// uses LIMIT 1.
					dbCommand.CommandText = (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SqlServer || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SqlServerCe) ? "SELECT TOP 1 IdAuto,IdAdress FROM tblAdress_Contacts WHERE eMailBusiness=@Email1 OR eMailPrivat=@Email2" : "SELECT IdAuto,IdAdress FROM tblAdress_Contacts WHERE eMailBusiness=@Email1 OR eMailPrivat=@Email2 LIMIT 1";
					AddParameter(dbCommand, "@Email1", text);
					AddParameter(dbCommand, "@Email2", text);
					dataReader = dbCommand.ExecuteReader();
					if (dataReader.Read())
					{
						result = DataHandler.CString(dataReader["IdAdress"] + "|" + dataReader["IdAuto"]);
						// The early return still runs the finally block, which closes the reader.
						return result;
					}
					dataReader.Close();
					// The command is reused for the second query, so the old parameters are
					// cleared first.
					dbCommand.Parameters.Clear();
					dbCommand.CommandText = (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SqlServer || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SqlServerCe) ? "SELECT TOP 1 ID FROM tblAdress WHERE eMail=@Email1" : "SELECT ID FROM tblAdress WHERE eMail=@Email1 LIMIT 1";
					AddParameter(dbCommand, "@Email1", text);
					dataReader = dbCommand.ExecuteReader();
					if (dataReader.Read())
					{
						result = DataHandler.CString(dataReader["ID"]);
					}
				}
				catch (Exception ex)
				{
					Exception ex2 = ex;
					mclsAppSettings.ExHandler.ShowException(ex2);
				}
				finally
				{
					if (dataReader != null)
					{
						dataReader.Close();
						dataReader.Dispose();
					}
					if (dbCommand != null)
					{
						dbCommand.Cancel();
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Adds a named parameter through the provider-neutral IDbCommand interface, so the same
		/// code serves every database type.
		/// </summary>
		private static void AddParameter(IDbCommand command, string name, string value)
		{
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Value = value;
			command.Parameters.Add(parameter);
		}

		private string CorrectEmailAdress(string mailadress)
		{
			return mailadress.Replace("<", "").Replace(">", "").Replace(" ", "");
		}

		/// <summary>
		/// Builds the grid, the three buttons and the text control, and wires the load, help, click
		/// and double-click handlers.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.grdEMails = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnSwitchSelection = new DevExpress.XtraEditors.SimpleButton();
			this.SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
			((System.ComponentModel.ISupportInitialize)this.grdEMails).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.GridView1).BeginInit();
			base.SuspendLayout();
			this.grdEMails.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grdEMails.Location = new System.Drawing.Point(0, 2);
			this.grdEMails.MainView = this.GridView1;
			this.grdEMails.Name = "grdEMails";
			this.grdEMails.Size = new System.Drawing.Size(456, 181);
			this.grdEMails.TabIndex = 0;
			this.grdEMails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.GridView1
			});
			this.grdEMails.DoubleClick += new System.EventHandler(grdEMails_DoubleClick);
			this.GridView1.GridControl = this.grdEMails;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.btnCheck.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCheck.Location = new System.Drawing.Point(365, 189);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem.Text = "Übernehmen";
			superToolTip.Items.Add(toolTipTitleItem);
			this.btnCheck.SuperTip = superToolTip;
			this.btnCheck.TabIndex = 9;
			this.btnCheck.Click += new System.EventHandler(btnCheck_Click);
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(411, 189);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Abbrechen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCancel.SuperTip = superToolTip2;
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.btnSwitchSelection.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnSwitchSelection.Appearance.Options.UseFont = true;
			this.btnSwitchSelection.Location = new System.Drawing.Point(12, 205);
			this.btnSwitchSelection.Name = "btnSwitchSelection";
			this.btnSwitchSelection.Size = new System.Drawing.Size(107, 24);
			toolTipTitleItem3.Text = "Alle Emails zum Download auswählen bzw. kein Email zum Download auswählen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSwitchSelection.SuperTip = superToolTip3;
			this.btnSwitchSelection.TabIndex = 12;
			this.btnSwitchSelection.Text = "Import Selektion";
			this.btnSwitchSelection.Click += new System.EventHandler(btnSwitchSelection_Click);
			this.SDTextControl1.AdvancedErrorMessages = false;
			this.SDTextControl1.AllowUndo = true;
			this.SDTextControl1.AppPath = null;
			this.SDTextControl1.DetailTableEditable = false;
			this.SDTextControl1.DetailTableId = 1000;
			this.SDTextControl1.FieldsPath = "Templates\\Fields\\";
			this.SDTextControl1.FormattingPrinter = "Standard";
			this.SDTextControl1.FormType = "";
			this.SDTextControl1.HasButtonBar = true;
			this.SDTextControl1.HasHorizontalRulerBar = true;
			this.SDTextControl1.HasStatusBar = true;
			this.SDTextControl1.HasVerticalRulerBar = false;
			this.SDTextControl1.HtmlRowTemplateRaw = "";
			this.SDTextControl1.HtmlTableTemplate = "";
			this.SDTextControl1.IsModified = false;
			this.SDTextControl1.Location = new System.Drawing.Point(27, 12);
			this.SDTextControl1.Name = "SDTextControl1";
			this.SDTextControl1.PosDatas = null;
			this.SDTextControl1.RowAllowPageBreak = true;
			this.SDTextControl1.Size = new System.Drawing.Size(72, 40);
			this.SDTextControl1.SpellChecker = null;
			this.SDTextControl1.TabIndex = 13;
			this.SDTextControl1.TemplatesName = null;
			this.SDTextControl1.TemplatesPath = "Templates\\";
			this.SDTextControl1.UsedPrinter = null;
			base.ClientSize = new System.Drawing.Size(456, 234);
			base.Controls.Add(this.grdEMails);
			base.Controls.Add(this.btnSwitchSelection);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnCheck);
			base.Controls.Add(this.SDTextControl1);
			base.Name = "frmExchangeEmails";
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Email Import";
			base.Load += new System.EventHandler(frmExchangeEmails_Load);
			base.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmExchangeEmails_HelpRequested);
			((System.ComponentModel.ISupportInitialize)this.grdEMails).EndInit();
			((System.ComponentModel.ISupportInitialize)this.GridView1).EndInit();
			base.ResumeLayout(false);
		}

		private void frmExchangeEmails_Load(object sender, EventArgs e)
		{
			try
			{
				// The Status column must exist before the grid is bound and before SwitchSelection
				// writes to it.
				if (!mdtEMails.Columns.Contains("Status"))
				{
					mdtEMails.Columns.Add("Status", Type.GetType("System.String"));
				}
				SetupGrid();
				grdEMails.DataSource = mdtEMails;
				SDGridHelper.SetFont(grdEMails, GlobalSettings.WinFormsDefaultFontName, -1f);
				// Starts with every row unticked, as traced at SwitchSelection.
				SwitchSelection();
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				mclsAppSettings.ExHandler.ShowException(ex2);
			}
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			StartProcess();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnSwitchSelection_Click(object sender, EventArgs e)
		{
			SwitchSelection();
		}

		private void grdEMails_DoubleClick(object sender, EventArgs e)
		{
			ToggleStatus();
		}

		private void frmExchangeEmails_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "OutlookAnbindung.htm");
			// Marks the help request as handled after opening the form's help page.
			hlpevent.Handled = true;
		}
	}
}
