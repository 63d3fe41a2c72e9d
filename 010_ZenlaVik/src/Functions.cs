namespace ZenlaVik
{
    // Program-wide helpers of the correspondence.
    public static class Functions
    {
        // The document types of letters and e-mails (IDs in tblDocs_Types, as frmLetters and frmEMails test them).
        public enum LetterEMailType
        {
            Letter = 90, EMail = 95, EMail_In = 96
        }
    }
}
