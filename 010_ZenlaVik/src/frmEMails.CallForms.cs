using ZallaFen;

namespace ZenlaVik
{
    // Names and call forms of the mail screen that its parts use and no part file declares.
    public partial class frmEMails
    {
        // Document types of the mail lists (tblDocs_Types.ID): mails out 95, mails received 96.
        private enum DocTypes
        {
            EmailOut = 95, EmailRecieved = 96
        }

        private static class DataAccess
        {
            public static class enuEditMode
            {
                public const TableHandler.enuEditModes None = TableHandler.enuEditModes.EditModeNone;
            }
        }

        public bool ReadAndDisplayRecord(string idDoc)
        {
            return ReadAndDisplayRecord(idDoc, ExHandler.enuExHandling.ShowMsgBox);
        }

        public bool ReadAndDisplayRecord(int idCompany, string idDoc)
        {
            return ReadAndDisplayRecord(idCompany, idDoc, ExHandler.enuExHandling.ShowMsgBox);
        }

        private bool AdressReadAndDisplay()
        {
            return AdressReadAndDisplay(ExHandler.enuExHandling.IgnoreNoRecord);
        }

        // Saving from the menu leaves edit mode, as the accept button does.
        public bool RecordUpdate()
        {
            if (!RecordUpdate(ExHandler.enuExHandling.ShowMsgBox)) return false;
            SwitchEditMode(false);
            return true;
        }

        private void FieldInsert()
        {
            FieldInsert(true, false);
        }
    }
}
