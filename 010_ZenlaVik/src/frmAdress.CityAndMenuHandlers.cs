/*
 * Event handlers for an address form that keep the zip text box and the city combo box in step,
 * and pass menu, link and button clicks on to form methods. Typing into the zip box clears the
 * city list. Leaving the zip box with no city text refills the list and moves it to the entry that
 * matches the typed zip. Picking a city writes the selected value back into the zip box. Several
 * handlers return early unless their sender has focus, so changes made from code do not start
 * these chains. Dispose saves the form's settings before releasing its controls.
 */
using System;
using System.Windows.Forms;

using ZallaFen;

namespace ZenlaVik
{
	public partial class frmAdress : DevExpress.XtraEditors.XtraForm
	{

		#region " Eventhandler "

		/// <summary>
		/// Fills the city list only on demand: the first drop-down, or the next one after
		/// ptxtZip_TextChanged has set DataSource to null.
		/// </summary>
		private void pcmbCity_DropDown(object sender, System.EventArgs e)
		{
			try
			{
				Control control = sender as Control;
				if (!control.Focused)
					return;
				if (pcmbCity.DataSource == null)
					FillComboCities();
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void pcmbCity_Leave(object sender, System.EventArgs e)
		{
			try
			{
				SetZip();
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void pcmbCity_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Focus();

				// SetZip runs only when a city is already selected; with no selection the combo is
				// left as it is.
				if (pcmbCity.SelectedValue != null)
					SetZip();
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void btnGetGeodata_Click(object sender, System.EventArgs e)
		{
			if (mclsAdress.IsNothing)
				return;

			// Coordinates are requested only while the record is being edited, and with false,
			// whereas the menu item passes true.
			if (mclsAdress.EditMode != TableHandler.enuEditModes.emNone)
				GetCoordinates(false);
		}

		private void pcmbCity_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				Control control = sender as Control;
				if (!control.Focused)
					return;

				// The selected value of a city entry is a zip, so choosing a city overwrites
				// whatever zip was typed.
				if (!(pcmbCity.SelectedValue == null))
					ptxtZip.Text = DataHandler.CString(pcmbCity.SelectedValue);
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void ptxtZip_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// City text the user has already entered is kept; the list is rebuilt and searched
				// by zip only when the city is blank.
				if (pcmbCity.Text != string.Empty)
					return;

				FillComboCities();
				ScreenHandler.ComboLocate(pcmbCity, ptxtZip.Text);
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		#endregion

		#region " Menu Handling "

		private void barItemCRMInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (!mclsAppSettings.DemoLicenceHandler("CRM"))
					return;

				// With no record loaded, one is read first, and ehThrow lets a failed read reach
				// the catch below.
				if (mclsAdress.IsNothing)
					ReadAndDisplayRecord(ExHandler.enuExHandling.ehThrow);

				// Pending changes must be saved first; if that does not succeed, the sales dialog
				// is not opened.
				if (!ChangesUpdated())
					return;
				frmAdressSalesInfo oFtmp = new frmAdressSalesInfo(mclsAppSettings, mclsAdress);
				oFtmp.ShowDialog();
				// The modal dialog is released only after ShowDialog returns.
				oFtmp.Dispose();

			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void barItemAddHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddHistory();
		}

		private void barItemAddAppointment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddAppointment();
		}

		private void barItemContacts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DisplayDetails(0);
		}

		private void barItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PrintAdress();
		}

		private void barItemXmlImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ImportXml();
		}

		private void barItemCoordinates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GetCoordinates(true);
		}

		private void barItemXmlExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExportXml();
		}
		
		private void barItemShredderAdress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AnonymizeAdress(sAdressID);
		}


		#endregion

		private void lblPhone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MakeCall(ptxtPhone.Text);
		}

		private void lblPhone2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MakeCall(ptxtPhone2.Text);
		}

		private void lblCellPhone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MakeCall(ptxtPhoneCell.Text);
		}

		private void btnShowDirectory_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				AssignDirectory();

			// A right click clears the folder path only when a record is loaded, a path is set,
			// the record is in edit mode and the user answers Yes.
			if (e.Button == MouseButtons.Right)
				if (!mclsAdress.IsNothing && !string.IsNullOrEmpty(DataHandler.CString(mclsAdress.AssignedDirectory)) && mclsAdress.EditMode != TableHandler.enuEditModes.emNone)
					if (mclsAppSettings.DisplayDialog("Wollen Sie den zugeordneten Ordnerpfad löschen ?", "Zuordnung entfernen", MessageBoxButtons.YesNo) == DialogResult.Yes)
						mclsAdress.AssignedDirectory = "";
		}

		private void ptxtZip_TextChanged(object sender, EventArgs e)
		{
			try
			{
				Control control = sender as Control;
				if (!control.Focused)
					return;

				// Clearing the data source makes the next drop-down or zip leave rebuild the city
				// list for the new zip.
				pcmbCity.DataSource = null;
				pcmbCity.Text = "";
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Settings are saved before components and the base form are disposed, while the
			// form's values can still be read.
			mclsAppSettings.SetIniFormValues(this);

			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

	}

}
