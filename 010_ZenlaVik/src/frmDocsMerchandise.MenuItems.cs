/*
 * Configures the form's DevExpress bar menu items by setting each item's caption, font option, Id
 * and click handler, then builds the Insert, Format and Table submenus by linking child items
 * through LinksPersistInfo, where a true second argument starts a new group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AlneZo;
using ZallaFen.Controls.IO;
using SDControls;
using SDDataHandler;
using FENTEVO;
using ZallaFen.GAEB;
using SDGlobalSettings;
using TorriZa;
using SDHelpers;
using ZallaFen.IDSConnect;
using CalreZa;
using ZallaFen.Oenorm;
using static ZallaFen.Controls.IO.SDTextControl;
using SDXMLInvoice;
using TXTextControl;
using TXTextControl.DocumentServer;
using DevExpress.XtraRichEdit;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each field used here must already hold an item instance before this runs, or the first
        /// property assignment on it throws.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.mnuOptions_PriceFormula_2.Caption = "Einkaufspreis x Artikelmulti 2";
            this.mnuOptions_PriceFormula_2.Id = 102;
            this.mnuOptions_PriceFormula_2.Name = "mnuOptions_PriceFormula_2";
            this.mnuOptions_PriceFormula_2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_2_Click);
            // 
            // mnuOptions_PriceFormula_3
            // 
            this.mnuOptions_PriceFormula_3.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_3.Caption = "Listenpreis";
            this.mnuOptions_PriceFormula_3.Id = 103;
            this.mnuOptions_PriceFormula_3.Name = "mnuOptions_PriceFormula_3";
            this.mnuOptions_PriceFormula_3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_3_Click);
            // 
            // mnuOptions_PriceFormula_4
            // 
            this.mnuOptions_PriceFormula_4.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_4.Caption = "Listenpreis x Standardmulti 1";
            this.mnuOptions_PriceFormula_4.Id = 104;
            this.mnuOptions_PriceFormula_4.Name = "mnuOptions_PriceFormula_4";
            this.mnuOptions_PriceFormula_4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_4_Click);
            // 
            // mnuOptions_PriceFormula_9
            // 
            this.mnuOptions_PriceFormula_9.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_9.Caption = "Listenpreis x Standardmulti 2";
            this.mnuOptions_PriceFormula_9.Id = 105;
            this.mnuOptions_PriceFormula_9.Name = "mnuOptions_PriceFormula_9";
            this.mnuOptions_PriceFormula_9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_9_Click);
            // 
            // mnuOptions_PriceFormula_5
            // 
            this.mnuOptions_PriceFormula_5.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_5.Caption = "Listenpreis x Artikelmulti 1";
            this.mnuOptions_PriceFormula_5.Id = 106;
            this.mnuOptions_PriceFormula_5.Name = "mnuOptions_PriceFormula_5";
            this.mnuOptions_PriceFormula_5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_5_Click);
            // 
            // mnuOptions_PriceFormula_6
            // 
            this.mnuOptions_PriceFormula_6.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_6.Caption = "Listenpreis x Artikelmulti 2";
            this.mnuOptions_PriceFormula_6.Id = 107;
            this.mnuOptions_PriceFormula_6.Name = "mnuOptions_PriceFormula_6";
            this.mnuOptions_PriceFormula_6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_6_Click);
            // 
            // mnuOptions_PriceFormula_7
            // 
            this.mnuOptions_PriceFormula_7.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_7.Caption = "Verkaufspreis";
            this.mnuOptions_PriceFormula_7.Id = 108;
            this.mnuOptions_PriceFormula_7.Name = "mnuOptions_PriceFormula_7";
            this.mnuOptions_PriceFormula_7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_7_Click);
            // 
            // mnuOptions_InfoWin
            // 
            this.mnuOptions_InfoWin.Appearance.Options.UseFont = true;
            this.mnuOptions_InfoWin.Caption = "Info Fenster";
            this.mnuOptions_InfoWin.Id = 109;
            this.mnuOptions_InfoWin.Name = "mnuOptions_InfoWin";
            this.mnuOptions_InfoWin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_InfoWin_Click);
            // 
            // mnuOptions_IndividualLineNumbers
            // 
            this.mnuOptions_IndividualLineNumbers.Appearance.Options.UseFont = true;
            this.mnuOptions_IndividualLineNumbers.Caption = "manuelle Positionsnummerierung";
            this.mnuOptions_IndividualLineNumbers.Id = 110;
            this.mnuOptions_IndividualLineNumbers.Name = "mnuOptions_IndividualLineNumbers";
            this.mnuOptions_IndividualLineNumbers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_IndividualLineNumbers_Click);
            // 
            // mnuOptions_AutoPosReNumber
            // 
            this.mnuOptions_AutoPosReNumber.Appearance.Options.UseFont = true;
            this.mnuOptions_AutoPosReNumber.Caption = "automatische Aktualisierung";
            this.mnuOptions_AutoPosReNumber.Id = 138;
            this.mnuOptions_AutoPosReNumber.Name = "mnuOptions_AutoPosReNumber";
            // 
            // mnuOptions_DocTemplateDefinition
            // 
            this.mnuOptions_DocTemplateDefinition.Appearance.Options.UseFont = true;
            this.mnuOptions_DocTemplateDefinition.Caption = "Vorlagendefinition";
            this.mnuOptions_DocTemplateDefinition.Id = 146;
            this.mnuOptions_DocTemplateDefinition.Name = "mnuOptions_DocTemplateDefinition";
            this.mnuOptions_DocTemplateDefinition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DocTemplateDefinition_ItemClick);
            // 
            // mnuOptions_DocTemplateRecurrences
            // 
            this.mnuOptions_DocTemplateRecurrences.Appearance.Options.UseFont = true;
            this.mnuOptions_DocTemplateRecurrences.Caption = "Vorlagen Vorgänge";
            this.mnuOptions_DocTemplateRecurrences.Id = 148;
            this.mnuOptions_DocTemplateRecurrences.Name = "mnuOptions_DocTemplateRecurrences";
            this.mnuOptions_DocTemplateRecurrences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DocTemplateRecurrences_ItemClick);
            // 
            // mnuOptions_DocOptions
            // 
            this.mnuOptions_DocOptions.Appearance.Options.UseFont = true;
            this.mnuOptions_DocOptions.Caption = "Dokumenteinstellungen";
            this.mnuOptions_DocOptions.Id = 113;
            this.mnuOptions_DocOptions.Name = "mnuOptions_DocOptions";
            this.mnuOptions_DocOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DocOptions_ItemClick);
            // 
            // mnuOptions_DocVersions
            // 
            this.mnuOptions_DocVersions.Appearance.Options.UseFont = true;
            this.mnuOptions_DocVersions.Caption = "Dokumentversionen";
            this.mnuOptions_DocVersions.Id = 140;
            this.mnuOptions_DocVersions.Name = "mnuOptions_DocVersions";
            this.mnuOptions_DocVersions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DocVersions_ItemClick);
            // 
            // mnuOptions_DocHistory
            // 
            this.mnuOptions_DocHistory.Appearance.Options.UseFont = true;
            this.mnuOptions_DocHistory.Caption = "Dokumentverlauf";
            this.mnuOptions_DocHistory.Id = 145;
            this.mnuOptions_DocHistory.Name = "mnuOptions_DocHistory";
            this.mnuOptions_DocHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DocHistory_ItemClick);
            // 
            // mnuOptions_SaveGridLayout
            // 
            this.mnuOptions_SaveGridLayout.Appearance.Options.UseFont = true;
            this.mnuOptions_SaveGridLayout.Caption = "Grid Layout speichern";
            this.mnuOptions_SaveGridLayout.Id = 127;
            this.mnuOptions_SaveGridLayout.Name = "mnuOptions_SaveGridLayout";
            this.mnuOptions_SaveGridLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_SaveGridLayout_ItemClick);
            // 
            // mnuOptions_DeleteGridLayout
            // 
            this.mnuOptions_DeleteGridLayout.Appearance.Options.UseFont = true;
            this.mnuOptions_DeleteGridLayout.Caption = "Grid Layout löschen";
            this.mnuOptions_DeleteGridLayout.Id = 161;
            this.mnuOptions_DeleteGridLayout.Name = "mnuOptions_DeleteGridLayout";
            this.mnuOptions_DeleteGridLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_DeleteGridLayout_ItemClick);
            // 
            // mnuOptions_RestoreGridLayout
            // 
            this.mnuOptions_RestoreGridLayout.Appearance.Options.UseFont = true;
            this.mnuOptions_RestoreGridLayout.Caption = "Grid Layout laden";
            this.mnuOptions_RestoreGridLayout.Id = 129;
            this.mnuOptions_RestoreGridLayout.Name = "mnuOptions_RestoreGridLayout";
            this.mnuOptions_RestoreGridLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_RestoreGridLayout_ItemClick);
            // 
            // mnuOptions_Fieldlist
            // 
            this.mnuOptions_Fieldlist.Appearance.Options.UseFont = true;
            this.mnuOptions_Fieldlist.Caption = "Feldliste";
            this.mnuOptions_Fieldlist.Id = 128;
            this.mnuOptions_Fieldlist.Name = "mnuOptions_Fieldlist";
            this.mnuOptions_Fieldlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_Fieldlist_ItemClick);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Appearance.Options.UseFont = true;
            this.mnuInsert.Caption = "Einfügen";
            this.mnuInsert.Id = 3;
            this.mnuInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInstert_AddLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PartInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ArticleDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Groups),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PageBreak, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageRef, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Image),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_DataField, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_DetailTable),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_File),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_CopyFromDoc, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_IDSInterface, true)});
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Popup += new System.EventHandler(this.mnuInsert_Popup);
            // 
            // mnuInstert_AddLine
            // 
            this.mnuInstert_AddLine.Appearance.Options.UseFont = true;
            this.mnuInstert_AddLine.Caption = "Zeile (am Ende)";
            this.mnuInstert_AddLine.Id = 50;
            this.mnuInstert_AddLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_MainTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_Title),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_Article),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_Articles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_TitleSum),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_WorkTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_Specification),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_AlternateArticle),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddText),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_AddLine_Assembly)});
            this.mnuInstert_AddLine.Name = "mnuInstert_AddLine";
            // 
            // mnuInsert_AddLine_MainTitle
            // 
            this.mnuInsert_AddLine_MainTitle.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_MainTitle.Caption = "Hauptgruppe";
            this.mnuInsert_AddLine_MainTitle.Id = 120;
            this.mnuInsert_AddLine_MainTitle.Name = "mnuInsert_AddLine_MainTitle";
            this.mnuInsert_AddLine_MainTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_MainTitle_ItemClick);
            // 
            // mnuInsert_AddLine_Title
            // 
            this.mnuInsert_AddLine_Title.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_Title.Caption = "Gruppe";
            this.mnuInsert_AddLine_Title.Id = 52;
            this.mnuInsert_AddLine_Title.Name = "mnuInsert_AddLine_Title";
            this.mnuInsert_AddLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_Title_Click);
            // 
            // mnuInsert_AddLine_Article
            // 
            this.mnuInsert_AddLine_Article.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_Article.Caption = "Artikel";
            this.mnuInsert_AddLine_Article.Id = 53;
            this.mnuInsert_AddLine_Article.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control));
            this.mnuInsert_AddLine_Article.Name = "mnuInsert_AddLine_Article";
            this.mnuInsert_AddLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_Article_Click);
            // 
            // mnuInsert_AddLine_Articles
            // 
            this.mnuInsert_AddLine_Articles.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_Articles.Caption = "Artikel (mehrere)";
            this.mnuInsert_AddLine_Articles.Id = 54;
            this.mnuInsert_AddLine_Articles.Name = "mnuInsert_AddLine_Articles";
            this.mnuInsert_AddLine_Articles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_Articles_Click);
            // 
            // mnuInsert_AddLine_TitleSum
            // 
            this.mnuInsert_AddLine_TitleSum.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_TitleSum.Caption = "Zwischensumme";
            this.mnuInsert_AddLine_TitleSum.Id = 55;
            this.mnuInsert_AddLine_TitleSum.Name = "mnuInsert_AddLine_TitleSum";
            this.mnuInsert_AddLine_TitleSum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_TitleSum_Click);
            // 
            // mnuInsert_AddLine_WorkTime
            // 
            this.mnuInsert_AddLine_WorkTime.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_WorkTime.Caption = "Lohnposition";
            this.mnuInsert_AddLine_WorkTime.Id = 56;
            this.mnuInsert_AddLine_WorkTime.Name = "mnuInsert_AddLine_WorkTime";
            this.mnuInsert_AddLine_WorkTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_WorkTime_Click);
            // 
            // mnuInsert_AddLine_Specification
            // 
            this.mnuInsert_AddLine_Specification.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_Specification.Caption = "Leistungsposition";
            this.mnuInsert_AddLine_Specification.Id = 134;
            this.mnuInsert_AddLine_Specification.Name = "mnuInsert_AddLine_Specification";
            this.mnuInsert_AddLine_Specification.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_Specification_ItemClick);
            // 
            // mnuInsert_AddLine_AlternateArticle
            // 
            this.mnuInsert_AddLine_AlternateArticle.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_AlternateArticle.Caption = "Alternativposition";
            this.mnuInsert_AddLine_AlternateArticle.Id = 57;
            this.mnuInsert_AddLine_AlternateArticle.Name = "mnuInsert_AddLine_AlternateArticle";
            this.mnuInsert_AddLine_AlternateArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_AlternateArticle_Click);
            // 
            // mnuInsert_AddText
            // 
            this.mnuInsert_AddText.Appearance.Options.UseFont = true;
            this.mnuInsert_AddText.Caption = "Textposition";
            this.mnuInsert_AddText.Id = 118;
            this.mnuInsert_AddText.Name = "mnuInsert_AddText";
            this.mnuInsert_AddText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddText_ItemClick);
            // 
            // mnuInsert_AddLine_Assembly
            // 
            this.mnuInsert_AddLine_Assembly.Appearance.Options.UseFont = true;
            this.mnuInsert_AddLine_Assembly.Caption = "Stückliste";
            this.mnuInsert_AddLine_Assembly.Id = 58;
            this.mnuInsert_AddLine_Assembly.Name = "mnuInsert_AddLine_Assembly";
            this.mnuInsert_AddLine_Assembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_AddLine_Assembly_Click);
            // 
            // mnuInsert_InsertLine
            // 
            this.mnuInsert_InsertLine.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine.Caption = "Zeile (vor aktuellen Position)";
            this.mnuInsert_InsertLine.Id = 51;
            this.mnuInsert_InsertLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_MainTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Title),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Article),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Articles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_TitleSum),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Worktime),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Specification),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_AlternateArticle),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Text),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertLine_Assembly)});
            this.mnuInsert_InsertLine.Name = "mnuInsert_InsertLine";
            // 
            // mnuInsert_InsertLine_MainTitle
            // 
            this.mnuInsert_InsertLine_MainTitle.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_MainTitle.Caption = "Hauptgruppe";
            this.mnuInsert_InsertLine_MainTitle.Id = 121;
            this.mnuInsert_InsertLine_MainTitle.Name = "mnuInsert_InsertLine_MainTitle";
            this.mnuInsert_InsertLine_MainTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_MainTitle_ItemClick);
            // 
            // mnuInsert_InsertLine_Title
            // 
            this.mnuInsert_InsertLine_Title.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Title.Caption = "Gruppe";
            this.mnuInsert_InsertLine_Title.Id = 59;
            this.mnuInsert_InsertLine_Title.Name = "mnuInsert_InsertLine_Title";
            this.mnuInsert_InsertLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Title_Click);
            // 
            // mnuInsert_InsertLine_Article
            // 
            this.mnuInsert_InsertLine_Article.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Article.Caption = "Artikel";
            this.mnuInsert_InsertLine_Article.Id = 60;
            this.mnuInsert_InsertLine_Article.Name = "mnuInsert_InsertLine_Article";
            this.mnuInsert_InsertLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Article_Click);
            // 
            // mnuInsert_InsertLine_Articles
            // 
            this.mnuInsert_InsertLine_Articles.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Articles.Caption = "Artikel (mehrere)";
            this.mnuInsert_InsertLine_Articles.Id = 61;
            this.mnuInsert_InsertLine_Articles.Name = "mnuInsert_InsertLine_Articles";
            this.mnuInsert_InsertLine_Articles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Articles_Click);
            // 
            // mnuInsert_InsertLine_TitleSum
            // 
            this.mnuInsert_InsertLine_TitleSum.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_TitleSum.Caption = "Zwischensumme";
            this.mnuInsert_InsertLine_TitleSum.Id = 62;
            this.mnuInsert_InsertLine_TitleSum.Name = "mnuInsert_InsertLine_TitleSum";
            this.mnuInsert_InsertLine_TitleSum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_TitleSum_Click);
            // 
            // mnuInsert_InsertLine_Worktime
            // 
            this.mnuInsert_InsertLine_Worktime.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Worktime.Caption = "Lohnposition";
            this.mnuInsert_InsertLine_Worktime.Id = 63;
            this.mnuInsert_InsertLine_Worktime.Name = "mnuInsert_InsertLine_Worktime";
            this.mnuInsert_InsertLine_Worktime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Worktime_Click);
            // 
            // mnuInsert_InsertLine_Specification
            // 
            this.mnuInsert_InsertLine_Specification.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Specification.Caption = "Leistungsposition";
            this.mnuInsert_InsertLine_Specification.Id = 135;
            this.mnuInsert_InsertLine_Specification.Name = "mnuInsert_InsertLine_Specification";
            this.mnuInsert_InsertLine_Specification.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Specification_ItemClick);
            // 
            // mnuInsert_InsertLine_AlternateArticle
            // 
            this.mnuInsert_InsertLine_AlternateArticle.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_AlternateArticle.Caption = "Alternativposition";
            this.mnuInsert_InsertLine_AlternateArticle.Id = 64;
            this.mnuInsert_InsertLine_AlternateArticle.Name = "mnuInsert_InsertLine_AlternateArticle";
            this.mnuInsert_InsertLine_AlternateArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_AlternateArticle_Click);
            // 
            // mnuInsert_InsertLine_Text
            // 
            this.mnuInsert_InsertLine_Text.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Text.Caption = "Textposition";
            this.mnuInsert_InsertLine_Text.Id = 119;
            this.mnuInsert_InsertLine_Text.Name = "mnuInsert_InsertLine_Text";
            this.mnuInsert_InsertLine_Text.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Text_ItemClick);
            // 
            // mnuInsert_InsertLine_Assembly
            // 
            this.mnuInsert_InsertLine_Assembly.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertLine_Assembly.Caption = "Stückliste";
            this.mnuInsert_InsertLine_Assembly.Id = 65;
            this.mnuInsert_InsertLine_Assembly.Name = "mnuInsert_InsertLine_Assembly";
            this.mnuInsert_InsertLine_Assembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertLine_Assembly_Click);
            // 
            // mnuInsert_PartInvoice
            // 
            this.mnuInsert_PartInvoice.Appearance.Options.UseFont = true;
            this.mnuInsert_PartInvoice.Caption = "Teilrechnung anfügen";
            this.mnuInsert_PartInvoice.Id = 68;
            this.mnuInsert_PartInvoice.Name = "mnuInsert_PartInvoice";
            this.mnuInsert_PartInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PartInvoice_Click);
            // 
            // mnuInsert_ArticleDetails
            // 
            this.mnuInsert_ArticleDetails.Appearance.Options.UseFont = true;
            this.mnuInsert_ArticleDetails.Caption = "Artikel Zusammenfassung";
            this.mnuInsert_ArticleDetails.Id = 142;
            this.mnuInsert_ArticleDetails.Name = "mnuInsert_ArticleDetails";
            this.mnuInsert_ArticleDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ArticleDetails_ItemClick);
            // 
            // mnuInsert_Groups
            // 
            this.mnuInsert_Groups.Appearance.Options.UseFont = true;
            this.mnuInsert_Groups.Caption = "Gruppen Zusammenstellung";
            this.mnuInsert_Groups.Id = 152;
            this.mnuInsert_Groups.Name = "mnuInsert_Groups";
            this.mnuInsert_Groups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Groups_ItemClick);
            // 
            // mnuInsert_PageBreak
            // 
            this.mnuInsert_PageBreak.Appearance.Options.UseFont = true;
            this.mnuInsert_PageBreak.Caption = "Seitenvorschub";
            this.mnuInsert_PageBreak.Id = 69;
            this.mnuInsert_PageBreak.Name = "mnuInsert_PageBreak";
            this.mnuInsert_PageBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PageBreak_Click);
            // 
            // mnuInsert_ImageRef
            // 
            this.mnuInsert_ImageRef.Appearance.Options.UseFont = true;
            this.mnuInsert_ImageRef.Caption = "Grafik (als Verweis)";
            this.mnuInsert_ImageRef.Id = 70;
            this.mnuInsert_ImageRef.Name = "mnuInsert_ImageRef";
            this.mnuInsert_ImageRef.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageRef_Click);
            // 
            // mnuInsert_Image
            // 
            this.mnuInsert_Image.Appearance.Options.UseFont = true;
            this.mnuInsert_Image.Caption = "Grafik (eingebettet)";
            this.mnuInsert_Image.Id = 71;
            this.mnuInsert_Image.Name = "mnuInsert_Image";
            this.mnuInsert_Image.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Image_Click);
            // 
            // mnuInsert_DataField
            // 
            this.mnuInsert_DataField.Appearance.Options.UseFont = true;
            this.mnuInsert_DataField.Caption = "Datenfeld";
            this.mnuInsert_DataField.Id = 72;
            this.mnuInsert_DataField.Name = "mnuInsert_DataField";
            this.mnuInsert_DataField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DataField_Click);
            // 
            // mnuInsert_DetailTable
            // 
            this.mnuInsert_DetailTable.Appearance.Options.UseFont = true;
            this.mnuInsert_DetailTable.Caption = "Positionstabelle";
            this.mnuInsert_DetailTable.Id = 73;
            this.mnuInsert_DetailTable.Name = "mnuInsert_DetailTable";
            this.mnuInsert_DetailTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DetailTable_Click);
            // 
            // mnuInsert_File
            // 
            this.mnuInsert_File.Appearance.Options.UseFont = true;
            this.mnuInsert_File.Caption = "Externe Datei anfügen";
            this.mnuInsert_File.Id = 74;
            this.mnuInsert_File.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_File_GAEB),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_File_Oenorm),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_File_UGL),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_File_Textfile)});
            this.mnuInsert_File.Name = "mnuInsert_File";
            // 
            // mnuInsert_File_GAEB
            // 
            this.mnuInsert_File_GAEB.Appearance.Options.UseFont = true;
            this.mnuInsert_File_GAEB.Caption = "GAEB Import";
            this.mnuInsert_File_GAEB.Id = 75;
            this.mnuInsert_File_GAEB.Name = "mnuInsert_File_GAEB";
            this.mnuInsert_File_GAEB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_File_GAEB_Click);
            // 
            // mnuInsert_File_Oenorm
            // 
            this.mnuInsert_File_Oenorm.Appearance.Options.UseFont = true;
            this.mnuInsert_File_Oenorm.Caption = "Önorm A2063 Import";
            this.mnuInsert_File_Oenorm.Id = 131;
            this.mnuInsert_File_Oenorm.Name = "mnuInsert_File_Oenorm";
            this.mnuInsert_File_Oenorm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_File_Oenorm_ItemClick);
            // 
            // mnuInsert_File_UGL
            // 
            this.mnuInsert_File_UGL.Appearance.Options.UseFont = true;
            this.mnuInsert_File_UGL.Caption = "UGL Import";
            this.mnuInsert_File_UGL.Id = 155;
            this.mnuInsert_File_UGL.Name = "mnuInsert_File_UGL";
            this.mnuInsert_File_UGL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_File_UGL_ItemClick);
            // 
            // mnuInsert_File_Textfile
            // 
            this.mnuInsert_File_Textfile.Appearance.Options.UseFont = true;
            this.mnuInsert_File_Textfile.Caption = "Universalimport";
            this.mnuInsert_File_Textfile.Id = 76;
            this.mnuInsert_File_Textfile.Name = "mnuInsert_File_Textfile";
            this.mnuInsert_File_Textfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_File_Textfile_Click);
            // 
            // mnuInsert_InsertFile
            // 
            this.mnuInsert_InsertFile.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertFile.Caption = "Externe Datei einfügen";
            this.mnuInsert_InsertFile.Id = 77;
            this.mnuInsert_InsertFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertFile_GAEB),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertFile_Oenorm),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertFile_UGL),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_InsertFile_Textfile)});
            this.mnuInsert_InsertFile.Name = "mnuInsert_InsertFile";
            // 
            // mnuInsert_InsertFile_GAEB
            // 
            this.mnuInsert_InsertFile_GAEB.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertFile_GAEB.Caption = "GAEB Import";
            this.mnuInsert_InsertFile_GAEB.Id = 78;
            this.mnuInsert_InsertFile_GAEB.Name = "mnuInsert_InsertFile_GAEB";
            this.mnuInsert_InsertFile_GAEB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertFile_GAEB_Click);
            // 
            // mnuInsert_InsertFile_Oenorm
            // 
            this.mnuInsert_InsertFile_Oenorm.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertFile_Oenorm.Caption = "Önorm A2063 Import";
            this.mnuInsert_InsertFile_Oenorm.Id = 132;
            this.mnuInsert_InsertFile_Oenorm.Name = "mnuInsert_InsertFile_Oenorm";
            this.mnuInsert_InsertFile_Oenorm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertFile_Oenorm_ItemClick);
            // 
            // mnuInsert_InsertFile_UGL
            // 
            this.mnuInsert_InsertFile_UGL.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertFile_UGL.Caption = "UGL Import";
            this.mnuInsert_InsertFile_UGL.Id = 156;
            this.mnuInsert_InsertFile_UGL.Name = "mnuInsert_InsertFile_UGL";
            this.mnuInsert_InsertFile_UGL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertFile_UGL_ItemClick);
            // 
            // mnuInsert_InsertFile_Textfile
            // 
            this.mnuInsert_InsertFile_Textfile.Appearance.Options.UseFont = true;
            this.mnuInsert_InsertFile_Textfile.Caption = "Universalimport";
            this.mnuInsert_InsertFile_Textfile.Id = 79;
            this.mnuInsert_InsertFile_Textfile.Name = "mnuInsert_InsertFile_Textfile";
            this.mnuInsert_InsertFile_Textfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_InsertFile_Textfile_Click);
            // 
            // mnuInsert_CopyFromDoc
            // 
            this.mnuInsert_CopyFromDoc.Appearance.Options.UseFont = true;
            this.mnuInsert_CopyFromDoc.Caption = "Kopieren aus Beleg...";
            this.mnuInsert_CopyFromDoc.Id = 122;
            this.mnuInsert_CopyFromDoc.Name = "mnuInsert_CopyFromDoc";
            this.mnuInsert_CopyFromDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_CopyFromDoc_ItemClick);
            // 
            // mnuInsert_IDSInterface
            // 
            this.mnuInsert_IDSInterface.Appearance.Options.UseFont = true;
            this.mnuInsert_IDSInterface.Caption = "IDS Schnittstelle";
            this.mnuInsert_IDSInterface.Id = 158;
            this.mnuInsert_IDSInterface.Name = "mnuInsert_IDSInterface";
            this.mnuInsert_IDSInterface.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_IDSInterface_ItemClick);
            // 
            // mnuFormat
            // 
            this.mnuFormat.Appearance.Options.UseFont = true;
            this.mnuFormat.Caption = "Format";
            this.mnuFormat.Id = 4;
            this.mnuFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Character),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Background),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_HeadersAndFooters, true)});
            this.mnuFormat.Name = "mnuFormat";
            // 
            // mnuFormat_Character
            // 
            this.mnuFormat_Character.Appearance.Options.UseFont = true;
            this.mnuFormat_Character.Caption = "Zeichen";
            this.mnuFormat_Character.Id = 66;
            this.mnuFormat_Character.Name = "mnuFormat_Character";
            this.mnuFormat_Character.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Character_Click);
            // 
            // mnuFormat_Background
            // 
            this.mnuFormat_Background.Appearance.Options.UseFont = true;
            this.mnuFormat_Background.Caption = "Hintergrund";
            this.mnuFormat_Background.Id = 114;
            this.mnuFormat_Background.Name = "mnuFormat_Background";
            this.mnuFormat_Background.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Background_ItemClick);
            // 
            // mnuFormat_HeadersAndFooters
            // 
            this.mnuFormat_HeadersAndFooters.Appearance.Options.UseFont = true;
            this.mnuFormat_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
            this.mnuFormat_HeadersAndFooters.Id = 67;
            this.mnuFormat_HeadersAndFooters.Name = "mnuFormat_HeadersAndFooters";
            this.mnuFormat_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_HeadersAndFooters_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Appearance.Options.UseFont = true;
            this.mnuTable.Caption = "Tabelle";
            this.mnuTable.Id = 5;
            this.mnuTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Properties)});
            this.mnuTable.Name = "mnuTable";
            // 
            // mnuTable_Insert
            // 
            this.mnuTable_Insert.Appearance.Options.UseFont = true;
            this.mnuTable_Insert.Caption = "Einfügen";
            this.mnuTable_Insert.Id = 80;
            this.mnuTable_Insert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_ColToTheLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_insert_ColToTheRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowAbove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowBelow)});
            this.mnuTable_Insert.Name = "mnuTable_Insert";
            // 
            // mnuTable_Insert_Table
            // 
            this.mnuTable_Insert_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_Table.Caption = "Tabelle";
            this.mnuTable_Insert_Table.Id = 86;
            this.mnuTable_Insert_Table.Name = "mnuTable_Insert_Table";
            this.mnuTable_Insert_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
            // 
            // mnuTable_Insert_ColToTheLeft
            // 
            this.mnuTable_Insert_ColToTheLeft.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_ColToTheLeft.Caption = "Spalte links";
            this.mnuTable_Insert_ColToTheLeft.Id = 87;
            this.mnuTable_Insert_ColToTheLeft.Name = "mnuTable_Insert_ColToTheLeft";
            this.mnuTable_Insert_ColToTheLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheLeft_Click);
            // 
            // mnuTable_insert_ColToTheRight
            // 
            this.mnuTable_insert_ColToTheRight.Appearance.Options.UseFont = true;
            this.mnuTable_insert_ColToTheRight.Caption = "Spalte rechts";
            this.mnuTable_insert_ColToTheRight.Id = 88;
            this.mnuTable_insert_ColToTheRight.Name = "mnuTable_insert_ColToTheRight";
            this.mnuTable_insert_ColToTheRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_insert_ColToTheRight_Click);
            // 
            // mnuTable_Insert_RowAbove
            // 
            this.mnuTable_Insert_RowAbove.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowAbove.Caption = "Zeile oben";
            this.mnuTable_Insert_RowAbove.Id = 89;
            this.mnuTable_Insert_RowAbove.Name = "mnuTable_Insert_RowAbove";
            this.mnuTable_Insert_RowAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowAbove_Click);
            // 
            // mnuTable_Insert_RowBelow
            // 
            this.mnuTable_Insert_RowBelow.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowBelow.Caption = "Zeile unten";
            this.mnuTable_Insert_RowBelow.Id = 90;
            this.mnuTable_Insert_RowBelow.Name = "mnuTable_Insert_RowBelow";
            this.mnuTable_Insert_RowBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
            // 
            // mnuTable_Delete
            // 
            this.mnuTable_Delete.Appearance.Options.UseFont = true;
            this.mnuTable_Delete.Caption = "Löschen";
            this.mnuTable_Delete.Id = 81;
            this.mnuTable_Delete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Column),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Rows)});
            this.mnuTable_Delete.Name = "mnuTable_Delete";
            // 
            // mnuTable_Delete_Table
            // 
            this.mnuTable_Delete_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Table.Caption = "Tabelle";
            this.mnuTable_Delete_Table.Id = 91;
            this.mnuTable_Delete_Table.Name = "mnuTable_Delete_Table";
            this.mnuTable_Delete_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Table_Click);
            // 
            // mnuTable_Delete_Column
            // 
            this.mnuTable_Delete_Column.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Column.Caption = "Spalte";
            this.mnuTable_Delete_Column.Id = 92;
            this.mnuTable_Delete_Column.Name = "mnuTable_Delete_Column";
            this.mnuTable_Delete_Column.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Column_Click);
            // 
            // mnuTable_Delete_Rows
            // 
            this.mnuTable_Delete_Rows.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Rows.Caption = "Zeile";
            this.mnuTable_Delete_Rows.Id = 93;
            this.mnuTable_Delete_Rows.Name = "mnuTable_Delete_Rows";
            this.mnuTable_Delete_Rows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Rows_Click);
            // 
            // mnuTable_Split
            // 
            this.mnuTable_Split.Appearance.Options.UseFont = true;
            this.mnuTable_Split.Caption = "Trennen";
            this.mnuTable_Split.Id = 83;
            this.mnuTable_Split.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Above),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Below)});
            this.mnuTable_Split.Name = "mnuTable_Split";
            // 
            // mnuTable_Split_Above
            // 
            this.mnuTable_Split_Above.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Above.Caption = "Oberhalb";
            this.mnuTable_Split_Above.Id = 94;
            this.mnuTable_Split_Above.Name = "mnuTable_Split_Above";
        }

    }
}
