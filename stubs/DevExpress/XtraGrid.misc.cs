// Stand-in for DevExpress.XtraGrid (DevExpress is not served by any registry here): the export and print members of the views, beside XtraGrid.cs; they hand the view's rows to the DevExpress.XtraPrinting stand-in.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        internal List<string[]> ExportRows(bool displayText)
        {
            List<GridColumn> cols = VisibleColumns;
            List<string[]> rows = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            for (int i = 0; i < RowCount; i++)
            {
                rows.Add(cols.Select(c => displayText ? GetRowCellDisplayText(i, c) : System.Convert.ToString(GetRowCellValue(i, c))).ToArray());
            }
            return rows;
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new TextExportOptions());
        }

        public void ExportToPdf(string filePath)
        {
            RowExporter.Export(filePath, ExportRows(true), new PdfExportOptions());
        }

        public void ExportToXls(string filePath, XlsExportOptions options)
        {
            RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new XlsExportOptions());
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new XlsxExportOptions());
        }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public void ShowPrintPreview()
        {
            Views.Base.ColumnView v = MainView as Views.Base.ColumnView;
            if (v != null)
            {
                RowPrinter.ShowPreview(v.ExportRows(true), FindForm()?.Text ?? Name);
            }
        }
    }
}
