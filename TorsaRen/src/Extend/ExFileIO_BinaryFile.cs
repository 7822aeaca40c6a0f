/*
 * Reads a whole file into a byte array, and writes a file from a byte array or a stream. Each
 * method catches exceptions and returns a KeyText built from the result plus, on failure, the
 * exception message, so callers check the returned object instead of catching. Null input to
 * either write method returns false with a message before any file is opened.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TorsaRen.Extend
{
    public static class ExFileIO_BinaryFile
    {
        /// <summary>
        /// 读取二进制文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static KeyText<byte[]> ReadBinaryFile(string fileName)
        {
            try
            {
                // FileShare.ReadWrite allows opening a file that another process holds open for
                // writing. The buffer size comes from the length at open time.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] data = new byte[fileStream.Length];
                    fileStream.Read(data, 0, data.Length);
                    return new KeyText<byte[]>(data);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or denied access, returns null data together
                // with the exception message.
                return new KeyText<byte[]>(null, ex.Message);
            }
        }
        /// <summary>
        /// 写入二进制文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="value"></param>
        public static KeyText<bool> WriteBinaryFile(string fileName, byte[] value)
        {
            if (value == null) return new KeyText<bool>(false, "写入字节数组为 null");
            try
            {
                // FileMode.Create creates the file or truncates an existing one before writing.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    fileStream.Write(value, 0, value.Length);
                    return new KeyText<bool>(true);
                }
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
        }
        /// <summary>
        /// 写入二进制文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="value"></param>
        public static KeyText<bool> WriteBinaryFile(string fileName, Stream value)
        {
            if (value == null) return new KeyText<bool>(false, "写入流为 null");
            try
            {
                // Rewinds seekable streams so the whole content is written even if the caller has
                // already read from them or written to them. Non-seekable streams are copied from
                // their current position.
                if (value.CanSeek) value.Seek(0, SeekOrigin.Begin);
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    value.CopyTo(fileStream);
                    return new KeyText<bool>(true);
                }
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
        }
    }
}
