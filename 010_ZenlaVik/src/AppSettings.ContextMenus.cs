/*
 * Builds the shared context-menu extensions for the app's editors and prepares chart and grid
 * context menus before they open. BuildTextContextMenue creates a "Textbausteine" submenu from the
 * text-block table and a "KI Assistent" submenu from fixed actions and stored prompts. Each
 * submenu is built twice, once as a DevExpress DXSubMenuItem and once as a WinForms
 * ToolStripMenuItem, and both are cached in class fields. The two Extend... methods attach these
 * cached items to the DevExpress editor popup or to the TX Text Control strip being shown. Every
 * generated entry in this file sends its click to the shared ToolStripMenuItem_Click, and the
 * entry's Tag carries the data the handler needs. The shared field menuSource holds the control
 * that opened the last menu, and the opening handlers set it before any entry can act.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Printing;
using MessageBox = System.Windows.Forms.MessageBox;
using Keys = System.Windows.Forms.Keys;
using Font = System.Drawing.Font;
using UserControl = System.Windows.Forms.UserControl;
using DevExpress.Utils.Menu;
using ZallaFen;

namespace ZenlaVik
{
    public partial class AppSettings
    {
        #region Context-Menüs allgemein

        /// <summary>
        /// Text-Kontextmenü aus Textbausteinen bilden
        /// </summary>
        private void BuildTextContextMenue(object sender, string sType, object oBaseClass, bool force=false)        //  in: sType = Textbausteine/KI-Assistent, force=forcierte Neuerstellung
        {
            // Any exception while building goes to ExHandler.ShowException, and items already
            // created before the failure stay in the cached fields.
            try
			{
				DXSubMenuItem dxGrpMnu;
				ToolStripMenuItem mGrp = null;
				ToolStripMenuItem mItem = null;
				// This list is recreated for each entry further down, so every menu item's Tag
				// holds its own list and no item shares another item's parameters.
				List<object> oParameters = new List<object>();

				// Only the two captions "Textbausteine" and "KI Assistent" are handled; any other
				// sType matches no case and builds nothing.
				switch (sType)
				{
                    case "Textbausteine":
		
					    // nur beim ersten Mal erstellen!
                        if (mContextTextblocksMainItem != null  || mContextTextblocksMainItem2 != null)
						{
							// Caching rule: once either field of a pair is set, the menu is
							// rebuilt only when force is true; otherwise the method returns and
							// the existing items are reused on every later menu opening.
							if (!force)
								return;
						}

						// Each row of this table is read through its Details, Lettering and ID
						// columns; Details is parsed as a ParamString that holds the row's
						// Grouping value.
						DataTable dtTexblocks = Constants.GetDataTable(Constants.TypeTextBlock);


                        // Alle Gruppen eruieren
                        List<string> gList = new List<string>();
                        foreach (DataRow dr in dtTexblocks.Rows)
                        {
                            // Collects each distinct Grouping value once. Example: rows with
                            // groupings "B", "A", "B" give gList ["A", "B"] after the Sort below.
                            ParamString pDetails = new ParamString(dr["Details"].ToString());
                            if (gList.Contains(pDetails.GetValue("Grouping").ToString()) == false)
                            {
                                gList.Add(pDetails.GetValue("Grouping").ToString());
                            }                            
                        }
                        gList.Sort();

                        // With no rows, gList stays empty and no new main items are created, so on
                        // a first build both fields stay null and no "Textbausteine" entry is
                        // added to any menu.
                        if (gList.Count > 0)
					    {
                            mContextTextblocksMainItem = new DXSubMenuItem("Textbausteine");
                            mContextTextblocksMainItem.BeginGroup = true;

                            mContextTextblocksMainItem2 = new ToolStripMenuItem();
                            mContextTextblocksMainItem2.Name = "Textblocks";
                            mContextTextblocksMainItem2.Text = "Textbausteine";
                        }


                        // Menükammer in Gruppen füllen
                        foreach (string g in gList)
						{
                            // Each group gets a submenu captioned "Gruppe " plus the group value
                            // in both menu trees; the WinForms copy is named "grp" plus the group
                            // value.
                            dxGrpMnu = new DXSubMenuItem("Gruppe " + g);
                            mContextTextblocksMainItem.Items.Add(dxGrpMnu);

                            mGrp = new ToolStripMenuItem();
                            mGrp.Text = "Gruppe " + g;
                            mGrp.Name = "grp" + g;
                            mContextTextblocksMainItem2.DropDownItems.Add(mGrp);

                            // The whole table is scanned once for each group, and only rows whose
                            // Grouping matches g are placed here; within a group, entries keep the
                            // table's row order.
                            foreach (DataRow dr in dtTexblocks.Rows)
                            {
                                ParamString pDetails = new ParamString(dr["Details"].ToString());

                                // Prüfen, ob beim Block genau diese Gruppe angehängt ist
                                if (pDetails.GetValue("Grouping").ToString() == g)
                                {
                                    oParameters = new List<object>();

                                    // DevExpress
                                    DXMenuItem dxMnu = new DXMenuItem();
                                    dxMnu.Caption = dr["Lettering"].ToString();
                                    oParameters.Add(sender);        // sender
                                    oParameters.Add(dr);            // TextBlock
                                    // The DevExpress entry's Tag is the list [sender, row]. The
                                    // WinForms entry below gets only the bare DataRow as its Tag,
                                    // so ToolStripMenuItem_Click receives two Tag shapes for text
                                    // blocks.
                                    dxMnu.Tag = oParameters;
                                    dxMnu.Click += new System.EventHandler(ToolStripMenuItem_Click);

                                    dxGrpMnu.Items.Add(dxMnu);

                                    //DotNet
                                    mItem = new ToolStripMenuItem();
                                    mItem.Text = dr["Lettering"].ToString();
                                    // The WinForms entry is named after the row's ID column, and
                                    // its caption comes from Lettering, the same as the DevExpress
                                    // entry.
                                    mItem.Name = dr["ID"].ToString();
                                    mItem.Tag = dr;

                                    mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                    mGrp.DropDownItems.Add(mItem);
                                }
                            }
                        }

                        break;
                    case "KI Assistent":

					    // nur beim ersten Mal erstellen!
                        if (mContextOpenAIMainItem != null || mContextOpenAIMainItem2 != null)
						{
							// The cache check runs before the module check. When the AI module is
							// not installed, the fields stay null and neither popup method adds an
							// AI entry.
							if (!force)
								return;
						}


						// falls KI-API nicht installiert ist, kommt das Menü nicht zustande!
                        if (IsOpenAIModulInstalled == false)
							return;


						#region Erstellung des Hauptmenüpunktes
                        mContextOpenAIMainItem = new DXSubMenuItem("KI Assistent");
                        mContextOpenAIMainItem.BeginGroup = true;
                        // Both the DevExpress and the WinForms main item show the same image taken
                        // from ImageList16.
                        mContextOpenAIMainItem.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 133);

                        mContextOpenAIMainItem2 = new ToolStripMenuItem();
                        mContextOpenAIMainItem2.Name = "OpenAIAssistent";
                        mContextOpenAIMainItem2.Text = "KI Assistent";
                        mContextOpenAIMainItem2.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 133);
						#endregion


                        // Text verlängern
                        DXMenuItem dxMnuExtend = new DXMenuItem("Erweitern");
                        // Each fixed action is built as a DevExpress item and a WinForms item that
                        // share one Tag list, [sender, action key]. The key string ("expand",
                        // "shorten", "formal", "informal", "optimistic", "encouraging") is the
                        // only thing that tells the actions apart in the click handler.
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("expand");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        mItem = new ToolStripMenuItem();
                        mItem.Text = "Erweitern";
                        mItem.Name = "OpenAI_Expand";
                        // This is the same list object that was assigned to the DevExpress item's
                        // Tag, so both copies of the action carry identical parameters.
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);


                        // Text verkürzen
                        dxMnuExtend = new DXMenuItem("Verkürzen");
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("shorten");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        mItem = new ToolStripMenuItem();
                        mItem.Text = "Verkürzen";
                        mItem.Name = "OpenAI_Shorten";
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);


                        // Text formalisieren
                        dxMnuExtend = new DXMenuItem("professioneller");
                        // BeginGroup puts a divider before the tone actions in the DevExpress
                        // menu; the WinForms menu gets the matching divider from an explicit
                        // ToolStripSeparator.
                        dxMnuExtend.BeginGroup= true;
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("formal");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        ToolStripSeparator mSeparator = new ToolStripSeparator();
                        mContextOpenAIMainItem2.DropDownItems.Add(mSeparator);

                        mItem = new ToolStripMenuItem();
                        mItem.Text = "professioneller";
                        mItem.Name = "OpenAI_Formal";
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);


                        // Text informieller
                        dxMnuExtend = new DXMenuItem("informeller");
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("informal");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        mItem = new ToolStripMenuItem();
                        mItem.Text = "informeller";
                        mItem.Name = "OpenAI_Informal";
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);


                        // Text optimistischer
                        dxMnuExtend = new DXMenuItem("optimistischer");
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("optimistic");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        mItem = new ToolStripMenuItem();
                        mItem.Text = "optimistischer";
                        mItem.Name = "OpenAI_Optimistic";
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);


                        // Text ermutigender
                        dxMnuExtend = new DXMenuItem("ermutigender");
                        oParameters = new List<object>();
                        oParameters.Add(sender);        // sender
                        oParameters.Add("encouraging");
                        dxMnuExtend.Tag = oParameters;
                        dxMnuExtend.Click += new System.EventHandler(ToolStripMenuItem_Click);

                        mContextOpenAIMainItem.Items.Add(dxMnuExtend);

                        //DotNet
                        mItem = new ToolStripMenuItem();
                        mItem.Text = "ermutigender";
                        mItem.Name = "OpenAI_Encouraging";
                        mItem.Tag = oParameters;
                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                        mContextOpenAIMainItem2.DropDownItems.Add(mItem);



                        // eigene Prompts
                        DataTable dtOpenAIPrompts = Constants.GetDataTable(Constants.TypeOpenAIPrompt);

                        // falls eigene Prompts vorhanden
                        if (dtOpenAIPrompts.Rows.Count > 0)
                        {
                            // Hauptitem
                            DXSubMenuItem dxOwnPromptsMenu = new DXSubMenuItem("eigene Prompts");
                            // The "eigene Prompts" submenu is created only when the prompt table
                            // has rows; with an empty table the AI menu ends after the fixed
                            // actions.
                            dxOwnPromptsMenu.BeginGroup = true;
                            mContextOpenAIMainItem.Items.Add(dxOwnPromptsMenu);

                            mSeparator = new ToolStripSeparator();
                            mContextOpenAIMainItem2.DropDownItems.Add(mSeparator);

                            ToolStripMenuItem mOwnPrompts = new ToolStripMenuItem();
                            mOwnPrompts.Text = "eigene Prompts";
                            mOwnPrompts.Name = "OpenAI_OwnPrompts";
                            mContextOpenAIMainItem2.DropDownItems.Add(mOwnPrompts);


                            // Alle Gruppen eruieren
                            List<string> gPromptList = new List<string>();
                            foreach (DataRow dr in dtOpenAIPrompts.Rows)
                            {
                                // Distinct Grouping values are collected and then sorted, using
                                // the same method as for text blocks.
                                ParamString pDetails = new ParamString(dr["Details"].ToString());
                                if (gPromptList.Contains(pDetails.GetValue("Grouping").ToString()) == false)
                                {
                                    gPromptList.Add(pDetails.GetValue("Grouping").ToString());
                                }
                            }
                            gPromptList.Sort();


                            // falls nur eine Gruppe vorhanden ist, keine Gruppierung vornehmen!
                            if (gPromptList.Count < 2)
                            {
                                // With fewer than two groups, all prompts are listed flat under
                                // "eigene Prompts" without group submenus. Example: if every
                                // prompt has the same Grouping, gPromptList has one entry and this
                                // branch runs.
                                foreach (DataRow dr in dtOpenAIPrompts.Rows)
                                {
                                    oParameters = new List<object>();

                                    // DevExpress
                                    DXMenuItem dxMnu = new DXMenuItem();
                                    dxMnu.Caption = dr["Lettering"].ToString();
                                    oParameters.Add(sender);        // sender
                                    oParameters.Add(dr);            // Prompt
                                    dxMnu.Tag = oParameters;
                                    dxMnu.Click += new System.EventHandler(ToolStripMenuItem_Click);

                                    dxOwnPromptsMenu.Items.Add(dxMnu);

                                    //DotNet
                                    mItem = new ToolStripMenuItem();
                                    mItem.Text = dr["Lettering"].ToString();
                                    mItem.Name = dr["ID"].ToString();
                                    // Unlike text blocks, the WinForms prompt entry gets the full
                                    // [sender, row] list as its Tag, the same object as its
                                    // DevExpress twin.
                                    mItem.Tag = oParameters;

                                    mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                    mOwnPrompts.DropDownItems.Add(mItem);
                                }
                                // Inside a switch case, this break leaves the switch itself, so
                                // the grouped layout below is skipped once the flat list is built.
                                break;
                            }


                            // Gruppierung
                            foreach (string g in gPromptList)
                            {
                                // With two or more groups, each group gets its own submenu under
                                // "eigene Prompts", filled the same way as the text-block groups.
                                dxGrpMnu = new DXSubMenuItem("Gruppe " + g);
                                dxOwnPromptsMenu.Items.Add(dxGrpMnu);

                                mGrp = new ToolStripMenuItem();
                                mGrp.Text = "Gruppe " + g;
                                mGrp.Name = "grp" + g;
                                mOwnPrompts.DropDownItems.Add(mGrp);

                                foreach (DataRow dr in dtOpenAIPrompts.Rows)
                                {
                                    ParamString pDetails = new ParamString(dr["Details"].ToString());

                                    // Prüfen, ob beim Prompt genau diese Gruppe angehängt ist
                                    if (pDetails.GetValue("Grouping").ToString() == g)
                                    {
                                        oParameters = new List<object>();

                                        // DevExpress
                                        DXMenuItem dxMnu = new DXMenuItem();
                                        dxMnu.Caption = dr["Lettering"].ToString();
                                        oParameters.Add(sender);        // sender
                                        oParameters.Add(dr);            // Prompt
                                        dxMnu.Tag = oParameters;
                                        dxMnu.Click += new System.EventHandler(ToolStripMenuItem_Click);

                                        dxGrpMnu.Items.Add(dxMnu);

                                        //DotNet
                                        mItem = new ToolStripMenuItem();
                                        mItem.Text = dr["Lettering"].ToString();
                                        mItem.Name = dr["ID"].ToString();
                                        mItem.Tag = oParameters;

                                        mItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                        mGrp.DropDownItems.Add(mItem);
                                    }
                                }
                            }
                        }

                        break;
				}

			} catch(Exception ex) {
				// Build failures are reported here and never reach the caller.
				ExHandler.ShowException(ex);
			}
        }

		/// <summary>
		/// Runs before a DevExpress editor popup is shown. It records the source control and works
		/// out whether that control is read-only. Then it either updates the enabled state of
		/// text-block and AI entries already in the menu, or builds them and appends the cached
		/// ones.
		/// </summary>
		public void ExtendDefaultDevExpressPopup(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
		{
            try
			{
				// Readonly-Prüfung 
				bool bReadonly = false;

                // The cast needs sender to be a Control; any other sender throws, and the
                // exception is reported by the catch block below.
                menuSource= (Control)sender;        // hier merken, von wo aus diese Kontextmenü geöffnet wurde

                // Read-only state is read only for these two editor types, matched by type name;
                // every other sender is treated as editable.
                switch (sender.GetType().Name)
                {
                    case "SDTextBox":
						bReadonly = ((ZallaFen.Controls.IO.SDTextBox)sender).Properties.ReadOnly;
                        break;
                    case "SDMultiLineTextBox":
						bReadonly = ((ZallaFen.Controls.IO.SDMultiLineTextBox)sender).Properties.ReadOnly;
                        break;
				}



				// alle von uns einschlägigen Menüelemente finden
                // und falls beides fehlt, Menü erstellen

                int iCount = 0;
				// When the event has no menu, only menuSource is updated and nothing is added.
				if (e.Menu != null)
				{
					for (int i = 0; i < e.Menu.Items.Count; i++)
					{
						// Our entries are recognised by caption plus the type name DXSubMenuItem;
						// each match is counted and its Enabled value is set to the opposite of
						// bReadonly.
						if (e.Menu.Items[i].Caption == "Textbausteine" && e.Menu.Items[i].GetType().Name == "DXSubMenuItem")
						{
							iCount++;

							if (bReadonly)
								((DXSubMenuItem)e.Menu.Items[i]).Enabled = false;
							else
								((DXSubMenuItem)e.Menu.Items[i]).Enabled = true;
						}


						if (e.Menu.Items[i].Caption == "KI Assistent" && e.Menu.Items[i].GetType().Name == "DXSubMenuItem")
						{
							iCount++;

							if (bReadonly)
								((DXSubMenuItem)e.Menu.Items[i]).Enabled = false;
							else
								((DXSubMenuItem)e.Menu.Items[i]).Enabled = true;
						}

						// Once every existing entry is found, only their enabled state needs to change.
						// The early return stops them from being added a second time.
						if (iCount > 0 && iCount == (mContextTextblocksMainItem != null ? 1 : 0) + (mContextOpenAIMainItem != null ? 1 : 0))
							return;
					}


					// This point is reached when the loop found fewer matching entries than there
					// are cached items. Example: a menu with neither entry and both fields set
					// ends the loop with iCount 0, which is not more than 0, so the code continues
					// here. After these calls the cached fields are read again, and each non-null
					// one is appended.
					BuildTextContextMenue(sender, false);
                    BuildAIContextMenue(sender, false);


                    // Wiederaufbau des DX-Menüs
                    e.Menu.Items.BeginUpdate();

					// Each appended submenu is enabled exactly when the source editor is not
					// read-only.
					if (mContextTextblocksMainItem != null)
					{
						if (bReadonly)
							mContextTextblocksMainItem.Enabled = false;
						else
							mContextTextblocksMainItem.Enabled = true;

						e.Menu.Items.Add(mContextTextblocksMainItem);
					}


					if (mContextOpenAIMainItem != null)
					{
						if (bReadonly)
							mContextOpenAIMainItem.Enabled = false;
						else
							mContextOpenAIMainItem.Enabled = true;

                        e.Menu.Items.Add(mContextOpenAIMainItem);
                    }

                    // Closes the batch update opened before the additions, so the menu redraws
                    // once after both items are added.
                    e.Menu.Items.EndUpdate();
                }
            } catch(Exception ex) {
				ExHandler.ShowException(ex);
			}
        }

		#endregion


		#region TXText-Kontextmenü anpassen

		/// <summary>
		/// Extends a TX Text Control context strip with a separator and the cached WinForms
		/// submenus. It returns the same strip instance it received, because result refers to
		/// sender.
		/// </summary>
		public ContextMenuStrip ExtendDefaultTXTextControlPopup(ZallaFen.Controls.IO.SDTextControl ctlX, ContextMenuStrip sender)
        {
            ContextMenuStrip result = sender;

            try
			{
                // For a read-only editor, the strip is returned unchanged and menuSource is not
                // updated.
                if (ctlX.TextControl.EditMode == TXTextControl.EditMode.ReadOnly)
                    return sender;


                // hier merken, von wo aus diese Kontextmenü geöffnet wurde
                SetMenuSource(ctlX);
                

                // Trennlotren davor ziehen
                ToolStripSeparator mSeparator;
				// A separator is added on every call, even when neither cached submenu turns out
				// to be available afterwards.
				mSeparator = new ToolStripSeparator();
				mSeparator.Name = "Seperator";
				result.Items.Add(mSeparator);



				BuildTextContextMenue(sender, false);
                BuildAIContextMenue(sender, false);

                // Each cached submenu is appended only if it exists after the build calls above; a
                // null field, for example when there are no text blocks or the AI module is
                // missing, is skipped.
                if (mContextTextblocksMainItem2 != null)
                    result.Items.Add(mContextTextblocksMainItem2);


				if (mContextOpenAIMainItem2 != null)
                    result.Items.Add(mContextOpenAIMainItem2);


				// Schriftart ändern??
				if (ZallaFen.GlobalSettings.WinFormsDefaultFontName != "Tahoma" || ZallaFen.GlobalSettings.WinFormsDefaultFontSize != 8.25)
				{
					// The strip's font is replaced only when the configured default is something
					// other than Tahoma 8.25, so the strip matches the configured font.
					ZallaFen.ScreenHandler.AssignFontToContextMenuStrip(sender, ZallaFen.GlobalSettings.WinFormsDefaultFontName, ZallaFen.GlobalSettings.WinFormsDefaultFontSize);
				}

            }
            catch (Exception ex)
            {
                ExHandler.ShowException(ex);
            }

            // The strip is returned even when an exception occurred, holding whatever items had
            // been added by then.
            return result;
        }
		#endregion

        #region DevExpress Kontextmenü anpassen
        #region Charts

        /// <summary>
        /// Opening handler shared by chart and grid strips; it sets check marks and visibility to
        /// match the control the strip was opened on.
        /// </summary>
        private void cmTemp_Opening(object sender, CancelEventArgs e)
        {
            // When the strip has no SourceControl, the previous menuSource is kept, and the items
            // are set up for that earlier control.
            if (((ContextMenuStrip)sender).SourceControl != null)
                menuSource = ((ContextMenuStrip)sender).SourceControl;


            ContextMenuStrip contextMenuStrip1 = (ContextMenuStrip)sender;

            try
            {
                if (menuSource != null)
                {
                    // The chart branch expects the strip to contain Legend, Points, Rotation and
                    // AxisLabelFormat; a missing item throws, and the exception is reported by the
                    // catch block.
                    if (menuSource is ChartControl)
                        {
                            ChartControl chart = (ChartControl)menuSource;
                            ToolStripMenuItem mItem;


                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["Legend"];
                            mItem.Checked = chart.Legend.Visible;

                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["Points"];
                            // The Points check shows label visibility of the first series only;
                            // with no series, the check mark is left as it was.
                            if (chart.Series.Count > 0)
                            {
                                mItem.Checked = chart.Series[0].Label.Visible;
                            }

                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["Rotation"];
                            // Rotation and axis-label entries are shown only for an XYDiagram and
                            // hidden for every other diagram type.
                            if (chart.Diagram is XYDiagram)
                            {
                                mItem.Visible = true;
                                mItem.Checked = ((XYDiagram)chart.Diagram).Rotated;
                            }
                            else
                                mItem.Visible = false;

                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["AxisLabelFormat"];
                            if (chart.Diagram is XYDiagram)
                            {
                                mItem.Visible = true;

                                // On a rotated diagram the axes swap on screen, so the X entry
                                // reads AxisY. Example: rotated, with AxisY.Label.Angle 45, makes
                                // XAxisLabel checked.
                                if (((XYDiagram)chart.Diagram).Rotated)
                                {
                                    ((ToolStripMenuItem)mItem.DropDownItems["XAxisLabel"]).Checked = ((XYDiagram)chart.Diagram).AxisY.Label.Angle != 0;
                                    ((ToolStripMenuItem)mItem.DropDownItems["YAxisLabel"]).Checked = ((XYDiagram)chart.Diagram).AxisX.Label.Angle != 0;
                                }
                                else
                                {
                                    ((ToolStripMenuItem)mItem.DropDownItems["XAxisLabel"]).Checked = ((XYDiagram)chart.Diagram).AxisX.Label.Angle != 0;
                                    ((ToolStripMenuItem)mItem.DropDownItems["YAxisLabel"]).Checked = ((XYDiagram)chart.Diagram).AxisY.Label.Angle != 0;
                                }
                            }
                            else
                                mItem.Visible = false;
                        }
                        if (menuSource is GridControl)
                        {
                            GridControl cGrid = (GridControl)menuSource;
                            ToolStripMenuItem mItem;


                            // Card and layout views count as non-standard, and the four grid
                            // entries below are hidden for them.
                            bool bStandardView = true;
                            if (cGrid.MainView is DevExpress.XtraGrid.Views.Card.CardView
                                || cGrid.MainView is DevExpress.XtraGrid.Views.Layout.LayoutView)
                            {
                                bStandardView = false;
                            }


                            // Each grid entry is null-checked, so a grid strip may leave any of
                            // them out.
                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["GroupPanel"];
                            if (mItem != null)
                            {
                                mItem.Visible = bStandardView;
                            }

                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["FilterRow"];
                            if (mItem != null)
                            {
                                mItem.Visible = bStandardView;
                            }

                            mItem = (ToolStripMenuItem)contextMenuStrip1.Items["BestSize"];
                            if (mItem != null)
                            {
                                mItem.Visible = bStandardView;
                            }

                            // If the FilterValue item exists, it must be an SDToolStripTextBox, or
                            // the cast throws.
                            ZallaFen.Controls.IO.SDToolStripTextBox mInput = (ZallaFen.Controls.IO.SDToolStripTextBox)contextMenuStrip1.Items["FilterValue"];
                            if (mInput != null)
                            {
                                mInput.Visible = bStandardView;
                            }

                        }
                    }
            }
            catch (Exception ex)
            {
                ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Palette unter Character markieren
        /// </summary>
        private void tsChartColorPalette_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // sender is the palette parent item, and its drop-down holds one entry per palette
                // name.
                ToolStripMenuItem mParent = (ToolStripMenuItem)sender;

                string sPaletteName = "";
                // The current palette is read from the strip's source control, which must be a
                // ChartControl. Without a ContextMenuStrip owner or a source control, sPaletteName
                // stays "" and no entry is checked.
                if (mParent.Owner != null)
                {
                    if (mParent.Owner is ContextMenuStrip)
                    {
                        ContextMenuStrip contextMenu = (ContextMenuStrip)mParent.Owner;
                        if (contextMenu.SourceControl != null)
                        {
                            sPaletteName = ((ChartControl)contextMenu.SourceControl).PaletteName;
                        }
                    }
                }


                // A single entry with the text "dummy" marks the first opening; it is replaced by
                // one entry for each element of PaletteNames.
                if (mParent.DropDownItems.Count == 1)
                {
                    if (mParent.DropDownItems[0].Text == "dummy")
                    {
                        // 2. Menükammern erstellen
                        mParent.DropDownItems.Clear();

                        ToolStripMenuItem mGrp;
                        for (int i = 0; i < PaletteNames.Length; i++)
                        {
                            mGrp = new ToolStripMenuItem();

                            mGrp.Text = PaletteNames[i];
                            // The entry is named "item_" plus the palette name, and the Tag
                            // "ChartColorPalette" marks it as a palette choice for the shared
                            // click handler.
                            mGrp.Name = "item_" + mGrp.Text;
                            mGrp.Tag = "ChartColorPalette";

                            mGrp.Click += ToolStripMenuItem_Click;
                            // Only the entry whose text equals the chart's current palette gets a
                            // check mark.
                            mGrp.Checked = (mGrp.Text == sPaletteName);

                            mParent.DropDownItems.Add(mGrp);
                        }
                    }
                }
                else
                {
                    // On later openings the entries already exist, so only the check mark moves;
                    // every drop-down entry is cast to ToolStripMenuItem.
                    for (int i = 0; i < mParent.DropDownItems.Count; i++)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)mParent.DropDownItems[i];
                        item.Checked = (item.Text == sPaletteName);
                    }
                }
            }
            catch (Exception ex)
            {
                ExHandler.ShowException(ex);
            }
        }

        #endregion
        #endregion

    }
}
