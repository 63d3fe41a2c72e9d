/*
 * Imports the rows of mdtOutlookRecords into an address, employee or appointment table object,
 * mapping columns through the mdtCombinations rows, and writes that mapping to an XML template
 * file. StartProcessOutlook reads each row into a string array, sets the target's fields from the
 * mapped cells after formula and optional truncation, then hands the record to the matching Insert
 * method. Every Insert method follows one pattern: in test mode it opens a transaction and rolls
 * it back after Update, otherwise it counts the record as processed, and on success it advances
 * miNextId. Errors offer Abort, Retry or Ignore, and Abort is passed on as a cancellation.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using System.Xml;
using static ZallaFen.DataTypes;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public partial class frmExchangeAll2 : XtraForm
	{
		
		// §§§ Methods

		private void StartProcessOutlook(bool test)
		{
			// With test true the confirmation dialog is skipped and each Insert call rolls its
			// record back, so a test run reads and saves every row inside a transaction but
			// miRecordsProcessed stays at zero. The finally block reports the counts after a
			// normal end, an early return or an exception.
			try 
			{
				// Check conditions
				if (lstCombinations.ItemCount == 0)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CombinationsMissing);
				// With automatic IDs the start value must pass the integer check before it seeds
				// miNextId; each successful Insert call uses the current value and then adds one,
				// so a start of 100 gives the records 100, 101, 102 and so on.
				if (pchkIdAuto.Checked)
				{
					DataHandler.CheckValue(txtStartId.Text, ZallaFen.DataTypes.enuSDTypeCodes.Int, 
						1, "", ZallaFen.ExHandler.enuExHandling.Throw);
					miNextId = Convert.ToInt32(txtStartId.Text);
				}

				if (! test)
				{
					// Ask user
					if (mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
						return;
				}

				// Start
				mbIsRunning= true;
				
				// These variables stay null until the first row of their type and then hold the
				// same mclsTarget object for every later row, so each row's record is built in one
				// shared object whose EditMode is reset per row.
				Adress clsAdress = null;
				Employees clsEmployee = null;
				Appointments clsAppointment = null;
				string sIdOutlook;
				// dt ends up referring to mdtOutlookRecords itself, so the loop reads the loaded
				// Outlook records directly.
				DataTable dt = new DataTable();
				dt= mdtOutlookRecords;

				string sLine="";
				const string sSEPARATOR=";";
				
				// Both counters start at zero for this run: miRecordsRead counts every row looped
				// over, miRecordsProcessed only rows saved outside test mode.
				miRecordsRead = 0;
				miRecordsProcessed = 0;
				
				// Prepare ProgressBar
				progressBar1.Position = 0;
				progressBar1.Properties.Step=1;
				progressBar1.Properties.PercentView=true;
				// The maximum comes from miRows rather than dt.Rows.Count; each row read adds one
				// step.
				progressBar1.Properties.Maximum=miRows;
				progressBar1.Properties.Minimum=0; 

				// Loop through source
				for (int iLoop=0;iLoop<dt.Rows.Count;iLoop++)
				{
					sLine="";
					for (int iColumn=0;iColumn<dt.Columns.Count;iColumn++)
					{	
						// Every cell is joined with ";" for the info label; the values used for
						// SourceIndex are taken from the row cells directly below.
						sLine=sLine + dt.Rows[iLoop].ItemArray.GetValue(iColumn).ToString() + ";";
					}

					lblInfo.Text=sLine;
					// DoEvents lets the label and progress bar repaint and pending form events run
					// between rows, since the loop otherwise keeps the form busy until the import
					// ends.
					Application.DoEvents();
					miRecordsRead += 1;
					progressBar1.PerformStep();
					
					progressBar1.Update();
					string[] sLineArray;
					// The array has one slot more than the row has columns, and that last slot
					// holds an empty string: with 5 columns, indices 0 to 4 hold the cells and a
					// SourceIndex of 5 reads "".
					sLineArray= new string[dt.Columns.Count + 1];
					sLineArray[dt.Columns.Count]="";
					for (int iColumn=0;iColumn<dt.Columns.Count;iColumn++)
						sLineArray[iColumn]=dt.Rows[iLoop].ItemArray.GetValue(iColumn).ToString();
					
					// First field: IdOutlook
					sIdOutlook=sLineArray[0];

					// The target is chosen by the runtime type name of mclsTarget; for any other
					// type the row is still counted as read but nothing is mapped or inserted.
					if (mclsTarget.GetType().Name== "Adress")
					{
						if (clsAdress == null)
							clsAdress = mclsTarget as Adress;

						// New record
						clsAdress.EditMode=TableHandler.enuEditModes.emNone;

						// clsAdress1 is the same object as clsAdress, so the Edit or Add below
						// changes the record the mapping loop fills.
						Adress clsAdress1= clsAdress;
						// Runs once, for iFirsts 0; it reads the first combination row, so
						// mdtCombinations needs at least one row at this point.
						for (int iFirsts=0;iFirsts<1; iFirsts++)
						{
							DataRow row; row= mdtCombinations.Rows[iFirsts];
							// Import type 0 looks the record up by its Outlook id and edits it
							// when found, else adds a new one; type 1 always adds.
							switch (grpImportType.SelectedIndex) 
							{
							case 0:
								// Insert or update
								if (clsAdress1.ReadOutlookID(sIdOutlook, ZallaFen.ExHandler.enuExHandling.Ignore))
									clsAdress1.Edit();
								else
									clsAdress1.Add();
								break;
							case 1:
								clsAdress1.Add();
								break;
							}
						}
						// EditMode is still emNone only when the import type matched neither case,
						// so a record is always started before any field is set.
						if (clsAdress.EditMode== TableHandler.enuEditModes.emNone)
						{
							clsAdress.Add();
						}
						foreach(DataRow row in mdtCombinations.Rows)
						{
							int iSourceIndex;
							string sTarget;
							string sValue;
							// SourceIndex picks the cell from the row array and TargetColumnName
							// names the field it is written to; Convert.ToInt32 throws on a DBNull
							// or non-numeric SourceIndex, which ends the run in the outer catch.
							iSourceIndex = Convert.ToInt32(row["SourceIndex"]);
							sTarget = row["TargetColumnName"].ToString();
							// SourceIndex must be smaller than the number of parts, or the
							// indexer throws and the catch below ends the whole run.
							sValue = sLineArray[iSourceIndex];

							// Evaluate formula
							if (EvaluateFormula(row, sValue)!=sValue && EvaluateFormula(row, sValue)!="")
								sValue=EvaluateFormula(row, sValue);

							// Special: Forename,Surname stored in contact table!
							if (sTarget=="Surname" || sTarget=="Forename")
							{
								// Forename and Surname go to the Contacts sub-table, which
								// InsertAdress saves after the address only while its EditMode is
								// emNew.
								if (clsAdress.Contacts.EditMode!= TableHandler.enuEditModes.emEdit)
									clsAdress.Contacts.Add();
								
								// Truncation applies only when the option is checked and the
								// target field is a string; the limit is that field's own maximum
								// length, so with a limit of 30 a 40-character name is cut down to
								// 30.
								if (pchkTruncateStrings.Checked && clsAdress.Contacts.FieldDataType(sTarget)==enuSDTypeCodes.String)
								{
									sValue=StringUtilities.Truncate(sValue, clsAdress.Contacts.FieldMaxLength(sTarget));
								}

								clsAdress.Contacts.FieldValSet(sTarget, sValue);
							}
							else
							{
								if (pchkTruncateStrings.Checked && clsAdress.FieldDataType(sTarget)==enuSDTypeCodes.String)
								{
									sValue=StringUtilities.Truncate(sValue, clsAdress.FieldMaxLength(sTarget));
								}
								
								clsAdress.FieldValSet(sTarget, sValue);
							}
						}
						// IdOutlook is set after the mapping loop, so it overrides any combination
						// row that targets the same field and lets a later type 0 run find this
						// record again by its Outlook id.
						clsAdress.FieldValSet("IdOutlook", sIdOutlook);

						// Insert record
						InsertAdress(clsAdress, test);
					}
					else if (mclsTarget.GetType().Name== "Employees")
					{
						// Same steps as the address branch, without the Contacts split: every
						// mapped field is written to the employee record itself.
						if (clsEmployee == null)
							clsEmployee = mclsTarget as Employees;

						// New record
						clsEmployee.EditMode=TableHandler.enuEditModes.emNone;

						Employees clsEmployee1= clsEmployee;
						for (int iFirsts=0;iFirsts<1; iFirsts++)
						{
							DataRow row; row= mdtCombinations.Rows[iFirsts];
							switch (grpImportType.SelectedIndex) 
							{
								case 0:
						// Insert or update
									if (clsEmployee1.ReadOutlookID(sIdOutlook, ZallaFen.ExHandler.enuExHandling.Ignore))
										clsEmployee1.Edit();
									else
										clsEmployee1.Add();
									break;
								case 1:
									clsEmployee1.Add();
									break;
							}
						}
						if (clsEmployee.EditMode== TableHandler.enuEditModes.emNone)
						{
							clsEmployee.Add();
						}
						foreach(DataRow row in mdtCombinations.Rows)
						{
							int iSourceIndex;
							string sTarget;
							string sValue;
							iSourceIndex = Convert.ToInt32(row["SourceIndex"]);
							sTarget = row["TargetColumnName"].ToString();
							sValue = sLineArray[iSourceIndex];

							// Evaluate formula
							if (EvaluateFormula(row, sValue)!=sValue && EvaluateFormula(row, sValue)!="")
								sValue=EvaluateFormula(row, sValue);

							if (pchkTruncateStrings.Checked && clsEmployee.FieldDataType(sTarget)==enuSDTypeCodes.String)
							{
								sValue=StringUtilities.Truncate(sValue, clsEmployee.FieldMaxLength(sTarget));
							}
						
							clsEmployee.FieldValSet(sTarget, sValue);
						}
						clsEmployee.FieldValSet("IdOutlook", sIdOutlook);

						// Insert record
						InsertEmployee(clsEmployee, test);
					}
					else if (mclsTarget.GetType().Name== "Appointments")
					{
						// Same steps as the employee branch; under type 0 an Outlook id with no
						// stored appointment becomes a new record.
						if (clsAppointment == null)
							clsAppointment = mclsTarget as Appointments;

						// New record
						clsAppointment.EditMode=TableHandler.enuEditModes.emNone;

						Appointments clsAppointment1= clsAppointment;
						for (int iFirsts=0;iFirsts<1; iFirsts++)
						{
							DataRow row; row= mdtCombinations.Rows[iFirsts];
							switch (grpImportType.SelectedIndex) 
							{
								case 0:
						// Insert or update
									if (clsAppointment1.ReadOutlookID(sIdOutlook, ZallaFen.ExHandler.enuExHandling.Ignore))
										clsAppointment1.Edit();
									else
										clsAppointment1.Add();
									break;
								case 1:
									clsAppointment1.Add();
									break;
							}
						}
						if (clsAppointment.EditMode== TableHandler.enuEditModes.emNone)
						{
							clsAppointment.Add();
						}
						foreach(DataRow row in mdtCombinations.Rows)
						{
							int iSourceIndex;
							string sTarget;
							string sValue;
							iSourceIndex = Convert.ToInt32(row["SourceIndex"]);
							sTarget = row["TargetColumnName"].ToString();
							sValue = sLineArray[iSourceIndex];

							// Evaluate formula
							if (EvaluateFormula(row, sValue)!=sValue && EvaluateFormula(row, sValue)!="")
								sValue=EvaluateFormula(row, sValue);

							if (pchkTruncateStrings.Checked && clsAppointment.FieldDataType(sTarget)==enuSDTypeCodes.String)
							{
								sValue=StringUtilities.Truncate(sValue, clsAppointment.FieldMaxLength(sTarget));
							}
						
							clsAppointment.FieldValSet(sTarget, sValue);
						}
						clsAppointment.FieldValSet("IdOutlook", sIdOutlook);

						// Insert record
						InsertAppointment(clsAppointment, test);
					}

					progressBar1.Position = miRows;
				}

				return;
			}
			catch (Exception ex)
			{
				// Exceptions from any step, including the cancellation passed on when Abort is
				// chosen in an Insert method, are shown here and stop the loop; rows not yet read
				// are skipped.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally 
			{
				// End
				lblInfo.Text="";

				string sMsg;
				// The summary lists rows read and rows saved, for example 12 read and 0 processed
				// after a test run over 12 rows.
				sMsg = "Gelesen      : "+ miRecordsRead+ "\nVerarbeitet : "+ miRecordsProcessed;
				// mbIsRunning is still false here when the run never started, as when a check
				// threw or the dialog was not answered Yes, so that case is reported as aborted;
				// it is reset afterwards so the flag does not outlast the run.
				if (! mbIsRunning)
					sMsg= sMsg + "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
				
				mbIsRunning=false;
				
				SDMessageBox.Show(sMsg, mclsAppSettings.AppDisplayName, 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}		

		private void SaveInterface()
		{
			// Writes the current import settings and mapping into an XML file the user picks: an
			// ImportExportInterface element tagged with the target type holds Datas, SourceFields
			// and Positions. Nothing is written when the dialog is cancelled, and any error is
			// shown instead of passed on.
			try 
			{
				string sDoctype = mclsTarget.GetType().Name;
				SaveFileDialog dlgSaveFile = new SaveFileDialog();
				dlgSaveFile.Title = "XML Vorlage speichern";
				dlgSaveFile.Filter = "XML (*.xml)|*.xml";
				if (dlgSaveFile.ShowDialog() == DialogResult.OK) 
				{
					ZallaFen.XML.SDXML clsXML;
					clsXML = new ZallaFen.XML.SDXML(dlgSaveFile.FileName);
					XmlDocument xmlDoc;
					xmlDoc = clsXML.NewDocument();
					XmlNode xmlRoot = xmlDoc.DocumentElement;
					
					XmlNode xmlMasterNode;
					XmlNode xmlNode;
					XmlNode objNode;
					
					objNode = xmlDoc.CreateNode(XmlNodeType.Element, "ImportExportInterface", "");
					ParamString psNode;
					psNode = new ParamString("");
					psNode.SetValue("DocType", sDoctype);
					clsXML.SetAttributes(objNode, psNode);
					xmlRoot.AppendChild(objNode);

					xmlMasterNode = xmlDoc.CreateNode(XmlNodeType.Element, "Datas", "");
					objNode.AppendChild(xmlMasterNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Path", "");
					psNode = new ParamString("");
					psNode.SetValue("Value", TextfileId);
					psNode.SetValue("Extension", Routines.FileExtension(TextfileId));
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Class", "");
					psNode = new ParamString("");
					psNode.SetValue("Value", sDoctype);
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Delimiter", "");
					psNode = new ParamString("");
					// Only the first entry of Delimiter is stored.
					psNode.SetValue("Value", Delimiter.GetValue(0).ToString());
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "FirstLineContainsFieldnames", "");
					psNode = new ParamString("");
					psNode.SetValue("Value", FirstLineContainsFieldnames.ToString());
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "ExcelSheet", "");
					psNode = new ParamString("");
					psNode.SetValue("Value", ExcelSheet);
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "ExcelVersion", "");
					psNode = new ParamString("");
					psNode.SetValue("Value", ExcelVersion.ToString());
					clsXML.SetAttributes(xmlNode, psNode);
					xmlMasterNode.AppendChild(xmlNode);

					xmlMasterNode = xmlDoc.CreateNode(XmlNodeType.Element, "SourceFields", "");
					objNode.AppendChild(xmlMasterNode);

					// Save all available source fields
					for (int iLoop = 0; iLoop < SourceFields.Length; iLoop++)
					{
						// Empty source field names are skipped, but each kept field records its
						// position as Index, so for fields "A", "" and "C" the saved elements
						// carry Index 0 and 2.
						if (SourceFields[iLoop] != "")
						{
							// The element name is the caption after PrepareForXML, while the
							// Caption attribute keeps the text unchanged.
							xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, Routines.PrepareForXML(SourceFields[iLoop]), "");
							psNode = new ParamString("");
							psNode.SetValue("Caption", SourceFields[iLoop]);
							psNode.SetValue("Index", iLoop.ToString());
							clsXML.SetAttributes(xmlNode, psNode);
							xmlMasterNode.AppendChild(xmlNode);
						}
					}

					xmlMasterNode = xmlDoc.CreateNode(XmlNodeType.Element, "Positions", "");
					objNode.AppendChild(xmlMasterNode);

					for (int iLoop = 0; iLoop < mdtCombinations.Rows.Count; iLoop++)
					{
						// Each combination row becomes an element named after its target column,
						// carrying every column needed to rebuild the mapping; CreateNode throws
						// for a name that is not a valid XML name, which lands in the catch below.
						xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, mdtCombinations.Rows[iLoop]["TargetColumnName"].ToString(), "");
						psNode = new ParamString("");
						psNode.SetValue("Caption", mdtCombinations.Rows[iLoop]["Caption"].ToString());
						psNode.SetValue("SourceIndex", mdtCombinations.Rows[iLoop]["SourceIndex"].ToString());
						psNode.SetValue("SourceColumnName", mdtCombinations.Rows[iLoop]["SourceColumnName"].ToString());
						psNode.SetValue("TargetIndex", mdtCombinations.Rows[iLoop]["TargetIndex"].ToString());
						psNode.SetValue("TargetColumnName", mdtCombinations.Rows[iLoop]["TargetColumnName"].ToString());
						psNode.SetValue("TargetColumnType", mdtCombinations.Rows[iLoop]["TargetColumnType"].ToString());
						psNode.SetValue("Formula", mdtCombinations.Rows[iLoop]["Formula"].ToString());
						psNode.SetValue("FormulaType", mdtCombinations.Rows[iLoop]["FormulaType"].ToString());
						clsXML.SetAttributes(xmlNode, psNode);
						xmlMasterNode.AppendChild(xmlNode);
					}

					// Save document
					xmlDoc.Save(clsXML.XMLPath);
					mclsAppSettings.DisplayMessage("Datei wurde erstellt!");
				}
				
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Saves one prepared address, then its new contact and relation rows. An empty Matchcode
		/// is first built from CompanyName1 upper-cased and cut to 15 characters, so "Muster GmbH
		/// &amp; Co. KG" gives "MUSTER GMBH &amp; C". In test mode the transaction is rolled back
		/// at the end.
		/// </summary>
		private void InsertAdress(Adress clsAdress, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					// Only a test run opens a transaction here, and it is set on the address
					// object.
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsAdress.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsAdress.ID=miNextId;

				// Automatic Matchcode if empty
				if (DataHandler.CString(clsAdress.Matchcode)=="")
					clsAdress.Matchcode=StringUtilities.Truncate(DataHandler.CString(clsAdress.CompanyName1).ToUpper(), 15);

				// Update Adress
				clsAdress.Update();

				// Update Contact
				if (clsAdress.Contacts.EditMode== TableHandler.enuEditModes.emNew)
				{
					// IdAdress is taken after the address Update, so the contact gets the ID the
					// address was saved with.
					clsAdress.Contacts.IdAdress=clsAdress.ID;
					clsAdress.Contacts.Update();
				}

				// Update Relation
				if (clsAdress.Relations.EditMode==TableHandler.enuEditModes.emNew)
				{
					// The relation row is linked to the saved address the same way, through
					// SourceId.
					clsAdress.Relations.SourceId=clsAdress.ID;
					clsAdress.Relations.Update();
				}

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				// miNextId advances after every successful call, in test mode too and also when
				// automatic IDs are off.
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				// Retry calls the method again with the same object, which opens a new transaction
				// in test mode; Ignore returns without advancing miNextId or the processed count,
				// so the next record gets the same ID.
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertAdress(clsAdress, test);
			}
		}

		/// <summary>
		/// Saves one article; an empty Matchcode is built from DescriptionLine1 upper-cased and cut
		/// to 15 characters, so "Steel screw M8x40 zinc" gives "STEEL SCREW M8X". Test mode, IDs
		/// and error choices work as in InsertAdress.
		/// </summary>
		private void InsertArticle(Articles clsArticle, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;

			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsArticle.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsArticle.ID=miNextId;

				// Automatic Matchcode
				if (DataHandler.CString(clsArticle.Matchcode)=="")
					clsArticle.Matchcode=StringUtilities.Truncate(DataHandler.CString(clsArticle.DescriptionLine1).ToUpper(), 15);
				
				// Update Article
				clsArticle.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertArticle(clsArticle, test);
			}
		}

		/// <summary>
		/// Saves one employee, building a Shortcut first when it is empty. Test mode, IDs and error
		/// choices work as in InsertAdress.
		/// </summary>
		private void InsertEmployee(Employees clsEmployee, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;

			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsEmployee.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsEmployee.ID=miNextId;

				// Automatic Shortcut from Forename and Surname
				if (DataHandler.CString(clsEmployee.Shortcut)=="")
				{
					string sLine="";
					// A name counts only with more than one character: "Anna" and "Berg" give
					// "AB", "A" and "Berg" give "B", and when neither counts the current miNextId
					// is used, for example "17".
					if (clsEmployee.Forename.ToString().Length > 1)
						sLine=DataHandler.CString(clsEmployee.Forename).Substring(0,1).ToUpper();
					if (clsEmployee.Surname.ToString().Length>1)
						sLine=sLine + DataHandler.CString(clsEmployee.Surname).Substring(0,1).ToUpper();
					if (sLine!="")
						clsEmployee.Shortcut=sLine;
					else
						clsEmployee.Shortcut=miNextId.ToString();
				}
				
				// Update Employee
				clsEmployee.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertEmployee(clsEmployee, test);
			}
		}
		
		/// <summary>
		/// Saves a contact on its own without setting an ID, yet still advances miNextId like the
		/// other Insert methods.
		/// </summary>
		private void InsertContact(Adress_Contacts clsContact, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;

			try 
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsContact.Transaction = clsTransaction;
				}

				// Update Adress_Contact
				clsContact.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertContact(clsContact, test);
			}
		}

		/// <summary>
		/// Saves one object and a new details row; with automatic IDs the number goes to IdDoc.
		/// </summary>
		private void InsertObject(Objects clsObject, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsObject.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsObject.IdDoc=miNextId;

				// Update Object
				clsObject.Update();

				// Insert Objects_Details
				if (clsObject.Details.EditMode== TableHandler.enuEditModes.emNew)
				{
					clsObject.Details.IdDoc=DataHandler.CInt(clsObject.IdDoc);
					clsObject.Details.Line=clsObject.Details.LastLine + 1;
					clsObject.Details.Update();
				}
				
				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertObject(clsObject, test);
			}
		}
		/// <summary>
		/// Saves one appointment; test mode, IDs and error choices work as in InsertAdress.
		/// </summary>
		private void InsertAppointment(Appointments clsAppointment, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsAppointment.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsAppointment.ID=miNextId;

				// Update Appointment
				clsAppointment.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertAppointment(clsAppointment, test);
			}
		}
		
		/// <summary>
		/// This table gets the automatic ID through FieldValSet("ID") rather than an ID property;
		/// the rest matches InsertAppointment.
		/// </summary>
		private void InsertRebatGroup(RebatGroups clsRebatGroup, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsRebatGroup.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsRebatGroup.FieldValSet("ID", miNextId);

				// Update RebatGroup
				clsRebatGroup.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertRebatGroup(clsRebatGroup, test);
			}
		}
		
		/// <summary>
		/// Same steps as InsertRebatGroup, for an article group.
		/// </summary>
		private void InsertArticleGroup(Articles_Groups clsArticleGroup, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsArticleGroup.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsArticleGroup.FieldValSet("ID", miNextId);

				// Update Group
				clsArticleGroup.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertArticleGroup(clsArticleGroup, test);
			}
		}
		
		/// <summary>
		/// Same steps as InsertRebatGroup, for an account.
		/// </summary>
		private void InsertAccounts(Accounts clsAccounts, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsAccounts.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsAccounts.FieldValSet("ID", miNextId);

				// Update Table
				clsAccounts.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertAccounts(clsAccounts, test);
			}
		}
		
		/// <summary>
		/// Same steps as InsertRebatGroup, for an article type.
		/// </summary>
		private void InsertArticleType(Articles_Types clsArticleType, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsArticleType.Transaction = clsTransaction;
				}

				// Set ID. Automatic ID-assignment must be checked
				if (pchkIdAuto.Checked)
					clsArticleType.FieldValSet("ID", miNextId);

				// Update Table
				clsArticleType.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertArticleType(clsArticleType, test);
			}
		}
		
		/// <summary>
		/// Like InsertContact, no ID is assigned, but miNextId still advances after a successful
		/// save.
		/// </summary>
		private void InsertAssembly(Articles_Assemblies clsAssembly, bool test)
		{
			System.Data.IDbTransaction clsTransaction = null;
			try
			{
				// Setting transaction
				if (test) 
				{
					clsTransaction = mclsAppSettings.Connection.BeginTransaction();
					clsAssembly.Transaction = clsTransaction;
				}

				// Update
				clsAssembly.Update();

				// End
				if (test)
					clsTransaction.Rollback();
				else 
					miRecordsProcessed += 1;
				miNextId += 1;
				return;
			}
			catch (Exception ex)
			{
				if (test)
					clsTransaction.Rollback();

				DialogResult drResult;
				drResult = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (drResult == DialogResult.Abort)
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.CancelledByUser);
				else if (drResult == DialogResult.Retry)
					InsertAssembly(clsAssembly, test);
			}
		}
	}
}
