/*
 * Two workbook formats, with HSSF as zero and XSSF as one.
 */
namespace TorsaRen.Excel
{
    public enum ExcelVersion
    {
        HSSF = 0, XSSF = 1
    }
}
