namespace ZenlaVik
{
    public partial class frmExchangeAll2 : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Saves one log book record through its own Update. When test is true, the write runs
        /// inside a transaction on the shared connection and is rolled back, so it is only tried
        /// out. miRecordsProcessed counts only real writes, while miNextId advances in both modes.
        /// </summary>
        private void InsertLogBook(ZenlaVik.Tables.LogBook_Driver clsLogBooks, bool test)
        {
            System.Data.IDbTransaction ctx = null;
            try
            {
                if (test)
                {
                    // The transaction is attached to the record so that its Update runs inside it
                    // and the rollback below can undo it.
                    ctx = mclsAppSettings.Connection.BeginTransaction();
                    clsLogBooks.Transaction = ctx;
                }
                clsLogBooks.Update();
                if (test) ctx.Rollback(); else miRecordsProcessed++;
                // This advances even in test mode, so a trial run moves through the same ID
                // sequence as a real run.
                miNextId++;
            }
            catch (System.Exception er)
            {
                // In test mode the open transaction is rolled back before the error is shown.
                if (test) ctx.Rollback();
                // The user picks Abort, Retry or Ignore. Ignore falls through the switch and
                // leaves both counters unchanged, so that record is skipped.
                System.Windows.Forms.DialogResult dr = mclsAppSettings.ExHandler.ShowException(er, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        // On Abort, control passes to ExHandler.ThrowException with the
                        // MsgExHandler message number.
                        mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgExHandler);
                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        // Retry calls this method again with the same record and mode. In test
                        // mode that opens a fresh transaction.
                        InsertLogBook(clsLogBooks, test);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves one voucher record with the same test-rollback, counter and Abort/Retry/Ignore
        /// handling as InsertLogBook.
        /// </summary>
        private void InsertVoucher(ZenlaVik.Tables.Vouchers clsVoucher, bool test)
        {
            System.Data.IDbTransaction ctx = null;
            try
            {
                if (test)
                {
                    ctx = mclsAppSettings.Connection.BeginTransaction();
                    clsVoucher.Transaction = ctx;
                }
                clsVoucher.Update();
                if (test) ctx.Rollback(); else miRecordsProcessed++;
                miNextId++;
            }
            catch (System.Exception er)
            {
                if (test) ctx.Rollback();
                System.Windows.Forms.DialogResult dr = mclsAppSettings.ExHandler.ShowException(er, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgExHandler);
                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        InsertVoucher(clsVoucher, test);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves one employee working-time record with the same test-rollback, counter and
        /// Abort/Retry/Ignore handling as InsertLogBook.
        /// </summary>
        private void InsertWorkingTimes(ZenlaVik.Tables.Employees_WorkingTimes clsWorkingTimes, bool test)
        {
            System.Data.IDbTransaction ctx = null;
            try
            {
                if (test)
                {
                    ctx = mclsAppSettings.Connection.BeginTransaction();
                    clsWorkingTimes.Transaction = ctx;
                }
                clsWorkingTimes.Update();
                if (test) ctx.Rollback(); else miRecordsProcessed++;
                miNextId++;
            }
            catch (System.Exception er)
            {
                if (test) ctx.Rollback();
                System.Windows.Forms.DialogResult dr = mclsAppSettings.ExHandler.ShowException(er, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgExHandler);
                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        InsertWorkingTimes(clsWorkingTimes, test);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves a price list header and, when needed, its details row, using the same test and
        /// error handling as the other inserts.
        /// </summary>
        private void InsertPricelist(ZenlaVik.Tables.PriceLists clsPriceList, bool test)
        {
            System.Data.IDbTransaction ctx = null;
            try
            {
                if (test)
                {
                    ctx = mclsAppSettings.Connection.BeginTransaction();
                    clsPriceList.Transaction = ctx;
                }
                // With the auto-ID box checked, the header ID is replaced by the running counter.
                // For example, if miNextId is 500, the ID becomes 500 and the counter moves to 501
                // after success.
                if (pchkIdAuto.Checked) clsPriceList.ID = miNextId;
                clsPriceList.Update();
                // Details are written only when they are new. Their IdPriceList is taken as a
                // string from the header ID after the header Update, so the header ID is final
                // first.
                if (clsPriceList.Details.EditMode == ZallaFen.TableHandler.enuEditModes.EditNew)
                {
                    clsPriceList.Details.IdPriceList = clsPriceList.ID.ToString();
                    clsPriceList.Details.Update();
                }
                if (test) ctx.Rollback(); else miRecordsProcessed++;
                miNextId++;
            }
            catch (System.Exception er)
            {
                if (test) ctx.Rollback();
                System.Windows.Forms.DialogResult dr = mclsAppSettings.ExHandler.ShowException(er, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgExHandler);
                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        // A retry reuses the same object. Because miNextId was not advanced by the
                        // failed attempt, an auto-assigned ID gets the same value again.
                        InsertPricelist(clsPriceList, test);
                        break;
                }
            }
        }
    }
}
