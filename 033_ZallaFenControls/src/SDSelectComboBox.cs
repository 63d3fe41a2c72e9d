/*
 * Wraps a DevExpress combo box whose list is filled from either a DataTable or an ArrayList of
 * SelectItem objects, and maps the chosen index back to a value. Setting DisplayMember rebuilds
 * the items, while setting DataSource rebuilds them only once DisplayMember is known, so the two
 * can be assigned in either order. SelectedValue reads the entry at SelectedIndex, so it relies on
 * item positions matching source positions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZallaFen.Controls
{
	/// <summary>
	/// ComboBox mit Select
	/// </summary>
	public class SDSelectComboBox : ComboBoxEdit
	{
		/// <summary>
		/// Besides naming the bound field, DataField is the fallback column SelectedValue reads
		/// when ValueMember gives nothing.
		/// </summary>
		private string			msDataField = "";
		private int				miTypeCode;
		private object			obDataSource;
		private string			msDisplayMember = "";
		private string			msValueMember = "";


		/// <summary>
		/// get/set Referenziertes Datenbankfeld
		/// </summary>
		[Description("get/set Referenziertes Datenbankfeld")]	
		public string DataField
		{
			get
			{
				return msDataField;
			}
			set
			{
				msDataField = value;
			}
		}


		/// <summary>
		/// get/set ReadOnly Eigenschaft
		/// </summary>
		[Description("get/set ReadOnly Eigenschaft")]	
		public bool ReadOnly
		{
			get
			{
				return !this.Enabled;
			}
			set
			{
				// Read-only is expressed through Enabled, so a read-only box is fully disabled
				// rather than merely locked.
				this.Enabled = !value;
			}
		}


		/// <summary>
		/// get/set Max. Anzahl Zeichen
		/// </summary>
		[Description("get/set Max. Anzahl Zeichen")]	
		public int MaxLength
		{
			get
			{
				return this.Properties.MaxLength;
			}
			set
			{
				// Values outside 1..32767 are ignored and the previous limit stays; for example, 0
				// or 40000 leaves MaxLength unchanged.
				if (value > 0 && value <= Int16.MaxValue)
				{
					this.Properties.MaxLength = value;
				}
			}
		}

	
		/// <summary>
		/// get/set TypeCode
		/// </summary>
		[Description("get/set TypeCode")]	
		public int TypeCode
		{
			get
			{
				return miTypeCode;
			}
			set
			{
				miTypeCode = value;
			}
		}


		/// <summary>
		/// get/set DataSource
		/// </summary>
		[Browsable(false),
		Description("get/set DataSource")]	
		public object DataSource
		{
			get
			{
				return obDataSource;
			}
			set
			{
				obDataSource = value;
				// Without a display column nothing is built yet; the DisplayMember setter builds
				// the list later.
				if (!String.IsNullOrEmpty(this.DisplayMember)) SetupItems(this.DisplayMember);
			}
		}


		/// <summary>
		/// get/set DisplayMember
		/// </summary>
		[Description("get/set DisplayMember")]	
		public string DisplayMember
		{
			get
			{
				return msDisplayMember;
			}
			set
			{
				msDisplayMember = value;
				// Rebuilds on every assignment; with no DataSource, SetupItems does nothing.
				SetupItems(msDisplayMember);
			}
		}


		/// <summary>
		/// get/set ValueMember
		/// </summary>
		[Description("get/set ValueMember")]	
		public string ValueMember
		{
			get
			{
				return msValueMember;
			}
			set
			{
				msValueMember = value;
			}
		}


		/// <summary>
		/// get SelectedValue
		/// </summary>
		[Browsable(false),
		Description("get SelectedValue")]	
		public Object SelectedValue
		{
			get
			{
				Object obValue = null;
				System.Data.DataTable	OBJDataSource;
				ArrayList				OBJSelectItems;

				if (null != obDataSource)
				{
					// Matching on the simple type name means subclasses of DataTable or ArrayList
					// fall through, and the result stays null.
					switch (obDataSource.GetType().Name)
					{
						case "DataTable":
							OBJDataSource = (System.Data.DataTable)obDataSource;
							if (SelectedIndex != -1)
							{
								if (OBJDataSource.Columns[ValueMember] != null)
								{
									if (!Convert.IsDBNull(OBJDataSource.Rows[SelectedIndex][ValueMember]))
									{
										obValue = OBJDataSource.Rows[SelectedIndex][ValueMember];
									}
								}
								// Example: if the ValueMember cell is DBNull or the column is
								// missing, the DataField cell of the same row is returned instead.
								if (OBJDataSource.Columns[this.DataField] != null && obValue == null)
								{
									if (!Convert.IsDBNull(OBJDataSource.Rows[SelectedIndex][this.DataField]))
									{
										obValue = OBJDataSource.Rows[SelectedIndex][this.DataField];
									}
								}
							}
							break;

						case "ArrayList":
							OBJSelectItems = (ArrayList)obDataSource;
							if (SelectedIndex != -1 && OBJSelectItems.Count > SelectedIndex)
							{
								// Only SelectItem entries yield a value; any other element type
								// returns null.
								if (OBJSelectItems[SelectedIndex].GetType().Name == "SelectItem")
								{
									obValue = ((SelectItem)OBJSelectItems[SelectedIndex]).Fieldname;
								}
							}
							break;
					}

				}
				return obValue;
			}
		}


		public SDSelectComboBox()
		{
		}


		protected override void OnTextChanged(EventArgs e)
		{
			try
			{
				// Every text change, including one made in code, marks the control modified;
				// exceptions from the base handler are swallowed.
				this.IsModified = true;
				base.OnTextChanged(e);
			}
			catch
			{
			}
		}


		private void SetupItems(string sFieldName)
		{
			if (obDataSource != null)
			{
				// Clearing first keeps repeated calls from appending duplicate entries.
				this.Properties.Items.Clear();

				System.Data.DataTable	OBJDataSource;
				ArrayList				OBJSelectItems;

				switch (obDataSource.GetType().Name)
				{
					case "DataTable":
						OBJDataSource = (System.Data.DataTable)obDataSource;
						for(int i=0;i<OBJDataSource.Rows.Count;i=i+1)
						{
							// DBNull is not null, so empty cells still add an "" entry, keeping
							// item i aligned with row i for SelectedValue.
							if (!String.IsNullOrEmpty(sFieldName) && OBJDataSource.Rows[i][sFieldName] != null)
							{
								this.Properties.Items.Add(OBJDataSource.Rows[i][sFieldName].ToString());
							}
						}
						break;

					case "ArrayList":
						OBJSelectItems = (ArrayList)obDataSource;
						for(int i=0;i<OBJSelectItems.Count;i=i+1)
						{
							if (!String.IsNullOrEmpty(sFieldName) && !String.IsNullOrEmpty(OBJSelectItems[i].ToString()) )
							{
								// The cast assumes every element is a SelectItem; entries whose
								// ToString is empty are skipped.
								this.Properties.Items.Add(((SelectItem)OBJSelectItems[i]).Caption);
							}
						}
						break;
				}

				// Loading the list resets the flag so a freshly filled box does not count as
				// user-modified.
				this.IsModified = false;
			}
		}

	}
}
