/*
 * Has the same shape as the positive-invoice node, but for refunded invoices: each ReinvSums gives
 * only its ReinTaxItem as a TAXITEM element, and SIZE carries their count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// 退票按税目的金额节点，每个税目一个 TAXITEM，SIZE 为税目数
    /// </summary>
    [Serializable]
    public class XmlNodeReinTaxItem
    {
        private string taxItemSize;
        private List<string> taxItemList;

        public XmlNodeReinTaxItem() { }

        /// <summary>
        /// The list must not be null; the sums are written in the order given.
        /// </summary>
        public XmlNodeReinTaxItem(List<ReinvSums> taxItemSums)
        {
            var taxItemList = new List<string>();
            foreach (var taxItemSum in taxItemSums)
            {
                // Only ReinTaxItem is read from each sum; its other members do not reach the XML.
                taxItemList.Add(taxItemSum.ReinTaxItem);
            }
            this.TaxItemList = taxItemList;
            // The count comes from the input, so an empty list gives SIZE="0" and no TAXITEM
            // element.
            this.TaxItemSize = taxItemSums.Count.ToString();
        }

        [XmlAttribute("SIZE")]
        public string TaxItemSize
        {
            get { return taxItemSize; }
            set { taxItemSize = value; }
        }
        [XmlElement("TAXITEM")]
        public List<string> TaxItemList
        {
            get { return taxItemList; }
            set { taxItemList = value; }
        }
    }
}
