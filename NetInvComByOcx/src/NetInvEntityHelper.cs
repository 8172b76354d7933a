/*
 * Each public method runs one query on the shared tax control object and passes its short return
 * code to Check, which turns any nonzero code into an exception. Fixed-width answers are cut into
 * named fields by Split, which reads from an InvDataSubString cursor. Xml answers are loaded into
 * an XmlDocument. Callers therefore get either parsed data or an exception, never a failure code.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TaxControlLib;

namespace NetInvComByOcx
{
    /// <summary>
    /// 从税控器读取网上申报所需的数据：定长的汇总数据按字段拆为字典，报表以 XmlDocument 返回。
    /// 税控器返回失败时抛出带 LastError 的异常。
    /// </summary>
    public class NetInvEntityHelper
    {
        /// <summary>
        /// Every helper instance uses the same device object, the one returned by GetSingleton.
        /// </summary>
        private TaxControlClass _taxControl = TaxControlClass.GetSingleton();

        /// <summary>
        /// 申报汇总数据的字段及长度，其后余下的是税控卡号 CardCode
        /// </summary>
        private static readonly string[] SummaryFields = { "StartDate", "EndDate", "InvCount", "BackInvCount", "DeposeInvCount", "TaxIndexCode", "InvSumsByTax", "BackInvSumsByTax", "InvSums", "BackInvSums", "State", "Mac", "Sign" };
        /// <summary>
        /// Widths pair with SummaryFields by index. They add up to 8*5+12+48+48+8+8+2+8+16 = 190,
        /// so CardCode is whatever follows the first 190 characters read.
        /// </summary>
        private static readonly int[] SummaryLengths = { 8, 8, 8, 8, 8, 12, 48, 48, 8, 8, 2, 8, 16 };

        /// <summary>
        /// 日汇总数据每条记录的字段及长度
        /// </summary>
        private static readonly string[] DayTotalFields = { "CurrDate", "InvCount", "BackInvCount", "DeposeInvCount", "TaxIndexCode", "InvSumsByTax", "BackInvSumsByTax", "Sign" };
        /// <summary>
        /// Widths pair with DayTotalFields by index, and one day record takes 8+8+8+8+12+48+48+16 =
        /// 156 characters. Both arrays must keep the same length and order.
        /// </summary>
        private static readonly int[] DayTotalLengths = { 8, 8, 8, 8, 12, 48, 48, 16 };

        private void Check(short rt)
        {
            // Zero is the device's success code. Any other value throws here, so the out data of a
            // failed query is never parsed.
            if (rt != 0)
            {
                throw new Exception(_taxControl.LastError);
            }
        }

        /// <summary>
        /// 按字段长度依次截取定长数据
        /// </summary>
        private static Dictionary<string, string> Split(InvDataSubString data, string[] fields, int[] lengths)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i++)
            {
                // Each field takes the next lengths[i] characters from the shared cursor, so the
                // order of the field array decides which characters each name gets. A repeated
                // field name would make Add throw.
                dic.Add(fields[i], data.SubStringByLength(lengths[i]));
            }
            return dic;
        }

        private static Dictionary<string, string> SummaryToDic(string data)
        {
            InvDataSubString subString = new InvDataSubString(data);
            Dictionary<string, string> dic = Split(subString, SummaryFields, SummaryLengths);
            // Reading from the cursor's StartIndex takes the whole remainder after the fixed
            // fields as CardCode, whatever its length.
            dic.Add("CardCode", data.Substring(subString.StartIndex));
            return dic;
        }

        private static XmlDocument ToXml(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return xmlDoc;
        }

        /// <summary>
        /// 申报汇总：当前征期至截止日期 endDate 的汇总，税控器同时记为申报历史
        /// </summary>
        public Dictionary<string, string> GetDeclearSummaryDataByNet(string endDate)
        {
            string data;
            Check(_taxControl.NetDeclareSummary(endDate, out data));
            return SummaryToDic(data);
        }

        /// <summary>
        /// 申报历史：最近一次申报的汇总
        /// </summary>
        public Dictionary<string, string> GetDeclearHistorySummaryDataByNet()
        {
            string data;
            Check(_taxControl.NetDeclareHistory(out data));
            return SummaryToDic(data);
        }

        /// <summary>
        /// 纳税人信息：report/taxPayerID、report/taxPayerName、report/taxCardID
        /// </summary>
        public XmlDocument GetTaxPayerInfo()
        {
            string outXml;
            Check(_taxControl.GetTaxPayerInfo(out outXml));
            return ToXml(outXml);
        }

        /// <summary>
        /// 机器编号
        /// </summary>
        public string GetMachineNo()
        {
            string outXml;
            Check(_taxControl.GetMachine(out outXml));
            // If report/machineID is absent, SelectSingleNode returns null and this line throws.
            return ToXml(outXml).SelectSingleNode("report/machineID").InnerText;
        }

        public string formatData(string data, int length, int type)
        {
            // Passes straight through to the device object, which does the formatting.
            return _taxControl.formatData(data, length, type);
        }

        /// <summary>
        /// 起止日期内的汇总报表
        /// </summary>
        public XmlDocument GetSummaryXml(string startDate, string endDate)
        {
            string outXml;
            Check(_taxControl.QuerySummary(startDate, endDate, out outXml));
            return ToXml(outXml);
        }

        /// <summary>
        /// 起止日期内的日汇总，每日一个字典
        /// </summary>
        public List<Dictionary<string, string>> GetDayTotalListByNet(string startDate, string endDate)
        {
            string data;
            Check(_taxControl.QueryDayTotal(startDate, endDate, out data));
            List<Dictionary<string, string>> dayTotalList = new List<Dictionary<string, string>>();
            InvDataSubString subString = new InvDataSubString(data);
            // The loop relies on SubStringByLength advancing StartIndex by one 156-character
            // record per pass. An empty data string gives an empty list.
            while (subString.StartIndex < data.Length)
            {
                dayTotalList.Add(Split(subString, DayTotalFields, DayTotalLengths));
            }
            return dayTotalList;
        }

        /// <summary>
        /// 起止日期内的发票卷汇总
        /// </summary>
        public XmlDocument GetVolumeXml(string startDate, string endDate)
        {
            string outXml;
            Check(_taxControl.QueryVolume(startDate, endDate, out outXml));
            return ToXml(outXml);
        }

        /// <summary>
        /// 起止日期内的发票明细
        /// </summary>
        public XmlDocument GetInvoiceDetail(string startDate, string endDate)
        {
            string outXml;
            Check(_taxControl.QueryInvoiceDetail(startDate, endDate, out outXml));
            return ToXml(outXml);
        }
    }
}
