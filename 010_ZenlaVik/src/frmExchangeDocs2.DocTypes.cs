namespace ZenlaVik
{
    public partial class frmExchangeDocs2
    {
        // Doc types (tblDocs_Types IDs) that get the hourly rate on import.
        private enum enuComDocType
        {
            Quote = 10, Contract = 20
        }
    }
}
