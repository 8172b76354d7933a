/*
 * Converts a list of invoice details into an XML node whose SIZE attribute holds the item count
 * and whose items each appear as a repeated FPMX element. Every InvoiceDetail is wrapped in an
 * XmlNodeInvoiceDetail, keeping the input order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel {
    /// <summary>
    /// 发票明细节点FPMX
    /// </summary>
    [Serializable]
    public class XmlNodeFPMX
    {
        string detailSize;
        List<XmlNodeInvoiceDetail> invoiceDetailInfoList;

        public XmlNodeFPMX() { }

        /// <summary>
        /// Requires a non-null list; an empty list gives SIZE "0" and no FPMX elements.
        /// </summary>
        public XmlNodeFPMX(List<InvoiceDetail> invoiceDetailList)
        {
            detailSize = invoiceDetailList.Count.ToString();
            var invDetailInfoList = new List<XmlNodeInvoiceDetail>();
            foreach (var invoiceDetail in invoiceDetailList)
            {
                invDetailInfoList.Add(new XmlNodeInvoiceDetail(invoiceDetail));
            }
            invoiceDetailInfoList = invDetailInfoList;
            // SIZE is set from the same list that fills InvoiceDetailInfoList, so the attribute
            // matches the number of elements written.
            detailSize = invoiceDetailList.Count.ToString();
        }

        [XmlAttribute("SIZE")]
        public string DetailSize
        {
            get { return detailSize; }
            set { detailSize = value; }
        }

        /// <summary>
        /// With XmlElement on a list, the items are written directly as repeated FPMX elements,
        /// with no wrapper element around them.
        /// </summary>
        [XmlElement("FPMX")]
        public List<XmlNodeInvoiceDetail> InvoiceDetailInfoList
        {
            get { return invoiceDetailInfoList; }
            set { invoiceDetailInfoList = value; }
        }
    }
}
