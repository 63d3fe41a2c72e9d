namespace ZallaFen.SDSec
{
    // The Intrastat types stand in ZallaFen.Intrastat beside SDIntrastat; this namespace is named by its using line.
}

namespace ZallaFen.Intrastat
{
    // Language of the Intrastat code texts.
    public enum IntrastatLanguage
    {
        German = 0,
        English = 1,
        de = German
    }

    // Code set of the Intrastat lists: Version1 the codes until 2021, Version2 those from 2022.
    public enum IntrastatVersion
    {
        Version1 = 1,
        Version2 = 2,
        V3_2017 = Version1,
        V4_2021 = Version2
    }

    // The Intrastat code lists SDIntrastat fills.
    public enum KindOfTable
    {
        KindOfBusiness = 0,
        StatisticProcedureImport = 1,
        StatisticProcedureExport = 2,
        KindOfTransport = 3,
        StatisticImport = StatisticProcedureImport,
        StatisticExport = StatisticProcedureExport,
        _00A_KindOfBusiness = KindOfBusiness,
        _English_00B_Stat_Import_Export = StatisticProcedureImport,
        _English_00C_Stat_Export = StatisticProcedureExport,
        _English_00D_KindOfTransaction = KindOfTransport
    }
}
