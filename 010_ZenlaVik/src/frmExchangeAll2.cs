/*
 * A Windows form that lets the user pair source fields with target fields for an import or export.
 * The pairs live as rows in mdtCombinations. Each row holds the source and target indexes and
 * column names, plus an optional formula and its type. LoadInterface rebuilds those rows from a
 * saved XML interface, and HandleFormula edits one row's formula in a dialog. EvaluateFormula
 * applies a row's formula to a value, and CancelProcess either stops a running process through
 * mbIsRunning or closes the form. SourceFields, the DataTable bound to lstTargetFields and
 * mdtCombinations must all be set before LoadInterface runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.Data.Text;
using ZallaFen.XML;

namespace ZenlaVik
{
  public partial class frmExchangeAll2 : DevExpress.XtraEditors.XtraForm
  {
    AppSettings mclsAppSettings;
    object mclsTarget;

    /// <summary>
    /// Starts as null, yet LoadInterface clears its rows, so it must be created first. It needs the
    /// columns SourceIndex, SourceColumnName, TargetIndex, TargetColumnName, TargetColumnType,
    /// Caption, Formula and FormulaType.
    /// </summary>
    DataTable mdtCombinations = null;     // Combinations from source to target
    public string[] SourceFields;

    public string  TextfileId;
    public char[]  Delimiter;
    public bool    FirstLineContainsFieldnames;
    public int     miRows;
    
    public string  ExcelSheet;
    public int     ExcelVersion;

    public string mImportExportInterface = "";
    
    public DataTable mdtOutlookRecords;
    

    /// <summary>
    /// CancelProcess only clears this flag, after the user confirms; when it is already false,
    /// CancelProcess closes the form.
    /// </summary>
    bool mbIsRunning = false;
    int  miRecordsRead = 0;
    int  miRecordsProcessed = 0;
    int  miNextId = 0;

    private SDListBox lstSourceFields;
    private DevExpress.XtraEditors.PanelControl pnlSelectFields;
    private DevExpress.XtraEditors.PanelControl pnlStep;
    private DevExpress.XtraEditors.LabelControl lblStep;
    private SDListBox lstTargetFields;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraEditors.SimpleButton btnRemove;
    private SDListBox lstCombinations;
    private DevExpress.XtraEditors.LabelControl lblSourceFields;
    private DevExpress.XtraEditors.LabelControl label2;
    private DevExpress.XtraEditors.LabelControl lblCombinations;
    private SDCheckBox pchkIdAuto;
    private DevExpress.XtraEditors.PanelControl pnlInfo;
    private System.Windows.Forms.Label lblInfo;
    private DevExpress.XtraEditors.ProgressBarControl progressBar1;
    private DevExpress.XtraEditors.SimpleButton btnTest;
    private SDCheckBox pchkTruncateStrings;
    private DevExpress.XtraEditors.LabelControl lblStartId;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.RadioGroup grpImportType;
    private DevExpress.XtraEditors.SimpleButton btnSaveInterface;
    private SDTextBox txtStartId;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// Saved form values are applied before InitializeComponent and the form setup after it; the
    /// target object is stored as given and not inspected here.
    /// </summary>
    public frmExchangeAll2(AppSettings clsX, object clsTarget)
    {
      mclsAppSettings = clsX;
      mclsAppSettings.SetFormValues(this);

      InitializeComponent();
      mclsAppSettings.SetupForm(this);

      mclsTarget = clsTarget;
    }

    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    }



    /// <summary>
    /// Does nothing when no interface text is set. Text that is not a ZenlaVik document shows a
    /// message and leaves the existing combinations untouched, and any exception is shown to the
    /// user.
    /// </summary>
    void LoadInterface()
    {
      try 
      {
        if (mImportExportInterface != "")
        {
          SDXML clsXML = new SDXML(mImportExportInterface);
          if (clsXML.IsZenlaVikXmlDocument)
          {
            // Existing pairs are dropped only once the document is known to be valid, so loading
            // replaces the mapping rather than adding to it.
            mdtCombinations.Rows.Clear();

            ParamString stpI, stpS;

            DataTable dtTarget = lstTargetFields.DataSource as DataTable;

            clsXML.GetDocument();

            // When any position passes the range check below, the document must also hold a
            // SourceFields node, because its first entry is read without a check.
            XmlNodeList xmlnXXInterface = clsXML.NodeList("ImportExportInterface");
            XmlNodeList xmlnListSourceFields = clsXML.NodeList("SourceFields");
            string s = "";

            if (xmlnXXInterface.Count > 0 )
            {  // This is a Importexport-Interface;
              XmlNodeList xmlnList = clsXML.NodeList("Positions");
              if (xmlnList != null)
              {
                for (int i = 0; i < xmlnList.Count; i++)
                {
                  if (xmlnList[i].Name == "Positions")
                  {
                    for (int k = 0; k < xmlnList[i].ChildNodes.Count; k++)
                    {
                      // Each child of a Positions node is one saved pair, read as attributes.
                      stpI = clsXML.GetAttributes(xmlnList[i].ChildNodes[k]);
                      // Both indexes must fall within the current source fields and target rows,
                      // so saved positions that no longer fit are skipped. An index equal to the
                      // count is out of range and is skipped as well.
                      if (SourceFields.Length > DataHandler.CInt(stpI.GetValue("SourceIndex")) &&
                          dtTarget.Rows.Count > DataHandler.CInt(stpI.GetValue("TargetIndex")))
                      {      // SourceColumn is in SourceFields and TargetField is in Target foms/dependencies !!
                        // Finds the caption that was saved for this position's source index; when
                        // several entries share the index, the last one wins.
                        for (int l = 0; l < xmlnListSourceFields[0].ChildNodes.Count; l++)
                        {
                          stpS = clsXML.GetAttributes(xmlnListSourceFields[0].ChildNodes[l]);
                          if (DataHandler.CInt(stpI.GetValue("SourceIndex")) == DataHandler.CInt(stpS.GetValue("Index")))
                          {
                            s = stpS.GetValue("Caption").ToString();
                          }
                        }

                        // A pair is kept only if both sides still carry the same names. For
                        // example, a saved SourceIndex 2 with caption Name survives only when
                        // SourceFields[2] is Name, and the target row at TargetIndex must carry
                        // TargetColumnName. If the source or target lists have been reordered, the
                        // pair is dropped.
                        if (dtTarget.Rows[DataHandler.CInt(stpI.GetValue("TargetIndex"))]["ColumnName"].ToString() == stpI.GetValue("TargetColumnName").ToString() &&
                            SourceFields[DataHandler.CInt(stpI.GetValue("SourceIndex"))] == s)
                        {
                          DataRow dr = mdtCombinations.NewRow();
                          dr["SourceIndex"]      = DataHandler.CInt(stpI.GetValue("SourceIndex"));
                          dr["SourceColumnName"] = stpI.GetValue("SourceColumnName").ToString();
                          dr["TargetIndex"]      = DataHandler.CInt(stpI.GetValue("TargetIndex"));
                          dr["TargetColumnName"] = stpI.GetValue("TargetColumnName").ToString();
                          dr["TargetColumnType"] = stpI.GetValue("TargetColumnType").ToString();
                          dr["Caption"]          = stpI.GetValue("Caption").ToString();
                          dr["Formula"]          = stpI.GetValue("Formula").ToString();
                          // A missing FormulaType becomes 0, which EvaluateFormula does not
                          // handle, so such a row yields an empty result.
                          dr["FormulaType"]      = DataHandler.CInt(stpI.GetValue("FormulaType", 0));

                          mdtCombinations.Rows.Add(dr);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            mclsAppSettings.DisplayMessage("Falsches Format!");
          }
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }


    /// <summary>
    /// Returns an empty string when the formula is empty, when its type is not 1, 2 or 3, when a
    /// type-2 target column type is not listed, when a conditional formula does not apply, or when
    /// evaluation throws; errors are only logged.
    /// </summary>
    string EvaluateFormula(DataRow dr, string val)
    {
      string ret = "";

      try
      {
        int iFormulaType = Convert.ToInt32(dr["FormulaType"]);
        string s = dr["Formula"].ToString();

        if (s != "")
        {
          switch (iFormulaType)
          {
            // The formula text itself becomes the result, and the incoming value is ignored.
            case 3:  // Replace
              ret = s;
              break;

            case 2:  // calculate full formula
              // Every X becomes the value, and then every comma becomes a dot. For example,
              // formula x*2 with value 3,5 becomes 3,5*2 and then 3.5*2.
              s = s.ToUpper().Replace("X", val).Replace(",", ".");
              switch (dr["TargetColumnType"].ToString())
              {
                case "System.Boolean":
                  ret = Evaluator.EvaluateToBool(s).ToString();
                  break;
                case "System.Int32":
                  ret = Evaluator.EvaluateToInteger(s).ToString();
                  break;
                case "System.Double":
                  // ToString uses the current culture, so the result can hold a comma as the
                  // decimal separator again.
                  ret = Evaluator.EvaluateToDouble(s).ToString();
                  break;
                case "System.String":                  
                  ret = Evaluator.EvaluateToString(s);
                  break;
              }
              break;

            case 1:
              // The result is produced only when the parsed condition reports Evaluation as true;
              // otherwise it stays empty.
              ConditionalFormula clsFormula = new ConditionalFormula(s);
              if (clsFormula.Evaluation)
              {
                ret = clsFormula.EvaluateFormula(val);
              }
              break;
          }
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.LogOnly);
      }

      return ret;
    }


    /// <summary>
    /// Copies the row into a ParamString for the dialog. On OK, the edited values are written back
    /// into the same row, and the list is refreshed so the change shows. Exceptions are swallowed.
    /// </summary>
    void HandleFormula(DataRow dr)
    {
      try
      {
        ParamString stp = ParamString.FromDataRow(dr);

        frmExchangeAll_Formula dlg = new frmExchangeAll_Formula(mclsAppSettings, stp);
        dlg.ShowDialog();

        if (dlg.mOkClicked)
        {
          stp = dlg.Item;
          ParamString.ToDataRow(stp, ref dr);

          this.lstCombinations.Refresh();
        }

        dlg.Dispose();
      }
      catch (Exception)
      {

      }
    }


    void CancelProcess()
    {
      if (mbIsRunning)
      {
        if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.CancelProcess, "", "", false) == DialogResult.Yes)
        {
          mbIsRunning = false;
        }
      }
      else
      {
        this.Close();
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Form values are saved on every Dispose call, whether or not disposing is true, and before
      // the components are released.
      mclsAppSettings.SetIniFormValues(this);

      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }
  }
}
