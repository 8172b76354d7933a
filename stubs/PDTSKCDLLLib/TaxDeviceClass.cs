/*
 * Stand-in for the tax-control device (税控器) and its library PDTSKCDLLLib, which this machine
 * lacks. The device's content (taxpayer, card and machine numbers, clock, invoice types, issued
 * invoices with their items, invoice volumes, the open declaration period and the declared-history
 * record) is kept in SKCDevice.xml beside the program, read anew on every call, so a user, a run or
 * a test writes the device by writing that file. No file means no device: each call returns -1
 * with LastError set, and the clock reads "". Writing the declaration result back changes the file.
 * Invoice kinds: 0 normal (正票), 1 void (废票), 2 returned (退票); amounts are yuan, the six tax
 * items of an invoice's items are numbered 1 to 6. The period figures are worked out from the
 * invoices: counts and sums (in fen) as 8 hex digits, the six tax sums as 48; the MAC and the
 * signature are MD5 digests standing in for the device's own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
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
    
        /// <summary>
        /// 日期在 startDate 至 endDate（yyyyMMdd，含两端）之间的发票
        /// </summary>
        private static List<XmlElement> Invoices(XmlDocument doc, string startDate, string endDate)
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlElement invoice in doc.SelectNodes("device/invoices/invoice"))
            {
                string date = invoice.GetAttribute("date").Replace("-", "");
                if (string.CompareOrdinal(date, startDate) >= 0 && string.CompareOrdinal(date, endDate) <= 0)
                {
                    list.Add(invoice);
                }
            }
            return list;
        }

        private static long Fen(string yuan)
        {
            return (long)(decimal.Parse(yuan, CultureInfo.InvariantCulture) * 100);
        }

        /// <summary>
        /// 按发票种类（0 正票、1 废票、2 退票）统计份数、金额（分）和六个税目的金额（分）
        /// </summary>
        private static void Totals(List<XmlElement> invoices, out int[] count, out long[] sum, out long[,] taxSum)
        {
            count = new int[3];
            sum = new long[3];
            taxSum = new long[3, 6];
            foreach (XmlElement invoice in invoices)
            {
                int kind = int.Parse(invoice.GetAttribute("kind"));
                count[kind]++;
                sum[kind] += Fen(invoice.GetAttribute("amount"));
                foreach (XmlElement item in invoice.SelectNodes("item"))
                {
                    taxSum[kind, int.Parse(item.GetAttribute("taxItem")) - 1] += Fen(item.GetAttribute("amount"));
                }
            }
        }

        /// <summary>
        /// 份数、税目代码及正票、退票按税目的金额：8 位十六进制、12 位、各 48 位十六进制
        /// </summary>
        private static string Figures(XmlDocument doc, List<XmlElement> invoices, out long[] sum)
        {
            int[] count;
            long[,] taxSum;
            Totals(invoices, out count, out sum, out taxSum);
            StringBuilder figures = new StringBuilder();
            figures.Append(count[0].ToString("X8")).Append(count[2].ToString("X8")).Append(count[1].ToString("X8"));
            figures.Append(Text(doc, "taxIndexCode").PadRight(12, '0'));
            foreach (int kind in new int[] { 0, 2 })
            {
                for (int i = 0; i < 6; i++)
                {
                    figures.Append(taxSum[kind, i].ToString("X8"));
                }
            }
            return figures.ToString();
        }

        /// <summary>
        /// 数据的摘要，代替税控器的 MAC 与签名
        /// </summary>
        private static string Digest(string data, int length)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(data));
            return BitConverter.ToString(hash).Replace("-", "").Substring(0, length);
        }

        /// <summary>
        /// 申报汇总：当前征期起始日至 endDate 的汇总数据，并记为申报历史。数据依次为起始日期、截止日期、
        /// 正票、退票、废票份数、税目代码、正票与退票按税目的金额、正票与退票金额、状态、MAC、签名、税控卡号
        /// </summary>
        public short NetDeclareSummary(string endDate, out string data)
        {
            data = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            string startDate = ((XmlElement)doc.SelectSingleNode("device/period")).GetAttribute("start");
            long[] sum;
            string body = startDate + endDate + Figures(doc, Invoices(doc, startDate, endDate), out sum)
                + sum[0].ToString("X8") + sum[2].ToString("X8") + "00";
            string mac = Digest(body, 8);
            string cardCode = Text(doc, "taxCardID");
            data = body + mac + Digest(body + mac + cardCode, 16) + cardCode;

            XmlNode old = doc.SelectSingleNode("device/history");
            if (old != null)
            {
                old.ParentNode.RemoveChild(old);
            }
            XmlElement history = doc.CreateElement("history");
            history.SetAttribute("cardCode", cardCode);
            history.SetAttribute("start", startDate);
            history.SetAttribute("end", endDate);
            history.SetAttribute("mac", mac);
            history.SetAttribute("data", data);
            doc.DocumentElement.AppendChild(history);
            doc.Save(file);
            return 0;
        }

        /// <summary>
        /// 申报历史：最近一次申报汇总的数据
        /// </summary>
        public short NetDeclareHistory(out string data)
        {
            data = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlElement history = (XmlElement)doc.SelectSingleNode("device/history");
            if (history == null)
            {
                lastError = "税控器中没有申报记录！";
                return -1;
            }
            data = history.GetAttribute("data");
            return 0;
        }

        /// <summary>
        /// 汇总报表 XML：report 下的起止日期、三种份数及正票、退票金额（元）
        /// </summary>
        public short QuerySummary(string startDate, string endDate, out string xml)
        {
            xml = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            int[] count;
            long[] sum;
            long[,] taxSum;
            Totals(Invoices(doc, startDate, endDate), out count, out sum, out taxSum);
            xml = Xml("report", new string[] { startDate, endDate, count[0].ToString(), count[2].ToString(), count[1].ToString(),
                (sum[0] / 100m).ToString("F2"), (sum[2] / 100m).ToString("F2") },
                "startDate", "endDate", "invCount", "backInvCount", "deposeInvCount", "invSums", "backInvSums").OuterXml;
            return 0;
        }

        /// <summary>
        /// 日交易汇总：每个开票日一条，依次为日期、正票、退票、废票份数、税目代码、正票与退票按税目的金额、签名
        /// </summary>
        public short QueryDayTotal(string startDate, string endDate, out string data)
        {
            data = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            SortedDictionary<string, List<XmlElement>> days = new SortedDictionary<string, List<XmlElement>>();
            foreach (XmlElement invoice in Invoices(doc, startDate, endDate))
            {
                string day = invoice.GetAttribute("date").Replace("-", "");
                if (!days.ContainsKey(day))
                {
                    days.Add(day, new List<XmlElement>());
                }
                days[day].Add(invoice);
            }
            StringBuilder records = new StringBuilder();
            foreach (KeyValuePair<string, List<XmlElement>> day in days)
            {
                long[] sum;
                string record = day.Key + Figures(doc, day.Value, out sum);
                records.Append(record).Append(Digest(record + Text(doc, "taxCardID"), 16));
            }
            data = records.ToString();
            return 0;
        }

        /// <summary>
        /// 发票卷汇总 XML：期内开过票的每卷一个 volume，子节点依次为税控卡号、机器编号、卷序号、状态、
        /// 起止日期、发票代码、起止号码、正票份数、正票金额、废票份数、退票份数、退票金额
        /// </summary>
        public short QueryVolume(string startDate, string endDate, out string xml)
        {
            xml = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlDocument volumes = Xml("volumes", new string[0]);
            int index = 0;
            foreach (XmlElement volume in doc.SelectNodes("device/volumes/volume"))
            {
                index++;
                List<XmlElement> invoices = new List<XmlElement>();
                foreach (XmlElement invoice in Invoices(doc, startDate, endDate))
                {
                    long no = long.Parse(invoice.GetAttribute("no"));
                    if (invoice.GetAttribute("code") == volume.GetAttribute("code")
                        && no >= long.Parse(volume.GetAttribute("startNo")) && no <= long.Parse(volume.GetAttribute("endNo")))
                    {
                        invoices.Add(invoice);
                    }
                }
                if (invoices.Count == 0)
                {
                    continue;
                }
                int[] count;
                long[] sum;
                long[,] taxSum;
                Totals(invoices, out count, out sum, out taxSum);
                string[] values = { Text(doc, "taxCardID"), Text(doc, "machineID"), index.ToString(), "0",
                    invoices[0].GetAttribute("date"), invoices[invoices.Count - 1].GetAttribute("date"),
                    volume.GetAttribute("code"), volume.GetAttribute("startNo"), volume.GetAttribute("endNo"),
                    count[0].ToString(), (sum[0] / 100m).ToString("F2"), count[1].ToString(), count[2].ToString(), (sum[2] / 100m).ToString("F2") };
                volumes.DocumentElement.AppendChild(volumes.ImportNode(Xml("volume", values, "cardID", "machineID", "volumeNo", "state",
                    "startDate", "endDate", "code", "startNo", "endNo", "invCount", "invSums", "deposeInvCount", "backInvCount", "backInvSums").DocumentElement, true));
            }
            xml = volumes.OuterXml;
            return 0;
        }

        /// <summary>
        /// 发票明细 XML：每张发票一个 invoice，子节点依次为发票的属性 date、code、no、kind、amount、skm、
        /// yfphm、yfpdm、payee、payer、payerID、time、明细 items、remark、drawer；每条明细 item 的子节点为
        /// taxItem、code、unit、price、count、amount、taxRate、name
        /// </summary>
        public short QueryInvoiceDetail(string startDate, string endDate, out string xml)
        {
            xml = string.Empty;
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlDocument details = Xml("invoices", new string[0]);
            foreach (XmlElement invoice in Invoices(doc, startDate, endDate))
            {
                XmlElement detail = (XmlElement)details.ImportNode(Copy(invoice, "invoice", "date", "code", "no", "kind", "amount", "skm",
                    "yfphm", "yfpdm", "payee", "payer", "payerID", "time", "items", "remark", "drawer").DocumentElement, true);
                foreach (XmlElement item in invoice.SelectNodes("item"))
                {
                    detail["items"].AppendChild(details.ImportNode(Copy(item, "item", "taxItem", "code", "unit", "price", "count",
                        "amount", "taxRate", "name").DocumentElement, true));
                }
                details.DocumentElement.AppendChild(detail);
            }
            xml = details.OuterXml;
            return 0;
        }

        /// <summary>
        /// 写入监控回传结果：结果中的税控卡号、起止日期与 MAC 与申报历史相符时结束该征期，下一征期从截止日期的次日开始
        /// </summary>
        public short NetEndDeclareC100(string result)
        {
            XmlDocument doc = Open();
            if (doc == null) return -1;
            XmlElement history = (XmlElement)doc.SelectSingleNode("device/history");
            XmlDocument answer = new XmlDocument();
            try
            {
                answer.LoadXml(result);
            }
            catch (XmlException)
            {
                answer = Xml("result", new string[0]);
            }
            string[] names = { "cardCode", "start", "end", "mac" };
            string[] keys = { "SKKH", "QSRQ", "JZRQ", "MAC" };
            for (int i = 0; i < names.Length; i++)
            {
                XmlNode node = answer.DocumentElement[keys[i]];
                if (history == null || node == null || node.InnerText != history.GetAttribute(names[i]))
                {
                    lastError = "监控回传结果与税控器的申报记录不符！";
                    return -1;
                }
            }
            DateTime end = DateTime.ParseExact(history.GetAttribute("end"), "yyyyMMdd", CultureInfo.InvariantCulture);
            ((XmlElement)doc.SelectSingleNode("device/period")).SetAttribute("start", end.AddDays(1).ToString("yyyyMMdd"));
            doc.Save(file);
            return 0;
        }

        /// <summary>
        /// 以 root 为根、names 为子节点、values 为各子节点文本的 XML
        /// </summary>
        private static XmlDocument Xml(string root, string[] values, params string[] names)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(root));
            for (int i = 0; i < names.Length; i++)
            {
                doc.DocumentElement.AppendChild(doc.CreateElement(names[i])).InnerText = values[i];
            }
            return doc;
        }

        /// <summary>
        /// 把元素的属性按 names 的顺序抄为子节点，没有的属性为空
        /// </summary>
        private static XmlDocument Copy(XmlElement element, string root, params string[] names)
        {
            string[] values = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                values[i] = element.GetAttribute(names[i]);
            }
            return Xml(root, values, names);
        }
    }
}
