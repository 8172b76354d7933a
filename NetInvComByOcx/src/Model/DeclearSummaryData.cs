/*
 * Holds one filing-period summary as a mutable bag of values: each property reads and writes its
 * own private field with no checks, conversion or defaults, so the code that fills it decides the
 * format, and any property never set stays null, including both lists. Counts and amounts are kept
 * as text, so nothing here parses or adds them.
 */
using System.Collections.Generic;

namespace NetInvComByOcx.Model
{
    /// <summary>
    /// 征期申报汇总：份数、金额都是由税控器的十六进制数据换算来的十进制文本
    /// </summary>
    public class DeclearSummaryData
    {
        /// <summary>
        /// Held as text, so sorting by this field compares strings: "10" comes before "9".
        /// </summary>
        private string posinvCount;
        private string reinvCount;
        private string wasteInvCount;
        private string taxItems;
        /// <summary>
        /// Null until assigned; the setter stores the list reference it is given, so later changes
        /// to that list show through PosInvSums.
        /// </summary>
        private List<PosinvSums> posInvSums;
        private List<ReinvSums> reInvSums;
        /// <summary>
        /// Stored as given, not summed from PosInvSums; this class never checks the total against
        /// the per-item amounts.
        /// </summary>
        private string normalTotalSum;
        private string reTotalSum;
        private string state;
        /// <summary>
        /// Stored as given; no MAC or signature is computed or verified in this class.
        /// </summary>
        private string mac;
        private string sign;

        /// <summary>
        /// 正票份数
        /// </summary>
        public string PosinvCount
        {
            get { return posinvCount; }
            set { posinvCount = value; }
        }

        /// <summary>
        /// 退票份数
        /// </summary>
        public string ReinvCount
        {
            get { return reinvCount; }
            set { reinvCount = value; }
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
        /// 税目代码
        /// </summary>
        public string TaxItems
        {
            get { return taxItems; }
            set { taxItems = value; }
        }

        /// <summary>
        /// 正票按税目的金额
        /// </summary>
        public List<PosinvSums> PosInvSums
        {
            get { return posInvSums; }
            set { posInvSums = value; }
        }

        /// <summary>
        /// 退票按税目的金额
        /// </summary>
        public List<ReinvSums> ReInvSums
        {
            get { return reInvSums; }
            set { reInvSums = value; }
        }

        /// <summary>
        /// 正票总金额
        /// </summary>
        public string NormalTotalSum
        {
            get { return normalTotalSum; }
            set { normalTotalSum = value; }
        }

        /// <summary>
        /// 退票总金额
        /// </summary>
        public string ReTotalSum
        {
            get { return reTotalSum; }
            set { reTotalSum = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// MAC
        /// </summary>
        public string Mac
        {
            get { return mac; }
            set { mac = value; }
        }

        /// <summary>
        /// 签名
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }
}
