/*
 * Dialog that lets the user pick one field from a pivot grid field collection and returns it in
 * mfieldReturn. The constructor stores the collection. Load fills the combo with an empty first
 * entry and then one SDComBoxItemPivot per field. The OK handler closes the form only when a field
 * item is selected.
 */
using System;
using DevExpress.XtraPivotGrid;
using DevExpress.Skins.XtraForm;
using ZallaFen.Helpers;

namespace ZenlaVik
{
	public partial class frmChooseColumn : DevExpress.XtraEditors.XtraForm
	{
		#region private Properties
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Stays null unless OK is pressed with a field selected; callers read it after the form
		/// closes.
		/// </summary>
		public DevExpress.XtraPivotGrid.PivotGridField mfieldReturn;
		private DevExpress.XtraPivotGrid.PivotGridFieldCollection fieldCollection;
		
		#endregion

		#region Constructors
		public frmChooseColumn(AppSettings clsX, DevExpress.XtraPivotGrid.PivotGridFieldCollection fields)
		{
			mclsAppSettings	= clsX;
			mclsAppSettings.SetFormValues(this);
			
			InitializeComponent();

			mclsAppSettings.SetupForm(this);

			fieldCollection = fields;
		}
		#endregion //Constructors

		#region Private Methods

		#region Data
		private void FillComboData()
		{
			cmbFields.Properties.Items.BeginUpdate();
			// This empty entry lets the combo start with no field chosen; picking it makes OK do
			// nothing.
			cmbFields.Properties.Items.Add("");
			foreach(PivotGridField item in fieldCollection)
			{
				cmbFields.Properties.Items.Add(new SDComBoxItemPivot(item));
			}

			cmbFields.Properties.Items.EndUpdate();
		}
		#endregion

		#endregion	//Private Methods

		#region events
		private void frmChooseColumn_Load(object sender, EventArgs e)
		{
			FillComboData();
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The type test rejects the empty string entry, so the form stays open until a real
			// field is chosen.
			if (cmbFields.SelectedItem != null && (cmbFields.SelectedItem is SDComBoxItemPivot))
			{
				SDComBoxItemPivot sdComBoxItemPivot = (SDComBoxItemPivot)cmbFields.SelectedItem;
				mfieldReturn  = sdComBoxItemPivot.PivotField;
				this.Close();
			}
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region Form Painter Settings
		protected override FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion
	}

	/// <summary>
	/// Combo item wrapping a pivot field. Name and caption are copied at construction, so later
	/// changes to the field's caption do not show here.
	/// </summary>
	internal class SDComBoxItemPivot
	{
		protected string msFieldname;
		protected string msCaption;
		protected PivotGridField mField;

		public SDComBoxItemPivot(PivotGridField field)
		{
			mField = field;
			msFieldname = field.FieldName;
			msCaption = field.Caption;
		}

		public string Fieldname
		{
			get
			{
				return(msFieldname);
			}
		}

		public string Caption
		{
			get
			{
				return(msCaption);
			}
		}
		
		public PivotGridField PivotField
		{
			get
			{
				return mField;
			}
		}

		/// <summary>
		/// The combo displays this caption as the item's text.
		/// </summary>
		public override string ToString()
		{
			return(this.msCaption);
		}		
	}

}
