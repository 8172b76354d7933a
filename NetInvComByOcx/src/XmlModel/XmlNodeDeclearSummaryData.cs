/*
 * Turns a DeclearSummaryData into XML. The converting constructor copies each value, and
 * XmlSerializer writes each property as the upper-case element named by its XmlElement attribute.
 * The per-tax-item lists become XmlNodePosinTaxItem and XmlNodeReinTaxItem children.
 */
using System;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// Serializable marks the type for runtime serialization; XmlSerializer itself needs only the
    /// public parameterless constructor and the public read-write properties.
    /// </summary>
    [Serializable]
    public class XmlNodeDeclearSummaryData
    {
        private string posinvCount;
        private string reinvCount;
        private string wasteInvCount;
        private string taxItems;
        private XmlNodePosinTaxItem posInvSums;
        private XmlNodeReinTaxItem reInvSums;
        private string normalTotalSum;
        private string reTotalSum;
        private string state;
        private string mac;
        private string sign;

        /// <summary>
        /// XmlSerializer needs this to create instances when deserializing.
        /// </summary>
        public XmlNodeDeclearSummaryData() { }
        /// <summary>
        /// Copies values as they are, without conversion, so counts and sums stay as the decimal
        /// text produced upstream.
        /// </summary>
        public XmlNodeDeclearSummaryData(DeclearSummaryData declearSumData)
        {
            this.PosinvCount = declearSumData.PosinvCount;
            this.ReinvCount = declearSumData.ReinvCount;
            this.WasteInvCount = declearSumData.WasteInvCount;
            this.TaxItems = declearSumData.TaxItems;
            // A null list leaves the property null, and XmlSerializer then omits the POSINVSUMS
            // element instead of writing an empty one.
            if (declearSumData.PosInvSums != null)
            {
                this.PosInvSums = new XmlNodePosinTaxItem(declearSumData.PosInvSums);
            }
            // The same holds for REINVSUMS.
            if (declearSumData.ReInvSums != null)
            {
                this.ReInvSums = new XmlNodeReinTaxItem(declearSumData.ReInvSums);
            }
            this.NormalTotalSum = declearSumData.NormalTotalSum;
            this.ReTotalSum = declearSumData.ReTotalSum;
            this.State = declearSumData.State;
            this.Mac = declearSumData.Mac;
            this.Sign = declearSumData.Sign;

        }
        /// <summary>
        /// These element names are the XML contract: renaming one changes the output and stops
        /// previously written XML from reading back.
        /// </summary>
        [XmlElement("POSINVCOUNT")]
        public string PosinvCount
        {
            get { return posinvCount; }
            set { posinvCount = value; }
        }
        [XmlElement("REINVCOUNT")]
        public string ReinvCount
        {
            get { return reinvCount; }
            set { reinvCount = value; }
        }
        [XmlElement("WASTEINVCOUNT")]
        public string WasteInvCount
        {
            get { return wasteInvCount; }
            set { wasteInvCount = value; }
        }
        [XmlElement("TAXITEMS")]
        public string TaxItems
        {
            get { return taxItems; }
            set { taxItems = value; }
        }
        /// <summary>
        /// Serialized as a single element containing whatever XmlNodePosinTaxItem writes.
        /// </summary>
        [XmlElement("POSINVSUMS")]
        public XmlNodePosinTaxItem PosInvSums
        {
            get { return posInvSums; }
            set { posInvSums = value; }
        }
        [XmlElement("REINVSUMS")]
        public XmlNodeReinTaxItem ReInvSums
        {
            get { return reInvSums; }
            set { reInvSums = value; }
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
        [XmlElement("STATE")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        [XmlElement("MAC")]
        public string Mac
        {
            get { return mac; }
            set { mac = value; }
        }
        [XmlElement("SIGN")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }
}
