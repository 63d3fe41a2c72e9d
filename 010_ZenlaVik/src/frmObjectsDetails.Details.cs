/*
 * Partial code of the object details form: a tree of object headers and their report entries
 * decides which of two detail frames is shown, read, edited or deleted. Each tree node carries a
 * ParamString in its Tag with NodeType, Line and, for report entries, DateOfReport, and every
 * handler here parses that text again. DetailsDisplay loads the record into the shared
 * mclsObject.Details or its History, sets mfraDetails and calls DisplayObjectType,
 * DetailframeMaximize and DetailsSwitchEditMode in that order. DetailsEdit and CancelEdit start
 * and end an edit through the same two records, while the remaining methods fill context menus,
 * derived fields, addresses and file attachments.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using SDRangeSeletion;
using ZallaFen.Controls.IO;
using TorriZa;
using SDImages;
using ZallaFen;
using ZallaFen.IniUtils;
using ZallaFen.AppUtils;
using ZallaFen.Html;
using ZallaFen.Pdf;
using ZallaFen.Mail;
using ZallaFen.StringUtils;
using ZallaFen.DbConnection;
using ZallaFen.Calendar;
using ZallaFen.FileUtils;
using ZallaFen.SecurityUtilities;
using ZallaFen.TableDesigner;
using ZallaFen.ConfigurationEditor;
using ZallaFen.XML;
using static ZallaFen.DataTypes;
using ZallaFen.Recurrence;
using ZallaFen.XML;
using SDXMLInvoice;
using SDXMLInvoice.Invoice;
using FENTEVO;
using SDNotifier;
using ZallaFen.GAEB;
using SDZugFerd;
using SDZugFerd.Invoice;
using System.Collections.Generic;

#pragma warning disable 0108

namespace ZenlaVik
{
	public partial class frmObjectsDetails: DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Opens the attachment focused in the external documents grid in a modal dialog; a
		/// CurrentRowExternal of -1 means no row, so nothing happens. The grid is refilled through
		/// FillGrid with the object's ParamString only when the dialog reports mbOkClicked, so a
		/// cancelled dialog leaves the grid unchanged.
		/// </summary>
		private void DisplayExternalFileDetails() 
		{
			try 
			{	
				if (CurrentRowExternal != -1) 
				{	
					// The IdAuto cell of the focused row is the key; a null cell ends in the catch
					// below, because ToString is called on it.
					string psID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString() ;
					// The record is read into the shared mclsFileAttachments, and that same
					// instance is handed to the dialog, so the dialog works on what was just read.
					mclsFileAttachments.Read(psID, ExHandler.enuExHandling.NoMessage);
					bool bReload = false;	
					{ 
						frmFileAttachments_Details frmFileAttachments_Details = new frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments);
						frmFileAttachments_Details.ShowDialog();
						// The OK flag is taken before Dispose, so the decision to reload no longer
						// depends on the dialog object.
						bReload = frmFileAttachments_Details.mbOkClicked;
						frmFileAttachments_Details.Dispose();
					}
					
					if (bReload)
					{
						FillGrid(((TableHandler) mclsObject).ParamString);
					}
				}
			}
			
			catch(Exception fe ) 
			{
				this.mclsAppSettings.ExHandler.ShowException(fe);
			}
		}
		
		/// <summary>
		/// Adds DMS entries to the top of the context menu of grdExternalDocuments, but only when
		/// the DMS module is installed: "DMS - Dateianhang" at index 0, "Datei freigeben" at index
		/// 1 and a separator at index 2, so the grid's own items move down by three. It also
		/// attaches strip_Opening to the menu's Opening event.
		/// </summary>
		private void CorrectContextMenue()
		{
			try
			{
				ContextMenuStrip ContextMenu;
				ContextMenu = grdExternalDocuments.ContextMenuStrip;
				if (mclsAppSettings.IsDMSModulInstalled)
				{
					ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.strip_Opening);
					ToolStripMenuItem mnuItem = new ToolStripMenuItem();			
					mnuItem.Name = "mnu_ShowAttachment_Details";
					mnuItem.Text = "DMS - Dateianhang";
					// The strip's font is reused so the new items look like the existing ones.
					mnuItem.Font = ContextMenu.Font;
					mnuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, ENUMIMAGELIST16.DOCUMENT );
					mnuItem.Click += new System.EventHandler(this.mnu_ShowAttachment_Details_Click);
					ContextMenu.Items.Insert(0, mnuItem);
					mnuItem = new ToolStripMenuItem();			
					mnuItem.Name = "mnu_FreeAttachment";
					mnuItem.Text = "Datei freigeben";
					mnuItem.Font = ContextMenu.Font;
					mnuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, ENUMIMAGELIST16.FREEATTACHMENT );
					mnuItem.Click += new System.EventHandler(this.mnu_FreeAttachment_Click);
					ContextMenu.Items.Insert(1, mnuItem);
					ToolStripSeparator mnu_Seperator = new ToolStripSeparator();
					mnu_Seperator.Name = "Seperator2";
					ContextMenu.Items.Insert(2, mnu_Seperator);
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// Builds a new context menu for ptxtProducer from the XML file at PathForObjectProducers.
		/// A file that fails IsZenlaVikXmlDocument is passed over without a message. When NodeList
		/// returns null, the user sees "Falscher Dokumenttyp!" and the control keeps the menu it
		/// had before.
		/// </summary>
		private void Assigne_ptxtProducer_ContextMenue()
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip strip = new ContextMenuStrip();
				strip.Name = "cmProducerDataSheet";
				ToolStripMenuItem item;
				SDXML xml = new SDXML(mclsAppSettings.IniValues.PathForObjectProducers);
				if (xml.IsZenlaVikXmlDocument)
				{
					xml.GetDocument();
					
					System.Xml.XmlNodeList lst = xml.NodeList("ProducerDataSheet");
					if (lst != null)
					{
						for (int i = 0; i < lst.Count; i++)
						{
							// Only nodes that are actually named ProducerDataSheet contribute
							// items; each of their children becomes one entry.
							if (lst[i].Name == "ProducerDataSheet")
							{
								for (int j = 0; j < lst[i].ChildNodes.Count; j++)
								{
									// The child's attributes become a ParamString; for example, an
									// ID of 7 gives the item name Item7, while the Description
									// becomes its text.
									ParamString ps = xml.GetAttributes(lst[i].ChildNodes[j]);
									item = new ToolStripMenuItem();
									item.Name = "Item" + ps.GetValue("ID").ToString();
									item.Text = ps.GetValue("Description").ToString();
									item.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
									strip.Items.Add(item);
								}
							}
						}
						// The strip is assigned even if no child was found, in which case the menu
						// is empty.
						ptxtProducer.ContextMenuStrip = strip;
					}
					else
					{
						mclsAppSettings.DisplayMessage("Falscher Dokumenttyp!");
					}
					
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// Builds the txtSecurity5 menu from the XML file at PathForObjectSecurity5 in the same way
		/// as the producer menu. The differences are that the item text is "ID - Description", for
		/// example "3 - Alarm", and that every item keeps its attribute set in Tag for
		/// ToolStripMenuItem1_Click.
		/// </summary>
		private void Assigne_ptxtSecurity5_ContextMenue()
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip strip = new ContextMenuStrip();
				strip.Name = "cmSecurity5";
				ToolStripMenuItem item;
				SDXML xml = new SDXML(mclsAppSettings.IniValues.PathForObjectSecurity5);
				if (xml.IsZenlaVikXmlDocument)
				{
					xml.GetDocument();
						
					System.Xml.XmlNodeList lst = xml.NodeList("Security5"); 
					if (lst != null)
					{
						for (int i = 0; i < lst.Count; i++)
						{
							if (lst[i].Name == "Security5")
							{
								for (int j = 0; j < lst[i].ChildNodes.Count; j++)
								{
									ParamString ps = xml.GetAttributes(lst[i].ChildNodes[j]);
									item = new ToolStripMenuItem();
									item.Name = "Item" + ps.GetValue("ID").ToString();
									// The click handler gets the full ParamString of the entry
									// through Tag, not just the text.
									item.Tag = ps;
									item.Text = ps.GetValue("ID").ToString() + " - " + ps.GetValue("Description").ToString();
									item.Click += new System.EventHandler(this.ToolStripMenuItem1_Click);
									strip.Items.Add(item);
								}
							}
						}
						// ExtendDefaultDevExpressPopup is detached from BeforeShowMenu before the
						// own strip is set, so it no longer takes part in this editor's menu.
						txtSecurity5.Properties.BeforeShowMenu -= new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
						txtSecurity5.ContextMenuStrip = strip;
					}
					else
					{
						mclsAppSettings.DisplayMessage("Falscher Dokumenttyp!");
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		
		
		/// <summary>
		/// Stretches the active frame over pnlDetails from its top-left corner, leaving panel1's
		/// height free at the bottom; it does nothing while no frame is chosen. For example, a
		/// panel 600 high with panel1 40 high gives a frame height of 600 - (0 + 40) = 560.
		/// </summary>
		private void DetailframeMaximize()
		{
			if (mfraDetails != null)
			{
				mfraDetails.Visible = true;
				mfraDetails.Left = 0;
				mfraDetails.Top = 0;
				mfraDetails.Width = pnlDetails.Width;
				// Top has already been set to 0, so the height is computed from the new position.
				mfraDetails.Height = pnlDetails.Height - (mfraDetails.Top + panel1.Height);
				mfraDetails.Refresh();
			}
		}
		
		/// <summary>
		/// Looks up the field-name text stored for the current object type under the constant
		/// OBJECTTYPE and passes it to ImportFieldNames. For the object frame, the type comes from
		/// pcmbIdObjectType. For the reports frame, it comes from the detail line of the selected
		/// node, and the error-code combos are refilled from the error group that matches that
		/// line's main group and sub group. Without any such text, the free fields are reset and
		/// hidden.
		/// </summary>
		private void DisplayObjectType()
		{
			try
			{
				string sConstantDetails = "";

				if (mfraDetails == fraObjectDetails && !string.IsNullOrEmpty(pcmbIdObjectType.Text))
				{
					if (mclsObject.Constants.Read("OBJECTTYPE", DataHandler.CInt(pcmbIdObjectType.Text)))
					{
						sConstantDetails = mclsObject.Constants.Details.ToString();
					}
				}
				else if (mfraDetails == fraReports)
				{
					// Both combos are emptied first, so a line without a matching error group does
					// not keep the previous group's codes.
					this.cmbErrorCode1.DataSource = null;
					this.cmbErrorCode2.DataSource = null;
				
					TreeListNode tvwNewNode = tvwDetails.SelectedNode;
					if (tvwNewNode != null)
					{
						ParamString Context = new ParamString(tvwNewNode.Tag.ToString());
						// Missing keys in the Tag text default to -1, which fails the test below.
						int iNodeType = Convert.ToInt32(Context.GetValue("NodeType", -1));
						int iLine = Convert.ToInt32(Context.GetValue("Line", -1));
					
						if (iNodeType == DataHandler.CInt(ENUMNODETYPE.DETAILS) && iLine != -1)
						{
							// Reading this line also changes the shared Details record, which
							// later methods then see.
							mclsObject.Details.Read(iLine.ToString());
							if (mclsObject.Constants.Read("OBJECTTYPE", DataHandler.CInt(mclsObject.Details.IdObjectType)))
							{
								sConstantDetails = mclsObject.Constants.Details.ToString();
							}
							
							if (mclsErrorGroups.Read2(mclsObject.Details.IdObjectMainGroup.ToString(), mclsObject.Details.IdObjectSubGroup.ToString()))
							{
								// Codes of kind "E" go to cmbErrorCode1 and codes of kind "D" go
								// to cmbErrorCode2.
								mclsErrorGroups.Codes.FillListControl(mclsErrorGroups.ID.ToString(), "E", cmbErrorCode1, "");
								mclsErrorGroups.Codes.FillListControl(mclsErrorGroups.ID.ToString(), "D", cmbErrorCode2, "");
							}
						}
					}
				}
				
				if (!string.IsNullOrEmpty(sConstantDetails))
				{
					ImportFieldNames(sConstantDetails);
				}
				else
				{
					// Each Label gets its name minus the three-character prefix as text, so
					// "lblField1" becomes "Field1", and it is hidden along with every SDTextBox.
					// The match is on the exact runtime type name, so derived types with other
					// names are not touched.
					foreach(System.Windows.Forms.Control vControl in pnlDataSheet.Controls)
					{
						if (vControl.GetType().Name == "Label")
						{
							vControl.Text = vControl.Name.Substring(3);
							vControl.Visible = false;
						}
						if (vControl.GetType().Name == "SDTextBox")
						{
							vControl.Visible = false;
						}
					}
					
					
					// This panel uses DevExpress LabelControl instead of Label, so the type name
					// tested differs.
					foreach(System.Windows.Forms.Control vControl in panelSecurity.Controls)
					{
						if (vControl.GetType().Name == "LabelControl")
						{
							vControl.Text = vControl.Name.Substring(3);
							vControl.Visible = false;
						}
						if (vControl.GetType().Name == "SDTextBox")
						{
							vControl.Visible = false;
						}
					}
					
					
					// Only controls whose name contains TextField or SingleField after its first
					// character are reset, because IndexOf must be greater than 0. The panel's
					// fixed fields therefore stay visible.
					foreach(System.Windows.Forms.Control vControl in pnlGeneral.Controls)
					{
						if (vControl.GetType().Name == "Label")
						{
							if (vControl.Name.IndexOf("TextField") > 0 || vControl.Name.IndexOf("SingleField") > 0)
							{
								vControl.Text = vControl.Name.Substring(3);
								vControl.Visible = false;
							}
						}
						if (vControl.GetType().Name == "SDTextBox")
						{
							if (vControl.Name.IndexOf("TextField") > 0 || vControl.Name.IndexOf("SingleField") > 0)
							{
								vControl.Visible = false;
							}
						}
					}
					// The same rule applies to the service panel.
					foreach(System.Windows.Forms.Control vControl in pnlServiceGeneral.Controls)
					{
						if (vControl.GetType().Name == "Label")
						{
							if (vControl.Name.IndexOf("TextField") > 0 || vControl.Name.IndexOf("SingleField") > 0)
							{
								vControl.Text = vControl.Name.Substring(3);
								vControl.Visible = false;
							}
						}
						if (vControl.GetType().Name == "SDTextBox")
						{
							if (vControl.Name.IndexOf("TextField") > 0 || vControl.Name.IndexOf("SingleField") > 0)
							{
								vControl.Visible = false;
							}
						}
					}
					
					
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// When ServiceTextFromErrorCodes is set, this replaces the whole report text with the
		/// display texts of both error combos joined by one space. Any text typed in the field
		/// before is lost.
		/// </summary>
		private void DisplayServiceText()
		{
			try
			{
				if (mclsAppSettings.IniValues.ServiceTextFromErrorCodes)
				{
					ptxtReport.Text = cmbErrorCode1.DisplayText + " " + cmbErrorCode2.DisplayText ;
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// Sets the guarantee end to the start-up date plus ObjectsDefaultGuaranteeDays, for
		/// example 30 calendar days later for a setting of 30. This happens only when the setting
		/// is above zero and the end field is editable, so a value of 0 or a read-only field leaves
		/// the date untouched.
		/// </summary>
		private void UpdateGuaranteeUntil()
		{
			try
			{
				if (mclsAppSettings.IniValues.ObjectsDefaultGuaranteeDays > 0 && dtGuaranteeUntil.ReadOnly == false)
				{
					DateTime DateStart = DataHandler.CDate(dtDateOfPuttingIntoOperation.EditValue);
					DateTime DateEnd = DateStart.AddDays(DataHandler.CDouble(mclsAppSettings.IniValues.ObjectsDefaultGuaranteeDays));

					dtGuaranteeUntil.EditValue = DateEnd;
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// When DescriptionFromGroups is set, the description becomes the subgroup display text, a
		/// space and the type. For example, "Pumpe" and "X1" give "Pumpe X1".
		/// </summary>
		private void DisplayObjectDescription()
		{
			try
			{
				if (mclsAppSettings.IniValues.DescriptionFromGroups)
				{
					ptxtDescription.Text = pcmbObjectSubGroup.DisplayText + " " + ptxtType.Text;
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		
		
		/// <summary>
		/// The address is read first, and frmAdress opens modally only when the read succeeds; the
		/// id is handed over through mbDefaultIdAdress.
		/// </summary>
		private void ShowAdress(string sIdAdress)
		{
			try
			{
				if (mclsObject.Adress.Read(sIdAdress))
				{
					frmAdress frmAdress = new frmAdress(mclsAppSettings);
					frmAdress.mbDefaultIdAdress = sIdAdress;
					frmAdress.ShowInTaskbar = false;
					frmAdress.ShowDialog();
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Ends an edit of either the detail record or its history, checking the detail first. If
		/// something is being edited and IsModified is set, the user chooses: Yes saves through
		/// DetailsUpdate and continues only if that succeeds, No discards the changes, and any
		/// other answer returns false and keeps the edit running. A true result means the edit is
		/// over and both records have had CancelUpdate called.
		/// </summary>
		private bool CancelEdit()
		{
			bool bRet = true;
			try
			{
				TableHandler.enuEditModes enuEditMode = TableHandler.enuEditModes.EditNone;
				if (mclsObject.Details.IsUpdateable)
				{
					enuEditMode = mclsObject.Details.EditMode;
				}
				else if (mclsObject.Details.History.IsUpdateable)
				{
					enuEditMode = mclsObject.Details.History.EditMode;
				}

				if (enuEditMode != TableHandler.enuEditModes.EditNone)
				{
					if (IsModified)
					{
						switch(mclsAppSettings.ExHandler.DlgSaveChanges())
						{
							case DialogResult.Yes:
								bRet = DetailsUpdate();
								break;
							case DialogResult.No:
								bRet = true;
								break;
							default:
								bRet = false;
								break;
						}
					}
				}

				if (bRet)
				{
					DetailsSwitchEditMode(false);
					// A record that was being added and not saved is marked IsNothing on both
					// levels, so it is not treated as an existing record afterwards.
					if (enuEditMode == TableHandler.enuEditModes.EditAdd)
					{
						mclsObject.Details.IsNothing = true;
						mclsObject.Details.History.IsNothing = true;
					}
					mclsObject.Details.CancelUpdate();
					mclsObject.Details.History.CancelUpdate();
					SetTabIndex(true);
					SetTabIndex(false);
				}


				return bRet;
			}
			catch (Exception e)
			{
				// After an exception, the value set so far is returned, which is still true unless
				// a dialog answer had already changed it.
				mclsAppSettings.ExHandler.ShowException(e);
				return bRet;
			}
		}
		
		
		/// <summary>
		/// Starts adding (bAdd) or editing according to the selected tree node. With no node, only
		/// adding proceeds, as node type 0 with an empty context. A header node either prepares a
		/// new object in the object frame or redisplays and edits the loaded one. A report node
		/// without DateOfReport starts a new history entry whatever bAdd says, and one with a date
		/// is edited. Other node types do nothing.
		/// </summary>
		private void DetailsEdit(bool bAdd)
		{
			try
			{
				int iNodeType;
				ParamString Context;
				TreeListNode utnNode = tvwDetails.SelectedNode;
				if (utnNode == null)
				{
					Context = new ParamString("");
					if (bAdd)
					{
						iNodeType = 0;
					}
					else
					{
						return;
					}
				}
				else 
				{
					Context = new ParamString(utnNode.Tag.ToString());
					iNodeType = Convert.ToInt32(Context.GetValue("NodeType", -1));
				}

				int iLine = Convert.ToInt32(Context.GetValue("Line", -1));
				string sDateOfReport = Convert.ToString(Context.GetValue("DateOfReport", ""));
				switch (iNodeType)
				{
					case (int)ENUMNODETYPE.HEADER:
						if (bAdd)
						{
							txtProducerName2.Text = "";
							txtCompanyName2.Text = "";

							mfraDetails = fraObjectDetails;
							DetailframeMaximize();
							mclsObject.Details.Add();
							mclsObject.Details.DisplayAtControl(mfraDetails);
							
							dtDateOfPuttingIntoOperation.Text = "";
							dtGuaranteeUntil.Text = "";
							
						}	
						else
						{
							// Editing starts only if DetailsDisplay could read the record, which
							// also sets the frame and view mode first.
							if (!DetailsDisplay())
								return;
							
							mclsObject.Details.Edit();
						}	
						DetailsSwitchEditMode(true);
						break;
					case (int)ENUMNODETYPE.DETAILS:
						if (string.IsNullOrEmpty(sDateOfReport))
						{
							mfraDetails = fraReports;
							DetailframeMaximize();
							mclsObject.Details.History.Add();
							// The new entry is dated today as a short date string in the current
							// culture.
							mclsObject.Details.History.DateOfReport = System.DateTime.Now.ToShortDateString();
							if (!string.IsNullOrEmpty(sIdDocService))
							{
								// When sIdDocService is set, the new entry is linked to that
								// service document.
								mclsObject.Details.History.IdDocService = sIdDocService;
							}
							mclsObject.Details.History.DisplayAtControl(mfraDetails);
						}
						else
						{
							if (!DetailsDisplay())
							{
								return;
							}
							mclsObject.Details.History.Edit();
						}	
						DetailsSwitchEditMode(true);
						break;
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// Deletes the header record or the report entry of the selected node. A header needs a
		/// Line above 0 and a report node needs a DateOfReport, and in both cases a loaded record.
		/// The delete acts on the record currently held in Details or History. Only a successful
		/// Delete(true) rebuilds the tree through FillTreeview(null).
		/// </summary>
		private void DetailsDelete()
		{
			try
			{
				TreeListNode utnNode = tvwDetails.SelectedNode;
				if (utnNode == null)
				{
					return;
				}
				
				ParamString Context = new ParamString(utnNode.Tag.ToString());
				int iNodeType = Convert.ToInt32(Context.GetValue("NodeType", -1));
				int iLine = Convert.ToInt32(Context.GetValue("Line", -1));
				string sDateOfReport = Convert.ToString(Context.GetValue("DateOfReport", ""));

				switch (iNodeType)
				{
					case (int)ENUMNODETYPE.HEADER:
						if (iLine <= 0)
						{
							return;
						}
						if (mclsObject.Details.IsNothing)
						{
							return;
						}

						if (!mclsObject.Details.Delete(true))
						{
							return;
						}
							
						FillTreeview(null);
						break;
					
					case (int)ENUMNODETYPE.DETAILS:
						if (string.IsNullOrEmpty(sDateOfReport))
						{
							return;
						}
						if (mclsObject.Details.History.IsNothing)
						{
							return;
						}
						if (!mclsObject.Details.History.Delete(true))
						{
							return;
						}

						FillTreeview(null);
						break;
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// Hides both frames, clears mfraDetails, then reads and shows the record of the selected
		/// node. It returns the result of the Read call, so it is false when there is no node, when
		/// Line is 0 or less, when there is no date, for an unknown node type, or after an
		/// exception.
		/// </summary>
		private bool DetailsDisplay()
		{
			try
			{
				bool noContext = false;
				fraObjectDetails.Visible = false;
				fraReports.Visible = false;
				mfraDetails = null;
				
				TreeListNode utnNode = tvwDetails.SelectedNode;
				if (utnNode == null)
				{
					return false;
				}
				
				ParamString Context = new ParamString(utnNode.Tag.ToString());
				int iNodeType = Convert.ToInt32(Context.GetValue("NodeType", -1));
				int iIdCompany = Convert.ToInt32(Context.GetValue("IdCompany", 0));
				int iIdDocType = Convert.ToInt32(Context.GetValue("IdDocType",0));
				int iIdOrder = Convert.ToInt32(Context.GetValue("IdDoc", 0));
				int iLine = Convert.ToInt32(Context.GetValue("Line", -1));
				switch (iNodeType)
				{
					case (int)ENUMNODETYPE.HEADER:
						mfraDetails = fraObjectDetails;
						
						// The grids are emptied before reading and are refilled through FillGrid
						// only when a record is found.
						grdRecords.DataSource = null;
						grdExternalDocuments.DataSource = null;

						// A line of 0 or less is treated as no stored object, and the frame is
						// cleared.
						if (iLine <= 0)
						{
							mclsObject.Details.IsNothing = true;
						}
						else
						{
							noContext = mclsObject.Details.Read(iLine.ToString(), ENUM_TABLE.ID_LINE );
						}
						if (mclsObject.Details.IsNothing)
						{
							ScreenHandler.ControlClear(mfraDetails);
						}
						else
						{
							
							ScreenHandler.ControlClear(dtDateOfPuttingIntoOperation);
							ScreenHandler.ControlClear(dtGuaranteeUntil);
							
							mclsObject.Details.DisplayAtControl(mfraDetails);
							pcmbObjectSubGroup.Text = mclsObject.Details.IdObjectSubGroup.ToString();
							// MonthsOfMaintenance is passed through Fill with length 12 and fill
							// character 'N'. Position i drives box i+1, so "YNNNNNYNNNNN" checks
							// boxes 01 and 07.
							string sMonths = StringUtilities.Fill(DataHandler.CString(mclsObject.Details.MonthsOfMaintenance), 12, 'N');
							pchkMaintenance01.Checked = (sMonths.Substring(0, 1) == "Y");
							pchkMaintenance02.Checked = (sMonths.Substring(1, 1) == "Y");
							pchkMaintenance03.Checked = (sMonths.Substring(2, 1) == "Y");
							pchkMaintenance04.Checked = (sMonths.Substring(3, 1) == "Y");
							pchkMaintenance05.Checked = (sMonths.Substring(4, 1) == "Y");
							pchkMaintenance06.Checked = (sMonths.Substring(5, 1) == "Y");
							pchkMaintenance07.Checked = (sMonths.Substring(6, 1) == "Y");
							pchkMaintenance08.Checked = (sMonths.Substring(7, 1) == "Y");
							pchkMaintenance09.Checked = (sMonths.Substring(8, 1) == "Y");
							pchkMaintenance10.Checked = (sMonths.Substring(9, 1) == "Y");
							pchkMaintenance11.Checked = (sMonths.Substring(10, 1) == "Y");
							pchkMaintenance12.Checked = (sMonths.Substring(11, 1) == "Y");
							
							
							// The current user id is set on the record after it is displayed.
							mclsObject.Details.UserId = mclsAppSettings.UserId;
							
							FillGrid(mclsObject.Details.ParamString);
						}
						// Restores the tab index saved under TAB_OBJECT; an empty value keeps the
						// current tab.
						string sLastTab = mclsAppSettings.ReadTblApplication("TAB_OBJECT");
						if (!string.IsNullOrEmpty(sLastTab))
						{
							xtraTabControlDatas.SelectedTabPageIndex = DataHandler.CInt(sLastTab);
						}
						AdressReadAndDisplay();
						ProducerReadAndDisplay();
						
						break;
					case (int)ENUMNODETYPE.DETAILS:
						mfraDetails = fraReports;
						// Line is taken from the node before the history is read by date.
						mclsObject.Details.Line = (object) iLine;
						string sDateOfReport = Convert.ToString(Context.GetValue("DateOfReport", ""));
						
						if (string.IsNullOrEmpty(sDateOfReport))
						{
							mclsObject.Details.History.IsNothing = true;
						}
						else
						{
							noContext = mclsObject.Details.History.Read(sDateOfReport, ENUM_TABLE.ID_DATE );
						}
						if (mclsObject.Details.History.IsNothing )
						{
							ScreenHandler.ControlClear(mfraDetails);
						}
						else
						{
							mclsObject.Details.History.DisplayAtControl(mfraDetails);
                            // The date editor is given the text and also the parsed DateTime.
                            dtDateOfReport.EditValue = mclsObject.Details.History.DateOfReport.ToString();
                            dtDateOfReport.DateTime = DataHandler.CDate(mclsObject.Details.History.DateOfReport);
                            // Begin and end times are shown in the short time pattern "t".
                            pcmbBeginsTime.Text = DataHandler.FormatValue(DataHandler.CDate(mclsObject.Details.History.Begins), "t");
							pcmbEndsTime.Text = DataHandler.FormatValue(DataHandler.CDate(mclsObject.Details.History.Ends), "t");
						}
						
						string sLastTabReport = mclsAppSettings.ReadTblApplication("TAB_REPORT");
						if (!string.IsNullOrEmpty(sLastTabReport))
						{
							xtraTabControlReportDatas.SelectedTabPageIndex = DataHandler.CInt(sLastTabReport);
						}
						
						break;
				}
				// This runs after the switch because DisplayObjectType depends on mfraDetails,
				// which was just chosen. View mode is always set here, so callers that edit switch
				// it on again afterwards.
				DisplayObjectType();
				DetailframeMaximize();
				DetailsSwitchEditMode(false);

				return noContext;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
				return false;
			}
		}
		
		
		/// <summary>
		/// Switches between view and edit. New, Delete, Edit and the tree are enabled only outside
		/// edit mode, which keeps the selection fixed during an edit. Check, the search buttons,
		/// the secondary buttons and the scanner button are enabled only inside it. pnlChanges
		/// stays read-only in both modes, and mbEditmode records the state.
		/// </summary>
		private void DetailsSwitchEditMode(bool bAllowEdit)
		{
			try
			{
				btnNew.Enabled = ! bAllowEdit;
				btnDelete.Enabled = ! bAllowEdit;
				btnEdit.Enabled = ! bAllowEdit;
				btnCheck.Enabled = bAllowEdit;
				btnSearchAdress.Enabled = bAllowEdit;
				btnSearchProducer.Enabled = bAllowEdit;
				btnSearchServiceOrder.Enabled = bAllowEdit;

				btnNew1.Enabled = bAllowEdit;
				btnEdit1.Enabled = bAllowEdit;
				btnDelete1.Enabled = bAllowEdit;
				
				btnScanner.Enabled = bAllowEdit;

				
				tvwDetails.Enabled = !bAllowEdit;
				
				// AllowCopyInDisabledMode is handed to the screen helper for the active frame.
				ScreenHandler.SetEditMode(mfraDetails, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode );
				ScreenHandler.SetEditMode(pnlChanges, false);
				
				pcmbBeginsTime.Refresh();
				pcmbEndsTime.Refresh();
				
				// Das Fenster "Empfänger" ist immer gesperrt, 
				// weil die Datensätze bearbeitet werden
				txtCompanyName2.Enabled = true;
				txtCompanyName2.Properties.ReadOnly = true;
				txtProducerName2.Enabled = true;
				txtProducerName2.Properties.ReadOnly = true;
				mbEditmode = bAllowEdit;
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Looks up ptxtIdSupplier in the shared mclsObject.Adress. It shows name 1 in ptxtSupplier
		/// and name 2 in txtCompanyName2. When the address is not found, only name 2 is cleared,
		/// and the supplier text stays as it was.
		/// </summary>
		private void AdressReadAndDisplay()
		{
			try
			{
				if (mclsObject.Adress.Read(ptxtIdSupplier.Text))
				{
					ptxtSupplier.Text = mclsObject.Adress.CompanyName1.ToString();	
					txtCompanyName2.Text = mclsObject.Adress.CompanyName2.ToString(); 
				}
				else
				{
					txtCompanyName2.Text = "";
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}
		
		/// <summary>
		/// Uses the same shared Adress object as the supplier lookup. After DetailsDisplay it
		/// therefore holds the producer, because this call runs second.
		/// </summary>
		private void ProducerReadAndDisplay()
		{
			try
			{
				if (mclsObject.Adress.Read(ptxtIdProducer.Text))
				{
					ptxtProducer.Text = mclsObject.Adress.CompanyName1.ToString();	
					txtProducerName2.Text = mclsObject.Adress.CompanyName2.ToString(); 
				}
				else
				{
					txtProducerName2.Text = "";
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		
		private void LinkExternalFiles()
		{
			try
			{
				if (!mclsObject.Details.IsNothing)
				{
					openFileDialog1.Title = "Externe Datei";
					openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
					openFileDialog1.CheckFileExists = true;
					openFileDialog1.Multiselect = true;
					openFileDialog1.FileName = "";
					if( openFileDialog1.ShowDialog() == DialogResult.OK )
					{
						ZenlaVik.Tables.FileAttachments clsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
						for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
						{
							AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttachments, 
							                           openFileDialog1.FileNames[i],
							                           mclsObject.Details.Tablename,
							                           "ID|Line",
							                           ((mclsObject.Details.FieldValGet("IdDoc")).ToString() + "|" + mclsObject.Details.Line.ToString()), "Objects");
						}
						
						FillGridExternal(mclsObject.Details.ParamString);
					}
				}
			}
			catch (Exception w)
			{
				mclsAppSettings.ExHandler.ShowException(w);
			}
		}
		
		/// <summary>
		/// Links scanned files in the same way as LinkExternalFiles. It stops when no record is
		/// loaded or when DemoLicenceHandler refuses "Dokumentenmanagement". An empty scan list
		/// leaves the grid untouched.
		/// </summary>
		private void LinkFromScanner()
		{
			try
			{
				if (mclsObject.Details.IsNothing)
				{
					return;
				}
				
				if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
				{
					return;
				}
				
				List<SDScanner.ScanFile> lstFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
				if (lstFiles.Count > 0)
				{
					ZenlaVik.Tables.FileAttachments clsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
					for (int i = 0; i < lstFiles.Count; i++)
					{
						AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttachments, 
						                             lstFiles[i],
						                             mclsObject.Details.Tablename,
						                             "ID|Line",
						                             ((mclsObject.Details.FieldValGet("IdDoc")).ToString() + "|" + mclsObject.Details.Line.ToString()), "Objects");
					}
					
					FillGridExternal(mclsObject.Details.ParamString);
				}
			}
			catch (Exception h)
			{
				mclsAppSettings.ExHandler.ShowException(h);
			}
		}
		
	}
}
