namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Excel版本号
    /// </summary>
    public enum ExcelVersion
    {
        /// <summary>
        /// Excel2003版本
        /// </summary> 
        HSSF,

        /// <summary>
        /// Excel2007版本
        /// </summary> 
        XSSF
    }
}
