using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace NetInvComByOcx
{
    /// <summary>
    /// 对象的 xml 序列化：保存为文件或转为字符串
    /// </summary>
    public class XmlSerializer
    {
        /// <summary>
        /// 把对象序列化为 xml 文件，文件已存在时覆盖
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="path"></param>
        public static void SerilizeAnObject(object obj, string path)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                new System.Xml.Serialization.XmlSerializer(obj.GetType()).Serialize(writer, obj, EmptyNamespaces());
            }
        }

        /// <summary>
        /// 把对象序列化为 xml 字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string SerializeToString(object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new System.Xml.Serialization.XmlSerializer(obj.GetType()).Serialize(writer, obj, EmptyNamespaces());
                return writer.ToString();
            }
        }

        /// <summary>
        /// 不写 xsi、xsd 命名空间声明
        /// </summary>
        internal static XmlSerializerNamespaces EmptyNamespaces()
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            return namespaces;
        }
    }
}
