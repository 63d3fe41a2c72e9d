/*
 * Declares private enums that give names to the node types, display filters and tree selections of
 * the address details form, and wraps contact synchronisation with its helper. Each enum member
 * takes its value from a shared constant, so the enums and the constants always agree. Code that
 * compares node tags or tree types can then use these names instead of the raw constants.
 */
using ZallaFen;

namespace ZenlaVik
{
    // Node kinds, filters and selections the info center's tree and grids switch on; the values
    // are those the detail loader (frmAdressDetails.DetailsDisplay.cs) compares the node tags with.
    public partial class frmAdressDetails
    {
        private RedemptionHelper m_helper;

        /// <summary>
        /// Backed by short, so every cNodeType constant used here must be a constant that fits in a
        /// short or the enum does not compile. DocumentType is the only member set to a literal.
        /// </summary>
        private enum EnumAddressViewNodeTypes : short
        {
            Contact = cNodeTypeContact, Financial = cNodeTypeMovementsSales, Buying = cNodeTypeMovementsPurchases,
            StatsType1 = cNodeTypeSales, StatsType5 = cNodeTypeSalesReal, StatsType2 = cNodeTypeSalesPurchase, StatsType6 = cNodeTypeSalesPurchaseReal,
            StatsType3 = cNodeTypeSalesInvoices, StatsType4 = cNodeTypeSalesPurchaseSupplierOrder, StatsType7 = cNodeTypeSalesOrder,
            StatsType14 = cNodeTypeSalesCashSale, StatsType15 = cNodeTypeSalesCreditAdvice, StatsType13 = cNodeTypeSalesPurchaseSupplierInvoice,
            StatsType12 = cNodeTypeSalesInvoiceCashSaleCreditAdvice, Appointment = cNodeTypeAppointment, All = cNodeTypeAll,
            Object = cNodeTypeObject, HistroryType = cNodeTypeHistory, Reference = cNodeTypeMainNode, DocumentType = 22,
            NoPermission = cNodeTypeNotAllowed
        }

        /// <summary>
        /// These members share their backing constants with the node types, so the filter "all" has
        /// the same value as EnumAddressViewNodeTypes.All.
        /// </summary>
        private enum EnumDisplayFilter : short
        {
            all = cNodeTypeAll, onlyopen = cNodeTypeOnlyUndischarged, onlyplanned = cNodeTypeOnlyPlanned,
            nearlyopen = cNodeTypeCompletelyProcessed, Released = cNodeTypeOnlyApproved
        }

        /// <summary>
        /// This enum uses the default int backing. Kontakte and Termine have the same values as
        /// Adress_Selection.enuSelection.Contact and Appointment, because both read the same tree
        /// type constants.
        /// </summary>
        private enum AdressDetailsSelections
        {
            Kontakte = AppRoutines.AdressDetailTreeType.cTrvTypeContacts, Termine = AppRoutines.AdressDetailTreeType.cTrvTypeAppointments,
            Aktivitäten = AppRoutines.AdressDetailTreeType.cTrvTypeHistory
        }

        private static class Adress_Selection
        {
            public enum enuSelection
            {
                Contact = AppRoutines.AdressDetailTreeType.cTrvTypeContacts, Appointment = AppRoutines.AdressDetailTreeType.cTrvTypeAppointments
            }
        }

        /// <summary>
        /// Maps the working time, instrument and room tree types to titles, stored as short like
        /// the node types.
        /// </summary>
        private enum EnumIndex2Title : short
        {
            EmployeeWorkingTime = AppRoutines.AdressDetailTreeType.cTrvTypeWorkingTimes, InstrumentMovement = AppRoutines.AdressDetailTreeType.cTrvTypeInstruments,
            RoomBooking = AppRoutines.AdressDetailTreeType.cTrvTypeRooms
        }

        // Document types of CSelectedIndex2DocType: the service order and the service costs report.
        private enum EnumDocumentTypesV2
        {
            ServiceOrder = 15, ServicePlanning = 40
        }

        // Pseudo document types of the mail and log lists (CSelectedIndex2DocType gives 95 and 96).
        private enum gSearchWindowType
        {
            IsEmailOut = 95, IsEmailIn = 96, IsFiBuLog = 97, IsInBox = 98, IsTask = 100, IsProject = 101, IsCalPlanner = 102
        }

        /// <summary>
        /// Hands the helper, contact, dialog flag, account name and folder name to
        /// AppRoutines.SynchronizeContact and returns its result unchanged.
        /// </summary>
        private bool SynchronizeContact(RedemptionHelper helper, Tables.Adress_Contacts clsContact, bool boUseDialog, bool boDelete, string accountname, string foldername)
        {
            return AppRoutines.SynchronizeContact(helper, clsContact, boUseDialog, accountname, foldername);
        }
    }
}
