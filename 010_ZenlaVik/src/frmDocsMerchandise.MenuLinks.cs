/*
 * Sets up the document, edit, view and options menus: captions, item ids, Ctrl shortcuts, submenu
 * order, and the handlers each item calls when clicked or opened.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars;
using System.Drawing.Imaging;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passing true as the second LinkPersistInfo argument starts a new group, which draws a
        /// separator line above that item in its menu.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_GenerateVoucher),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy_Company),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_BookOut),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PageSetup, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview),              
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_ReloadTemplate),                
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PrintAs),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print_DefaultPrinter),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PrintAs_Materiallist),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PrintLabels),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_ExportMain),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_XmlInvoice),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_ZugferdInvoice),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_MailAsPdf),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
            this.mnuDoc.Name = "mnuDoc";
            this.mnuDoc.Popup += new System.EventHandler(this.mnuDoc_Popup);
            // 
            // mnuDoc_Search
            // 
            this.mnuDoc_Search.Appearance.Options.UseFont = true;
            this.mnuDoc_Search.Caption = "Suchen";
            this.mnuDoc_Search.Id = 7;
            this.mnuDoc_Search.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Search.Name = "mnuDoc_Search";
            this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
            // 
            // mnuDoc_New
            // 
            this.mnuDoc_New.Appearance.Options.UseFont = true;
            this.mnuDoc_New.Caption = "Neu";
            this.mnuDoc_New.Id = 8;
            this.mnuDoc_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
            this.mnuDoc_New.Name = "mnuDoc_New";
            this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
            // 
            // mnuDoc_Edit
            // 
            this.mnuDoc_Edit.Appearance.Options.UseFont = true;
            this.mnuDoc_Edit.Caption = "Bearbeiten";
            this.mnuDoc_Edit.Id = 9;
            this.mnuDoc_Edit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Edit.Name = "mnuDoc_Edit";
            this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
            // 
            // mnuDoc_Convert
            // 
            this.mnuDoc_Convert.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert.Caption = "Übernehmen";
            this.mnuDoc_Convert.Id = 10;
            this.mnuDoc_Convert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc1),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc2),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc3),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc4),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc5),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc6),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc7),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc8),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc9),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc10),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc11)});
            this.mnuDoc_Convert.Name = "mnuDoc_Convert";
            this.mnuDoc_Convert.Popup += new System.EventHandler(this.mnuDoc_Convert_Popup);
            // 
            // mnuDoc_Convert_TargetDoc1
            // 
            this.mnuDoc_Convert_TargetDoc1.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc1.Caption = "TargetDoc1";
            this.mnuDoc_Convert_TargetDoc1.Id = 12;
            this.mnuDoc_Convert_TargetDoc1.Name = "mnuDoc_Convert_TargetDoc1";
            this.mnuDoc_Convert_TargetDoc1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc1_Click);
            // 
            // mnuDoc_Convert_TargetDoc2
            // 
            this.mnuDoc_Convert_TargetDoc2.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc2.Caption = "TargetDoc2";
            this.mnuDoc_Convert_TargetDoc2.Id = 13;
            this.mnuDoc_Convert_TargetDoc2.Name = "mnuDoc_Convert_TargetDoc2";
            this.mnuDoc_Convert_TargetDoc2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc2_Click);
            // 
            // mnuDoc_Convert_TargetDoc3
            // 
            this.mnuDoc_Convert_TargetDoc3.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc3.Caption = "TargetDoc3";
            this.mnuDoc_Convert_TargetDoc3.Id = 14;
            this.mnuDoc_Convert_TargetDoc3.Name = "mnuDoc_Convert_TargetDoc3";
            this.mnuDoc_Convert_TargetDoc3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc3_Click);
            // 
            // mnuDoc_Convert_TargetDoc4
            // 
            this.mnuDoc_Convert_TargetDoc4.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc4.Caption = "TargetDoc4";
            this.mnuDoc_Convert_TargetDoc4.Id = 15;
            this.mnuDoc_Convert_TargetDoc4.Name = "mnuDoc_Convert_TargetDoc4";
            this.mnuDoc_Convert_TargetDoc4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc4_Click);
            // 
            // mnuDoc_Convert_TargetDoc5
            // 
            this.mnuDoc_Convert_TargetDoc5.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc5.Caption = "TargetDoc5";
            this.mnuDoc_Convert_TargetDoc5.Id = 16;
            this.mnuDoc_Convert_TargetDoc5.Name = "mnuDoc_Convert_TargetDoc5";
            this.mnuDoc_Convert_TargetDoc5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc5_Click);
            // 
            // mnuDoc_Convert_TargetDoc6
            // 
            this.mnuDoc_Convert_TargetDoc6.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc6.Caption = "TargetDoc6";
            this.mnuDoc_Convert_TargetDoc6.Id = 17;
            this.mnuDoc_Convert_TargetDoc6.Name = "mnuDoc_Convert_TargetDoc6";
            this.mnuDoc_Convert_TargetDoc6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc6_Click);
            // 
            // mnuDoc_Convert_TargetDoc7
            // 
            this.mnuDoc_Convert_TargetDoc7.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc7.Caption = "TargetDoc7";
            this.mnuDoc_Convert_TargetDoc7.Id = 137;
            this.mnuDoc_Convert_TargetDoc7.Name = "mnuDoc_Convert_TargetDoc7";
            this.mnuDoc_Convert_TargetDoc7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc7_ItemClick);
            // 
            // mnuDoc_Convert_TargetDoc8
            // 
            this.mnuDoc_Convert_TargetDoc8.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc8.Caption = "TargetDoc8";
            this.mnuDoc_Convert_TargetDoc8.Id = 144;
            this.mnuDoc_Convert_TargetDoc8.Name = "mnuDoc_Convert_TargetDoc8";
            this.mnuDoc_Convert_TargetDoc8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc8_ItemClick);
            // 
            // mnuDoc_Convert_TargetDoc9
            // 
            this.mnuDoc_Convert_TargetDoc9.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc9.Caption = "TargetDoc9";
            this.mnuDoc_Convert_TargetDoc9.Id = 147;
            this.mnuDoc_Convert_TargetDoc9.Name = "mnuDoc_Convert_TargetDoc9";
            this.mnuDoc_Convert_TargetDoc9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc9_ItemClick);
            // 
            // mnuDoc_Convert_TargetDoc10
            // 
            this.mnuDoc_Convert_TargetDoc10.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc10.Caption = "TargetDoc10";
            this.mnuDoc_Convert_TargetDoc10.Id = 159;
            this.mnuDoc_Convert_TargetDoc10.Name = "mnuDoc_Convert_TargetDoc10";
            this.mnuDoc_Convert_TargetDoc10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc10_ItemClick);
            // 
            // mnuDoc_Convert_TargetDoc11
            // 
            this.mnuDoc_Convert_TargetDoc11.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_TargetDoc11.Caption = "TargetDoc11";
            this.mnuDoc_Convert_TargetDoc11.Id = 160;
            this.mnuDoc_Convert_TargetDoc11.Name = "mnuDoc_Convert_TargetDoc11";
            this.mnuDoc_Convert_TargetDoc11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_TargetDoc11_ItemClick);

            // 
            // mnuDoc_GenerateVoucher
            // 
            this.mnuDoc_GenerateVoucher.Appearance.Options.UseFont = true;
            this.mnuDoc_GenerateVoucher.Caption = "Buchung erstellen";
            this.mnuDoc_GenerateVoucher.Id = 117;
            this.mnuDoc_GenerateVoucher.Name = "mnuDoc_GenerateVoucher";
            this.mnuDoc_GenerateVoucher.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_GenerateVoucher_ItemClick);
            // 
            // mnuDoc_Copy
            // 
            this.mnuDoc_Copy.Appearance.Options.UseFont = true;
            this.mnuDoc_Copy.Caption = "Kopieren";
            this.mnuDoc_Copy.Id = 11;
            this.mnuDoc_Copy.Name = "mnuDoc_Copy";
            this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
            // 
            // mnuDoc_Copy_Company
            // 
            this.mnuDoc_Copy_Company.Appearance.Options.UseFont = true;
            this.mnuDoc_Copy_Company.Caption = "Kopieren (Mandant)";
            this.mnuDoc_Copy_Company.Id = 165;
            this.mnuDoc_Copy_Company.Name = "mnuDoc_Copy_Company";
            this.mnuDoc_Copy_Company.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Company_ItemClick);
            // 
            // mnuDoc_Delete
            // 
            this.mnuDoc_Delete.Appearance.Options.UseFont = true;
            this.mnuDoc_Delete.Caption = "Löschen";
            this.mnuDoc_Delete.Id = 18;
            this.mnuDoc_Delete.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Delete.Name = "mnuDoc_Delete";
            this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
            // 
            // mnuDoc_BookOut
            // 
            this.mnuDoc_BookOut.Appearance.Options.UseFont = true;
            this.mnuDoc_BookOut.Caption = "Als erledigt kennzeichnen";
            this.mnuDoc_BookOut.Id = 19;
            this.mnuDoc_BookOut.Name = "mnuDoc_BookOut";
            this.mnuDoc_BookOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_BookOut_Click);
            // 
            // mnuDoc_PageSetup
            // 
            this.mnuDoc_PageSetup.Appearance.Options.UseFont = true;
            this.mnuDoc_PageSetup.Caption = "Seite einrichten";
            this.mnuDoc_PageSetup.Id = 20;
            this.mnuDoc_PageSetup.Name = "mnuDoc_PageSetup";
            this.mnuDoc_PageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PageSetup_Click);
            // 
            // mnuDoc_Preview
            // 
            this.mnuDoc_Preview.Appearance.Options.UseFont = true;
            this.mnuDoc_Preview.Caption = "Seitenvorschau";
            this.mnuDoc_Preview.Id = 21;
            this.mnuDoc_Preview.Name = "mnuDoc_Preview";
            this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
            // 
            // mnuDoc_ReloadTemplate
            // 
            this.mnuDoc_ReloadTemplate.Appearance.Options.UseFont = true;
            this.mnuDoc_ReloadTemplate.Caption = "Vorlage neu laden";
            this.mnuDoc_ReloadTemplate.Id = 123;
            this.mnuDoc_ReloadTemplate.Name = "mnuDoc_ReloadTemplate";
            this.mnuDoc_ReloadTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ReloadTemplate_ItemClick);
            // 
            // mnuDoc_Print
            // 
            this.mnuDoc_Print.Appearance.Options.UseFont = true;
            this.mnuDoc_Print.Caption = "Drucken";
            this.mnuDoc_Print.Id = 22;
            this.mnuDoc_Print.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Print.Name = "mnuDoc_Print";
            this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_PrintAs
            // 
            this.mnuDoc_PrintAs.Appearance.Options.UseFont = true;
            this.mnuDoc_PrintAs.Caption = "Drucken als ...";
            this.mnuDoc_PrintAs.Id = 23;
            this.mnuDoc_PrintAs.Name = "mnuDoc_PrintAs";
            this.mnuDoc_PrintAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PrintAs_Click);
            this.mnuDoc_Print_DefaultPrinter.Appearance.Options.UseFont = true;
            this.mnuDoc_Print_DefaultPrinter.Caption = "Drucken (Standarddrucker)";
            this.mnuDoc_Print_DefaultPrinter.Id = 141;
            this.mnuDoc_Print_DefaultPrinter.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Print_DefaultPrinter.Name = "mnuDoc_Print_DefaultPrinter";
            this.mnuDoc_Print_DefaultPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_DefaultPrinter_ItemClick);
            // 
            // mnuDoc_PrintAs_Materiallist
            // 
            this.mnuDoc_PrintAs_Materiallist.Appearance.Options.UseFont = true;
            this.mnuDoc_PrintAs_Materiallist.Caption = "Drucken Materialliste";
            this.mnuDoc_PrintAs_Materiallist.Id = 163;
            this.mnuDoc_PrintAs_Materiallist.Name = "mnuDoc_PrintAs_Materiallist";
            this.mnuDoc_PrintAs_Materiallist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PrintAs_Materiallist_ItemClick);
            // 
            // mnuDoc_PrintLabels
            // 
            this.mnuDoc_PrintLabels.Appearance.Options.UseFont = true;
            this.mnuDoc_PrintLabels.Caption = "Etikettendruck";
            this.mnuDoc_PrintLabels.Id = 153;
            this.mnuDoc_PrintLabels.Name = "mnuDoc_PrintLabels";
            this.mnuDoc_PrintLabels.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PrintLabels_ItemClick);
            // 
            // mnuDoc_Save
            // 
            this.mnuDoc_Save.Appearance.Options.UseFont = true;
            this.mnuDoc_Save.Caption = "Speichern";
            this.mnuDoc_Save.Id = 24;
            this.mnuDoc_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Save.Name = "mnuDoc_Save";
            this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);

            // 
            // mnuDoc_ExportMain
            // 
            this.mnuDoc_ExportMain.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportMain.Caption = "Exportieren";
            this.mnuDoc_ExportMain.Id = 149;
            this.mnuDoc_ExportMain.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.mnuDoc_Export),
            new LinkPersistInfo(this.mnuDoc_ExportXML),
            new LinkPersistInfo(this.mnuDoc_ExportPos),
            new LinkPersistInfo(this.mnuDoc_ExportMateriallist),
            new LinkPersistInfo(this.mnuDoc_ExportEDI, true),
            new LinkPersistInfo(this.mnuDoc_ExportUGL)});
            this.mnuDoc_ExportMain.Name = "mnuDoc_ExportMain";
            // 
            // mnuDoc_Export
            // 
            this.mnuDoc_Export.Appearance.Options.UseFont = true;
            this.mnuDoc_Export.Caption = "Dokument";
            this.mnuDoc_Export.Id = 25;
            this.mnuDoc_Export.Name = "mnuDoc_Export";
            this.mnuDoc_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Export_Click);
            // 
            // mnuDoc_ExportXML
            // 
            this.mnuDoc_ExportXML.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportXML.Caption = "Dokument (XML)";
            this.mnuDoc_ExportXML.Id = 151;
            this.mnuDoc_ExportXML.Name = "mnuDoc_ExportXML";
            this.mnuDoc_ExportXML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ExportXML_ItemClick);
            // 
            // mnuDoc_ExportPos
            // 
            this.mnuDoc_ExportPos.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportPos.Caption = "Positionen";
            this.mnuDoc_ExportPos.Id = 150;
            this.mnuDoc_ExportPos.Name = "mnuDoc_ExportPos";
            this.mnuDoc_ExportPos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ExportPos_ItemClick);
            // 
            // mnuDoc_ExportMateriallist
            // 
            this.mnuDoc_ExportMateriallist.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportMateriallist.Caption = "Materialliste";
            this.mnuDoc_ExportMateriallist.Id = 162;
            this.mnuDoc_ExportMateriallist.Name = "mnuDoc_ExportMateriallist";
            this.mnuDoc_ExportMateriallist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ExportMateriallist_ItemClick);
            // 
            // mnuDoc_ExportEDI
            // 
            this.mnuDoc_ExportEDI.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportEDI.Caption = "EDI Export";
            this.mnuDoc_ExportEDI.Id = 154;
            this.mnuDoc_ExportEDI.Name = "mnuDoc_ExportEDI";
            this.mnuDoc_ExportEDI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ExportEDI_ItemClick);
            // 
            // mnuDoc_ExportUGL
            // 
            this.mnuDoc_ExportUGL.Appearance.Options.UseFont = true;
            this.mnuDoc_ExportUGL.Caption = "UGL Export";
            this.mnuDoc_ExportUGL.Id = 157;
            this.mnuDoc_ExportUGL.Name = "mnuDoc_ExportUGL";
            this.mnuDoc_ExportUGL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ExportUGL_ItemClick);
            // 
            // mnuDoc_XmlInvoice
            // 
            this.mnuDoc_XmlInvoice.Appearance.Options.UseFont = true;
            this.mnuDoc_XmlInvoice.Caption = "eRechnung (XML)";
            this.mnuDoc_XmlInvoice.Id = 136;
            this.mnuDoc_XmlInvoice.Name = "mnuDoc_XmlInvoice";
            this.mnuDoc_XmlInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_XmlInvoice_ItemClick);
            // 
            // mnuDoc_MailAsPdf
            // 
            this.mnuDoc_MailAsPdf.Appearance.Options.UseFont = true;
            this.mnuDoc_MailAsPdf.Caption = "Als PDF mailen";
            this.mnuDoc_MailAsPdf.Id = 26;
            this.mnuDoc_MailAsPdf.Name = "mnuDoc_MailAsPdf";
            this.mnuDoc_MailAsPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_MailAsPdf_Click);
            // 
            // mnuDoc_Close
            // 
            this.mnuDoc_Close.Appearance.Options.UseFont = true;
            this.mnuDoc_Close.Caption = "Schliessen";
            this.mnuDoc_Close.Id = 27;
            this.mnuDoc_Close.Name = "mnuDoc_Close";
            this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Appearance.Options.UseFont = true;
            this.mnuEdit.Caption = "Bearbeiten";
            this.mnuEdit.Id = 2;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DocDatas),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_PosDatas),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_OrderDetails),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_ArticleDispo),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_ChangeStockroom),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DocsWizard, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AssociatedDatas),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_ArticleSums),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Object, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Appointment),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Activity),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Cut, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Copy),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Paste),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_FieldProperties, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DataFieldDelete),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteLine),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteMultipleLine),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteAllLine),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Headers, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Footers)});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
            // 
            // mnuEdit_DocDatas
            // 
            this.mnuEdit_DocDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_DocDatas.Caption = "Kopfdaten";
            this.mnuEdit_DocDatas.Id = 38;
            this.mnuEdit_DocDatas.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control));
            this.mnuEdit_DocDatas.Name = "mnuEdit_DocDatas";
            this.mnuEdit_DocDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DocDatas_Click);
            // 
            // mnuEdit_PosDatas
            // 
            this.mnuEdit_PosDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_PosDatas.Caption = "Position";
            this.mnuEdit_PosDatas.Id = 39;
            this.mnuEdit_PosDatas.Name = "mnuEdit_PosDatas";
            this.mnuEdit_PosDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_PosDatas_Click);
            // 
            // mnuEdit_OrderDetails
            // 
            this.mnuEdit_OrderDetails.Appearance.Options.UseFont = true;
            this.mnuEdit_OrderDetails.Caption = "Kalkulation";
            this.mnuEdit_OrderDetails.Id = 40;
            this.mnuEdit_OrderDetails.Name = "mnuEdit_OrderDetails";
            this.mnuEdit_OrderDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_OrderDetails_Click);
            // 
            // mnuEdit_ArticleDispo
            // 
            this.mnuEdit_ArticleDispo.Appearance.Options.UseFont = true;
            this.mnuEdit_ArticleDispo.Caption = "Artikel Dispo";
            this.mnuEdit_ArticleDispo.Id = 143;
            this.mnuEdit_ArticleDispo.Name = "mnuEdit_ArticleDispo";
            this.mnuEdit_ArticleDispo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_ArticleDispo_ItemClick);
            // 
            // mnuEdit_ChangeStockroom
            // 
            this.mnuEdit_ChangeStockroom.Appearance.Options.UseFont = true;
            this.mnuEdit_ChangeStockroom.Caption = "Lager ändern";
            this.mnuEdit_ChangeStockroom.Id = 166;
            this.mnuEdit_ChangeStockroom.Name = "mnuEdit_ChangeStockroom";
            this.mnuEdit_ChangeStockroom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_ChangeStockroom_ItemClick);
            // 
            // mnuEdit_DocsWizard
            // 
            this.mnuEdit_DocsWizard.Appearance.Options.UseFont = true;
            this.mnuEdit_DocsWizard.Caption = "Planungsassistent";
            this.mnuEdit_DocsWizard.Id = 124;
            this.mnuEdit_DocsWizard.Name = "mnuEdit_DocsWizard";
            this.mnuEdit_DocsWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DocsWizard_ItemClick);
            // 
            // mnuEdit_AssociatedDatas
            // 
            this.mnuEdit_AssociatedDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_AssociatedDatas.Caption = "Verknüpfte Daten";
            this.mnuEdit_AssociatedDatas.Id = 125;
            this.mnuEdit_AssociatedDatas.Name = "mnuEdit_AssociatedDatas";
            this.mnuEdit_AssociatedDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AssociatedDatas_ItemClick);
            this.mnuEdit_ArticleSums.Caption = "Artikelsummen";
            this.mnuEdit_ArticleSums.Id = 167;
            this.mnuEdit_ArticleSums.Name = "mnuEdit_ArticleSums";
            this.mnuEdit_ArticleSums.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_ArticleSums_ItemClick);
            // 
            // mnuEdit_Object
            // 
            this.mnuEdit_Object.Appearance.Options.UseFont = true;
            this.mnuEdit_Object.Caption = "Anlage";
            this.mnuEdit_Object.Id = 115;
            this.mnuEdit_Object.Name = "mnuEdit_Object";
            this.mnuEdit_Object.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Object_ItemClick);
            // 
            // mnuEdit_Appointment
            // 
            this.mnuEdit_Appointment.Appearance.Options.UseFont = true;
            this.mnuEdit_Appointment.Caption = "Termin";
            this.mnuEdit_Appointment.Id = 41;
            this.mnuEdit_Appointment.Name = "mnuEdit_Appointment";
            this.mnuEdit_Appointment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Appointment_Click);
            // 
            // mnuEdit_Activity
            // 
            this.mnuEdit_Activity.Appearance.Options.UseFont = true;
            this.mnuEdit_Activity.Caption = "Aktivität";
            this.mnuEdit_Activity.Id = 130;
            this.mnuEdit_Activity.Name = "mnuEdit_Activity";
            this.mnuEdit_Activity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Activity_ItemClick);
            // 
            // mnuEdit_Cut
            // 
            this.mnuEdit_Cut.Appearance.Options.UseFont = true;
            this.mnuEdit_Cut.Caption = "Ausschneiden";
            this.mnuEdit_Cut.Id = 42;
            this.mnuEdit_Cut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Cut.Name = "mnuEdit_Cut";
            this.mnuEdit_Cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Cut_Click);
            // 
            // mnuEdit_Copy
            // 
            this.mnuEdit_Copy.Appearance.Options.UseFont = true;
            this.mnuEdit_Copy.Caption = "Kopieren";
            this.mnuEdit_Copy.Id = 43;
            this.mnuEdit_Copy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Copy.Name = "mnuEdit_Copy";
            this.mnuEdit_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Copy_Click);
            // 
            // mnuEdit_Paste
            // 
            this.mnuEdit_Paste.Appearance.Options.UseFont = true;
            this.mnuEdit_Paste.Caption = "Einfügen";
            this.mnuEdit_Paste.Id = 44;
            this.mnuEdit_Paste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Paste.Name = "mnuEdit_Paste";
            this.mnuEdit_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Paste_Click);
            // 
            // mnuEdit_FieldProperties
            // 
            this.mnuEdit_FieldProperties.Appearance.Options.UseFont = true;
            this.mnuEdit_FieldProperties.Caption = "Datenfeldeigenschaften";
            this.mnuEdit_FieldProperties.Id = 45;
            this.mnuEdit_FieldProperties.Name = "mnuEdit_FieldProperties";
            this.mnuEdit_FieldProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_FieldProperties_Click);
            // 
            // mnuEdit_DataFieldDelete
            // 
            this.mnuEdit_DataFieldDelete.Appearance.Options.UseFont = true;
            this.mnuEdit_DataFieldDelete.Caption = "Datenfeld entfernen";
            this.mnuEdit_DataFieldDelete.Id = 46;
            this.mnuEdit_DataFieldDelete.Name = "mnuEdit_DataFieldDelete";
            this.mnuEdit_DataFieldDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DataFieldDelete_Click);
            // 
            // mnuEdit_DeleteLine
            // 
            this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
            this.mnuEdit_DeleteLine.Caption = "Position entfernen";
            this.mnuEdit_DeleteLine.Id = 47;
            this.mnuEdit_DeleteLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control));
            this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
            this.mnuEdit_DeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteLine_Click);
            this.mnuEdit_DeleteMultipleLine.Appearance.Options.UseFont = true;
            this.mnuEdit_DeleteMultipleLine.Caption = "mehrere Positionen löschen";
            this.mnuEdit_DeleteMultipleLine.Id = 164;
            this.mnuEdit_DeleteMultipleLine.Name = "mnuEdit_DeleteMultipleLine";
            this.mnuEdit_DeleteMultipleLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteMultipleLine_ItemClick);
            this.mnuEdit_DeleteAllLine.Appearance.Options.UseFont = true;
            this.mnuEdit_DeleteAllLine.Caption = "alle Positionen löschen";
            this.mnuEdit_DeleteAllLine.Id = 133;
            this.mnuEdit_DeleteAllLine.Name = "mnuEdit_DeleteAllLine";
            this.mnuEdit_DeleteAllLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteAllLine_ItemClick);
            // 
            // mnuEdit_Headers
            // 
            this.mnuEdit_Headers.Appearance.Options.UseFont = true;
            this.mnuEdit_Headers.Caption = "Kopfzeile";
            this.mnuEdit_Headers.Id = 48;
            this.mnuEdit_Headers.Name = "mnuEdit_Headers";
            this.mnuEdit_Headers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Headers_Click);
            // 
            // mnuEdit_Footers
            // 
            this.mnuEdit_Footers.Appearance.Options.UseFont = true;
            this.mnuEdit_Footers.Caption = "Fusszeile";
            this.mnuEdit_Footers.Id = 49;
            this.mnuEdit_Footers.Name = "mnuEdit_Footers";
            this.mnuEdit_Footers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Footers_Click);
            // 
            // mnuView
            // 
            this.mnuView.Appearance.Options.UseFont = true;
            this.mnuView.Caption = "Ansicht";
            this.mnuView.Id = 1;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Normal),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_PageLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Actualize),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_HeadersAndFooters, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_GoTo)});
            this.mnuView.Name = "mnuView";
            this.mnuView.Popup += new System.EventHandler(this.mnuView_Popup);
            // 
            // mnuView_Normal
            // 
            this.mnuView_Normal.Appearance.Options.UseFont = true;
            this.mnuView_Normal.Caption = "Tabellenform";
            this.mnuView_Normal.Id = 28;
            this.mnuView_Normal.Name = "mnuView_Normal";
            this.mnuView_Normal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Normal_Click);
            // 
            // mnuView_PageLayout
            // 
            this.mnuView_PageLayout.Appearance.Options.UseFont = true;
            this.mnuView_PageLayout.Caption = "Direkteditor";
            this.mnuView_PageLayout.Checked = true;
            this.mnuView_PageLayout.Id = 29;
            this.mnuView_PageLayout.Name = "mnuView_PageLayout";
            this.mnuView_PageLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_PageLayout_Click);
            // 
            // mnuView_Actualize
            // 
            this.mnuView_Actualize.Appearance.Options.UseFont = true;
            this.mnuView_Actualize.Caption = "Ansicht aktualisieren";
            this.mnuView_Actualize.Id = 116;
            this.mnuView_Actualize.Name = "mnuView_Actualize";
            this.mnuView_Actualize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Actualize_ItemClick);
            // 
            // mnuView_HeadersAndFooters
            // 
            this.mnuView_HeadersAndFooters.Appearance.Options.UseFont = true;
            this.mnuView_HeadersAndFooters.Caption = "Kopf - und Fusszeilen";
            this.mnuView_HeadersAndFooters.Id = 30;
            this.mnuView_HeadersAndFooters.Name = "mnuView_HeadersAndFooters";
            this.mnuView_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_HeadersAndFooters_Click);
            // 
            // mnuView_Zoom
            // 
            this.mnuView_Zoom.Appearance.Options.UseFont = true;
            this.mnuView_Zoom.Caption = "Zoom";
            this.mnuView_Zoom.Id = 31;
            this.mnuView_Zoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_25),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_50),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_75),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_100),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_150),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_200)});
            this.mnuView_Zoom.Name = "mnuView_Zoom";
            this.mnuView_Zoom.Popup += new System.EventHandler(this.mnuView_Zoom_Popup);
            // 
            // mnuView_Zoom_25
            // 
            this.mnuView_Zoom_25.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_25.Caption = "25%";
            this.mnuView_Zoom_25.Id = 32;
            this.mnuView_Zoom_25.Name = "mnuView_Zoom_25";
            this.mnuView_Zoom_25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_25_Click);
            // 
            // mnuView_Zoom_50
            // 
            this.mnuView_Zoom_50.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_50.Caption = "50%";
            this.mnuView_Zoom_50.Id = 33;
            this.mnuView_Zoom_50.Name = "mnuView_Zoom_50";
            this.mnuView_Zoom_50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_50_Click);
            // 
            // mnuView_Zoom_75
            // 
            this.mnuView_Zoom_75.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_75.Caption = "75%";
            this.mnuView_Zoom_75.Id = 34;
            this.mnuView_Zoom_75.Name = "mnuView_Zoom_75";
            this.mnuView_Zoom_75.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_75_Click);
            // 
            // mnuView_Zoom_100
            //
            this.mnuView_Zoom_100.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_100.Caption = "100%";
            this.mnuView_Zoom_100.Id = 35;
            this.mnuView_Zoom_100.Name = "mnuView_Zoom_100";
            this.mnuView_Zoom_100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_100_Click);
            // 
            // mnuView_Zoom_150
            // 
            this.mnuView_Zoom_150.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_150.Caption = "150%";
            this.mnuView_Zoom_150.Id = 36;
            this.mnuView_Zoom_150.Name = "mnuView_Zoom_150";
            this.mnuView_Zoom_150.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_150_Click);
            // 
            // mnuView_Zoom_200
            // 
            this.mnuView_Zoom_200.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_200.Caption = "200%";
            this.mnuView_Zoom_200.Id = 37;
            this.mnuView_Zoom_200.Name = "mnuView_Zoom_200";
            this.mnuView_Zoom_200.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_200_Click);
            //
            // mnuView_GoTo
            // 
            this.mnuView_GoTo.Caption = "Gehe Zu";
            this.mnuView_GoTo.Id = 168;
            this.mnuView_GoTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_GoTo_FirstPage),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_GoTo_LastPage)});
            this.mnuView_GoTo.Name = "mnuView_GoTo";
            // 
            // mnuView_GoTo_FirstPage
            // 
            this.mnuView_GoTo_FirstPage.Caption = "erste Seite";
            this.mnuView_GoTo_FirstPage.Id = 169;
            this.mnuView_GoTo_FirstPage.Name = "mnuView_GoTo_FirstPage";
            this.mnuView_GoTo_FirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_GoTo_FirstPage_ItemClick);
            // 
            // mnuView_GoTo_LastPage
            // 
            this.mnuView_GoTo_LastPage.Caption = "letzte Seite";
            this.mnuView_GoTo_LastPage.Id = 170;
            this.mnuView_GoTo_LastPage.Name = "mnuView_GoTo_LastPage";
            this.mnuView_GoTo_LastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_GoTo_LastPage_ItemClick);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Appearance.Options.UseFont = true;
            this.mnuOptions.Caption = "Einstellungen";
            this.mnuOptions.Id = 6;
            this.mnuOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuOptions_PriceFormula, false),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_InfoWin),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_IndividualLineNumbers),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_AutoPosReNumber),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DocTemplateDefinition, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DocTemplateRecurrences),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DocOptions),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DocVersions),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DocHistory),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_SaveGridLayout, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_DeleteGridLayout),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_RestoreGridLayout),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_Fieldlist)});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Popup += new System.EventHandler(this.mnuOptions_Popup);
            // 
            // mnuOptions_PriceFormula
            // 
            this.mnuOptions_PriceFormula.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula.Caption = "Verkaufspreisermittlung";
            this.mnuOptions_PriceFormula.Id = 99;
            this.mnuOptions_PriceFormula.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_0),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_8),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_1),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_2),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_3),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_4),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_9),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_5),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_6),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_7)});
            this.mnuOptions_PriceFormula.Name = "mnuOptions_PriceFormula";
            this.mnuOptions_PriceFormula.Popup += new System.EventHandler(this.mnuOptions_PriceFormula_Popup);
            // 
            // mnuOptions_PriceFormula_0
            // 
            this.mnuOptions_PriceFormula_0.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_0.Caption = "Einkaufspreis x Standardmulti 1";
            this.mnuOptions_PriceFormula_0.Id = 111;
            this.mnuOptions_PriceFormula_0.Name = "mnuOptions_PriceFormula_0";
            this.mnuOptions_PriceFormula_0.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_0_Click);
            // 
            // mnuOptions_PriceFormula_8
            // 
            this.mnuOptions_PriceFormula_8.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_8.Caption = "Einkaufspreis x Standardmulti 2";
            this.mnuOptions_PriceFormula_8.Id = 100;
            this.mnuOptions_PriceFormula_8.Name = "mnuOptions_PriceFormula_8";
            this.mnuOptions_PriceFormula_8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_8_Click);
            // 
            // mnuOptions_PriceFormula_1
            // 
            this.mnuOptions_PriceFormula_1.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_1.Caption = "Einkaufspreis x Artikelmulti 1";
            this.mnuOptions_PriceFormula_1.Id = 101;
            this.mnuOptions_PriceFormula_1.Name = "mnuOptions_PriceFormula_1";
            this.mnuOptions_PriceFormula_1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_1_Click);
            // 
            // mnuOptions_PriceFormula_2
            // 
            this.mnuOptions_PriceFormula_2.Appearance.Options.UseFont = true;
        }
    }
}
