/*
 * Drives a DevExpress form for one privacy relation record, built on a shared AppSettings object
 * that supplies the database connection, company id, user id, INI options and exception handler.
 * The constructor creates table handlers for privacy relations, file attachments, addresses and
 * relations on that one connection. The SetupGrid methods build the columns of four banded grids:
 * external documents, addresses, data types and movements. Each can then restore a per-user saved
 * layout through ReloadGridLayout. RecordAdd starts a new relation record and chooses its ID.
 * DisplayExternalFile opens the attachment in the focused row of the external documents grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;
using FENTEVO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{
public partial class frmPrivacy_Relations 
    : DevExpress.XtraEditors.XtraForm
    
    {

	#region "Members"

	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Shared settings object read by every method here for the connection, company and user ids,
	/// INI values and exception reporting.
	/// </summary>
	private AppSettings mclsAppSettings;
	/// <summary>
	/// Backing flag for IsModified, which combines it with ScreenHandler's own check of the form's
	/// controls.
	/// </summary>
	private bool mbEditFlag;
	public bool mbAddNewRecord;
	private System.Windows.Forms.ContextMenuStrip cmnAttachments;
	public bool mbRecordUpdated;
	/// <summary>
	/// Handler for the relation being edited; DisplayExternalFile passes its IdAuto to FillGrid.
	/// </summary>
	private ZenlaVik.Tables.Privacy_Relations mclsPrivacyRelation;
	/// <summary>
	/// One attachment handler reused for every open request; DisplayExternalFile loads it with the
	/// focused row's IdAuto before handing it on.
	/// </summary>
	private ZenlaVik.Tables.FileAttachments mclsFileAttachments;
	private ZenlaVik.Tables.Adress mclsAdress;
	private ZenlaVik.Tables.Relations mclsRelations;
	private ZallaFen.SDCustomFormatter SDFormatter;
	private System.Windows.Forms.Panel pnlDatas;
	private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
	private System.Windows.Forms.Label lblSurname;
	private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
	private System.Windows.Forms.Label lblForename;
	private ZallaFen.Controls.IO.SDTextBox ptxtId;
	private System.Windows.Forms.Label lblId;
	private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
	private DevExpress.XtraTab.XtraTabPage TabPageDatas;
	private DevExpress.XtraEditors.PanelControl panelControl2;
	private DevExpress.XtraTab.XtraTabPage TabPageDeletion;
	private DevExpress.XtraEditors.PanelControl panelControl1;
	private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDeleteNotice;
	private DevExpress.XtraEditors.SimpleButton btnDelete;
	private DevExpress.XtraEditors.SimpleButton btnCheck;
	private DevExpress.XtraEditors.SimpleButton btnNext;
	private DevExpress.XtraEditors.SimpleButton btnPrevious;
	private DevExpress.XtraEditors.SimpleButton btnNew;
	private DevExpress.XtraEditors.SimpleButton btnEdit;
	private DevExpress.XtraEditors.SimpleButton btnCancel;
	private DevExpress.XtraEditors.SimpleButton btnCopy;
	private System.Windows.Forms.OpenFileDialog openFileDialog1;
	private DevExpress.XtraEditors.GroupControl groupControlPersonal;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private ZallaFen.Controls.IO.SDCalcEdit ptxtTimeForDeleting;
	private System.Windows.Forms.Label label5;
	private ZallaFen.Controls.IO.SDCombiBox pcbiTypeOfContact;
	private DevExpress.XtraEditors.SimpleButton btnPrint;
	private ZallaFen.Controls.SDDateTimePicker pdatStartDate;
	private ZallaFen.Controls.IO.SDCheckBox pchkHasSensibleDatas;
	private ZallaFen.Controls.SDDateTimePicker pdatEndDate;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private DevExpress.XtraEditors.GroupControl groupControlAdress;
	private ZallaFen.Controls.IO.SDTextBox ptxtAdressDescriptionLine1;
	private System.Windows.Forms.Label label10;
	private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
	private DevExpress.XtraEditors.GroupControl groupControlInternal;
	private ZallaFen.Controls.IO.SDCombiBox pcmbIdEmployee;
	private ZallaFen.Controls.IO.SDCombiBox pcmbIdEmployee2;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label7;
	private DevExpress.XtraEditors.SimpleButton btnShowAdress;
	private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
	private ZallaFen.Controls.IO.SDTextBox ptxtAdressDescriptionLine2;
	private ZallaFen.Controls.IO.SDTextBox ptxtContactDescription2;
	private ZallaFen.Controls.IO.SDTextBox ptxtContactDescription;
	private ZallaFen.Controls.IO.SDCombiBox pcbiIdContact;
	private ZallaFen.Controls.IO.SDCombiBox pcbiIdContact2;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.Label label9;
	private ZallaFen.Controls.IO.SDCheckBox pchkIsTransmittedOutsideEU;
	private System.Windows.Forms.Label label11;
	private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtNotice;
	private ZallaFen.Controls.IO.SDTextBox ptxtVersion;
	private System.Windows.Forms.Label label12;
	private DevExpress.XtraTab.XtraTabPage TabPageGeneral;
	private DevExpress.XtraEditors.PanelControl panelControl3;
	private System.Windows.Forms.Label label13;
	private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtReasonText;
	private DevExpress.XtraTab.XtraTabPage TabPageDataTypes;
	private DevExpress.XtraEditors.PanelControl panelControl4;
	private System.Windows.Forms.Label label14;
	private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtInvolvedPersonsDescription;
	private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
	private DevExpress.XtraTab.XtraTabPage TabPageExternalDatas;
	private DevExpress.XtraEditors.PanelControl panelControl5;
	private DevExpress.XtraEditors.SimpleButton btnDelete1;
	private DevExpress.XtraEditors.SimpleButton btnEdit1;
	private DevExpress.XtraEditors.SimpleButton btnNew1;
	private DevExpress.XtraGrid.GridControl grdExternalDocuments;
	private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
	private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
	private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandMovements;
	private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandAdresses;
	private DevExpress.XtraEditors.SimpleButton btnSearch;
	private DevExpress.XtraEditors.SimpleButton btnDelete2;
	private DevExpress.XtraEditors.SimpleButton btnEdit2;
	private DevExpress.XtraEditors.SimpleButton btnNew2;
	private DevExpress.XtraGrid.GridControl grdDataTypes;
	private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewDataTypes;
	private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandDataTypes;
	private DevExpress.XtraTab.XtraTabPage TabPageMovements;
	private DevExpress.XtraEditors.PanelControl panelControl6;
	private DevExpress.XtraEditors.SimpleButton btnDelete3;
	private DevExpress.XtraEditors.SimpleButton btnEdit3;
	private DevExpress.XtraEditors.SimpleButton btnNew3;
	private DevExpress.XtraGrid.GridControl grdMovements;
	private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewMovements;
	private DevExpress.XtraEditors.SimpleButton btnCopy2;
	private DevExpress.XtraTab.XtraTabPage TabPageAdresses;
	private DevExpress.XtraEditors.PanelControl panelControl7;
	private DevExpress.XtraEditors.SimpleButton btnDelete4;
	private DevExpress.XtraEditors.SimpleButton btnEdit4;
	private DevExpress.XtraEditors.SimpleButton btnNew4;
	private DevExpress.XtraGrid.GridControl grdAdresses;
	private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewAdresses;
	private DevExpress.XtraEditors.SimpleButton btnScanner;
	private System.Windows.Forms.ImageList imageList1;

	/// <summary>
	/// Preferred ID for a new record: RecordAdd uses it only when no record with this ID exists
	/// yet, otherwise it takes a free ID from the table handler.
	/// </summary>
	private string sRelationID = "";
	public string mbDefaultIdPrivacy = "";

	#endregion

	#region "Constructor"
	
	/// <summary>
	/// The order matters: SetFormValues runs before InitializeComponent, and SetupForm runs only
	/// after it, so the designer controls already exist when SetupForm receives the form. The table
	/// handlers are created last, and all of them share mclsAppSettings.Connection.
	/// </summary>
	public frmPrivacy_Relations(AppSettings clsX)
	{
		mclsAppSettings = clsX;
		mclsAppSettings.SetFormValues(this);
		InitializeComponent();
		mclsAppSettings.SetupForm(this);
		mclsPrivacyRelation = new ZenlaVik.Tables.Privacy_Relations(mclsAppSettings.Connection, mclsAppSettings.IdCompany);
		((ZallaFen.TableHandlerDb)mclsPrivacyRelation).UserId = mclsAppSettings.UserId;
		mclsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
		mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
		mclsRelations = new ZenlaVik.Tables.Relations(mclsAppSettings.Connection);
	}

	#endregion

	#region "Properties"
	/// <summary>
	/// Reads true if either the local flag is set or ScreenHandler reports changes. Setting it to
	/// false clears only the local flag, so edited controls can still make it read true.
	/// </summary>
	private bool IsModified
	{
		get
		{
			return mbEditFlag || ScreenHandler.IsModified(this);
		}
		set
		{
			mbEditFlag = value;
		}
	}

	/// <summary>
	/// Returns the first selected row index of grdExternalDocuments. Any exception, such as an
	/// empty selection result being indexed at 0, is turned into -1, which DisplayExternalFile
	/// treats as no row.
	/// </summary>
	private int CurrentRowExternal
	{
		get
		{
			try
			{
				return SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
			}
			catch 
			{
				return -1;
			}
		}
		set
		{
			SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
		}
	}

	/// <summary>
	/// Same pattern as CurrentRowExternal, applied to grdDataTypes, with -1 on any failure.
	/// </summary>
	private int CurrentRowDataTypes
	{
		get
		{
			try
			{
				return SDGridHelper.SelectedRowIndex(grdDataTypes)[0];
			}
			catch 
			{
				return -1;
			}
		}
		set
		{
			SDGridHelper.SetSelectedRowIndex(grdDataTypes, value);
		}
	}

	/// <summary>
	/// Same pattern as CurrentRowExternal, applied to grdAdresses.
	/// </summary>
	private int CurrentRowAdress
	{
		get
		{
			try
			{
				return SDGridHelper.SelectedRowIndex(grdAdresses)[0];
			}
			catch 
			{
				return -1;
			}
		}
		set
		{
			SDGridHelper.SetSelectedRowIndex(grdAdresses, value);
		}
	}

	/// <summary>
	/// Same pattern as CurrentRowExternal, but it reads and sets the selection of grdMovements.
	/// </summary>
	private int CurrentRowDocumentation
	{
		get
		{
			try
			{
				return SDGridHelper.SelectedRowIndex(grdMovements)[0];
			}
			catch 
			{
				return -1;
			}
		}
		set
		{
			SDGridHelper.SetSelectedRowIndex(grdMovements, value);
		}
	}

	#endregion

	#region "Methods"

	/// <summary>
	/// Supplies a border painter that uses the form's LookAndFeel and the global default WinForms
	/// font name.
	/// </summary>
	protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
	{
		return new ZallaFen.
			XtraFormPainter(this, base.LookAndFeel, 
			ZallaFen.GlobalSettings.WinFormsDefaultFontName);
	}

	/// <summary>
	/// Stops if CancelEdit returns false, leaving the current record and mode as they are.
	/// Otherwise it leaves edit mode, adds a record for the current company and assigns its ID. It
	/// then displays the record and switches edit mode back on.
	/// </summary>
	private void RecordAdd()
	{
		try
		{
			if (!CancelEdit())
			{
				return;
			}
			SwitchEditMode(false);
			mclsPrivacyRelation.Add();
			mclsPrivacyRelation.IdCompany = mclsAppSettings.IdCompany;
			// ID choice, worked through: if sRelationID is "17" and no record 17 exists, the new
			// record gets "17". If 17 already exists, the ID comes from NextFreeId(9999) instead.
			if (! mclsPrivacyRelation.Exists(sRelationID))
			{
				mclsPrivacyRelation.ID = sRelationID;
			}
			else
			{
				mclsPrivacyRelation.ID = ((ZallaFen.TableHandlerDb)mclsPrivacyRelation).NextFreeId(9999);
			}
			RecordDisplay();
			SwitchEditMode(true);
			// Runs after RecordDisplay so that filling the controls for the new record does not
			// leave the local modified flag set.
			IsModified = false;
		}
		catch (Exception ex)
		{
			// Exceptions are shown and not rethrown, so the form stays in whatever edit mode it
			// had reached when the failure happened.
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}
		
	/// <summary>
	/// Clears the band's and the view's columns first so a repeated call starts from an empty grid.
	/// It then adds ID, path and file name columns, and adds the DMS state columns and styling only
	/// when the DMS module is installed.
	/// </summary>
	private void SetupGrid()
	{
		try
		{
			gridBandExternal.Columns.Clear();
			GridViewExternal.Columns.Clear();
			SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40));
			SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240));
			SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160));
			// Just a second name for gridBandExternal, so the DMS columns land in the same band as
			// the file columns.
			DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandDMS = gridBandExternal;
			if (mclsAppSettings.IsDMSModulInstalled)
			{
				// The IdState column carries the value that both format conditions below compare
				// against.
				BandedGridColumn idState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30);
				SDGridHelper.AddGridColumn(GridViewExternal, gridBandDMS, idState);

				// Rows whose IdState equals 1 are painted with DMSEditColor, and rows equal to 2
				// with DMSLockedColor. Any other value matches neither condition and keeps the
				// default look.
				DevExpress.XtraGrid.StyleFormatCondition DMSAppearance = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
				DMSAppearance.Column = idState;
				DMSAppearance.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
				DMSAppearance.Value1 = 1;
				GridViewExternal.FormatConditions.Add(DMSAppearance);

				DevExpress.XtraGrid.StyleFormatCondition DMSAppearance1 = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
				DMSAppearance1.Column = idState;
				DMSAppearance1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
				DMSAppearance1.Value1 = 2;
				GridViewExternal.FormatConditions.Add(DMSAppearance1);

				SDGridHelper.AddGridColumn(GridViewExternal, gridBandDMS, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70));
				// RowCellStyle is hooked only in the DMS case, together with the state columns it
				// can style.
				GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
			}
			GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBandExternal});
			// A saved layout is applied only when the INI option is on, and only after all columns
			// exist, so the layout can match them by column.
			if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
			{
				ReloadGridLayout(grdExternalDocuments);
			}
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}

	/// <summary>
	/// Adds each column to both the band and the view, in the order the columns appear. The two
	/// company name captions come from INI values rather than fixed text.
	/// </summary>
	private void SetupGridAdresses()
	{
		try
		{
			gridBandAdresses.Columns.Clear();
			GridViewAdresses.Columns.Clear();
			BandedGridColumn colX;

			colX = AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("IdAdress", "Adressnummer", true, 50);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("ACompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);
			colX = AppRoutines.GetDefaultColumn("ACompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);
			colX = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 200);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);
			// This overload takes an extra name argument, GridColumnZip here, and the city and
			// country columns below use it as well.
			colX = AppRoutines.GetDefaultColumn("AZip", "PLZ", "GridColumnZip", false, 50);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);
			colX = AppRoutines.GetDefaultColumn("ACity", "Stadt", "GridColumnCity", false, 50);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);
			colX = AppRoutines.GetDefaultColumn("ACountry", "Land", "GridColumnCountry", false, 50);
			gridBandAdresses.Columns.Add(colX);
			GridViewAdresses.Columns.Add(colX);

			GridViewAdresses.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBandAdresses });
			if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
			{
				ReloadGridLayout(grdAdresses);
			}
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}

    /// <summary>
    /// Builds eight columns for data fields and their person groups, recipients, legal base and
    /// description. Some calls pass a trailing flag to GetDefaultColumn, the rest use the shorter
    /// overload.
    /// </summary>
    private void SetupGridDataTypes()
    {
        try
        {
            gridBandDataTypes.Columns.Clear();
            GridViewDataTypes.Columns.Clear();
            BandedGridColumn colX;

            colX = AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("Fieldname", "Feldname", true, 150);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("IdPrivacyPerson", "IDPersonengruppe", false, 40, true);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("PersonGroup", "Personengruppe", true, 200, true);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("DataRecipients", "Datenempfänger", true, 200, true);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("IDDataRecipients", "Datenempfänger IDs", false, 100, false);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("LegalBase", "Rechtsgrundlage", false, 200);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);

            colX = AppRoutines.GetDefaultColumn("Description", "Beschreibung", false, 200);
            gridBandDataTypes.Columns.Add(colX);
            GridViewDataTypes.Columns.Add(colX);


            GridViewDataTypes.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
                this.gridBandDataTypes });
            if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
            {
                ReloadGridLayout(grdDataTypes);
            }
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex);
        }
        finally
        {
        }
    }

    /// <summary>
    /// Builds the movements grid: date, employee id and name, booking type id and name, and
    /// description.
    /// </summary>
    private void SetupGridMovements()
	{
		try
		{
			gridBandMovements.Columns.Clear();
			GridViewMovements.Columns.Clear();
			BandedGridColumn colX;

			colX = AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("WorkingDate", "Datum", true, 70);
			// Shows the working date as two-digit day, two-digit month and four-digit year
			// separated by dots, formatted as a DateTime.
			colX.DisplayFormat.FormatString = "dd.MM.yyyy";
			colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("IdEmployee", "MitarbeiterId", false, 40, true);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("Employee", "Mitarbeiter", true, 80, true);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("IdTypeOfBooking", "BuchungsTypId", false, 40, true);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("BookingType", "BuchungsTyp", true, 80, true);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			colX = AppRoutines.GetDefaultColumn("WorkingDescription", "Beschreibung", true, 260);
			gridBandMovements.Columns.Add(colX);
			GridViewMovements.Columns.Add(colX);

			GridViewMovements.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBandMovements });
			if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
			{
				ReloadGridLayout(grdMovements);
			}
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}

	/// <summary>
	/// Builds a per-user layout path from the application path, the grid name, the owning form's
	/// name and the user id. With a form named frmPrivacy_Relations and user id 5, grdMovements
	/// maps to AppPath\Layout\grdMovements_frmPrivacy_Relations_5.xml.
	/// </summary>
	private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
	{
		try
		{
			// FindForm returns null for a grid not placed on a form; the resulting exception is
			// caught below and shown instead of the layout being loaded.
			string sGridLayout = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" +
				grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
			ZenlaVik.AppRoutines.ReloadGridLayout(grd, mclsAppSettings.UserId, sGridLayout);
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}

	/// <summary>
	/// Does nothing unless CurrentRowExternal reports a selected row.
	/// </summary>
	private void DisplayExternalFile(bool bEdit)
	{
		try
		{
			if (CurrentRowExternal != -1)
			{
				// The ID comes from the focused row, while the check above uses the first selected
				// row index.
				string sAttachmentsID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				// RaiseOnError makes a failed read throw, so control jumps to the catch and
				// EditExternalFile is not called with stale attachment data.
				mclsFileAttachments.Read(sAttachmentsID, ExHandler.enuExHandling.RaiseOnError);
				AppRoutines.EditExternalFile(mclsAppSettings, mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);
				// With the DMS module installed, FillGrid runs again with the current relation's
				// IdAuto after the file has been opened or edited.
				if (mclsAppSettings.IsDMSModulInstalled)
				{
					FillGrid(mclsPrivacyRelation.IdAuto.ToString());
				}
			}
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
		}
	}

	#endregion
}
}
