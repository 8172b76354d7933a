/*
 * Carries one invoice volume summary into XML. The constructor copies the ten values of a
 * VolumeSummaryData, and each property writes one as an upper-case element for XmlSerializer.
 * Codes, number ranges, counts, sums and dates stay strings, so they are written exactly as the
 * source held them.
 */
using System;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// 卷汇总节点 VOLINFO 的内容
    /// </summary>
    [Serializable]
    public class XmlNodeVolumeSummaryData
    {
        private string invCode;
        private string startNo;
        private string endNo;
        private string posInvCount;
        private string reInvCount;
        private string wasteInvCount;
        private string normalTotalSum;
        private string reTotalSum;
        private string startDate;
        private string endDate;

        /// <summary>
        /// XmlSerializer needs this constructor to read a VOLINFO node back, and then fills each
        /// field through the setters.
        /// </summary>
        public XmlNodeVolumeSummaryData() { }

        /// <summary>
        /// volumeSummData must not be null. No value is checked or converted, so an empty start
        /// number is written as an empty element and a null one is not written at all.
        /// </summary>
        public XmlNodeVolumeSummaryData(VolumeSummaryData volumeSummData)
        {
            this.InvCode = volumeSummData.InvCode;
            this.StartNo = volumeSummData.StartNo;
            this.EndNo = volumeSummData.EndNo;
            this.PosInvCount = volumeSummData.PosInvCount;
            this.ReInvCount = volumeSummData.ReInvCount;
            this.WasteInvCount = volumeSummData.WasteInvCount;
            this.NormalTotalSum = volumeSummData.NormalTotalSum;
            this.ReTotalSum = volumeSummData.ReTotalSum;
            this.StartDate = volumeSummData.StartDate;
            this.EndDate = volumeSummData.EndDate;
        }

        [XmlElement("INVCODE")]
        public string InvCode
        {
            get { return invCode; }
            set { invCode = value; }
        }
        [XmlElement("STARTNO")]
        public string StartNo
        {
            get { return startNo; }
            set { startNo = value; }
        }
        [XmlElement("ENDNO")]
        public string EndNo
        {
            get { return endNo; }
            set { endNo = value; }
        }
        /// <summary>
        /// The three counts are independent strings; nothing here derives one from another or from
        /// STARTNO and ENDNO.
        /// </summary>
        [XmlElement("POSINVCOUNT")]
        public string PosInvCount
        {
            get { return posInvCount; }
            set { posInvCount = value; }
        }
        [XmlElement("REINVCOUNT")]
        public string ReInvCount
        {
            get { return reInvCount; }
            set { reInvCount = value; }
        }
        [XmlElement("WASTEINVCOUNT")]
        public string WasteInvCount
        {
            get { return wasteInvCount; }
            set { wasteInvCount = value; }
        }
        [XmlElement("NORMALTOTALSUM")]
        public string NormalTotalSum
        {
            get { return normalTotalSum; }
            set { normalTotalSum = value; }
        }
        [XmlElement("RETOTALSUM")]
        public string ReTotalSum
        {
            get { return reTotalSum; }
            set { reTotalSum = value; }
        }
        /// <summary>
        /// Dates keep the source's own format, since nothing here parses them.
        /// </summary>
        [XmlElement("STARTDATE")]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        [XmlElement("ENDDATE")]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
    }
}
