namespace SDImages
{
    // The images of the program's image lists by name; the value is the image's number in the list (ImageLoader.GetImageIndexFromList).
    public enum ImageKey
    {
        Runtime, FormDesigner, OpenDatabase, UserChange, Settings, Software, Docs, Codes, Hardware, AdressBook, GoodsReceiptNote, DocsPriceList,
        Mail, Calculation1, Cashbox, Manufacturing, Exit, Appointment, Today, DocsLetter, Car, Instruments, Mitarbeiter, Project, Room, Specification,
        AdressBookPrivacy, ImportArticles, DMS, ImportAdress, ImportMail, Cube, Calcs, StopWatch, Log, ClockOut, Booking_Instruments, Booking_Rooms,
        ProcessList, Booking_Event, Complaint, DocsManufacturingNote, ProductionReady, Stock, Prints, Overview, Test, DocsInvoice, Calculation,
        LabelPrint, DocsPayment, Account, Maestro, Assistant
    }
}
