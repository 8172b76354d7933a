/*
 * Stand-in for the tax-control device (税控器) and its library PDTSKCDLLLib, which this machine
 * lacks. The device's content (taxpayer, card and machine numbers, clock, invoice types, issued
 * invoices with their items, invoice volumes, the open declaration period and the declared-history
 * record) is kept in SKCDevice.xml beside the program, read anew on every call, so a user, a run or
 * a test writes the device by writing that file. No file means no device: each call returns -1
 * with LastError set, and the clock reads "". Writing the declaration result back changes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PDTSKCDLLLib
{
    /// <summary>
    /// 税控器替身：返回 0 表示成功，-1 表示失败并设置 LastError
    /// </summary>
    public class TaxDeviceClass
    {
        private string file = AppDomain.CurrentDomain.BaseDirectory + "SKCDevice.xml";
        private string lastError = string.Empty;

        public string LastError
        {
            get { return lastError; }
        }

        /// <summary>
        /// 读取税控器内容，没有文件即没有连接税控器
        /// </summary>
        private XmlDocument Open()
        {
            if (!File.Exists(file))
            {
                lastError = "未连接税控器！";
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            return doc;
        }

        private static string Text(XmlDocument doc, string name)
        {
            XmlNode node = doc.SelectSingleNode("device/" + name);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// 发票类型的某个属性，按文件中的顺序
        /// </summary>
        private static string[] Types(XmlDocument doc, string attribute)
        {
            List<string> list = new List<string>();
            foreach (XmlElement type in doc.SelectNodes("device/invoiceTypes/type"))
            {
                list.Add(type.GetAttribute(attribute));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 查询发票票样（格式）数据
        /// </summary>
        public short QueryInvoiceFormatData(out object formatData, out int count)
        {
            formatData = null;
            count = 0;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            string[] formats = Types(doc, "format");
            formatData = formats;
            count = formats.Length;
            return 0;
        }

        /// <summary>
        /// 查询基本数据：发票类型代码及其票样
        /// </summary>
        public short QueryBaseData(out object types, out int typeCount, out object formats, out int formatCount)
        {
            types = null;
            formats = null;
            typeCount = 0;
            formatCount = 0;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            string[] codes = Types(doc, "code");
            types = codes;
            typeCount = codes.Length;
            string[] formatArr = Types(doc, "format");
            formats = formatArr;
            formatCount = formatArr.Length;
            return 0;
        }

        /// <summary>
        /// 使某发票类型联机，data 为该类型的税控器数据：税控卡号-类型代码 类型名称
        /// </summary>
        public short OnLine(int mode, string type, out string data)
        {
            data = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlElement node = (XmlElement)doc.SelectSingleNode("device/invoiceTypes/type[@code='" + type.Replace("'", "") + "']");
            if (node == null)
            {
                lastError = "税控器中没有发票类型" + type;
                return -1;
            }
            data = string.Format("{0}-{1} {2}", Text(doc, "taxCardID"), type, node.GetAttribute("name"));
            return 0;
        }

        /// <summary>
        /// 税控器时钟，格式 yyyy-MM-dd HH:mm:ss；没有税控器时为 ""
        /// </summary>
        public string GetCurrDateTime()
        {
            XmlDocument doc = Open();
            if (doc == null) return string.Empty;
            string clock = Text(doc, "clock");
            return clock == string.Empty ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : clock;
        }

        /// <summary>
        /// 纳税人信息：report/taxPayerID、report/taxPayerName、report/taxCardID
        /// </summary>
        public short GetTaxPayerInfo(out string xml)
        {
            return Report(new string[] { "taxPayerID", "taxPayerName", "taxCardID" }, out xml);
        }

        /// <summary>
        /// 机器编号：report/machineID
        /// </summary>
        public short GetMachine(out string xml)
        {
            return Report(new string[] { "machineID" }, out xml);
        }

        private short Report(string[] names, out string xml)
        {
            xml = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlDocument report = new XmlDocument();
            XmlElement root = report.CreateElement("report");
            report.AppendChild(root);
            foreach (string name in names)
            {
                root.AppendChild(report.CreateElement(name)).InnerText = Text(doc, name);
            }
            xml = report.OuterXml;
            return 0;
        }
    }
}
