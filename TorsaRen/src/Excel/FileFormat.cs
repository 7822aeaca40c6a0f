/*
 * Output file formats; Default and Excel97To2003 share 5, and Xlsx and Excel2007Xlsx share 6, so
 * each pair names the same value.
 */
namespace TorsaRen.Excel
{
    public enum FileFormat
    {
        Default = 5,
        Excel97To2003 = 5,
        Xlsx = 6,
        Excel2007Xlsx = 6,
        Pdf = 13,
        BMP = 54
    }
}
