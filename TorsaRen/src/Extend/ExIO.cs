/*
 * Small path helpers: one gives a bare file name, the other creates the folder a file will go
 * into.
 */
using System.IO;

namespace TorsaRen.Extend
{
    public static class ExIO
    {
        /// <summary>
        /// 不带路径与扩展名的文件名，如 "c:\a\App.exe" 得 "App"
        /// </summary>
        public static string GetNameFromFileName(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>
        /// 确保文件所在的目录存在；建不成得 false
        /// </summary>
        public static bool MakeReadyDir(string fileName)
        {
            try
            {
                // The path is made absolute first, so a relative name resolves against the current
                // directory. A null, empty or root path throws here and gives false.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
