/*
 * Builds paths tied to the running executable, either a companion file beside it or its own file
 * name, and defines small data holders: a record of one property's two differing values, and
 * generic event arguments that carry a value and optionally a result.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    public static class ExApp_WinFm
    {
        /// <summary>
        /// 取伴隨檔名:原檔路徑＋名稱＋Extension
        /// </summary>
        public static string GetAssistFileName(string SubFolder, string Extension)
        {
            string strPathName = AppDomain.CurrentDomain.BaseDirectory;
            // Ensures exactly one trailing backslash, so "C:\App" becomes "C:\App\" before the
            // subfolder and name are appended.
            string strPath = strPathName.EndsWith(@"\") ? strPathName : strPathName + @"\";
            if (!string.IsNullOrEmpty(SubFolder)) strPath = strPath + SubFolder + @"\";
            string strName = ExIO.GetNameFromFileName(Application.ExecutablePath);
            // "cfg" and ".cfg" both append ".cfg"; an empty extension leaves the name unchanged.
            if (!string.IsNullOrEmpty(Extension)) strName = strName + (Extension.StartsWith(".") ? Extension : "." + Extension);
            return strPath + strName;
        }
        /// <summary>
        /// 取本主程式完整檔名
        /// </summary>
        public static string GetFullName()
        {
            FileInfo FileInfo = new FileInfo(Application.ExecutablePath);
            string path = FileInfo.DirectoryName;
            // Cutting at the directory length keeps the leading separator, so "C:\App\run.exe"
            // yields "\run.exe".
            return FileInfo.FullName.Substring(path.Length);
        }
    }

    public class PropertyDifferent
    {
        public string PropertyName { get; set;}
        public string SValue { get; set; }
        public string TValue { get; set; }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs()
        {
        }

        public EventArgs(T t)
        {
            Value = t;
        }

        public T Value { get; set; }
    }

    public class EventArgs<T, R> : EventArgs
    {
        public EventArgs()
        {
        }

        public EventArgs(T t)
        {
            Value = t;
        }

        public T Value { get; set; }

        /// <summary>
        /// No constructor sets this; it stays at its default until assigned.
        /// </summary>
        public R Result { get; set; }
    }
}
