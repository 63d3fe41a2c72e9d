// Stand-in for DevExpress.XtraPrinting (DevExpress is not served by any registry here): PrintHelper's exports of a scheduler, writing the listed appointments as a plain file, beside XtraPrinting.cs.
using DevExpress.XtraScheduler;

namespace DevExpress.XtraPrinting
{
    public static partial class PrintHelper
    {
        public static void ExportToText(SchedulerControl c, string path) { RowExporter.Export(path, c.ExportRows(), new TextExportOptions()); }
        public static void ExportToCsv(SchedulerControl c, string path) { RowExporter.Export(path, c.ExportRows(), new TextExportOptions(";")); }
        public static void ExportToPdf(SchedulerControl c, string path) { RowExporter.Export(path, c.ExportRows(), new PdfExportOptions()); }
        public static void ExportToXls(SchedulerControl c, string path) { RowExporter.Export(path, c.ExportRows(), new XlsExportOptions()); }
        public static void ExportToXlsx(SchedulerControl c, string path) { RowExporter.Export(path, c.ExportRows(), new XlsxExportOptions()); }
    }
}
