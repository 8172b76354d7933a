/*
 * Classes for the report XML, whose root holds a header, a usage summary, invoice records, and the
 * lost and cancelled invoice ranges. Every member is a public field with no XML attribute, so
 * under System.Xml.Serialization each field becomes an element of the same name, and a null field
 * writes no element. Amounts, counts and dates are all strings, so nothing here checks their
 * format or ties a record count to the rows that follow.
 */
using System;
using System.Collections.Generic;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// 抄报税 xml 的根节点
    /// </summary>
    [Serializable]
    public class Tyfp
    {
        /// <summary>
        /// ver is written as a plain element, not an attribute, since no XmlAttribute is set.
        /// </summary>
        public string ver;
        public Head head;
        public Fpsy fpsy;
        /// <summary>
        /// Kp holds a single Kpzl, so one report carries invoices of only one kind.
        /// </summary>
        public Kp kp;
        public Ysfp ysfp;
        public Jxfp jxfp;
    }

    /// <summary>
    /// 报文头：纳税人及上传方式、上传时间
    /// </summary>
    [Serializable]
    public class Head
    {
        public string NSRSBH;
        public string NSRMC;
        public string ZYRJZCH;
        public string SCFS;
        public string SCSJ;
    }

    /// <summary>
    /// 发票使用汇总：起止时间、记录数及各类发票份数与金额
    /// </summary>
    [Serializable]
    public class Fpsy
    {
        public string KSSJ;
        public string JSSJ;
        public string JLS;
        public string ZPFS;
        public string ZPJE;
        public string FPFS;
        public string TPFS;
        public string TPJE;
        public string YSFS;
        public string JXFS;
    }

    /// <summary>
    /// 开票记录
    /// </summary>
    [Serializable]
    public class Kp
    {
        public string recNum;
        public Kpzl kpzl;
    }

    /// <summary>
    /// 一种开票种类的开票记录
    /// </summary>
    [Serializable]
    public class Kpzl
    {
        public string invoiceTypeNum;
        public string insteadFlag;
        public string recNum;
        /// <summary>
        /// A list field without XmlElement is written as a kpjl wrapper element holding one Kpjl
        /// element per invoice. This differs from the FPMXH list in XmlNodeInvoiceDetail, which is
        /// flattened.
        /// </summary>
        public List<Kpjl> kpjl;
    }

    /// <summary>
    /// 一张发票：基本信息，运输、出口、教育发票各自的字段，以及商品明细
    /// </summary>
    [Serializable]
    public class Kpjl
    {
        public string FPDM;
        public string FPHM;
        public string KPLX;
        public string KPRQ;
        public string HYFLDM;
        public string JE;
        public string SKRMC;
        public string SKRSH;
        public string FKRMC;
        public string FKRSH;
        public string GHFQYLX;
        public string KPFDZJDH;
        public string KPFYHJZH;
        public string SPFDZJDH;
        public string SPFYHJZH;
        public string SE;
        public string SL;
        public string BZ1;
        public string BZ2;
        public string BZ3;
        public string BZ4;
        public string BZ5;
        public string KPRXM;
        public string FHRXM;
        public string YFPDM;
        public string YFPHM;
        public string TPLX;
        public string ZFRQ;
        public string ZFRXM;
        public string SHBHMC;
        public string WSZH;
        public string WSJE;
        public string DKSQBH;
        public string SHRMC;
        public string SHRSH;
        public string FHRMC;
        public string FHRSH;
        public string SPRMC;
        public string SPRSH;
        public string SWJGDM;
        public string SWJGMC;
        public string YSLJ;
        public string YSHWXX;
        public string FHTZSBH;
        public string CKTZSBH;
        public string CKXH;
        public string KJBH;
        public string HXDH;
        public string GSZCH;
        public string KHYH_ZH;
        public string KHYH_EN;
        public string BJ;
        public string YTGLF;
        public string WTBGLF;
        public string SXRBFFF;
        /// <summary>
        /// Each invoice holds its own line items; a null fpmx leaves the element out.
        /// </summary>
        public Fpmx fpmx;
    }

    /// <summary>
    /// 一张发票的商品明细
    /// </summary>
    [Serializable]
    public class Fpmx
    {
        /// <summary>
        /// rowNum and amount are set apart from comRowList and are not derived from it here.
        /// </summary>
        public string rowNum;
        public string amount;
        /// <summary>
        /// comRowList is likewise wrapped: a comRowList element holds one KpmxRow element per row.
        /// </summary>
        public List<KpmxRow> comRowList;
    }

    /// <summary>
    /// 商品明细行
    /// </summary>
    [Serializable]
    public class KpmxRow
    {
        public string rowNum;
        public string itemName;
        public string unit;
        public string count;
        public string perPrice;
        public string amount;
        public string remark;
        public string DENGJ;
    }

    /// <summary>
    /// 遗失发票记录
    /// </summary>
    [Serializable]
    public class Ysfp
    {
        public string recNum;
        /// <summary>
        /// Ysfp and Jxfp share the row type, so both write their rows as HandAndLostRowNode
        /// elements inside a rowList wrapper.
        /// </summary>
        public List<HandAndLostRowNode> rowList;
    }

    /// <summary>
    /// 缴销（作废）发票记录
    /// </summary>
    [Serializable]
    public class Jxfp
    {
        public string recNum;
        public List<HandAndLostRowNode> rowList;
    }

    /// <summary>
    /// 遗失或缴销的一段发票：代码、起止号码、遗失日期、登记日期
    /// </summary>
    [Serializable]
    public class HandAndLostRowNode
    {
        public string FPDM;
        public string FPHS;
        public string FPHZ;
        public string YSRQ;
        public string DJRQ;
    }
}
