// Stand-in for the maker's Excel helper, which no registry serves, written with ClosedXML.
using ClosedXML.Excel;

namespace Zalvotia.Abp.ExcelTool.Exports;

public static class ExcelHelper
{
    public class Column
    {
        public string Title { get; set; }

        public double Width { get; set; }
    }

    public static Task<byte[]> GetExportDataAsync(string title, List<Column> columns, int rowCount, Func<int, int, object> getValue)
    {
        using var workbook = new XLWorkbook();
        var worksheet = workbook.AddWorksheet();
        worksheet.Cell(1, 1).Value = title;
        for (var iCol = 0; iCol < columns.Count; iCol++)
        {
            worksheet.Cell(2, iCol + 1).Value = columns[iCol].Title;
            worksheet.Column(iCol + 1).Width = columns[iCol].Width;
            for (var iRow = 0; iRow < rowCount; iRow++)
            {
                worksheet.Cell(iRow + 3, iCol + 1).Value = XLCellValue.FromObject(getValue(iRow, iCol));
            }
        }
        using var stream = new MemoryStream();
        workbook.SaveAs(stream);
        return Task.FromResult(stream.ToArray());
    }
}
