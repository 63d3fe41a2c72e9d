/*
 * A DevExpress checked combo box that turns the items the user has checked into a SQL filter
 * fragment. Each checked item's value goes through DataHandler.CSqlVal with the configured
 * TypeCode and DataBaseType. For type codes 18 and 24 the value is first made into a string with
 * ValuePraefix and, if set, FormatString. SqlString puts the field name, or an IsNull expression
 * around it, in front of the list that SqlInString builds, and returns an empty string when no
 * item is checked. The control also marks itself modified on text change and can take its parent's
 * font. SDCheckedComboBoxItem is a plain text/value pair whose ToString returns the text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// Beschreibung für SDCheckedComboBox.
    /// </summary>
    public partial class SDCheckedComboBox : CheckedComboBoxEdit
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private Container components;
        /// <summary>
        /// Column name placed in front of the IN list; when null or empty, SqlString uses
        /// ValueMember instead.
        /// </summary>
        private string msDataField="";
        private string msFormatString="";
        /// <summary>
        /// Prepended to the item value only for type codes 18 and 24, before CSqlVal sees it.
        /// </summary>
        private string msValuePraefix = "";
        /// <summary>
        /// Cast to DataTypes.enuSDTypeCodes for every CSqlVal call and used to pick the IsNull
        /// replacement value; the codes 18 and 24 also switch on the prefix/format path.
        /// </summary>
        private int miTypeCode;
        /// <summary>
        /// While true, InitLayout and OnParentFontChanged copy the parent's font family, size and
        /// style onto this control.
        /// </summary>
        private bool mbUseParentFont = true;
        private DataHandler.SupportedDatabases mDbType = DataHandler.SupportedDatabases.MyDB;

        public SDCheckedComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Popup += new EventHandler(SDCheckedComboBox_Popup);
        }

        #region DesignSupport
        
        private void InitializeComponent()
        {
            this.components = new Container();
        }
        [Description("get/set Referenziertes Datenbankfeld")]
        public string DataField
        {
            get { 
                return msDataField;
            }
            set { 
                msDataField=value;
            }
        }
        [Description("get/set FormatString - wie wird Wert formatiert")]
        public string FormatString
        {
            get { 
                return msFormatString;
            }
            set { 
                msFormatString=value;
            }
        }
        [Description("get/set WertPraefix - was steht vor dem Wert")]
        public string ValuePraefix
        {
            get
            {
                return msValuePraefix;
            }
            set
            {
                msValuePraefix = value;
            }
        }
        [Description("get/set DataBaseType")]
        public DataHandler.SupportedDatabases DataBaseType
        {
            get
            {
                return mDbType;
            }
            set
            {
                mDbType = value;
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
                return Properties.ReadOnly;
            }
            set
            {
                Properties.ReadOnly = value;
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
        [BrowsableAttribute(false)]
        [Description("get/set DataSource")]
        public object DataSource
        {
            // Hidden from the property grid by Browsable(false); the value lives on Properties,
            // not on this control.
            get
            {
                return Properties.DataSource;
            }
            set
            {
                Properties.DataSource = value;
            }
        }
        /// <summary>
        /// get/set Use Font From Parent - default true
        /// </summary>
        [Description("get/set Use Fornt From Parent - default true")]
        public bool UseParentFont
        {
            get
            {
                return mbUseParentFont;
            }
            set
            {
                mbUseParentFont = value;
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
                return Properties.DisplayMember;
            }
            set
            {
                Properties.DisplayMember = value;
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
                return Properties.ValueMember;
            }
            set
            {
                Properties.ValueMember = value;
            }
        }
        /// <summary>
        /// get selectet Items
        /// </summary>
        public List<string> CheckedItems
        {
            get
            {
                // The list is rebuilt on every get, in the order of Properties.Items, so changes
                // to the check states show on the next read.
                List<string> oItems;
                oItems = new List<string>();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    // Only fully Checked items count; Unchecked and Indeterminate items are left
                    // out.
                    if (Properties.Items[i].CheckState == CheckState.Checked)
                    {
                        // For codes 18 and 24 the value is turned into a string first. Example:
                        // ValuePraefix "A", value 5 and FormatString "{0:000}" give "A005", which
                        // is then passed to CSqlVal.
                        if (TypeCode == 18 || TypeCode == 24)
                        {
                            if (FormatString == "")
                            {
                                oItems.Add(DataHandler.CSqlVal(ValuePraefix + Properties.Items[i].Value.ToString(), (DataTypes.enuSDTypeCodes)TypeCode, DataBaseType).ToString());
                            }
                            else
                            {
                                oItems.Add(DataHandler.CSqlVal(
                                    ValuePraefix + string.Format(FormatString, Properties.Items[i].Value),
                                    (DataTypes.enuSDTypeCodes)TypeCode, DataBaseType).ToString());
                            }
                        }
                        else
                        {
                            // For every other type code the raw item value object is handed to
                            // CSqlVal unchanged, with no prefix or format.
                            oItems.Add(DataHandler.CSqlVal(
                                Properties.Items[i].Value, (DataTypes.enuSDTypeCodes)TypeCode, DataBaseType).ToString());
                        }
                    }
                }
                return oItems;
            }
        }
        /// <summary>
        /// Returns a string containing the actual Check-Values
        /// </summary>
        public string GetSqlString
        {
            get
            {
                // Same as SqlString(false): the plain field name, with no IsNull wrapping, in
                // front of the IN list.
                return SqlString(false);
            }
        }
        
        /// <summary>
        /// Returns " IN (v1,v2,...)" with a leading space. It returns an empty string when there
        /// are no items or none are checked. The UseIsNull argument does not affect the result.
        /// </summary>
        public string SqlInString(bool UseIsNull)
        {
            string sRet = "";
            bool bNotEmpty = false;
            int iAnz = Properties.Items.Count;
            if (iAnz > 0)
            {
                // The leading space lets SqlString append this text directly after the field name
                // or IsNull expression.
                sRet = " IN (";
                for (int i = 0; i < iAnz; i++)
                {
                    if (Properties.Items[i].CheckState == CheckState.Checked)
                    {
                        // Records that at least one item was checked, so that an empty " IN ()" is
                        // never returned.
                        bNotEmpty = true;
                        // Same value conversion as CheckedItems, so both give the same rendering
                        // for the same item.
                        if (TypeCode == 18 || TypeCode == 24)
                        {
                            if (FormatString == "")
                            {
                                sRet += DataHandler.CSqlVal(ValuePraefix + Properties.Items[i].Value.ToString(), (DataTypes.enuSDTypeCodes)TypeCode, DataBaseType) + ",";
                            }
                            else
                            {
                                sRet += DataHandler.CSqlVal(
                                    ValuePraefix + string.Format(FormatString, Properties.Items[i].Value), (DataTypes.enuSDTypeCodes)TypeCode,
                                    DataBaseType) + ",";
                            }
                        }
                        else
                        {
                            sRet += DataHandler.CSqlVal(Properties.Items[i].Value,
                                (DataTypes.enuSDTypeCodes)TypeCode,
                                DataBaseType) + ",";
                        }
                    }
                }
                if (bNotEmpty)
                {
                    // The loop leaves a comma after each value; the last one is cut off before the
                    // closing parenthesis. Example: if CSqlVal yields 3 and 7, the text " IN
                    // (3,7," becomes " IN (3,7)".
                    if (sRet.EndsWith(","))
                    {
                        sRet=StringUtilities.Truncate(sRet,sRet.Length-1);
                    }
                    sRet += ")";
                }
                else
                {
                    // Nothing checked: the partial " IN (" is thrown away, so callers can take an
                    // empty result as "no filter".
                    sRet = "";
                }

            }
            return sRet;
        }
     
        /// <summary>
        /// Get Sqlstatement
        /// </summary>
        /// <returns>String</returns>
        public string SqlString(bool UseIsNull)
        {
            string
                sRet = "";
            string
                sField;
            string
                sIn;

            // DataField wins; ValueMember is the fallback column name when DataField is null or
            // empty.
            sField = msDataField;
            if (string.IsNullOrEmpty(sField))
            {
                sField = ValueMember;
            }
            // With no items at all, the result stays empty and SqlInString is not called.
            if (Properties.Items.Count > 0)
            {
                if (UseIsNull==false)
                {
                    sRet = sField;
                }
                else
                {
                    // calculate null value
                    string
                        sNullValue;
                    // Picks the replacement that IsNullCondition uses for NULL, by type family: ''
                    // for string, memo, time and date types; 0 for integer, money, float and BCD
                    // types; NULL for blob, byte, graphic and GUID types; and '' for any other
                    // code.
                    switch (DataHandler.CInt2SDType(TypeCode))
                    {
                        case DataTypes.enuSDTypeCodes.SDSTRING:
                        case DataTypes.enuSDTypeCodes.SDMEMO:
                        case DataTypes.enuSDTypeCodes.SDTIME:
                        case DataTypes.enuSDTypeCodes.SDBIG_TIME:
                        case DataTypes.enuSDTypeCodes.SDDATE:
                        case DataTypes.enuSDTypeCodes.SDTIMESTAMP:
                            sNullValue = "''";
                            break;
                        case DataTypes.enuSDTypeCodes.SDSMALLINT:
                        case DataTypes.enuSDTypeCodes.SDINT:
                        case DataTypes.enuSDTypeCodes.SDMONEY:
                        case DataTypes.enuSDTypeCodes.SDLARGEINT:
                        case DataTypes.enuSDTypeCodes.SDDOUBLE:
                        case DataTypes.enuSDTypeCodes.SDFLOAT:
                        case DataTypes.enuSDTypeCodes.SDBCD:
                        case DataTypes.enuSDTypeCodes.SDFMTBCD:
                            sNullValue = "0";
                            break;
                        case DataTypes.enuSDTypeCodes.SDBLOB:
                        case DataTypes.enuSDTypeCodes.SDBYTES:
                        case DataTypes.enuSDTypeCodes.SDVARBYTES:
                        case DataTypes.enuSDTypeCodes.SDGRAPHIC:
                        case DataTypes.enuSDTypeCodes.SDGUID:
                            sNullValue = "NULL";
                            break;
                        default:
                            sNullValue = "''";
                            break;
                    }
                    // Builds the database-specific null-replacement expression from the field, the
                    // replacement value and DataBaseType; the IN list is appended to this instead
                    // of the bare field.
                    sRet = DataHandler.IsNullCondition(sField, sNullValue, DataBaseType);
                }
                // String einlesen
                sIn = SqlInString(UseIsNull);
                // An empty IN list drops the field part as well, so the whole condition is empty
                // rather than a dangling field name.
                if (string.IsNullOrEmpty(sIn))
                {
                    sRet = "";
                }
                else
                {
                    // Example: DataField "Status", UseIsNull false and two checked items give
                    // "Status IN (x,y)", where x and y are the CSqlVal renderings.
                    sRet = sRet + sIn;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
       
        /// <summary>Gets a value indicating whether the control has input focus.</summary>
        /// <returns>true if the control has focus; otherwise, false.</returns>
        public override bool Focused
        {
            get
            {
                // Also counts as focused when focus is inside the embedded editor
                // (EditorContainsFocus), not only on the control itself.
                if (base.Focused || EditorContainsFocus)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Ereignis Text Geändert
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // IsModified is set before the base handler runs; any exception from this or from
                // TextChanged subscribers is caught and discarded.
                IsModified = true;
                base.OnTextChanged(e);
            }
            catch
            {
            }
        }
        /// <summary>
        /// App-Font Ändern
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            // The font is copied only when a parent exists at layout time and UseParentFont is
            // true; a new Font is built from the parent's family, size and style.
            if (Parent != null && mbUseParentFont)
            {
                Font = new Font(Parent.Font.FontFamily, Parent.Font.Size,
                  Parent.Font.Style);
            }
        }
        /// <summary>
        /// get/set ParentFont
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);
            // The parent's font is applied again on every change while UseParentFont is true.
            // Setting UseParentFont to false keeps whatever Font is already set.
            if (mbUseParentFont)
            {
                Font = new Font(Parent.Font.FontFamily, Parent.Font.Size,
                    Parent.Font.Style);
            }
        }
        #endregion DesignSupport
    }
    /// <summary>
    /// Item der SDCheckedCombobox
    /// </summary>
    public class SDCheckedComboBoxItem
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so an item made with the parameterless
        /// constructor has a non-null Value.
        /// </summary>
        private object oValue="";
        private string msDescription="";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SDCheckedComboBoxItem()
        { 
        
        }
        /// <summary>
        /// Konnstruktor
        /// </summary>
        /// <param name="Field">Text</param>
        /// <param name="Value">Wert</param>
        public SDCheckedComboBoxItem(string Field, object Value)
        {
            // Argument order is text first, then value; Field holds the text and Value holds the
            // stored value.
            oValue=Value;
            msDescription=Field;
        }
        /// <summary>
        /// get/set Wert
        /// </summary>
        public object Value
        {
            get
            {
                return oValue;
            }
            set
            {
                oValue=value;
            }
        }
        /// <summary>
        /// get/set Text
        /// </summary>
        public string Field
        {
            get
            {
                return msDescription;
            }
            set
            {
                msDescription=value;
            }
        }
        /// <summary>
        /// String Darstellung (Text)
        /// </summary>
        public override string ToString() 
        {
            // Returns the text rather than the value, so any display that calls ToString shows
            // Field.
            return msDescription;
        }
    }
}
