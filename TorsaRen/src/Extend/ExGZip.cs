/*
 * Turns an object into a GZip-compressed byte array and back, with the serializer writing straight
 * through the compression stream.
 */
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 以二进制序列化并 GZip 压缩对象（对象须为 [Serializable]），两端须引用相同的程序集
    /// </summary>
    public static class ExGZip
    {
        public static byte[] SerializerObject(object value)
        {
            using (var ms = new MemoryStream())
            {
                // leaveOpen is true so ms survives the inner using. The GZip stream must be
                // disposed before ToArray, because disposing writes the last compressed block and
                // footer.
                using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
                    new BinaryFormatter().Serialize(gz, value);
                return ms.ToArray();
            }
        }

        public static object DeserializeObject(byte[] value)
        {
            using (var gz = new GZipStream(new MemoryStream(value), CompressionMode.Decompress))
                return new BinaryFormatter().Deserialize(gz);
        }
    }
}
