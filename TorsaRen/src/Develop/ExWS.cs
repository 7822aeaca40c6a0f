/*
 * Converts an object of one class to another, as between a web-service proxy class and its real
 * class, by writing it as XML with S's serializer and reading that XML back with T's serializer.
 * The two types must map to the same XML names, and the result holds only what XmlSerializer
 * carries. When a debugger is attached, it serializes both objects again and reports any
 * difference through ExUI.ShowErrInfo without stopping the conversion.
 */
namespace TorsaRen.Develop
{
    using System;
    using System.Text;
    using TorsaRen.Extend;
    using System.Xml.Serialization;
    using System.IO;

    /// <summary>
    /// WS数据操作
    /// </summary>
    public static class ExWS
    {
        /// <summary>
        /// 类型转换，主要用于WS中代理类和实际类的转换
        /// </summary>
        /// <typeparam name="S"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static T WSConver<S, T>(S s) where S : class where T : class
        {
            // A null input returns null before any serializer is created.
            if (s == null)
            {
                return null;
            }
            // 确定类型
            Type typeSrc = typeof(S);
            Type typeDst = typeof(T);


            // 序列化
            XmlSerializer xmlseSrc = new XmlSerializer(typeSrc);
            XmlSerializer xmlseDst = new XmlSerializer(typeDst);

            MemoryStream stream = new MemoryStream();
            xmlseSrc.Serialize(stream, s);
            // Serialize leaves the stream positioned at its end, so without this rewind
            // Deserialize would find no data to read.
            stream.Seek(0, SeekOrigin.Begin);

            // 反序列化
            T rtnObj = xmlseDst.Deserialize(stream) as T;


            // 调试
            if (ExDbg.IsAttached)
            {
                // 检查序列化的结果是否相同
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);

                StringBuilder sb2 = new StringBuilder();
                StringWriter sw2 = new StringWriter(sb2);

                xmlseSrc.Serialize(sw, s);
                xmlseDst.Serialize(sw2, rtnObj);

                sw.Close();
                sw2.Close();

                // Differing text means some data changed or was dropped in the round trip; it is
                // only shown to the user, and rtnObj is still returned.
                if (sb.ToString() != sb2.ToString())
                {
                    ExUI.ShowErrInfo("类型转换错误，源： " + Environment.NewLine + sb.ToString());
                    ExUI.ShowErrInfo("类型转换错误，转换后： " + Environment.NewLine + sb2.ToString());
                }
            }



            return rtnObj;
        }
    }
}
