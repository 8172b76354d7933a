/*
 * Maps an InvoiceDetail and its items onto XML nodes for XmlSerializer, renaming each property to
 * an upper-case element such as KPRQ or SPMC. The converting constructors copy every field one to
 * one. The parent copies each item through the item constructor, so the item list keeps the source
 * order. The serializer uses the parameterless constructors when reading the XML back, and fills
 * the fields through the setters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// 一张发票的明细节点 FPMX，各商品行为 FPMXH
    /// </summary>
    [Serializable]
    public class XmlNodeInvoiceDetail
    {
        private string kprq;
        private string kpsj;
        private string kplx;
        private string fphm;
        private string kpje;
        private string skm;
        private string yfphm;
        private string fpdm;
        private string fkr;
        private string kpymc;
        private List<XmlNodeInvoiceItemDetail> fpmxhInfoList;

        public XmlNodeInvoiceDetail() { }

        /// <summary>
        /// invoiceDetail must not be null, or the first read throws. The values are taken as they
        /// are, with no formatting.
        /// </summary>
        public XmlNodeInvoiceDetail(InvoiceDetail invoiceDetail)
        {
            this.Kprq = invoiceDetail.Kprq;
            this.Kpsj = invoiceDetail.Kpsj;
            this.Kplx = invoiceDetail.Kplx;
            this.Fphm = invoiceDetail.Fphm;
            this.Kpje = invoiceDetail.Kpje;
            this.Skm = invoiceDetail.Skm;
            this.Yfphm = invoiceDetail.Yfphm;
            this.Fpdm = invoiceDetail.Fpdm;
            this.Fkr = invoiceDetail.Fkr;
            this.Kpymc = invoiceDetail.Kpymc;
            // A null item list leaves FPMXH out, as the day summary does with its tax sums.
            if (invoiceDetail.FpmxhInfo != null)
            {
                // An empty FpmxhInfo gives an empty list, which also writes no FPMXH element.
                var itemList = new List<XmlNodeInvoiceItemDetail>();
                foreach (var item in invoiceDetail.FpmxhInfo)
                {
                    itemList.Add(new XmlNodeInvoiceItemDetail(item));
                }
                this.FpmxhInfoList = itemList;
            }
        }

        /// <summary>
        /// A null string property writes no element, so an unset KPRQ is simply absent.
        /// </summary>
        [XmlElement("KPRQ")]
        public string Kprq
        {
            get { return kprq; }
            set { kprq = value; }
        }
        [XmlElement("KPSJ")]
        public string Kpsj
        {
            get { return kpsj; }
            set { kpsj = value; }
        }
        [XmlElement("KPLX")]
        public string Kplx
        {
            get { return kplx; }
            set { kplx = value; }
        }
        [XmlElement("FPHM")]
        public string Fphm
        {
            get { return fphm; }
            set { fphm = value; }
        }
        [XmlElement("KPJE")]
        public string Kpje
        {
            get { return kpje; }
            set { kpje = value; }
        }
        [XmlElement("SKM")]
        public string Skm
        {
            get { return skm; }
            set { skm = value; }
        }
        [XmlElement("YFPHM")]
        public string Yfphm
        {
            get { return yfphm; }
            set { yfphm = value; }
        }
        [XmlElement("FPDM")]
        public string Fpdm
        {
            get { return fpdm; }
            set { fpdm = value; }
        }
        [XmlElement("FKR")]
        public string Fkr
        {
            get { return fkr; }
            set { fkr = value; }
        }
        [XmlElement("KPYMC")]
        public string Kpymc
        {
            get { return kpymc; }
            set { kpymc = value; }
        }
        /// <summary>
        /// XmlElement on a list writes each item as its own FPMXH element, with no wrapper; two
        /// items give two FPMXH siblings inside this node. On reading, every FPMXH child goes into
        /// this list.
        /// </summary>
        [XmlElement("FPMXH")]
        public List<XmlNodeInvoiceItemDetail> FpmxhInfoList
        {
            get { return fpmxhInfoList; }
            set { fpmxhInfoList = value; }
        }
    }

    /// <summary>
    /// 发票商品行节点 FPMXH
    /// </summary>
    [Serializable]
    public class XmlNodeInvoiceItemDetail
    {
        private string spmc;
        private string sl;
        private string dj;
        private string je;
        private string taxItem;

        public XmlNodeInvoiceItemDetail() { }

        /// <summary>
        /// A null invoiceItemDetail throws here, so an item list holding null stops the whole
        /// invoice conversion.
        /// </summary>
        public XmlNodeInvoiceItemDetail(InvoiceItemDetail invoiceItemDetail)
        {
            this.Spmc = invoiceItemDetail.Spmc;
            this.Sl = invoiceItemDetail.Sl;
            this.Dj = invoiceItemDetail.Dj;
            this.Je = invoiceItemDetail.Je;
            this.TaxItem = invoiceItemDetail.TaxItem;
        }

        [XmlElement("SPMC")]
        public string Spmc
        {
            get { return spmc; }
            set { spmc = value; }
        }
        [XmlElement("SL")]
        public string Sl
        {
            get { return sl; }
            set { sl = value; }
        }
        [XmlElement("DJ")]
        public string Dj
        {
            get { return dj; }
            set { dj = value; }
        }
        [XmlElement("JE")]
        public string Je
        {
            get { return je; }
            set { je = value; }
        }
        /// <summary>
        /// TAXITEM carries the item's tax item as text, the same element name the tax item sum
        /// nodes use.
        /// </summary>
        [XmlElement("TAXITEM")]
        public string TaxItem
        {
            get { return taxItem; }
            set { taxItem = value; }
        }
    }
}
