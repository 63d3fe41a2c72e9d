/*
 * Builds the settings editor by reflection over IniValues. Every public, readable, writable,
 * non-indexed instance property whose name starts with ExpFibu_ gets a row with a label and an
 * editor: a checkbox for bool, a text box for anything else. mEditors keeps the property-to-editor
 * map so that OK writes each value back into the same IniValues object. Cancel closes without
 * writing anything.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenlaVik
{
	// Settings of the accounting (Fibu) export: one editor per ExpFibu_ ini value, saved on OK.
	public class frmExportFibu_Setup : XtraForm
	{
		private const string cPrefix = "ExpFibu_";
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Filled once by LoadSettings and only read by btnCheck_Click.
		/// </summary>
		private readonly Dictionary<PropertyInfo, BaseEdit> mEditors = new Dictionary<PropertyInfo, BaseEdit>();
		private TableLayoutPanel tblSettings;
		private SimpleButton btnCheck;
		private SimpleButton btnCancel;

		public frmExportFibu_Setup(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			LoadSettings();
		}

		private void InitializeComponent()
		{
			this.tblSettings = new TableLayoutPanel();
			this.btnCheck = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.tblSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tblSettings.AutoScroll = true;
			this.tblSettings.ColumnCount = 2;
			this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
			this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tblSettings.Location = new System.Drawing.Point(8, 8);
			this.tblSettings.Name = "tblSettings";
			this.tblSettings.Size = new System.Drawing.Size(584, 500);
			this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(506, 516);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			this.btnCheck.Text = "OK";
			this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(552, 516);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			this.btnCancel.Text = "X";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(600, 562);
			this.Controls.Add(this.tblSettings);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnCancel);
			this.Name = "frmExportFibu_Setup";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FIBU Export - Einstellungen";
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
			base.Dispose(disposing);
		}

		private void LoadSettings()
		{
			IniValues ini = mclsAppSettings.IniValues;
			foreach (PropertyInfo pi in typeof(IniValues).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Indexed properties are skipped because GetValue with a null index list cannot
				// read them.
				if (!pi.Name.StartsWith(cPrefix) || !pi.CanRead || !pi.CanWrite || pi.GetIndexParameters().Length > 0)
				{
					continue;
				}
				BaseEdit ed;
				if (pi.PropertyType == typeof(bool))
				{
					ed = new CheckEdit { Checked = (bool)pi.GetValue(ini, null) };
				}
				else
				{
					ed = new TextEdit { Text = Convert.ToString(pi.GetValue(ini, null)) };
				}
				ed.Name = "ptxt" + pi.Name;
				ed.Dock = DockStyle.Fill;
				// The row count grows by one per property, so RowCount - 1 is always the row just
				// added.
				tblSettings.RowCount++;
				// For example, ExpFibu_Start_Nr is shown as "Start Nr".
				tblSettings.Controls.Add(new Label { Text = pi.Name.Substring(cPrefix.Length).Replace("_", " "), AutoSize = true, Anchor = AnchorStyles.Left }, 0, tblSettings.RowCount - 1);
				tblSettings.Controls.Add(ed, 1, tblSettings.RowCount - 1);
				mEditors.Add(pi, ed);
			}
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			try
			{
				IniValues ini = mclsAppSettings.IniValues;
				foreach (KeyValuePair<PropertyInfo, BaseEdit> kv in mEditors)
				{
					object val = kv.Value is CheckEdit chk ? (object)chk.Checked : kv.Value.Text;
					// ChangeType turns the text "12" into 12 for an int property. Text that does
					// not parse throws; the catch shows the error and the form stays open, but
					// properties assigned earlier in the loop keep their new values.
					kv.Key.SetValue(ini, Convert.ChangeType(val, kv.Key.PropertyType), null);
				}
				Close();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
