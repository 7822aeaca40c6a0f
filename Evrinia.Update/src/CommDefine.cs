/*
 * Holds the names shared by the updater (manifest, folders, client exe, config and log files, path
 * and URL separators) and the helpers that describe files for comparison. BuileFileDepict records
 * a file's size, write time, version and MD5 hex string; LoopFolder_BuildFileDepict applies it to
 * a whole directory tree and cuts each full path to a relative name, which FileListFirstOrDefault
 * matches ignoring case. The XML pair turns these descriptions into UTF-8 text and back, and
 * LoadManifestFile reads a manifest from disk, showing read or format errors in a message box and
 * returning null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evrinia.Update
{
    /// <summary>
    /// 公共定义
    /// </summary>
    public static class CommDefine
    {
        /// <summary>
        /// 项目
        /// </summary>
        public const string UER = ".Data";

        /// <summary>
        /// 文件#清单文件名称
        /// </summary>
        public const string ManifestFileName = "UpdateManifest.xml";

        /// <summary>
        /// 目录#更新模板
        /// </summary>
        public const string TemplateFolder = "UpdateTemplate";

        /// <summary>
        /// 目录#扩展目录
        /// </summary>
        public const string ExtensionRepairFolder = "ExtensionRepair";

        /// <summary>
        /// 目录#排除异常
        /// </summary>
        public const string ExceptFolder = "UpdateExcept";

        /// <summary>
        /// 目录#客户端临时目录
        /// </summary>
        public const string ClientTempFolder = "UpdateClientTemp";

        /// <summary>
        /// 目录#客户端备份目录
        /// </summary>
        public const string ClientBakFolder = "UpdateClientBak";

        /// <summary>
        /// 应用程序#客户端
        /// </summary>
        public const string ClientApp = "UpdateClient.exe";

        /// <summary>
        /// 客户端配置
        /// </summary>
        public const string ClientCfg = "UpdateClient.cfg";

        /// <summary>
        /// 客户端日志
        /// </summary>
        public const string ClientLog = "UpdateClient.log";

        /// <summary>
        /// 分割字符#文件夹
        /// </summary>
        public const char SplitChar_Folder = '\\';

        /// <summary>
        /// 分割字符#Url
        /// </summary>
        public const char SplitChar_Url = '/';

        /// <summary>
        /// 得到文件的MD5校验串
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>MD5校验串</returns>
        public static string GetFileMD5String(string path)
        {
            // Produces 32 lowercase hex characters, two per byte of the 16-byte MD5 digest; a byte
            // 0x0A becomes '0a'. The whole file is read, and a missing or locked file throws to
            // the caller.
            StringBuilder sb = new StringBuilder();
            using (FileStream fileStream = File.OpenRead(path))
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] b = md5.ComputeHash(fileStream);
                md5.Clear();
                foreach (byte item in b)
                    sb.Append(item.ToString("x2")); // X表示十六进制　2为转换的字段长度
            }
            return sb.ToString();
        }

        /// <summary>
        /// XML序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string XmlSerializer<T>(T values) where T : class, new()
        {
            // 创建序列化对象
            XmlSerializer xmlser = new XmlSerializer(typeof(T));

            // A MemoryStream is used instead of a StringWriter so the XML declaration carries the
            // UTF-8 encoding set below; a StringWriter would make the writer declare utf-16.
            var stream = new MemoryStream();

            var xws = new System.Xml.XmlWriterSettings();
            // UTF8Encoding(false) omits the byte-order mark, so the decoded string starts with the
            // XML declaration and not a U+FEFF character.
            xws.Encoding = new System.Text.UTF8Encoding(false);
            xws.Indent = true;

            // The writer must be disposed before the stream is read, since disposing flushes its
            // buffered output into the stream.
            using (var xtw = System.Xml.XmlWriter.Create(stream, xws))
            {
                xmlser.Serialize(xtw, values);
            }

            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// XML反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="values"></param>
        /// <returns></returns>
        public static T XmlDeserialize<T>(string values) where T : class, new()
        {
            StringReader strReader = new StringReader(values);

            // XML反序列化
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            // XML that does not match T makes Deserialize throw InvalidOperationException; the
            // 'as' cast only turns a result of another type into null.
            T obj = xmlser.Deserialize(strReader) as T;

            return obj;
        }

        /// <summary>
        /// 指定的文件列表中的第一个将满足指定函数条件的序列的元素；如果未找到这样的元素，则返回默认值。
        /// </summary>
        /// <param name="fileList">文件列表</param>
        /// <param name="target">目标</param>
        /// <returns>枚举值</returns>
        public static EnFileDepict FileListFirstOrDefault(List<EnFileDepict> fileList, string target)
        {
            // Whole relative names are compared ignoring case; the first match is returned, so a
            // later duplicate name is never returned, and null comes back when nothing matches.
            target = target.ToLower();
            foreach (EnFileDepict item in fileList)
                if (item.FullName.ToLower() == target)
                    return item;

            return null;
        }

        /// <summary>
        /// 装载清单文件
        /// </summary>
        /// <returns></returns>
        public static EnManifestFile LoadManifestFile(string manifestFileName)
        {
            // A missing manifest returns null with no message, while a read failure or malformed
            // XML also returns null but first shows an error to the user.
            FileInfo fileInfo = new FileInfo(manifestFileName);
            if (!fileInfo.Exists)
                return null;

            string xml;
            try
            {
                using (StreamReader sr = new StreamReader(manifestFileName, Encoding.UTF8))
                {
                    xml = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                string error = "没能成功装载清单文件，错误信息：" + ex.Message;
                MessageBox.Show(error, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            EnManifestFile result;
            try
            {
                result = CommDefine.XmlDeserialize<EnManifestFile>(xml);
            }
            catch
            {
                string error = "清单文件格式错误";
                MessageBox.Show(error, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // An empty or absent Items element deserializes to null; replacing it with an empty
            // array lets the loop below and later code iterate Items without a null check.
            if (result.Items == null)
                result.Items = new EnFileDepict[0];

            // Extension is marked XmlIgnore and so is empty after loading; it is rebuilt from each
            // FullName, so 'bin\App.dll' gives '.dll'.
            foreach (EnFileDepict fileDepict in result.Items)
            {
                FileInfo itemFile = new FileInfo(fileDepict.FullName);
                fileDepict.Extension = itemFile.Extension;
            }

            return result;
        }

        /// <summary>
        /// 装载文件列表
        /// </summary>
        /// <param name="directoryInfo">目录</param>
        /// <param name="fileFullNameCut">文件完成名称的剪切索引</param>
        /// <param name="result">结果</param>
        public static void LoopFolder_BuildFileDepict(DirectoryInfo directoryInfo, int fileFullNameCut, IList<EnFileDepict> result)
        {
            // Recurses depth-first through subfolders; each file becomes one entry whose FullName
            // keeps only the text after the first fileFullNameCut characters. For the root
            // 'C:\Pub\' and a cut of 7, 'C:\Pub\sub\a.dll' becomes 'sub\a.dll'.
            FileSystemInfo[] fileSystemList = directoryInfo.GetFileSystemInfos();
            foreach (FileSystemInfo item in fileSystemList)
            {
                if (item is FileInfo)
                {
                    // DoEvents lets the window repaint between files while each one is hashed on
                    // the calling thread; it also lets other queued UI events run in the middle of
                    // the scan.
                    Application.DoEvents();
                    EnFileDepict fileDepict = BuileFileDepict(item as FileInfo);
                    fileDepict.FullName = fileDepict.FullName.Substring(fileFullNameCut);
                    result.Add(fileDepict);
                }
                else if (item is DirectoryInfo)
                {
                    LoopFolder_BuildFileDepict(item as DirectoryInfo, fileFullNameCut, result);
                }
            }
        }

        /// <summary>
        /// 构建文件描述
        /// </summary>
        /// <param name="fileInfo">文件信息</param>
        public static EnFileDepict BuileFileDepict(FileInfo fileInfo)
        {
            // GetVersionInfo gives a null FileVersion for files without a version resource, such
            // as text files; the MD5 step reads the whole file.
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileInfo.FullName);
            string md5Str = CommDefine.GetFileMD5String(fileInfo.FullName);

            // LastWriteTimeUtc is stored through DateTime.ToString, which uses the current
            // culture's format, so the same time gives different text on machines with different
            // settings.
            EnFileDepict fileDepict = new EnFileDepict()
            {
                FullName = fileInfo.FullName,
                LastWriteTimeUtc = fileInfo.LastWriteTimeUtc.ToString(),
                Extension = fileInfo.Extension,
                Length = fileInfo.Length,
                FileVersion = fileVersionInfo.FileVersion,
                MD5Str = md5Str,
            };

            return fileDepict;
        }
    }
}
