namespace ZenlaVik
{
    public partial class frmDocsMerchandise : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart5()
        {
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            this.mnuTable_Split_Above.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Above_Click);
            this.mnuTable_Split_Below.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Below.Caption = "Unterhalb";
            this.mnuTable_Split_Below.Id = 95;
            this.mnuTable_Split_Below.Name = "mnuTable_Split_Below";
            this.mnuTable_Split_Below.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Below_Click);
            this.mnuTable_Select.Appearance.Options.UseFont = true;
            this.mnuTable_Select.Caption = "Auswählen";
            this.mnuTable_Select.Id = 84;
            this.mnuTable_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Row),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Cell)});
            this.mnuTable_Select.Name = "mnuTable_Select";
            this.mnuTable_Select_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Table.Caption = "Tabelle";
            this.mnuTable_Select_Table.Id = 96;
            this.mnuTable_Select_Table.Name = "mnuTable_Select_Table";
            this.mnuTable_Select_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Table_Click);
            this.mnuTable_Select_Row.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Row.Caption = "Zeile";
            this.mnuTable_Select_Row.Id = 97;
            this.mnuTable_Select_Row.Name = "mnuTable_Select_Row";
            this.mnuTable_Select_Row.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Row_Click);
            this.mnuTable_Select_Cell.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Cell.Caption = "Zelle";
            this.mnuTable_Select_Cell.Id = 98;
            this.mnuTable_Select_Cell.Name = "mnuTable_Select_Cell";
            this.mnuTable_Select_Cell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Cell_Click);
            this.mnuTable_Properties.Appearance.Options.UseFont = true;
            this.mnuTable_Properties.Caption = "Eigenschaften";
            this.mnuTable_Properties.Id = 85;
            this.mnuTable_Properties.Name = "mnuTable_Properties";
            this.mnuTable_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
            //
            // panelButtons
            //
            this.panelButtons.Controls.Add(this.btnActivity);
            this.panelButtons.Controls.Add(this.btnNew);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnSend);
            this.panelButtons.Controls.Add(this.btnEdit);
            this.panelButtons.Controls.Add(this.btnAppointment);
            this.panelButtons.Controls.Add(this.btnSearch);
            this.panelButtons.Controls.Add(this.btnPrint);
            this.panelButtons.Controls.Add(this.btnPrevious);
            this.panelButtons.Controls.Add(this.btnDelete);
            this.panelButtons.Controls.Add(this.btnNext);
            this.panelButtons.Controls.Add(this.txtControlID);
            this.panelButtons.Controls.Add(this.btnCheck);
            this.panelButtons.Controls.Add(this.lblSuchbegriff);
            this.panelButtons.Controls.Add(this.txtSuchfeld);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 484);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(899, 54);
            this.panelButtons.TabIndex = 2;
            //
            // btnActivity
            //
            this.btnActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnActivity.Location = new System.Drawing.Point(526, 7);
            this.btnActivity.Name = "btnActivity";
            this.btnActivity.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Aktivität";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnActivity.SuperTip = superToolTip7;
            this.btnActivity.TabIndex = 844;
            this.btnActivity.Click += new System.EventHandler(this.btnActivity_Click);
            this.btnActivity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnActivity_MouseUp);
            //
            // contextMenuActivity
            //
            this.contextMenuActivity.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuActivity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnu_Activity_Edit,
            this.cmnu_Activity_New});
            this.contextMenuActivity.Name = "contextMenuActivity";
            this.contextMenuActivity.Size = new System.Drawing.Size(242, 48);
            //
            // cmnu_Activity_Edit
            //
            this.cmnu_Activity_Edit.Name = "cmnu_Activity_Edit";
            this.cmnu_Activity_Edit.Size = new System.Drawing.Size(241, 22);
            this.cmnu_Activity_Edit.Text = "bestehende Aktivität bearbeiten";
            this.cmnu_Activity_Edit.Click += new System.EventHandler(this.cmnu_Activity_Edit_Click);
            //
            // cmnu_Activity_New
            //
            this.cmnu_Activity_New.Name = "cmnu_Activity_New";
            this.cmnu_Activity_New.Size = new System.Drawing.Size(241, 22);
            this.cmnu_Activity_New.Text = "neue Aktivität anlegen";
            this.cmnu_Activity_New.Click += new System.EventHandler(this.cmnu_Activity_New_Click);
            //
            // contextMenuAppointment
            //
            this.contextMenuAppointment.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuAppointment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnu_Appointment_Edit,
            this.cmnu_Appointment_New});
            this.contextMenuAppointment.Name = "contextMenuAppointment";
            this.contextMenuAppointment.Size = new System.Drawing.Size(238, 48);
            //
            // cmnu_Appointment_Edit
            //
            this.cmnu_Appointment_Edit.Name = "cmnu_Appointment_Edit";
            this.cmnu_Appointment_Edit.Size = new System.Drawing.Size(237, 22);
            this.cmnu_Appointment_Edit.Text = "bestehender Termin bearbeiten";
            this.cmnu_Appointment_Edit.Click += new System.EventHandler(this.cmnu_Appointment_Edit_Click);
            //
            // cmnu_Appointment_New
            //
            this.cmnu_Appointment_New.Name = "cmnu_Appointment_New";
            this.cmnu_Appointment_New.Size = new System.Drawing.Size(237, 22);
            this.cmnu_Appointment_New.Text = "neuen Termin anlegen";
            this.cmnu_Appointment_New.Click += new System.EventHandler(this.cmnu_Appointment_New_Click);
            //
            // mnuDoc_ZugferdInvoice
            //
            this.mnuDoc_ZugferdInvoice.Caption = "ZUGFerd eRechnung (XML)";
            this.mnuDoc_ZugferdInvoice.Id = 171;
            this.mnuDoc_ZugferdInvoice.Name = "mnuDoc_ZugferdInvoice";
            this.mnuDoc_ZugferdInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ZugferdInvoice_ItemClick);
            //
            // frmDocsMerchandise
            //
            this.ClientSize = new System.Drawing.Size(899, 538);
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.SDTextControl1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlTop);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DocsMerchandise";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Load);
            this.Shown += new System.EventHandler(this.frmDocsMerchandise_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocsMerchandise_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_KeyDown);
            this.Resize += new System.EventHandler(this.frmDocsMerchandise_Resize);
            this.cmnuPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTable)).EndInit();
            this.pnlTable.ResumeLayout(false);
            this.pnlTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPartInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPartInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGridPos)).EndInit();
            this.pnlGridPos.ResumeLayout(false);
            this.pnlGridPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalcNetPlusSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRebat2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchaseRebat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditionalCosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurchargePercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtidVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceInclVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRebat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPostype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.contextMenuActivity.ResumeLayout(false);
            this.contextMenuAppointment.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
