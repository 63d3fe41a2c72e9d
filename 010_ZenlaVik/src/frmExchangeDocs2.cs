using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using ZallaFen;
using ZallaFen.Controls.IO;
using static ZallaFen.ExHandler;
using ZallaFen.XML;
using static ZallaFen.DataTypes;



namespace ZenlaVik
{
	public partial class frmExchangeDocs2 : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings mclsAppSettings;
		private int miIdDocType;
		private DataTable mdtPos;
		/// <summary>
		/// When set, AddRecord sends imported rows into this text control as detail rows instead of
		/// adding them to mdtPos.
		/// </summary>
		private SDTextControl mPsTextControl = null;
		/// <summary>
		/// Mapping table created in the Load handler and bound to lstCombinations; one row per
		/// source field, holding source and target index, names, the target type name, and the
		/// optional formula and formula type.
		/// </summary>
		private DataTable mdtCombinations;
		/// <summary>
		/// -1 means append at the end; any other value is the base index, and each imported row
		/// goes to this index plus the number already processed.
		/// </summary>
		public int miInsertAt = -1;
		/// <summary>
		/// Captions of the source columns; a caption's array index is also the position of that
		/// field in a split record.
		/// </summary>
		public string[] SourceFields;
		public string TextfileId;
		/// <summary>
		/// Only the first character is checked for tab and written to the template; the Excel and
		/// Access readers overwrite it with ';'.
		/// </summary>
		public char[] Delimiter;
		/// <summary>
		/// Path of an XML template to load on startup; an empty string skips loading.
		/// </summary>
		public string mImportExportInterface = "";
		public bool FirstLineContainsFieldnames;
		public string ExcelSheet;
		public int ExcelVersion;
		/// <summary>
		/// Set to true only by a non-test run that finishes without being cancelled, just before
		/// the form closes.
		/// </summary>
		public bool mbOkClicked;
		/// <summary>
		/// True while a reader loop is running; guards against re-entry through DoEvents and is
		/// cleared to request a cancel.
		/// </summary>
		private bool mbIsRunning;
		private int miRecordsRead;		
		public int miRecordsProcessed;
		/// <summary>
		/// Supplied by the caller and used only as the progress bar maximum; the rows are not
		/// counted here.
		/// </summary>
		public int iRows;

		private ZallaFen.Controls.IO.SDListBox lstSourceFields;
		private System.Windows.Forms.Panel pnlSelectFields;
		private DevExpress.XtraEditors.PanelControl pnlStep;
		private DevExpress.XtraEditors.LabelControl lblStep;
		private ZallaFen.Controls.IO.SDListBox lstTargetFields;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private ZallaFen.Controls.IO.SDListBox lstCombinations;
		private DevExpress.XtraEditors.LabelControl lblSourceFields;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl lblCombinations;
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraEditors.ProgressBarControl progressBar1;
		private DevExpress.XtraEditors.SimpleButton btnTest;
		private ZallaFen.Controls.IO.SDCheckBox pchkTruncateStrings;
		private ZallaFen.Controls.IO.SDComboBox pcmbDecimalDelimiter;
		private DevExpress.XtraEditors.LabelControl lblDecimalDelimiter;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSaveInterface;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// dtPos is kept as the same object the caller passed, so a real import adds rows straight
		/// into the caller's table; the settings calls bracket InitializeComponent, with one
		/// running before the controls exist and one after.
		/// </summary>
		public frmExchangeDocs2(AppSettings clsX, int idDocType, DataTable dtPos, SDTextControl txControl)
		{
			//
			// Required for Windows Form Designer support
			//
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mPsTextControl = txControl;

			miIdDocType = idDocType;
			mdtPos = dtPos;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs on every Dispose call, whatever the disposing flag is, and before the base
			// class disposes the controls.
			mclsAppSettings.SetIniFormValues (this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application's own painter and default font.
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

		/// <summary>
		/// Escape and the cancel button share this: while a run is active it only asks whether to
		/// abort, and otherwise it closes the form.
		/// </summary>
		private void CancelProcess()
		{
			if (mbIsRunning)
			{
				if (mclsAppSettings.ExHandler.DlgQuestion(enuMsgNoPs.QuestionAbort) == DialogResult.Yes)
				{
					// Only clears the flag; the text reader stops at its next line, and every
					// reader then skips closing the form and reports the abort.
					mbIsRunning = false;
				}
			}
			else
			{
				Close();
			}
		}
		
		/// <summary>
		/// Opens the formula dialog for one mapping row and writes the edited formula back into
		/// that same row of mdtCombinations; any exception is swallowed.
		/// </summary>
		private void HandleFormula(DataRow dr)
		{
			try
			{

				ParamString psFormula = ParamString.FromDataRow (dr);
	            
				frmExchangeAll_Formula ox = new frmExchangeAll_Formula (mclsAppSettings, psFormula);

				ox.ShowDialog();				
				if (ox.mOkClicked)
				{
					psFormula = ox.Item;
					ParamString.ToDataRow (psFormula, ref dr);
					// Redraws the list so the changed row shows at once.
					lstCombinations.Refresh();
				}
				ox.Dispose();
			}
			catch {}
		}

		/// <summary>
		/// Expects a root with an ImportExportInterface node, a SourceFields node whose children
		/// carry Caption and Index, and a Positions node whose children carry the mapping
		/// attributes written by SaveInterface.
		/// </summary>
		private void LoadInterface()
		{
			try
			{
				if (mImportExportInterface != "")
				{
					SDXML oXML = new SDXML(mImportExportInterface);
					if (oXML.IsZenlaVikXmlDocument)
					{
						ParamString ps;
						// Existing mappings are dropped first, so the template replaces them
						// rather than adding to them.
						mdtCombinations.Rows.Clear();
						// The target-field table bound in the Load handler; LoadInterface must run
						// after that binding.
						DataTable dt = lstTargetFields.DataSource as DataTable;
						//
						oXML.GetDocument();
						// nl is only used to check that an ImportExportInterface node exists
						// before reading Positions.
						XmlNodeList nl = oXML.NodeList("ImportExportInterface");
						XmlNodeList nlSF = oXML.NodeList("SourceFields");
						string sf = "";
						if (nl.Count != 0)
						{
							nl = oXML.NodeList("Positions");
							if (nl != null)
							{
								for (int i = 0; i < nl.Count; i++)
								{
									if (nl[i].Name == "Positions")
									{
										for (int j = 0; j < nl[i].ChildNodes.Count; j++)
										{
											ps = oXML.GetAttributes(nl[i].ChildNodes[j]);
											// The saved source and target indexes are
											// range-checked against the current source captions
											// and target rows before they are used.
											if (SourceFields.Length + 1 > DataHandler.CInt(ps.GetValue("SourceIndex")))
											{
												if (dt.Rows.Count + 1 > DataHandler.CInt(ps.GetValue("TargetIndex")))
												{
													// Looks up the caption that was saved for this
													// SourceIndex; if several children match, the last
													// one wins.
													for (int r0 = 0; r0 < nlSF[0].ChildNodes.Count; r0++)
													{
														ParamString psS = oXML.GetAttributes(nlSF[0].ChildNodes[r0]);
														if (DataHandler.CInt(ps.GetValue("SourceIndex")) == DataHandler.CInt(psS.GetValue("Index")))
														{
															sf = psS.GetValue("Caption").ToString();
														}
													}
													// A mapping is restored only when the source file
													// still looks the same, for example saved
													// SourceIndex 2 with caption "Preis" is kept only if
													// SourceFields[2] is "Preis" and the target row at
													// TargetIndex has the same ColumnName.
													if (dt.Rows[DataHandler.CInt(ps.GetValue("TargetIndex"))]["ColumnName"].ToString() == ps.GetValue("TargetColumnName").ToString() && this.SourceFields[DataHandler.CInt(ps.GetValue("SourceIndex"))] == sf)
													{
														DataRow dr = mdtCombinations.NewRow();
														dr["SourceIndex"] = DataHandler.CInt(ps.GetValue("SourceIndex"));
														dr["SourceColumnName"] = ps.GetValue("SourceColumnName").ToString();
														dr["TargetIndex"] = DataHandler.CInt(ps.GetValue("TargetIndex"));
														dr["TargetColumnName"] = ps.GetValue("TargetColumnName").ToString();
														dr["TargetColumnType"] = ps.GetValue("TargetColumnType").ToString();
														dr["Caption"] = ps.GetValue("Caption").ToString();
														dr["Formula"] = ps.GetValue("Formula").ToString();
														// FormulaType defaults to 0 when the attribute is
														// missing.
														dr["FormulaType"] = DataHandler.CInt(ps.GetValue("FormulaType", (int)0));
														mdtCombinations.Rows.Add (dr);
													}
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
						// The file opened but is not one of this application's XML documents.
						mclsAppSettings.DisplayMessage("Falsches Format!");
					}
				}
			}
			catch (Exception ex)
			{
				// Mappings restored before the exception stay in the table.
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		/// <summary>
		/// Used where no source value is available; any X in a formula is then replaced by nothing.
		/// </summary>
		private string EvaluateFormula(DataRow dr)
		{
			return EvaluateFormula(dr, "");
		}

		/// <summary>
		/// Returns an empty string when there is no formula, the formula type is unknown, the
		/// target type is not one of the four handled, a conditional formula's condition fails, or
		/// anything throws; AddRecord reads an empty result as "keep the raw value".
		/// </summary>
		private string EvaluateFormula(DataRow dr, string val)
		{
			string sRet = "";
			try 
			{
				int ft = Convert.ToInt32(dr["FormulaType"]);
				string frm = dr["Formula"].ToString();

				if (frm != "") 
				{
					switch (ft) 
					{
						case (int)ZallaFen.ParamString.enuScreenObjectTypes.tFix:
							// Fester Wert
							sRet = frm;
							break;
						case (int)ZallaFen.ParamString.enuScreenObjectTypes.tFormula:
							// Formel
							frm = frm.ToUpper().Replace("X", val);
							// TargetColumnType holds the DataType.FullName stored when the mapping
							// was made, such as "System.Double".
							switch (dr["TargetColumnType"].ToString())
							{
								case "System.Boolean":
									sRet = Evaluator.EvaluateToBool(frm).ToString();
									break;
								case "System.Int32":
									sRet = Evaluator.EvaluateToInteger(frm).ToString();
									break;
								case "System.Double":
									// Alle Felder vom Type Double sind Dezimalfelder
									sRet = Evaluator.EvaluateToDouble(frm).ToString();
									break;
								case "System.String":
									sRet = Evaluator.EvaluateToString(frm);
									break;
							}
							break;
						case (int)ZallaFen.ParamString.enuScreenObjectTypes.tConditional:
							// Eine bedingte Formel wird nur dann verwendet, 
							// wenn ihre Bedingung erfüllt ist
							ConditionalFormula cf = new ConditionalFormula (frm);
							if (cf.Evaluation) 
							{
								// The raw value is passed to the conditional formula, which
								// evaluates it itself.
								sRet = cf.EvaluateFormula(val);
							}
							break;
					}
				}
			} 
			catch
			{
			}
			return sRet;
		}

		/// <summary>
		/// Writes the current mappings and source settings to a user-chosen XML file in the layout
		/// LoadInterface reads; a cancelled dialog writes nothing.
		/// </summary>
		private void SaveInterface()
		{
			try 
			{
				// Fixed type name, written both as the DocType attribute and as the Class value.
				string ds = "DocsMerchandise_Details";
				//
				ParamString ps;
				System.Windows.Forms.SaveFileDialog oSaveDlg = new System.Windows.Forms.SaveFileDialog();
				
				oSaveDlg.Title = "XML Vorlage speichern";
				oSaveDlg.Filter = "XML (*.xml)|*.xml";

				if (oSaveDlg.ShowDialog() == DialogResult.OK)
				{
					string pFile = oSaveDlg.FileName;
					SDXML oXML = new SDXML (pFile);
					XmlDocument oXD = oXML.NewDocument();
					//
					XmlNode oXN_Doc = oXD.DocumentElement;
					//
					// Root --> Datentyp
					XmlNode oXN_ImExIp = oXD.CreateNode(XmlNodeType.Element, "ImportExportInterface", "");
					ps = new ParamString("");
					ps.SetValue("DocType", ds);
					oXML.SetAttributes(oXN_ImExIp, ps);
					oXN_Doc.AppendChild(oXN_ImExIp);
					//
					// Root --> Datentyp --> Datas
					XmlNode oXN_Datas = oXD.CreateNode(XmlNodeType.Element, "Datas", "");
					oXN_ImExIp.AppendChild(oXN_Datas);
					//
					// Root --> Datentyp --> Datas --> Parameter
					XmlNode oXN_Path = oXD.CreateNode(XmlNodeType.Element, "Path", "");
					ps = new ParamString("");
					ps.SetValue("Value", TextfileId);
					ps.SetValue("Extension", ZallaFen.Routines.FileExtension(TextfileId));

					oXML.SetAttributes(oXN_Path, ps);
					oXN_Datas.AppendChild(oXN_Path);
					//
					XmlNode oXN_Class = oXD.CreateNode(XmlNodeType.Element, "Class", "");
					ps = new ParamString("");
					ps.SetValue("Value", ds);

					oXML.SetAttributes(oXN_Class, ps);
					oXN_Datas.AppendChild(oXN_Class);
					//
					XmlNode oXN_Delimter = oXD.CreateNode(XmlNodeType.Element, "Delimiter", "");
					ps = new ParamString("");					
					// Only the first delimiter character is stored; after an Excel or Access run
					// this is ';'.
					ps.SetValue("Value", Delimiter.GetValue(0).ToString());

					oXML.SetAttributes(oXN_Delimter, ps);
					oXN_Datas.AppendChild(oXN_Delimter);
					//
					XmlNode oXN_FirstLine = oXD.CreateNode(XmlNodeType.Element, "FirstLineContainsFieldnames", "");
					ps = new ParamString("");					
					ps.SetValue("Value", FirstLineContainsFieldnames.ToString());

					oXML.SetAttributes(oXN_FirstLine, ps);
					oXN_Datas.AppendChild(oXN_FirstLine);
					//					
					XmlNode oXN_ExcelSh = oXD.CreateNode(XmlNodeType.Element, "ExcelSheet", "");
					ps = new ParamString("");					
					ps.SetValue("Value", ExcelSheet);

					oXML.SetAttributes(oXN_ExcelSh, ps);
					oXN_Datas.AppendChild(oXN_ExcelSh);
					//					
					XmlNode oXN_ExcelV = oXD.CreateNode(XmlNodeType.Element, "ExcelVersion", "");
					ps = new ParamString("");					
					ps.SetValue("Value", ExcelVersion.ToString());

					oXML.SetAttributes(oXN_ExcelV, ps);
					oXN_Datas.AppendChild(oXN_ExcelV);

					//
					//
					// Root --> Datentyp --> SourceFields
					XmlNode oXN_SFI = oXD.CreateNode(XmlNodeType.Element, "SourceFields", "");
					oXN_ImExIp.AppendChild(oXN_SFI);
					for (int i = 0; i < SourceFields.Length; i++)
					{
						// Empty captions are skipped, but each saved Index keeps the original
						// position, so LoadInterface still matches by index.
						if (this.SourceFields[i]	!= "")
						{
						// The element name is a prepared form of the caption, so the raw caption
						// is also stored as an attribute and that attribute is what LoadInterface
						// compares.
						XmlNode oXN_SF = oXD.CreateNode(XmlNodeType.Element, Routines.PrepareForXML(this.SourceFields[i]), "");
						ps = new ParamString("");					
						ps.SetValue("Caption", SourceFields[i]);
						ps.SetValue("Index", i.ToString());
						//
						oXML.SetAttributes(oXN_SF, ps);
						oXN_SFI.AppendChild(oXN_SF);
						}
					}
					//
					// Root --> Datentyp --> Positions
					XmlNode oXN_Pos = oXD.CreateNode(XmlNodeType.Element, "Positions", "");
					oXN_ImExIp.AppendChild(oXN_Pos);
					for (int i = 0; i < mdtCombinations.Rows.Count;i++)
					{
						// Each mapping element is named after its target column, but LoadInterface
						// reads only the attributes, not the element name.
						XmlNode oXN_Pos_i = oXD.CreateNode(XmlNodeType.Element, mdtCombinations.Rows[i]["TargetColumnName"].ToString(), "");
						ps = new ParamString("");					
						ps.SetValue("Caption", mdtCombinations.Rows[i]["Caption"].ToString());
						ps.SetValue("SourceIndex", mdtCombinations.Rows[i]["SourceIndex"].ToString());
						ps.SetValue("SourceColumnName", mdtCombinations.Rows[i]["SourceColumnName"].ToString());
						ps.SetValue("TargetIndex", mdtCombinations.Rows[i]["TargetIndex"].ToString());
						ps.SetValue("TargetColumnName", mdtCombinations.Rows[i]["TargetColumnName"].ToString());
						ps.SetValue("TargetColumnType", mdtCombinations.Rows[i]["TargetColumnType"].ToString());
						ps.SetValue("Formula", mdtCombinations.Rows[i]["Formula"].ToString());
						ps.SetValue("FormulaType", mdtCombinations.Rows[i]["FormulaType"].ToString());
						//
						oXML.SetAttributes(oXN_Pos_i, ps);
						oXN_Pos.AppendChild(oXN_Pos_i);
					}
					//
					oXD.Save(oXML.XMLPath);
					mclsAppSettings.DisplayMessage ("Datei wurde erstellt!");
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		/// <summary>
		/// Reads a text or CSV file line by line, one line per record; with test set it checks
		/// every record without storing any and without asking for confirmation.
		/// </summary>
		private void StartProcess(bool test)
		{
			// The loop calls DoEvents, so a second start request can arrive while a run is active;
			// it is ignored here.
			if (mbIsRunning) { return; }
			StreamReader    sr = null;
			try 
			{
				// An empty mapping list is reported through the exception handler's NothingToDo
				// message.
				if (lstCombinations.ItemCount == 0)
				{
					mclsAppSettings.ExHandler.ThrowException (enuMsgNoPs.NothingToDo);
				}

				if (!test && mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
				{
					return;
				}
				
				mbIsRunning	= true;
				// Reads with Encoding.Default; the reader is closed in the finally block.
				sr = new StreamReader(TextfileId, Encoding.Default);
				miRecordsRead = 0;
				miRecordsProcessed = 0;
				//
				// Initialize progress bar
				//
				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				// iRows comes from the caller; PerformStep just stops at the maximum if the file
				// holds more lines.
				progressBar1.Properties.Maximum = iRows;
				progressBar1.Properties.Minimum = 0;
				//
				if (FirstLineContainsFieldnames)
				{
					// erste Zeile -> nächste Zeile lesen
					string record = sr.ReadLine();
				}            
				//
				string record1;
				while ((record1 = sr.ReadLine()) != null && mbIsRunning)
				{
					// Shows the line's position in the file counting from zero: with a header
					// line, the first data line is shown as 00001.
					int iLine = miRecordsRead;
					if (FirstLineContainsFieldnames) { iLine++; }
					lblInfo.Text = iLine.ToString("00000") + ": " + record1;
					// Lets Cancel and Escape be handled during the loop; this is the only way
					// mbIsRunning can turn false while the loop runs.
					System.Windows.Forms.Application.DoEvents();
					miRecordsRead++;

					// Errors in a record are handled inside AddRecord, which can retry or skip it,
					// or stop the run.
					AddRecord(record1, test);

					progressBar1.PerformStep();
					progressBar1.Update();
				}				
				//
				if (!test && mbIsRunning)
				{
					// Only a real run that was not cancelled marks success and closes the form;
					// the finally block still runs and shows the summary afterwards.
					mbOkClicked = true;
					Close();
				}
				//
				// Statusanzeige
				progressBar1.Position = iRows;
				//
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
			finally 
			{
				// The summary is shown after every outcome inside the try, including a declined
				// confirmation, which reports 0 read and 0 processed.
				if(sr != null) sr.Close();
				lblInfo.Text = "";
				string msg = "Gelesen      : " + miRecordsRead.ToString() 
					+ "\nVerarbeitet : " + miRecordsProcessed.ToString();
				// mbIsRunning is false here after a cancel, and also when the try was left before
				// the flag was set, so a declined start or an empty mapping list is reported as
				// aborted too.
				if (! mbIsRunning) msg += "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
				mbIsRunning	= false;
				ZallaFen.SDMessageBox.Show (msg, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

		}

		/// <summary>
		/// Reads the whole sheet into a DataTable first and then feeds each row to AddRecord as a
		/// ';'-joined string.
		/// </summary>
		private void StartProcessExcel (bool test)
		{
			if (mbIsRunning) { return; }

			try 
			{
				if (lstCombinations.ItemCount == 0)
				{
					mclsAppSettings.ExHandler.ThrowException (enuMsgNoPs.NothingToDo);
				}

				if (!test && mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
				{
					return;
				}
				
				mbIsRunning	= true;
				string result = "";
				// Forces ';' so that AddRecord splits the joined string on the same character; the
				// changed Delimiter stays on the form and is what SaveInterface later writes.
				Delimiter = ";".ToCharArray();
				miRecordsRead = 0;
				miRecordsProcessed = 0;

				   DataTable dt = new DataTable();
				   ZallaFen.SDExcel sx = new ZallaFen.SDExcel();
				   if (FirstLineContainsFieldnames)
				   {
					   // The header flag is passed to the Excel reader, so a header row is not
					   // returned as data.
					   sx.HDR = "Yes";
				   } 
				   else 
				   {
					   sx.HDR = "No";
				   }
				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				progressBar1.Properties.Maximum = iRows;
				progressBar1.Properties.Minimum = 0;

				   sx.ExcelPath = TextfileId;
				   sx.ExcelSheet = ExcelSheet;
				   sx.VersionExcel = ExcelVersion;
				   // The full query result is in memory before the loop starts, so a cancel during
				   // the loop does not stop it; the flag is checked afterwards.
				   dt = sx.Query(enuExHandling.ThrowException);
				   sx.CloseConnection();
				   for (int i = 0; i < dt.Rows.Count; i++)
				   {
				   result = "";
				   for (int j = 0; j < dt.Columns.Count; j++)
				   {
						// Every value is followed by ';': a row (A, 5, empty) becomes "A;5;;",
						// which splits into "A", "5", "" and "".
						result = result + dt.Rows[i].ItemArray.GetValue(j).ToString() + ";";
				   }

				   lblInfo.Text = result;
				   System.Windows.Forms.Application.DoEvents();
				   miRecordsRead++;
				   // Rows whose values are all empty or whitespace still count as read but are not
				   // passed to AddRecord.
				   if(result.Replace(";","").Trim() != "")
				   {AddRecord(result, test);}
				   progressBar1.PerformStep();
				   progressBar1.Update();
				   }				
				//
				if (!test && mbIsRunning)
				{
					mbOkClicked = true;
					Close();
				}
				//
				// Statusanzeige
				progressBar1.Position = iRows;
				//
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
			finally 
			{
				lblInfo.Text = "";
				string msg = "Gelesen      : " + miRecordsRead.ToString() 
					+ "\nVerarbeitet : " + miRecordsProcessed.ToString();
				if (! mbIsRunning) msg += "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
				mbIsRunning	= false;
				ZallaFen.SDMessageBox.Show (msg, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

		}
		
		/// <summary>
		/// Same flow as the Excel reader, but reads a table from an Access file with no header
		/// setting.
		/// </summary>
		private void StartProcessAccess (bool test)
		{
			if (mbIsRunning) { return; }

			try 
			{
				if (lstCombinations.ItemCount == 0)
				{
					mclsAppSettings.ExHandler.ThrowException (enuMsgNoPs.NothingToDo);
				}

				if (!test && mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
				{
					return;
				}
				
				mbIsRunning	= true;
				string result = "";
				Delimiter = ";".ToCharArray();
				miRecordsRead = 0;
				miRecordsProcessed = 0;

				   DataTable dt = new DataTable();
				   ZallaFen.SDAccess sx = new ZallaFen.SDAccess();

				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				progressBar1.Properties.Maximum = iRows;
				progressBar1.Properties.Minimum = 0;

				   sx.AccessPath = TextfileId;
				   // The ExcelSheet field holds the Access table name here.
				   sx.AccessTable = ExcelSheet;
				   dt = sx.Query(enuExHandling.ThrowException);
				   sx.CloseConnection();
				   for (int i = 0; i < dt.Rows.Count; i++)
				   {
				   result = "";
				   for (int j = 0; j < dt.Columns.Count; j++)
				   {
						result = result + dt.Rows[i].ItemArray.GetValue(j).ToString() + ";";
				   }

				   lblInfo.Text = result;
				   System.Windows.Forms.Application.DoEvents();
				   miRecordsRead++;
				   if(result.Replace(";","").Trim() != "")
				   {AddRecord(result, test);}
				   progressBar1.PerformStep();
				   progressBar1.Update();
				   }				
				//
				if (!test && mbIsRunning)
				{
					mbOkClicked = true;
					Close();
				}
				//
				// Statusanzeige
				progressBar1.Position = iRows;
				//
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
			finally 
			{
				lblInfo.Text = "";
				string msg = "Gelesen      : " + miRecordsRead.ToString() 
					+ "\nVerarbeitet : " + miRecordsProcessed.ToString();
				if (! mbIsRunning) msg += "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
				mbIsRunning	= false;
				ZallaFen.SDMessageBox.Show (msg, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Builds one position row from a delimited record, applies the mappings and stores it
		/// unless test is set; in a test run every check still runs, but nothing is added and
		/// nothing counts as processed.
		/// </summary>
		private void AddRecord(string record, bool test)
		{
			try
			{
				// With a tab delimiter, CR LF pairs inside the record become tabs, so they act as
				// field separators.
				if (Delimiter[0].ToString() == "\x0009")
				{
					// Abschluss und Zeilenumbruch durch TAB tauschen
					record = record.Replace("\x0D\x0A", "\x0009");
				}
				string[] sFields = record.Split (Delimiter);
				//
				DataRow dr = mdtPos.NewRow();
				// Every column starts at its DefaultValue; the fixed position values below then
				// overwrite some of them.
				for (int i = 0; i < dr.Table.Columns.Count; i++)
				{
					dr[i] = dr.Table.Columns[i].DefaultValue;
				}
				// Counted before the row is added, so it is the current row count plus one even
				// when the row is inserted in the middle.
				dr["Line"] = mdtPos.Rows.Count + 1;	
				dr["PosType"] = "A";
				dr["PosNr"] = "";
				dr["Indent"] = 1;
				dr["IdArticle"] = "999999";	
				dr["Pieces"] = 1;
				dr["Quantity"] = 1;
				dr["PriceUnit"] = 1;
				if (miIdDocType == (int) enuComDocType.Quote) 
				{
					dr["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
					// Quotes and contracts get the hourly cost and a sales rate from the settings:
					// cost 50 with multiplier 1.2 gives 60.
					dr["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;					
				}
                else
                {
                    if (miIdDocType == (int)enuComDocType.Contract)
                    {
                        dr["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                        dr["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
                    }
                }
				//
				string d = DataHandler.SysDecimalSign;

				foreach (DataRow dri in mdtCombinations.Rows)
				{
					//
					int idxS = Convert.ToInt32(dri["SourceIndex"]);
					string cnT = dri["TargetColumnName"].ToString();
					// The mapping's SourceIndex is used as the position in the split record; an
					// index past the end throws and is handled in the catch.
					string val = sFields[idxS].Trim();
					//
					// eingelesenen Wert ggf. durch Formel ersetzen
					string sEF = EvaluateFormula(dri, val);
					// A formula result replaces the raw value only when it is non-empty and
					// differs from it.
					if (sEF != val && sEF != "")
					{
						val = sEF;
					}
					//
					DataColumn dc0 = dr.Table.Columns[cnT];
					enuSDTypeCodes typ = DataHandler.CSystem2SDType(dc0.DataType);
					if (typ == enuSDTypeCodes.enuSDTypeSDString)
					{
						if (pchkTruncateStrings.Checked)
						{
							// With truncation on, long text is cut to the column's MaxLength; with
							// it off, CheckValue reports values that are too long.
							val = StringUtilities.Truncate(val, dc0.MaxLength);
						}
						else
						{
							DataHandler.CheckValue(val, typ, "", dc0.MaxLength, enuExHandling.ShowException, cnT);
						}
					}
					if (DataHandler.IsNumericType(typ))
					{
						// The decimal delimiter chosen in the combo box is replaced by the system
						// sign: with "," chosen and "." as the system sign, "12,5" becomes "12.5".
						val = val.Replace(pcmbDecimalDelimiter.Text, d);
						DataHandler.CheckValue(val, typ, "", "", enuExHandling.ShowException, cnT);
					}
					// The string is assigned to the column, which converts it to the column's
					// type; a conversion failure goes to the catch.
					dr[cnT] = val;
				}
				if (! test)
				{
					if (mPsTextControl == null)
					{
						if (miInsertAt == -1)
						{
							mdtPos.Rows.Add(dr);
						}
						else
						{
							// Adding the processed count keeps the source order: with miInsertAt 3
							// the rows go to 3, 4 and 5.
							mdtPos.Rows.InsertAt (dr, miInsertAt + miRecordsProcessed);										
						}
					}
					else
					{
						ParamString ps = new ParamString("");
						foreach (DataColumn dc in dr.Table.Columns)
						{
							// The text control receives the row as name/value pairs covering every
							// column of the position table.
							ps.SetValue(dc.ColumnName, dr[dc.ColumnName]);
						}					
						if (miInsertAt == -1)
						{
							// In append mode the row is inserted at the index of the last detail
							// row.
							mPsTextControl.DetailRowInsert (mPsTextControl.DetailRowsCount()-1, AppRoutines.CParamString2TxParamString(ps), ZallaFen.Controls.IO.SDTextControl.enuExHandling.ShowException);
						}
						else
						{
							mPsTextControl.DetailRowInsert (miInsertAt + miRecordsProcessed, AppRoutines.CParamString2TxParamString(ps), ZallaFen.Controls.IO.SDTextControl.enuExHandling.ShowException);										
						}
					}
					// Counts only rows that were actually stored; test runs never get here.
					miRecordsProcessed++;
				}
			}
			catch (Exception ex)
			{
				// Abort raises the abort message through the exception handler; Retry rebuilds the
				// same record from the start by calling AddRecord again; Ignore drops the record
				// without counting it.
				DialogResult dlgRes = mclsAppSettings.ExHandler.ShowException (ex, MessageBoxButtons.AbortRetryIgnore);
				if (dlgRes == DialogResult.Abort)
				{
					mclsAppSettings.ExHandler.ThrowException (enuMsgNoPs.Abort);
				}
				else if (dlgRes == DialogResult.Retry)
				{
					AddRecord (record, test);
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlSelectFields = new System.Windows.Forms.Panel();
			this.lblDecimalDelimiter = new DevExpress.XtraEditors.LabelControl();
			this.pcmbDecimalDelimiter = new ZallaFen.Controls.IO.SDComboBox();
			this.pchkTruncateStrings = new ZallaFen.Controls.IO.SDCheckBox();
			this.btnTest = new DevExpress.XtraEditors.SimpleButton();
			this.lblCombinations = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.lstCombinations = new ZallaFen.Controls.IO.SDListBox();
			this.lstTargetFields = new ZallaFen.Controls.IO.SDListBox();
			this.lblSourceFields = new DevExpress.XtraEditors.LabelControl();
			this.lstSourceFields = new ZallaFen.Controls.IO.SDListBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.pnlStep = new DevExpress.XtraEditors.PanelControl();
			this.lblStep = new DevExpress.XtraEditors.LabelControl();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.btnSaveInterface = new DevExpress.XtraEditors.SimpleButton();
			this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pnlSelectFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcmbDecimalDelimiter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkTruncateStrings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstCombinations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstTargetFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSourceFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlStep)).BeginInit();
			this.pnlStep.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSelectFields
			// 
			this.pnlSelectFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSelectFields.Controls.Add(this.lblDecimalDelimiter);
			this.pnlSelectFields.Controls.Add(this.pcmbDecimalDelimiter);
            this.pnlSelectFields.Controls.Add(this.pchkTruncateStrings);
            this.pnlSelectFields.Controls.Add(this.btnTest);
			this.pnlSelectFields.Controls.Add(this.lblCombinations);
			this.pnlSelectFields.Controls.Add(this.label2);
			this.pnlSelectFields.Controls.Add(this.btnRemove);
			this.pnlSelectFields.Controls.Add(this.btnAdd);
			this.pnlSelectFields.Controls.Add(this.lstCombinations);
			this.pnlSelectFields.Controls.Add(this.lstTargetFields);
			this.pnlSelectFields.Controls.Add(this.lblSourceFields);
			this.pnlSelectFields.Controls.Add(this.lstSourceFields);
			this.pnlSelectFields.Location = new System.Drawing.Point(0, 40);
			this.pnlSelectFields.Name = "pnlSelectFields";
			this.pnlSelectFields.Size = new System.Drawing.Size(599, 287);
			this.pnlSelectFields.TabIndex = 0;
            // 
            // lblDecimalDelimiter
            // 
            this.lblDecimalDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDecimalDelimiter.Appearance.Options.UseFont = true;
            this.lblDecimalDelimiter.Location = new System.Drawing.Point(8, 238);
            this.lblDecimalDelimiter.Name = "lblDecimalDelimiter";
            this.lblDecimalDelimiter.Size = new System.Drawing.Size(98, 13);
            this.lblDecimalDelimiter.TabIndex = 15;
            this.lblDecimalDelimiter.Text = "Dezimaltrennzeichen";
            // 
            // pcmbDecimalDelimiter
            // 
            this.pcmbDecimalDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pcmbDecimalDelimiter.DataField = "";
            this.pcmbDecimalDelimiter.DataSource = null;
            this.pcmbDecimalDelimiter.DisplayMember = "";
            this.pcmbDecimalDelimiter.EditValueAsSelected = false;
            this.pcmbDecimalDelimiter.Location = new System.Drawing.Point(124, 235);
            this.pcmbDecimalDelimiter.MaxLength = 0;
            this.pcmbDecimalDelimiter.Name = "pcmbDecimalDelimiter";
            this.pcmbDecimalDelimiter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbDecimalDelimiter.Properties.Items.AddRange(new object[] {
            ".",
            ","});
            this.pcmbDecimalDelimiter.ReadOnly = false;
            this.pcmbDecimalDelimiter.Size = new System.Drawing.Size(48, 20);
            this.pcmbDecimalDelimiter.TabIndex = 14;
            this.pcmbDecimalDelimiter.TypeCode = 0;
            this.pcmbDecimalDelimiter.UseParentFont = true;
            this.pcmbDecimalDelimiter.ValueMember = "";
            // 
            // pchkTruncateStrings
            // 
            this.pchkTruncateStrings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pchkTruncateStrings.DataField = "";
            this.pchkTruncateStrings.EditValue = true;
            this.pchkTruncateStrings.Location = new System.Drawing.Point(8, 259);
            this.pchkTruncateStrings.Name = "pchkTruncateStrings";
            this.pchkTruncateStrings.Properties.Caption = "  Inhalte von Textfeldern bei Bedarf abschneiden";
            this.pchkTruncateStrings.Size = new System.Drawing.Size(376, 19);
            this.pchkTruncateStrings.TabIndex = 10;
            this.pchkTruncateStrings.UseParentFont = true;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Appearance.Options.UseFont = true;
            this.btnTest.Location = new System.Drawing.Point(428, 251);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(164, 26);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "Testlauf";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblCombinations
            // 
            this.lblCombinations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCombinations.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblCombinations.Appearance.Options.UseBackColor = true;
            this.lblCombinations.Appearance.Options.UseFont = true;
            this.lblCombinations.Location = new System.Drawing.Point(428, 8);
            this.lblCombinations.Name = "lblCombinations";
            this.lblCombinations.Size = new System.Drawing.Size(64, 13);
            this.lblCombinations.TabIndex = 7;
            this.lblCombinations.Text = "Zuordnungen";
            // 
            // label2
            // 
            this.label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label2.Appearance.Options.UseBackColor = true;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Location = new System.Drawing.Point(203, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Zielfelder";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(372, 60);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(48, 26);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "<--";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(372, 25);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(48, 26);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "-->";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstCombinations
            // 
            this.lstCombinations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCombinations.Appearance.Options.UseFont = true;
            this.lstCombinations.AutoItemSize = false;
            this.lstCombinations.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstCombinations.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnClick;
            this.lstCombinations.IncrementalSearch = true;
            this.lstCombinations.Location = new System.Drawing.Point(428, 25);
            this.lstCombinations.Name = "lstCombinations";
            this.lstCombinations.Size = new System.Drawing.Size(164, 204);
            this.lstCombinations.TabIndex = 3;
            this.lstCombinations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstCombinations_MouseDoubleClick);
            this.lstCombinations.MouseLeave += new System.EventHandler(this.lstTargetFields_MouseLeave);
            this.lstCombinations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstTargetFields_MouseHover);
            // 
            // lstTargetFields
            // 
            this.lstTargetFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstTargetFields.Appearance.Options.UseFont = true;
            this.lstTargetFields.AutoItemSize = false;
            this.lstTargetFields.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstTargetFields.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnClick;
            this.lstTargetFields.IncrementalSearch = true;
            this.lstTargetFields.Location = new System.Drawing.Point(201, 25);
            this.lstTargetFields.Name = "lstTargetFields";
            this.lstTargetFields.Size = new System.Drawing.Size(164, 204);
            this.lstTargetFields.TabIndex = 2;
            this.lstTargetFields.MouseLeave += new System.EventHandler(this.lstTargetFields_MouseLeave);
            this.lstTargetFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstTargetFields_MouseHover);
            // 
            // lblSourceFields
            // 
            this.lblSourceFields.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblSourceFields.Appearance.Options.UseBackColor = true;
            this.lblSourceFields.Appearance.Options.UseFont = true;
            this.lblSourceFields.Location = new System.Drawing.Point(10, 8);
            this.lblSourceFields.Name = "lblSourceFields";
            this.lblSourceFields.Size = new System.Drawing.Size(151, 13);
            this.lblSourceFields.TabIndex = 1;
            this.lblSourceFields.Text = "Spalten/Felder in der Quelldatei";
            // 
            // lstSourceFields
            // 
            this.lstSourceFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstSourceFields.Appearance.Options.UseFont = true;
            this.lstSourceFields.AutoItemSize = false;
            this.lstSourceFields.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstSourceFields.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnClick;
            this.lstSourceFields.IncrementalSearch = true;
            this.lstSourceFields.Location = new System.Drawing.Point(8, 25);
            this.lstSourceFields.Name = "lstSourceFields";
            this.lstSourceFields.Size = new System.Drawing.Size(164, 204);
            this.lstSourceFields.TabIndex = 0;
            this.lstSourceFields.SelectedIndexChanged += new System.EventHandler(this.lstSourceFields_SelectedIndexChanged);
            this.lstSourceFields.MouseLeave += new System.EventHandler(this.lstTargetFields_MouseLeave);
            this.lstSourceFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstTargetFields_MouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(553, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(507, 36);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 16;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // pnlStep
            // 
            this.pnlStep.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnlStep.Appearance.Options.UseBackColor = true;
            this.pnlStep.Controls.Add(this.lblStep);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new System.Drawing.Size(601, 37);
            this.pnlStep.TabIndex = 24;
            // 
            // lblStep
            // 
            this.lblStep.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblStep.Appearance.Options.UseBackColor = true;
            this.lblStep.Appearance.Options.UseFont = true;
            this.lblStep.Appearance.Options.UseForeColor = true;
            this.lblStep.Location = new System.Drawing.Point(7, 11);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(120, 16);
            this.lblStep.TabIndex = 21;
            this.lblStep.Text = "2. Felder zuordnen";
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.btnSaveInterface);
            this.pnlInfo.Controls.Add(this.progressBar1);
            this.pnlInfo.Controls.Add(this.btnCancel);
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Controls.Add(this.btnCheck);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 324);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(601, 82);
            this.pnlInfo.TabIndex = 25;
            // 
            // btnSaveInterface
            // 
            this.btnSaveInterface.Appearance.Options.UseFont = true;
            this.btnSaveInterface.Location = new System.Drawing.Point(8, 44);
            this.btnSaveInterface.Name = "btnSaveInterface";
            this.btnSaveInterface.Size = new System.Drawing.Size(103, 32);
            this.btnSaveInterface.TabIndex = 20;
            this.btnSaveInterface.Text = "Vorlage speichern";
            this.btnSaveInterface.Click += new System.EventHandler(this.btnSaveInterface_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 21);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(601, 9);
            this.progressBar1.TabIndex = 17;
            // 
            // lblInfo
            // 
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(601, 18);
            this.lblInfo.TabIndex = 18;
            // 
            // frmExchangeDocs2
            // 
            this.ClientSize = new System.Drawing.Size(601, 406);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlStep);
            this.Controls.Add(this.pnlSelectFields);
            this.KeyPreview = true;
            this.Name = "frmExchangeDocs2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Datenimport";
            this.Load += new System.EventHandler(this.frmExchangeDocs2_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeDocs2_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeDocs2_KeyDown);
            this.pnlSelectFields.ResumeLayout(false);
            this.pnlSelectFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbDecimalDelimiter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkTruncateStrings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCombinations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTargetFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstSourceFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStep)).EndInit();
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills the three lists and creates the mapping table; LoadInterface needs both the target
		/// table and the mapping table, so it runs last.
		/// </summary>
		private void frmExchangeDocs2_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Preselects the entry that matches the system decimal sign, and falls back to the
                // first entry "." if none does.
                int idx = pcmbDecimalDelimiter.FindString(DataHandler.SysDecimalSign);
                if (idx == -1)
                {
                    pcmbDecimalDelimiter.SelectedIndex = 0;
                }
                else
                {
                    pcmbDecimalDelimiter.SelectedIndex = idx;
                }

                // List order equals the SourceFields order, so a selected index here is the source
                // index stored in a mapping.
                foreach (string One in SourceFields)
				{
					lstSourceFields.Items.Add (One);
				}
				if (lstSourceFields.Items.Count > 0)
				{
					lstSourceFields.SelectedIndex = 0;
				}
				//
				DataTable dtTargetFields = new DataTable();
				DataColumn dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "ColumnName";
				dtTargetFields.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "Caption";
				dtTargetFields.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "ColumnType";
				dtTargetFields.Columns.Add(dcn);
				// restrict to targetfields that can be important, maybe
				string[] s1 = {"IdCompany", "IdDoc", "IdDocType", "Line", "PosType"};
				foreach (DataColumn dc in mdtPos.Columns)
				{
					bool b = false;
					for (int i = 0; i < s1.Length; i++)
					{
						if (dc.ColumnName == s1[i])
						{
							b = true;
							break;
						}
					}
					if (! b)
					{
						DataRow dr = dtTargetFields.NewRow();
						dr["ColumnName"] = dc.ColumnName;
						dr["Caption"] = mclsAppSettings.AddTranslation(dc.ColumnName);
						// The full type name, such as "System.Double", is what EvaluateFormula
						// switches on.
						dr["ColumnType"] = dc.DataType.FullName;
						dtTargetFields.Rows.Add (dr);
					}
				}
				lstTargetFields.DisplayMember = "Caption";
				lstTargetFields.ValueMember = "ColumnName";
				lstTargetFields.DataSource = dtTargetFields;				
				// Starts with no target selected, so adding a mapping needs an explicit choice.
				lstTargetFields.SelectedIndex = -1;
				//
				mdtCombinations = new DataTable();
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.Int32");
				dcn.ColumnName = "SourceIndex";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "SourceColumnName";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.Int32");
				dcn.ColumnName = "TargetIndex";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "TargetColumnName";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "TargetColumnType";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "Formula";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.Int32");
				dcn.ColumnName = "FormulaType";
				mdtCombinations.Columns.Add(dcn);
				dcn = new DataColumn();
				dcn.DataType = System.Type.GetType("System.String");
				dcn.ColumnName = "Caption";
				mdtCombinations.Columns.Add(dcn);
				// Bound to the list, so any row added or removed in mdtCombinations shows up in
				// the list at once.
				lstCombinations.DataSource = mdtCombinations;
				lstCombinations.DisplayMember = "Caption";
				//
				// Load Interface
				LoadInterface();
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException (ex, enuExHandling.ShowException);
			}
		}

		/// <summary>
		/// Shows the text of the list item under the mouse in the info label, as a tooltip for long
		/// captions.
		/// </summary>
		private void DisplaySelectedItem(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				string sS = "";
				// Only the two list box types named here are handled; any other sender leaves the
				// label unchanged.
				if (sender.GetType().Name == "ListBoxControl" || sender.GetType().Name == "SDListBox") 
				{
					DevExpress.XtraEditors.ListBoxControl lc = sender as DevExpress.XtraEditors.ListBoxControl;
					Point myPoint = new Point(e.X, e.Y);
					// IndexFromPoint gives -1 when the pointer is not over an item, and the label
					// then keeps its text.
					int x = lc.IndexFromPoint(myPoint);
					if (x >= 0)
					{
						sS = lc.GetItemText(x);
						lblInfo.Text = sS;
					}
				}
			}
			catch
			{
				lblInfo.Text = "";
			}

		}

		/// <summary>
		/// Wired to MouseMove on all three lists, despite the name.
		/// </summary>
		private void lstTargetFields_MouseHover(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Tooltip
			DisplaySelectedItem (sender, e);
		}

		/// <summary>
		/// Wired to MouseLeave on all three lists, so the label clears when the pointer leaves any
		/// of them.
		/// </summary>
		private void lstTargetFields_MouseLeave(object sender, System.EventArgs e)
		{
			// Tooltip
			lblInfo.Text = "";
		}
		/// <summary>
		/// KeyPreview is on, so these keys work while any child control has focus.
		/// </summary>
		private void frmExchangeDocs2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try 
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Escape) 
				{
					CancelProcess();
					e.Handled = true;
				}
				// KeyPreview is on, so Return starts a real import even while a list has
				// focus.
				if (e.KeyCode == System.Windows.Forms.Keys.Return) 
				{
					btnCheck_Click (sender, e);
					e.Handled = true;
				}
				// Ctrl+F opens the search for whichever of the three lists has focus.
				if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
				{
					if (lstSourceFields.Focused) {ScreenHandler.SearchList(lstSourceFields, ""); e.Handled = true;}
					if (lstTargetFields.Focused) {ScreenHandler.SearchList(lstTargetFields, ""); e.Handled = true;}
					if (lstCombinations.Focused) {ScreenHandler.SearchList(lstCombinations, ""); e.Handled = true;}
				}
			}
			catch
			{}
		}

		private void frmExchangeDocs2_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp (this, "_exchange_docs.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Links the selected source field to the selected target field, keeping only one mapping
		/// per source field; a target may still receive several sources.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstSourceFields.SelectedIndex == -1 || lstTargetFields.SelectedIndex == -1) return;

				int idxS = lstSourceFields.SelectedIndex;
				int idxT = lstTargetFields.SelectedIndex;
				// both lists has to be selected
				//
				// prevent double sourcefields connect
				// search source index in combinations list and remove if so
				for (int i = 0; i < mdtCombinations.Rows.Count;i++)
				{
					if (Convert.ToInt32(mdtCombinations.Rows[i]["SourceIndex"]) == idxS)
					{
						mdtCombinations.Rows.RemoveAt(i);
						// Steps the index back after a removal so the row that moved into this
						// slot is checked as well.
						i = i-1;
					}
				}
				//


				DataRow dr = mdtCombinations.NewRow();
				dr["SourceIndex"] = idxS;
				dr["TargetIndex"] = idxT;
				// SelectedValue is the ColumnName, because ValueMember is set to it.
				dr["TargetColumnName"] = lstTargetFields.SelectedValue.ToString();
				// Caption reads like "Preis -> SalesPrice" and is what the mapping list displays.
				dr["Caption"] = lstSourceFields.SelectedItem.ToString() + " -> " + lstTargetFields.SelectedValue.ToString();

				dr["SourceColumnName"] = lstSourceFields.SelectedItem.ToString();
				// Reads the type from the target table row at the selected index, which depends on
				// the list showing the table rows in their own order.
				dr["TargetColumnType"] = (lstTargetFields.DataSource as DataTable).
					Rows[lstTargetFields.SelectedIndex]["ColumnType"].ToString();
				mdtCombinations.Rows.Add (dr);
				lstCombinations.SelectedIndex = lstCombinations.Items.Count - 1;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstCombinations.SelectedIndex == -1) return;
				// The list's selected index is used as the row index, since the list shows
				// mdtCombinations rows in order.
				mdtCombinations.Rows.RemoveAt(lstCombinations.SelectedIndex);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void lstSourceFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the other selections so a new mapping needs a fresh target choice.
				lstTargetFields.SelectedIndex = -1;
				lstCombinations.SelectedIndex = -1;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Chooses the reader by file extension; any extension not listed here does
				// nothing.
				switch (ZallaFen.Routines.FileExtension(TextfileId))
				{
				case "txt":
				case "csv":
					StartProcess (true);
					break;
				case "xls":
				case "xlsx":
					StartProcessExcel (true);
						break;
				case "mdb":
				case "accdb":
						StartProcessAccess (true);
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same choice of reader as the test button, but runs a real import that asks for
				// confirmation and closes the form on success.
				switch (ZallaFen.Routines.FileExtension(TextfileId))
				{
				case "txt":
				case "csv":
					StartProcess (false);
					break;
				case "xls":
				case "xlsx":
					StartProcessExcel (false);
						break;
				case "mdb":
				case "accdb":
						StartProcessAccess (false);
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Runs when no import is active too, and then closes the form.
				CancelProcess();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException (ex);
			}
		}

		private void btnSaveInterface_Click(object sender, System.EventArgs e)
		{
			SaveInterface();
		}

		/// <summary>
		/// Double-clicking a mapping opens the formula editor for its row.
		/// </summary>
		private void lstCombinations_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Formel bearbeiten
			// Ziel ist eine Datatable
			if (sender.GetType().Name == "SDListBox")
			{
				DevExpress.XtraEditors.ListBoxControl lc = sender as DevExpress.XtraEditors.ListBoxControl;
				Point myPoint = new Point(e.X, e.Y);
				int x = lc.IndexFromPoint(myPoint);
				if (x >= 0)
				{
					// Only items backed by a DataRowView are edited, so the change goes into the
					// mapping table's own row.
					if (lc.GetItem(x) is DataRowView)
					{
						DataRow dr = ((DataRowView) lc.GetItem(x)).Row;
						HandleFormula (dr);
					}
				}
			}
		}
	}
}
