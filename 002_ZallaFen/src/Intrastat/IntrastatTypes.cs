namespace ZallaFen.SDSec
{
    // Language of the Intrastat code texts.
    public enum IntrastatLanguage
    {
        German = 0,
        English = 1,
        de = German
    }

    // Code set of the Intrastat lists.
    public enum IntrastatVersion
    {
        Version1 = 1,
        Version2 = 2
    }

    // The Intrastat code lists SDIntrastat fills.
    public enum KindOfTable
    {
        KindOfBusiness = 0,
        StatisticProcedureImport = 1,
        StatisticProcedureExport = 2,
        KindOfTransport = 3,
        StatisticImport = StatisticProcedureImport,
        StatisticExport = StatisticProcedureExport
    }
}
