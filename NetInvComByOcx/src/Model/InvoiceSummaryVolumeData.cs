/*
 * Plain data holders for taxpayer, invoice, item-line and summary information. Each class is a set
 * of private string fields behind get/set properties, with no validation or conversion. Counts,
 * amounts and dates are all carried as text, so formatting and parsing belong to whoever fills or
 * reads them. InvoiceDetail nests its lines as a list of InvoiceItemDetail, and a list of
 * VolumeSummaryData is what XmlNodeVolInfo turns into its VOLINFO elements.
 */
using System.Collections.Generic;

namespace NetInvComByOcx.Model
{
    /// <summary>
    /// All five values are null until assigned, and none is required by this class.
    /// </summary>
    public class Taxpayer
    {
        // 纳税人识别号  NSRSBH
        private string taxpayerCode;
        // 机器编号要位GPS开头+6位税控机型号（如:0801XX)+12位数字）(GPSXX080116123456)  JQBH

        private string machineCode;
        //纳税人名称 NSRMC
        private string taxpayerName;
        //纳税人地址 NSRDZ
        private string taxpayerAdd;
        //NSRDZDAH
        private string phone;
        #region Model属性

        public string TaxpayerCode
        {
            get { return this.taxpayerCode; }
            set { this.taxpayerCode = value; }
        }

        /// <summary>
        /// The value is stored verbatim; the layout described on its field is not checked here.
        /// </summary>
        public string MachineCode
        {
            get { return this.machineCode; }
            set { this.machineCode = value; }
        }

        public string TaxpayerName
        {
            get { return this.taxpayerName; }
            set { this.taxpayerName = value; }
        }

        public string TaxpayerAdd
        {
            get { return this.taxpayerAdd; }
            set { this.taxpayerAdd = value; }
        }

        public string Phone
        {
            get { return this.phone; }
            set { this.phone = value; }
        }
        #endregion Model属性
    }

    /// <summary>
    /// Every value, numeric or not, is a string, so decimal places and number formats are decided
    /// by the caller.
    /// </summary>
    public class InvoiceItemDetail
    {

        private string spmc;
        private string sl;
        private string dj;
        private string je;
        /// <summary>
        /// The field is stored as given, with no link to any other field of the line.
        /// </summary>
        private string taxItem;


        #region Model属性

        public string Spmc
        {
            get { return this.spmc; }
            set { this.spmc = value; }
        }

        public string Sl
        {
            get { return this.sl; }
            set { this.sl = value; }
        }

        public string Dj
        {
            get { return this.dj; }
            set { this.dj = value; }
        }

        public string Je
        {
            get { return this.je; }
            set { this.je = value; }
        }

        public string TaxItem
        {
            get { return this.taxItem; }
            set { this.taxItem = value; }
        }

        #endregion Model属性
    }
    /// <summary>
    /// The parameterless constructor does nothing, so every field, including the item list, starts
    /// as null.
    /// </summary>
    public class InvoiceDetail
    {
        public InvoiceDetail()
        {
 
        }
        private string kprq;
        private string kpsj;
        /// <summary>
        /// The explicit null matches the default that every other field already has.
        /// </summary>
        private string kplx = null;
        private string fphm;
        private string kpje;
        private string skm;
        private string yfphm;
        private string fpdm;
        private string fkr;
        private string kpymc;
        /// <summary>
        /// This list is not created on construction, so code that adds lines must assign a list
        /// first.
        /// </summary>
        private List<InvoiceItemDetail> fpmxhInfo;

        #region Model属性

        /// <summary>
        /// 开票日期
        /// </summary>
        public string Kprq
        {
            get { return this.kprq; }
            set { this.kprq = value; }
        }

        /// <summary>
        /// 开票时间
        /// </summary>
        public string Kpsj
        {
            get { return this.kpsj; }
            set { this.kpsj = value; }
        }
        /// <summary>
        /// 开票类型
        /// </summary>
        public string Kplx
        {
            get { return this.kplx; }
            set { this.kplx = value; }
        }

        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm
        {
            get { return this.fphm; }
            set { this.fphm = value; }
        }

        /// <summary>
        /// 开票金额
        /// </summary>
        public string Kpje
        {
            get { return this.kpje; }
            set { this.kpje = value; }
        }

        /// <summary>
        ///商户销售码
        /// </summary>
        public string Skm
        {
            get { return this.skm; }
            set { this.skm = value; }
        }

        /// <summary>
        /// 原始发票
        /// </summary>
        public string Yfphm
        {
            get { return this.yfphm; }
            set { this.yfphm = value; }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        public string Fpdm
        {
            get { return this.fpdm; }
            set { this.fpdm = value; }
        }

        /// <summary>
        /// 付款人
        /// </summary>
        public string Fkr
        {
            get { return this.fkr; }
            set { this.fkr = value; }
        }

        /// <summary>
        /// 开票员姓名
        /// </summary>
        public string Kpymc
        {
            get { return this.kpymc; }
            set { this.kpymc = value; }
        }

        /// <summary>
        /// 发票明细
        /// </summary>
        public List<InvoiceItemDetail> FpmxhInfo
        {
            get { return this.fpmxhInfo; }
            set { this.fpmxhInfo = value; }
        }

        #endregion Model属性
    }

    /// <summary>
    /// 申报汇总的基本数据：纳税人、税控卡、机器编号、申报起止日期及卷数、日汇总数
    /// </summary>
    public class InvoiceSummaryData
    {
        /// <summary>
        /// Every summary value, including the two counts and the yyyyMMdd dates, is held as text
        /// with no format check.
        /// </summary>
        private string nsrbm;
        private string nsrmc;
        private string skkh;
        private string jqbh;
        private string qsrq;
        private string jzrq;
        /// <summary>
        /// Both summary counts are plain text values and are not derived from any list held by this
        /// class.
        /// </summary>
        private string volSumNum;
        private string daySumNum;

        /// <summary>
        /// 纳税人编码
        /// </summary>
        public string Nsrbm
        {
            get { return nsrbm; }
            set { nsrbm = value; }
        }

        /// <summary>
        /// 纳税人名称
        /// </summary>
        public string Nsrmc
        {
            get { return nsrmc; }
            set { nsrmc = value; }
        }

        /// <summary>
        /// 税控卡号
        /// </summary>
        public string Skkh
        {
            get { return skkh; }
            set { skkh = value; }
        }

        /// <summary>
        /// 机器编号
        /// </summary>
        public string Jqbh
        {
            get { return jqbh; }
            set { jqbh = value; }
        }

        /// <summary>
        /// 起始日期 yyyyMMdd
        /// </summary>
        public string Qsrq
        {
            get { return qsrq; }
            set { qsrq = value; }
        }

        /// <summary>
        /// 截止日期 yyyyMMdd
        /// </summary>
        public string Jzrq
        {
            get { return jzrq; }
            set { jzrq = value; }
        }

        /// <summary>
        /// 卷汇总数
        /// </summary>
        public string VolSumNum
        {
            get { return volSumNum; }
            set { volSumNum = value; }
        }

        /// <summary>
        /// 日汇总数
        /// </summary>
        public string DaySumNum
        {
            get { return daySumNum; }
            set { daySumNum = value; }
        }
    }

    /// <summary>
    /// 一卷发票的汇总：份数与金额（分）都是十进制文本
    /// </summary>
    public class VolumeSummaryData
    {
        /// <summary>
        /// The 20-digit left padding named on the InvCode property is not applied here; the setter
        /// stores whatever it is given.
        /// </summary>
        private string invCode;
        /// <summary>
        /// Start and end numbers are independent strings; nothing here checks that the start comes
        /// before the end.
        /// </summary>
        private string startNo;
        private string endNo;
        /// <summary>
        /// The three counts are text, and nothing here checks them against the number range or the
        /// sums.
        /// </summary>
        private string posInvCount;
        private string reInvCount;
        private string wasteInvCount;
        /// <summary>
        /// The sums are text in the unit stated on the class, and are not parsed or recomputed from
        /// the counts.
        /// </summary>
        private string normalTotalSum;
        private string reTotalSum;
        /// <summary>
        /// Both dates are stored as given; the yyyyMMdd form in their comments is not enforced.
        /// </summary>
        private string startDate;
        private string endDate;

        /// <summary>
        /// 发票代码，左补 0 到 20 位
        /// </summary>
        public string InvCode
        {
            get { return invCode; }
            set { invCode = value; }
        }

        /// <summary>
        /// 起始号码
        /// </summary>
        public string StartNo
        {
            get { return startNo; }
            set { startNo = value; }
        }

        /// <summary>
        /// 截止号码
        /// </summary>
        public string EndNo
        {
            get { return endNo; }
            set { endNo = value; }
        }

        /// <summary>
        /// 正票份数
        /// </summary>
        public string PosInvCount
        {
            get { return posInvCount; }
            set { posInvCount = value; }
        }

        /// <summary>
        /// 退票份数
        /// </summary>
        public string ReInvCount
        {
            get { return reInvCount; }
            set { reInvCount = value; }
        }

        /// <summary>
        /// 废票份数
        /// </summary>
        public string WasteInvCount
        {
            get { return wasteInvCount; }
            set { wasteInvCount = value; }
        }

        /// <summary>
        /// 正票金额
        /// </summary>
        public string NormalTotalSum
        {
            get { return normalTotalSum; }
            set { normalTotalSum = value; }
        }

        /// <summary>
        /// 退票金额
        /// </summary>
        public string ReTotalSum
        {
            get { return reTotalSum; }
            set { reTotalSum = value; }
        }

        /// <summary>
        /// 起始日期 yyyyMMdd
        /// </summary>
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// 截止日期 yyyyMMdd
        /// </summary>
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
    }
}
