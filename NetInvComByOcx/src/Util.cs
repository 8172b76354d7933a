/*
 * Reads and writes flat XML records, with one child element per key under the root, and strips a
 * date string down to its digits for use in file names. LoadXMLNotes and WriteXMLNotes round-trip
 * a dictionary, though writing always names the root NetInvData while loading accepts any root.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace NetInvComByOcx
{
    /// <summary>
    /// 公用方法：NetInvData 下的 xml 记录及文件名中的日期
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 读取 xml 文件根节点下的各个子节点，节点名为键，节点文本为值
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Dictionary<string, string> LoadXMLNotes(string path)
        {
            Dictionary<string, string> notes = new Dictionary<string, string>();
            XmlDocument xmlDoc = new XmlDocument();
            // Leaving the resolver null stops Load from fetching any external DTD or entity.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                // Comments, whitespace and text directly under the root are skipped. A repeated
                // element name keeps the last value, and a nested element gives all of its
                // descendant text joined together.
                if (node is XmlElement)
                {
                    notes[node.Name] = node.InnerText;
                }
            }
            return notes;
        }

        /// <summary>
        /// 把各个键值写为 xml 文件根节点 NetInvData 下的子节点，覆盖原文件
        /// </summary>
        /// <param name="notes"></param>
        /// <param name="path"></param>
        public static void WriteXMLNotes(Dictionary<string, string> notes, string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = xmlDoc.CreateElement("NetInvData");
            xmlDoc.AppendChild(root);
            foreach (KeyValuePair<string, string> note in notes)
            {
                // CreateElement throws for a key that is not a valid XML name, and then nothing is
                // saved.
                root.AppendChild(xmlDoc.CreateElement(note.Key)).InnerText = note.Value;
            }
            xmlDoc.Save(path);
        }

        /// <summary>
        /// 文件名中的日期：去掉日期时间中的分隔符，如 2013-04-25 10:30:00 为 20130425103000；没有日期时为空
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatFileDate(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return string.Empty;
            }
            // Every non-digit is dropped, so a string with no digits also gives an empty result.
            return Regex.Replace(date, "[^0-9]", "");
        }
    }
}
