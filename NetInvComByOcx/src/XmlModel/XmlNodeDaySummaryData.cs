/*
 * Mirrors DaySummaryData in a form for XmlSerializer, with each value written as an uppercase
 * element such as CURDATE or SIGN. Scalar values are copied one for one, while the two sum lists
 * are wrapped in XmlNodePosinTaxItem and XmlNodeReinTaxItem nodes that are built from the model
 * lists. The empty constructor lets the serializer create instances when reading XML.
 */
using System;
using System.Xml.Serialization;
using NetInvComByOcx.Model;
namespace NetInvComByOcx.XmlModel {
    /// <summary>
    /// 税控盘日汇总数据节点
    /// </summary>
    [Serializable]
    public class XmlNodeDaySummaryData
    {
        public XmlNodeDaySummaryData() { }

        public XmlNodeDaySummaryData(DaySummaryData daySummData)
        {
            this.CurDate = daySummData.CurDate;
            this.PosInvCount = daySummData.PosInvCount;
            // The model's ReInvCount is copied into ReInvCounts, which is still written as the
            // element REINVCOUNT.
            this.ReInvCounts = daySummData.ReInvCount;
            this.WasteInvCount = daySummData.WasteInvCount;
            this.TaxItems =  daySummData.TaxItems;
            // A null list leaves its node null, and XmlSerializer then leaves out the POSINVSUMS
            // or REINVSUMS element altogether instead of writing an empty one.
            if (daySummData.PosinList != null)
            {
                this.PosInvSums = new XmlNodePosinTaxItem(daySummData.PosinList);
            }
            if (daySummData.ReinList != null)
            {
                this.ReInvSums = new XmlNodeReinTaxItem(daySummData.ReinList);
            }
            // Sign is copied last, unchanged, from the model's Sign value.
            this.Sign = daySummData.Sign;
        }
        string curDate;
        /// <summary>
        /// These element names decide the XML tags, so renaming a property does not change the
        /// output, but changing one of these strings does.
        /// </summary>
        [XmlElement("CURDATE")]
        public string CurDate
        {
            get { return curDate; }
            set { curDate = value; }
        }

        string posInvCount;
        [XmlElement("POSINVCOUNT")]
        public string PosInvCount
        {
            get { return posInvCount; }
            set { posInvCount = value; }
        }

        string reInvCounts;
        [XmlElement("REINVCOUNT")]
        public string ReInvCounts
        {
            get { return reInvCounts; }
            set { reInvCounts = value; }
        }

        string wasteInvCount;
        [XmlElement("WASTEINVCOUNT")]
        public string WasteInvCount
        {
            get { return wasteInvCount; }
            set { wasteInvCount = value; }
        }

        string taxItems;
        [XmlElement("TAXITEMS")]
        public string TaxItems
        {
            get { return taxItems; }
            set { taxItems = value; }
        }

        XmlNodePosinTaxItem posInvSums;
        [XmlElement("POSINVSUMS")]
        public XmlNodePosinTaxItem PosInvSums
        {
            get { return posInvSums; }
            set { posInvSums = value; }
        }

        XmlNodeReinTaxItem reInvSums;
        [XmlElement("REINVSUMS")]
        public XmlNodeReinTaxItem ReInvSums
        {
            get { return reInvSums; }
            set { reInvSums = value; }
        }

        string sign;
        [XmlElement("SIGN")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }
}
