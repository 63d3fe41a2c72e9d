namespace ZallaFen
{
    public static class AppSettingsPs
    {
        /// <summary>
        /// The content choices of the address details view. The values are the IDs of its
        /// selection combo (the main program's AdressDetailTreeType); the document kinds without
        /// an entry of their own there have values from 100 on.
        /// </summary>
        public enum enuDetailsSelection
        {
            Contacts = 0,
            Calc = 2,
            Offers = 4,
            Orders = 5,
            DeliveryNotes = 8,
            Invoices = 9,
            Credits = 11,
            MSOffice = 12,
            Appointments = 19,
            Attachments = 20,
            Objects = 21,
            WorkingTimes = 22,
            InstrumentsMovement = 23,
            Bookings = 24,
            History = 25,
            NonSpecified = 26,
            Privacy_Permission = 30,
            Vouchers = 31,
            Complaints = 32,
            NotesOffer = 100,
            NotesInvoice,
            Remainder,
            Contract,
            Pickup,
            Proforma,
            AvoirTemporaire,
            AvoirTemporaireStorno,
            Subcontractor,
            Hermes
        }
    }
}
