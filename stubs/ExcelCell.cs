/*
 * Stand-in for the older ExcelPackage API that ExcelIndexReaderUtils calls:
 * ExcelWorksheet.Cell(row, col).Value as text, handed on to EPPlus 4's Cells[row, col].Text.
 */
namespace OfficeOpenXml
{
    public class ExcelCell
    {
        public string Value { get; set; }
    }

    public static class ExcelWorksheetCellExtensions
    {
        public static ExcelCell Cell(this ExcelWorksheet worksheet, int row, int col)
        {
            return new ExcelCell { Value = worksheet.Cells[row, col].Text };
        }
    }
}
