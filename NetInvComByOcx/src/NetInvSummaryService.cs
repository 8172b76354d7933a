/*
 * Pulls one declaration period's summary from NetInvEntityHelper and reshapes it into model
 * objects for reporting. DeclearNetInvoice must run first, either through the three-argument
 * constructor or called directly. It picks the period, fetches taxpayer, summary, per-day, volume
 * and optionally invoice-detail data, and keeps them in fields. The Get methods then read only
 * those fields, turning hex counters into decimal text, splitting fixed-width per-tax-item strings
 * and scaling decimal amounts to whole hundredths. DownloadDeclearResult stands apart and queries
 * the history summary on its own helper.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx
{
    public class NetInvSummaryService
    {
        /// <summary>
        /// Volume records as an XML document in which each child of the root holds one volume; null
        /// until DeclearNetInvoice runs.
        /// </summary>
        private XmlDocument _volumeXml;
        /// <summary>
        /// One dictionary per day, keyed by names such as CurrDate, InvCount and InvSumsByTax,
        /// which GetDayTotalData reads.
        /// </summary>
        private List<Dictionary<string, string>> _dayTotalList;
        /// <summary>
        /// Rebuilt from _volumeXml on every GetVolumeSummList call.
        /// </summary>
        private List<VolumeSummaryData> _volumeList;
        private string _startDate = string.Empty;
        private string _endDate = string.Empty;
        /// <summary>
        /// Taxpayer document that GetInvSummBasicData queries by XPath under /report.
        /// </summary>
        private XmlDocument _taxPayerInfoXml = null;
        private XmlDocument _summXml = null;
        private XmlDocument _dayTotalXml = null;
        /// <summary>
        /// Loaded only when detailType is 0. Otherwise it keeps its earlier value, which is null on
        /// a new instance, and GetInvSummDetailDate then returns an empty list.
        /// </summary>
        private XmlDocument _invDetailXml = null;
        /// <summary>
        /// Both DeclearNetInvoice and DownloadDeclearResult replace this with a new instance.
        /// </summary>
        private NetInvEntityHelper _helper = null;
        /// <summary>
        /// Period summary keyed by StartDate, EndDate, the counters and the sums. Every summary
        /// getter reads it, so calling one before DeclearNetInvoice throws NullReferenceException.
        /// </summary>
        private Dictionary<string, string> _summDic = null;
        /// <summary>
        /// Leaves every field unset, so DeclearNetInvoice must be called before any Get method
        /// except DownloadDeclearResult.
        /// </summary>
        public NetInvSummaryService()
        {

        }
        /// <summary>
        /// Runs the whole load during construction, so any failure is thrown from the constructor.
        /// </summary>
        public NetInvSummaryService(string declearEndDate, bool reDeclear, int detailType)
        {
            DeclearNetInvoice(declearEndDate, reDeclear, detailType);
        }
        /// <summary>
        /// Loads all data for one declaration period. With reDeclear true it uses the history
        /// summary and ignores declearEndDate; with false it asks for the summary ending at
        /// declearEndDate. A detailType of 0 also loads per-invoice detail.
        /// </summary>
        public void DeclearNetInvoice(string declearEndDate, bool reDeclear, int detailType)
        {

            try
            {
                this._helper = new NetInvEntityHelper();
                string startDate = "", endDate = "";
                if (reDeclear)
                {
                    this._summDic = this._helper.GetDeclearHistorySummaryDataByNet();
                }
                else
                {
                    this._summDic = this._helper.GetDeclearSummaryDataByNet(declearEndDate);
                }

                // Both keys must be present, or the indexer throws KeyNotFoundException, which the
                // catch below turns into a plain Exception.
                startDate = this._summDic["StartDate"];
                endDate = this._summDic["EndDate"];
                // Only the range passed to the helper queries below is capped; _summDic keeps its
                // own EndDate.
                endDate = checkDate(startDate, endDate);

                this._taxPayerInfoXml = this._helper.GetTaxPayerInfo();
                this._summXml = this._helper.GetSummaryXml(startDate, endDate);
               
                this._dayTotalList = this._helper.GetDayTotalListByNet(startDate, endDate);
                this._volumeXml = this._helper.GetVolumeXml(startDate, endDate);

                // Any other value skips the detail query.
                if (detailType == 0)
                {
                    this._invDetailXml = this._helper.GetInvoiceDetail(startDate, endDate);
                }
                
            }
            catch (Exception ex)
            {
                // Stores the message on NetInvAdapter before rethrowing. Callers then see a plain
                // Exception with the same message, and the original exception type is not kept.
                NetInvAdapter.ErrorMessage = ex.Message;
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Returns endDate unchanged, or startDate plus 100 days when the two dates are more than
        /// 100 whole days apart in either direction. Both dates must be yyyyMMdd, or ParseExact
        /// throws FormatException.
        /// </summary>
        public string checkDate(string startDate, string endDate)
        {
            TimeSpan ts, ts2, ts3;
            int days;
            // Each date becomes a span of ticks since year 1, so subtracting the spans gives the
            // gap between the dates.
            ts = new TimeSpan(DateTime.ParseExact(startDate, "yyyyMMdd", CultureInfo.CurrentCulture).Ticks);
            ts2 = new TimeSpan(DateTime.ParseExact(endDate, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture).Ticks);
            // Duration makes the gap non-negative. An end date 150 days before the start therefore
            // also counts as 150 and is replaced by a date 100 days after the start.
            ts3 = ts.Subtract(ts2).Duration();
            days = ts3.Days;

            // For example, dates 101 days apart give days = 101, and the new end is 100 days after
            // the start; dates exactly 100 days apart keep endDate.
            if (days > 100)
            {
                DateTime time = DateTime.ParseExact(startDate, "yyyyMMdd", CultureInfo.CurrentCulture);
                time = time.AddDays(100);
                endDate = time.ToString("yyyyMMdd");

            }
            return endDate;
        }

        
        /// <summary>
        /// Reads the card code and period of the last declaration from the history summary. It
        /// neither uses nor needs the state that DeclearNetInvoice loads.
        /// </summary>
        public DeclearResult DownloadDeclearResult()
        {
            this._helper = new NetInvEntityHelper();
            var resultDic = this._helper.GetDeclearHistorySummaryDataByNet();
            string cardCode = resultDic["CardCode"];
            string startDate = resultDic["StartDate"];
            string endDate = resultDic["EndDate"];

            var declearResult = new DeclearResult();
            declearResult.FiscalCardCode = cardCode;
            declearResult.DeclearStartDate = startDate;
            declearResult.DeclearEndDate = endDate;
            return declearResult;
        }

        /// <summary>
        /// 获取申报汇总数据
        /// </summary>
        /// <returns></returns>
        public InvoiceSummaryData GetInvSummBasicData()
        {
            InvoiceSummaryData invSummData = new InvoiceSummaryData();
            // Each XPath must match; otherwise SelectSingleNode returns null and reading InnerText
            // throws NullReferenceException.
            invSummData.Nsrbm = this._taxPayerInfoXml.SelectSingleNode("/report/taxPayerID").InnerText;
            invSummData.Nsrmc = this._taxPayerInfoXml.SelectSingleNode("/report/taxPayerName").InnerText;
            invSummData.Skkh = this._taxPayerInfoXml.SelectSingleNode("/report/taxCardID").InnerText;
            // The machine number goes through the helper's formatData with 16 and 0 as its other
            // arguments.
            invSummData.Jqbh = this._helper.formatData(this._helper.GetMachineNo(), 16, 0);
            // Dates come from the summary dictionary as the helper returned them, not from the
            // range that checkDate capped.
            invSummData.Qsrq = this._summDic["StartDate"];
            invSummData.Jzrq = this._summDic["EndDate"];
            // The volume count is the number of child elements under the volume document root; a
            // null document, or a null day list below, yields "0".
            if (this._volumeXml != null)
            {
                invSummData.VolSumNum = this._volumeXml.DocumentElement.ChildNodes.Count.ToString();
            }
            else
            {
                invSummData.VolSumNum = "0";
            }
            if (this._dayTotalList != null)
            {
                invSummData.DaySumNum = this._dayTotalList.Count.ToString();
            }
            else
            {
                invSummData.DaySumNum = "0";
            }
            return invSummData;
        }
        public DeclearSummaryData GetInvDecSummData()
        {
            DeclearSummaryData decSumData = new DeclearSummaryData();
            var posinSums = new List<PosinvSums>();
            var reinvSums = new List<ReinvSums>();
            // Counters arrive as hexadecimal text and are stored as decimal text; for example,
            // "0000001A" becomes "26". Values with the top bit set, such as "FFFFFFFF", parse as a
            // negative int.
            decSumData.PosinvCount = int.Parse(this._summDic["InvCount"], NumberStyles.HexNumber).ToString();
            decSumData.ReinvCount = int.Parse(this._summDic["BackInvCount"], NumberStyles.HexNumber).ToString();
            decSumData.WasteInvCount = int.Parse(this._summDic["DeposeInvCount"], NumberStyles.HexNumber).ToString();
            decSumData.TaxItems = this._summDic["TaxIndexCode"];

            // Holds six 8-hex-digit fields back to back, one per tax item. The string needs at
            // least 48 characters or Substring throws ArgumentOutOfRangeException, and anything
            // past 48 is ignored. For example, a string starting "000003E8" gives a first item of
            // "1000".
            string invSumsByTax = this._summDic["InvSumsByTax"];
            int index = 0, i = 0;
            while (i < 6)
            {
                PosinvSums posinSum = new PosinvSums();
                string subString = invSumsByTax.Substring(index, 8);
                posinSum.PosinTaxItem = int.Parse(subString, NumberStyles.HexNumber).ToString();
                index += 8;
                posinSums.Add(posinSum);
                i++;
            }
            decSumData.PosInvSums = posinSums;
            // Returned-invoice sums use the same six-field layout.
            string backInvSumsByTax = this._summDic["BackInvSumsByTax"];
            index = 0;
            i = 0;
            while (i < 6)
            {
                ReinvSums reinvSum = new ReinvSums();
                string subString = backInvSumsByTax.Substring(index, 8);
                reinvSum.ReinTaxItem = int.Parse(subString, NumberStyles.HexNumber).ToString();
                index += 8;
                reinvSums.Add(reinvSum);
                i++;
            }

            decSumData.ReInvSums = reinvSums;
            // Totals use the same hex-to-decimal conversion.
            decSumData.NormalTotalSum = int.Parse(this._summDic["InvSums"], NumberStyles.HexNumber).ToString();
            decSumData.ReTotalSum = int.Parse(this._summDic["BackInvSums"], NumberStyles.HexNumber).ToString();
            decSumData.State = this._summDic["State"];
            decSumData.Mac = this._summDic["Mac"];
            decSumData.Sign = this._summDic["Sign"];
            return decSumData;
        }
        /// <summary>
        /// 获取卷、分卷列表
        /// </summary>
        /// <returns></returns>
        public List<VolumeSummaryData> GetVolumeSummList()
        {
            // Each call replaces the previous list, so repeated calls don't pile up entries.
            this._volumeList = new List<VolumeSummaryData>();
            if (this._volumeXml != null)
            {
                // Child elements are read by position: 4 and 5 are dates, 6 is the code, 7 and 8
                // the number range, and 9 to 13 the counts and sums. A node with fewer than 14
                // children yields a null child and a NullReferenceException.
                foreach (XmlNode node in this._volumeXml.DocumentElement.ChildNodes)
                {
                    VolumeSummaryData volumeSummaryData = new VolumeSummaryData();
                    // Left-pads with zeros to 20 characters; longer codes are kept whole.
                    volumeSummaryData.InvCode = node.ChildNodes[6].InnerText.PadLeft(20, '0');
                    volumeSummaryData.StartNo = node.ChildNodes[7].InnerText;
                    volumeSummaryData.EndNo = node.ChildNodes[8].InnerText;
                    volumeSummaryData.PosInvCount = node.ChildNodes[9].InnerText;
                    volumeSummaryData.ReInvCount = node.ChildNodes[12].InnerText;
                    volumeSummaryData.WasteInvCount = node.ChildNodes[11].InnerText;
                    string txtNormalSum = node.ChildNodes[10].InnerText;
                    // Converts the decimal amount to whole hundredths and truncates further
                    // places, so "12.345" gives "1234". Convert.ToDecimal uses the current
                    // culture's decimal separator.
                    volumeSummaryData.NormalTotalSum = ((int)(Convert.ToDecimal(txtNormalSum) * 100)).ToString();
                    string txtBackSum = node.ChildNodes[13].InnerText;
                    volumeSummaryData.ReTotalSum = ((int)(Convert.ToDecimal(txtBackSum) * 100)).ToString();
                    // Strips the dashes so the date text is left as digits only.
                    volumeSummaryData.StartDate = node.ChildNodes[4].InnerText.Replace("-", "");
                    volumeSummaryData.EndDate = node.ChildNodes[5].InnerText.Replace("-", "");
                    this._volumeList.Add(volumeSummaryData);
                }

            }
            return this._volumeList;
        }
        /// <summary>
        /// Builds one DaySummaryData for each dictionary in _dayTotalList, decoding counters and
        /// per-tax-item sums the same way GetInvDecSummData does; a null list gives an empty
        /// result.
        /// </summary>
        public List<DaySummaryData> GetDayTotalData()
        {
            List<DaySummaryData> daySummList = new List<DaySummaryData>();
            if (this._dayTotalList != null)
            {

                // Each dictionary must contain every key read below, or the indexer throws
                // KeyNotFoundException.
                foreach (Dictionary<string, string> dayTotalDic in this._dayTotalList)
                {
                    var posinSums = new List<PosinvSums>();
                    var reinvSums = new List<ReinvSums>();
                    DaySummaryData dayData = new DaySummaryData();
                    dayData.CurDate = dayTotalDic["CurrDate"];
                    dayData.PosInvCount = int.Parse(dayTotalDic["InvCount"], NumberStyles.HexNumber).ToString();
                    dayData.ReInvCount = int.Parse(dayTotalDic["BackInvCount"], NumberStyles.HexNumber).ToString();
                    dayData.WasteInvCount = int.Parse(dayTotalDic["DeposeInvCount"], NumberStyles.HexNumber).ToString();
                    dayData.TaxItems = dayTotalDic["TaxIndexCode"];

                    // Needs at least 48 hex characters: six items of 8 each.
                    string invSumsByTax = dayTotalDic["InvSumsByTax"];
                    int index = 0, i = 0;
                    while (i < 6)
                    {
                        PosinvSums posinSum = new PosinvSums();
                        string subString = invSumsByTax.Substring(index, 8);
                        posinSum.PosinTaxItem = int.Parse(subString, NumberStyles.HexNumber).ToString();
                        index += 8;
                        posinSums.Add(posinSum);
                        i++;
                    }
                    dayData.PosinList = posinSums;

                    string backInvSumsByTax = dayTotalDic["BackInvSumsByTax"];
                    index = 0; i = 0;
                    while (i < 6)
                    {
                        ReinvSums reinvSum = new ReinvSums();
                        string subString = backInvSumsByTax.Substring(index, 8);
                        reinvSum.ReinTaxItem = int.Parse(subString, NumberStyles.HexNumber).ToString();
                        index += 8;
                        reinvSums.Add(reinvSum);
                        i++;
                    }
                    dayData.ReinList = reinvSums;
                    dayData.Sign = dayTotalDic["Sign"];
                    
                    daySummList.Add(dayData);
                }
            }
            return daySummList;
        }
        /// <summary>
        /// Maps each invoice element of _invDetailXml to an InvoiceDetail with its item lines;
        /// returns an empty list when details were not loaded.
        /// </summary>
        public List<InvoiceDetail> GetInvSummDetailDate()
        {
            List<InvoiceDetail> invDetailList = new List<InvoiceDetail>();

            if (this._invDetailXml != null)
            {
                foreach (XmlNode node in this._invDetailXml.DocumentElement.ChildNodes)
                {
                    InvoiceDetail invDetail = new InvoiceDetail();
                    // Invoice children are read by position: 0 date, 1 code, 2 number, 3 type, 4
                    // amount, then 5, 6, 9 and 14 as plain text, and 12 as the item list.
                    invDetail.Kprq = node.ChildNodes[0].InnerText.Replace("-", "");
                    // Always empty, because the detail XML is not read for this value.
                    invDetail.Kpsj = "";
                    invDetail.Kplx = node.ChildNodes[3].InnerText;
                    invDetail.Fphm = node.ChildNodes[2].InnerText;
                    // Scales the amount to whole hundredths with truncation, as in
                    // GetVolumeSummList.
                    decimal kpje = Convert.ToDecimal(node.ChildNodes[4].InnerText);
                    invDetail.Kpje = ((int)(kpje * 100)).ToString();
                    invDetail.Skm = node.ChildNodes[5].InnerText;
                    invDetail.Yfphm = node.ChildNodes[6].InnerText;
                    // The code goes through the helper's formatData with 20 and 0, the same width
                    // that volume codes are padded to.
                    invDetail.Fpdm = this._helper.formatData(node.ChildNodes[1].InnerText, 20, 0);
                    invDetail.Fkr = node.ChildNodes[9].InnerText;
                    invDetail.Kpymc = node.ChildNodes[14].InnerText;

                    List<InvoiceItemDetail> invItemDetailList = new List<InvoiceItemDetail>();
                    // Child 12 holds one element per item line. Each is read at positions 0, 3, 4,
                    // 5 and 7, with the values copied as text.
                    foreach (XmlNode item in node.ChildNodes[12].ChildNodes)
                    {
                        InvoiceItemDetail invItem = new InvoiceItemDetail();
                        invItem.TaxItem = item.ChildNodes[0].InnerText;
                        invItem.Dj = item.ChildNodes[3].InnerText;
                        invItem.Sl = item.ChildNodes[4].InnerText;
                        invItem.Je = item.ChildNodes[5].InnerText;
                        invItem.Spmc = item.ChildNodes[7].InnerText;
                        invItemDetailList.Add(invItem);
                    }
                    invDetail.FpmxhInfo = invItemDetailList;
                    invDetailList.Add(invDetail);
                }
            }
            return invDetailList;
        }
        /// <summary>
        /// Throws NullReferenceException if DeclearNetInvoice has not yet filled _summDic.
        /// </summary>
        public string GetStartDate()
        {
            return this._summDic["StartDate"];
        }
    }
}
