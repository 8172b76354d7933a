/*
 * Builds a period's tax-declaration document from local invoice data, then either writes it as XML
 * to a removable drive or returns it as a string. GetObjectForXml reads the taxpayer record and
 * the period's counts and sums from the invoice service, and fills a Tyfp tree with head, summary,
 * invoice, lost and cancelled sections. It picks one of four Create*Kpjl builders by the
 * invoicing-kind code. Each builder walks the period's invoices, fills shared fields through
 * MakeInvoiceBasePart and kind-specific ones through a Make*Part helper, then adds item rows. The
 * dates given at construction and the single service instance are the state all these calls share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MakeInvoiceDataBase;
using NetInvComByOcx.XmlModel;

namespace NetInvComByOcx
{
    /// <summary>
    ///  征期内按照税务总局要求的xml标准组装抄报税的xml
    ///  途经：通过与服务端交互获取的数据xml
    ///  目的：按照税务总局要求的xml标准组装的Xml文档，保存到插入的U盘中
    /// </summary>
    public class DeclareXmlFactory
    {
        #region Fields

        /// <summary>
        /// Period bounds are passed unchanged to every service query and echoed into KSSJ and JSSJ;
        /// they are never parsed or checked in this class.
        /// </summary>
        private string _startDate;
        private string _endDate;
        /// <summary>
        /// Only the three-argument constructor sets the declaration time; otherwise it stays null,
        /// and that null goes into SCSJ and into Util.FormatFileDate when FileName is read.
        /// </summary>
        private string _currDate;
        /// <summary>
        /// One service instance per factory, created with the object and used for every query this
        /// class makes.
        /// </summary>
        private MakeInvoiceDataBase.IMakeInvoiceService _service = new MakeInvoiceDataBase.MakeInvoiceService();


        /// <summary>
        /// The FileName getter overwrites this on every read, so it never holds a name older than
        /// the last read.
        /// </summary>
        private string _fileName = string.Empty;
        #endregion

        #region Constructors

        /// <summary>
        /// This form leaves _currDate null, so use the three-argument form whenever the file name
        /// or the SCSJ head value must carry a timestamp.
        /// </summary>
        public DeclareXmlFactory(string startDate, string endDate)
        {
            this._startDate = startDate;
            this._endDate = endDate;
        }

        /// <summary>
        /// 征期内抄报税的xml报文的文件名需要带上报税时间作为文件名的一部分
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="currDate"></param>
        public DeclareXmlFactory(string startDate, string endDate, string currDate)
        {
            this._startDate = startDate;
            this._endDate = endDate;
            this._currDate = currDate;
        }
        #endregion

        #region Methods
        /// <summary>
        /// 返回U盘的文件路径
        /// 方法：读取当前电脑中的所有的盘符，判断是否为可移除式磁盘中的
        /// 获取当前电脑中的所有的可移除式磁盘，如果数组长度大于0则有可移除驱动器驱动器，否则提示请插入U盘
        /// </summary>
        /// <returns></returns>
        public string GetUDiskPath()
        {
            // Every exception inside is replaced by the same plug-in message, including one thrown
            // by GetDrives itself, so callers cannot tell a missing drive from a failed
            // enumeration.
            try
            {
                string UsbHardDiskPath = string.Empty;
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                // Later removable drives overwrite earlier ones: with sticks at E:\ and F:\, the
                // one that comes last in GetDrives order is returned.
                foreach (System.IO.DriveInfo drive in drives)
                {
                    if (drive.DriveType == System.IO.DriveType.Removable)
                    {
                        // DriveInfo.Name is the drive root, such as E:\, including its trailing
                        // separator.
                        UsbHardDiskPath = drive.Name;
                    }
                }
                // An empty result means no removable drive was seen at all.
                if (string.IsNullOrEmpty(UsbHardDiskPath))
                {
                    throw new Exception("请插入U盘！");
                }
                return UsbHardDiskPath;
            }
            catch (Exception ex)
            {
                throw new Exception("请插入U盘！");
            }
        }

        /// <summary>
        /// 获取组装好的Xml的Object对象
        /// </summary>
        /// <returns></returns>
        public  object GetObjectForXml()
        {
            //根节点
            Tyfp rootNode = new Tyfp();
            rootNode.ver = "1";
            //开票资料实体
            MakeInvoiceDataBase.Model.KPXX kpxxObj = new MakeInvoiceDataBase.Model.KPXX();
            // Fetches the single taxpayer record. The empty model and a null argument go to the
            // service as they are, and the result's string fields must not be null because each is
            // trimmed below.
            kpxxObj = _service.GetModelById<MakeInvoiceDataBase.Model.KPXX>(kpxxObj, null);

            Head headNode = new Head();
            //将节点插入根节点
            rootNode.head = headNode;
            headNode.NSRSBH = kpxxObj.NSRSBH.Trim();
            headNode.NSRMC = kpxxObj.NSRMC.Trim();
            headNode.ZYRJZCH = kpxxObj.ZYRJZCH.Trim();
            headNode.SCFS = kpxxObj.SCFS.Trim();
            // SCSJ takes _currDate exactly as given, with no formatting, unlike the file name,
            // which passes it through Util.FormatFileDate.
            headNode.SCSJ = _currDate;
            // Selector values 0, 1 and 2 give the counts written to ZPFS, FPFS and TPFS; lost and
            // cancelled invoices are counted by their own service methods.
            int commcount = _service.GetInvoiceCount(0, _startDate, _endDate);
            int wastecount = _service.GetInvoiceCount(1, _startDate, _endDate);
            int returncount = _service.GetInvoiceCount(2, _startDate, _endDate);
            int losscount = _service.GetLostInvoiceCount(_startDate, _endDate);
            int cancelcount = _service.GetCancelInvoiceCount(_startDate, _endDate);
            // JLS is the sum of all five counts; for example 10 normal, 2 void, 1 returned, 1 lost
            // and 3 cancelled give 17.
            int totalcount = commcount + wastecount + returncount + losscount + cancelcount;
            // Amounts exist only for selectors 0 and 2; the count for selector 1 has no matching
            // amount in the summary.
            decimal commamount = _service.GetInvoiceAmount(0, _startDate, _endDate);
            // The absolute value keeps TPJE non-negative whatever sign the service returns; for
            // example -35.5 is written as 35.50.
            decimal returnamount = Math.Abs(_service.GetInvoiceAmount(2, _startDate, _endDate));
            Fpsy declareNode = new Fpsy();
            rootNode.fpsy = declareNode;
            declareNode.KSSJ = _startDate;
            declareNode.JSSJ = _endDate;
            // Counts are written as plain integer text. The two amounts use F2, which fixes two
            // decimals, so 1200 becomes 1200.00.
            declareNode.JLS = totalcount.ToString().Trim();
            declareNode.ZPFS = commcount.ToString().Trim();
            declareNode.ZPJE = commamount.ToString("F2").Trim();
            declareNode.FPFS = wastecount.ToString().Trim();
            declareNode.TPFS = returncount.ToString().Trim();
            declareNode.TPJE = returnamount.ToString("F2").Trim();
            declareNode.YSFS = losscount.ToString().Trim();
            declareNode.JXFS = cancelcount.ToString().Trim();

            Kp invoiceNode = new Kp();
            rootNode.kp = invoiceNode;
            // The kp section always reports one record, which is the single kpzl child built here.
            invoiceNode.recNum = "1";
            Kpzl invoiceKindNode = new Kpzl();
            invoiceNode.kpzl = invoiceKindNode;
            // The invoicing-kind code and the DKBZ flag are copied without trimming, unlike the
            // head values.
            invoiceKindNode.invoiceTypeNum = kpxxObj.KPZLDM;
            invoiceKindNode.insteadFlag = kpxxObj.DKBZ;

            // This count leaves out lost and cancelled invoices, which have their own sections;
            // with 10 normal, 1 returned and 2 void it is 13, while JLS counts all five groups.
            int normalRecNum = commcount + returncount + wastecount;
            invoiceKindNode.recNum = normalRecNum.ToString();
            // 设置kpjl node
            if (kpxxObj.KPZLDM.Equals("21233"))
            {
                // KPZLDM is compared exactly and untrimmed, so a code with stray spaces, or one
                // matching none of the four branches, leaves kpjl unset and no invoice records are
                // written.
                invoiceKindNode.kpjl = CreateCommonKpjl();
            }
            else if (kpxxObj.KPZLDM.Equals("21334"))
            {
                // Under this code, KPZLMC alone decides between the transport layout and the
                // common one.
                if (kpxxObj.KPZLMC.Equals("交通运输业"))
                {
                    invoiceKindNode.kpjl = CreateTransportKpjl();
                }
                else
                {
                    invoiceKindNode.kpjl = CreateCommonKpjl();
                }
            }
            else if (kpxxObj.KPZLDM.Equals("21105"))
            {
                invoiceKindNode.kpjl = CreateExportKpjl();
            }
            else if (kpxxObj.KPZLDM.Equals("22504"))
            {
                invoiceKindNode.kpjl = CreateEducationKpjl();
            }

            Ysfp lossInv = new Ysfp();
            rootNode.ysfp = lossInv;

            // recNum comes from the count query and rowList from the list query below; the two are
            // not compared with each other.
            lossInv.recNum = _service.GetLostInvoiceCount(_startDate, _endDate).ToString();
            //添加丢失发票记录
            lossInv.rowList = LostInvoiceRecord();

            Jxfp cancelInv = new Jxfp();
            rootNode.jxfp = cancelInv;
            // As with the lost section, the cancelled count and the cancelled rows come from
            // separate service calls.
            cancelInv.recNum = _service.GetCancelInvoiceCount(_startDate, _endDate).ToString();
            //添加作废发票记录
            cancelInv.rowList = HandedInvoiceRecord();

            // The Tyfp tree is returned typed as object; CreateDeclareXml and NetInvDeclearXml
            // hand it straight to the serializer.
            return rootNode;
        }



        /// <summary>
        /// 创建抄报税的Xml文档并保存在U盘中
        /// </summary>
        public void CreateDeclareXml()
        {
            // GetUDiskPath is evaluated before FileName and the data queries, so a missing drive
            // throws before any database access takes place.
            string filePath = string.Format(@"{0}\{1}", GetUDiskPath(), FileName);
            // The whole tree is rebuilt on each call, and FileName and GetObjectForXml each read
            // the taxpayer record separately.
            XmlSerializer.SerilizeAnObject(GetObjectForXml(), filePath);
        }

        /// <summary>
        ///   将创建的对象序列化为一个字符串
        /// </summary>
        /// <returns></returns>
        public string NetInvDeclearXml()
        {
            // This builds the same tree as CreateDeclareXml but keeps the XML in memory, so no
            // removable drive is needed.
            return XmlSerializer.SerializeToString(GetObjectForXml());
        }
        /// <summary>
        /// 创建抄报税时发票主体部分
        /// </summary>
        /// <returns></returns>
        public List<Kpjl> CreateCommonKpjl()
        {
            // Produces one Kpjl per invoice the service returns for the period, in the service's
            // order; an empty period gives an empty list, not null.
            List<Kpjl> kpjlList = new List<Kpjl>();
            List<MakeInvoiceDataBase.Model.KPJL> kpjlModelList = new List<MakeInvoiceDataBase.Model.KPJL>();
            kpjlModelList = _service.GetAllListByDate<MakeInvoiceDataBase.Model.KPJL>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.KPJL kpjl in kpjlModelList)
            {
                Kpjl kpjlNode = new Kpjl();
                MakeInvoiceBasePart(kpjlNode, kpjl);
                List<MakeInvoiceDataBase.Model.KPMX> itemList = new List<MakeInvoiceDataBase.Model.KPMX>();
                // 根据发票代码和发票号码去读取所包含的商品名称
                // Fpmx 与Kpjl是1对1关系
                Fpmx mxNode = new Fpmx();
                List<KpmxRow> itemRows = new List<KpmxRow>();
                mxNode.comRowList = itemRows;
                kpjlNode.fpmx = mxNode;
                // Row count and total come from their own queries keyed by the trimmed code and
                // number, not from the item list fetched below, so rowNum is not derived from the
                // rows actually added.
                mxNode.rowNum = _service.GetItemCount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString();
                // The total is fixed to two decimals; for example 88.5 gives 88.50.
                mxNode.amount = _service.GetItemAmount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString("F2");

                #region 设置明细行
                // Items are matched to this invoice by the same trimmed code and number pair used
                // for the count and total.
                itemList = _service.GetAllListByInvoiceCode<MakeInvoiceDataBase.Model.KPMX>(kpjl.FPDM.Trim(), kpjl.FPHM.Trim());

                foreach (MakeInvoiceDataBase.Model.KPMX item in itemList)
                {
                    KpmxRow itemNode = new KpmxRow();
                    itemNode.rowNum = item.XH.ToString().Trim();
                    itemNode.itemName = item.HPMC.ToString().Trim();
                    // Unit and count are copied without trimming, unlike the row number, name and
                    // remark.
                    itemNode.unit = item.JLDW.ToString();
                    itemNode.count = item.SL.ToString();
                    // Unit price and line amount use F2, while count keeps its default ToString
                    // form.
                    itemNode.perPrice = item.DJ.ToString("F2");
                    itemNode.amount = item.JE.ToString("F2");
                    itemNode.remark = item.BZ.ToString().Trim();
                    itemRows.Add(itemNode);
                }
                #endregion
                kpjlList.Add(kpjlNode);
            }
            return kpjlList;
        }

        /// <summary>
        /// 创建抄报税时发票主体部分
        /// </summary>
        /// <returns></returns>
        public List<Kpjl> CreateTransportKpjl()
        {
            List<Kpjl> kpjlList = new List<Kpjl>();
            List<MakeInvoiceDataBase.Model.KPJL> kpjlModelList = new List<MakeInvoiceDataBase.Model.KPJL>();
            // Uses the same invoice query and the same row-count and total logic as
            // CreateCommonKpjl; only the extra fields and the row contents differ.
            kpjlModelList = _service.GetAllListByDate<MakeInvoiceDataBase.Model.KPJL>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.KPJL kpjl in kpjlModelList)
            {
                Kpjl kpjlNode = new Kpjl();
                MakeInvoiceBasePart(kpjlNode, kpjl);
                // The transport fields are added after the shared ones, before any item rows are
                // built.
                MakeInvoiceTransportPart(kpjlNode, kpjl);
                List<MakeInvoiceDataBase.Model.KPMX> itemList = new List<MakeInvoiceDataBase.Model.KPMX>();
                // 根据发票代码和发票号码去读取所包含的商品名称
                // Fpmx 与Kpjl是1对1关系
                Fpmx mxNode = new Fpmx();
                List<KpmxRow> itemRows = new List<KpmxRow>();
                mxNode.comRowList = itemRows;
                kpjlNode.fpmx = mxNode;
                mxNode.rowNum = _service.GetItemCount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString();
                mxNode.amount = _service.GetItemAmount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString("F2");

                #region 设置明细行
                itemList = _service.GetAllListByInvoiceCode<MakeInvoiceDataBase.Model.KPMX>(kpjl.FPDM.Trim(), kpjl.FPHM.Trim());

                foreach (MakeInvoiceDataBase.Model.KPMX item in itemList)
                {
                    KpmxRow itemNode = new KpmxRow();
                    itemNode.rowNum = item.XH.ToString().Trim();
                    itemNode.itemName = item.HPMC.ToString().Trim();
                    // Transport rows carry only row number, name and amount; unit, count, price
                    // and remark are left unset.
                    itemNode.amount = item.JE.ToString("F2");
                    itemRows.Add(itemNode);
                }
                #endregion
                kpjlList.Add(kpjlNode);
            }
            return kpjlList;
        }

        /// <summary>
        /// 创建抄报税时发票主体部分
        /// </summary>
        /// <returns></returns>
        public List<Kpjl> CreateExportKpjl()
        {
            List<Kpjl> kpjlList = new List<Kpjl>();
            List<MakeInvoiceDataBase.Model.KPJL> kpjlModelList = new List<MakeInvoiceDataBase.Model.KPJL>();
            kpjlModelList = _service.GetAllListByDate<MakeInvoiceDataBase.Model.KPJL>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.KPJL kpjl in kpjlModelList)
            {
                Kpjl kpjlNode = new Kpjl();
                MakeInvoiceBasePart(kpjlNode, kpjl);
                // The export-specific fields are layered on top of the shared base part.
                MakeInvoiceExportPart(kpjlNode, kpjl);
                List<MakeInvoiceDataBase.Model.KPMX> itemList = new List<MakeInvoiceDataBase.Model.KPMX>();
                // 根据发票代码和发票号码去读取所包含的商品名称
                // Fpmx 与Kpjl是1对1关系
                Fpmx mxNode = new Fpmx();
                List<KpmxRow> itemRows = new List<KpmxRow>();
                mxNode.comRowList = itemRows;
                kpjlNode.fpmx = mxNode;
                mxNode.rowNum = _service.GetItemCount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString();
                mxNode.amount = _service.GetItemAmount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString("F2");

                #region 设置明细行
                itemList = _service.GetAllListByInvoiceCode<MakeInvoiceDataBase.Model.KPMX>(kpjl.FPDM.Trim(), kpjl.FPHM.Trim());

                foreach (MakeInvoiceDataBase.Model.KPMX item in itemList)
                {
                    KpmxRow itemNode = new KpmxRow();
                    itemNode.rowNum = item.XH.ToString().Trim();
                    itemNode.itemName = item.HPMC.ToString().Trim();
                    itemNode.unit = item.JLDW.ToString();
                    itemNode.count = item.SL.ToString();
                    itemNode.perPrice = item.DJ.ToString("F2");
                    itemNode.amount = item.JE.ToString("F2");
                    // Export rows carry DENGJ in place of the remark that common rows have, and
                    // otherwise keep the full common set of columns.
                    itemNode.DENGJ = item.DENGJ.ToString().Trim();
                    itemRows.Add(itemNode);
                }
                #endregion
                kpjlList.Add(kpjlNode);
            }
            return kpjlList;
        }

        /// <summary>
        /// 创建抄报税时发票主体部分
        /// </summary>
        /// <returns></returns>
        public List<Kpjl> CreateEducationKpjl()
        {
            List<Kpjl> kpjlList = new List<Kpjl>();
            List<MakeInvoiceDataBase.Model.KPJL> kpjlModelList = new List<MakeInvoiceDataBase.Model.KPJL>();
            kpjlModelList = _service.GetAllListByDate<MakeInvoiceDataBase.Model.KPJL>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.KPJL kpjl in kpjlModelList)
            {
                Kpjl kpjlNode = new Kpjl();
                MakeInvoiceBasePart(kpjlNode, kpjl);
                // The education fields are applied after the base part, as the other layouts do.
                MakeInvoiceEducationPart(kpjlNode, kpjl);
                List<MakeInvoiceDataBase.Model.KPMX> itemList = new List<MakeInvoiceDataBase.Model.KPMX>();
                // 根据发票代码和发票号码去读取所包含的商品名称
                // Fpmx 与Kpjl是1对1关系
                Fpmx mxNode = new Fpmx();
                List<KpmxRow> itemRows = new List<KpmxRow>();
                mxNode.comRowList = itemRows;
                kpjlNode.fpmx = mxNode;
                mxNode.rowNum = _service.GetItemCount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString();
                mxNode.amount = _service.GetItemAmount(kpjl.FPDM.Trim(), kpjl.FPHM.Trim()).ToString("F2");

                #region 设置明细行
                itemList = _service.GetAllListByInvoiceCode<MakeInvoiceDataBase.Model.KPMX>(kpjl.FPDM.Trim(), kpjl.FPHM.Trim());

                foreach (MakeInvoiceDataBase.Model.KPMX item in itemList)
                {
                    KpmxRow itemNode = new KpmxRow();
                    itemNode.rowNum = item.XH.ToString().Trim();
                    // Education rows, like transport rows, carry only row number, name and amount.
                    itemNode.itemName = item.HPMC.Trim();
                    itemNode.amount = item.JE.ToString("F2");
                    itemRows.Add(itemNode);
                }
                #endregion
                kpjlList.Add(kpjlNode);
            }

            return kpjlList;
        }

        /// <summary>
        /// 发票基本信息部分
        /// </summary>
        /// <param name="kpjlNode"></param>
        /// <param name="kpjl"></param>
        public void MakeInvoiceBasePart(Kpjl kpjlNode, MakeInvoiceDataBase.Model.KPJL kpjl)
        {
            // Copies the fields that every layout shares. Each string column is trimmed, so a null
            // in any of them throws a NullReferenceException and aborts the whole document.
            kpjlNode.FPDM = kpjl.FPDM.Trim();
            kpjlNode.FPHM = kpjl.FPHM.Trim();
            // KPLX, SE, SL, TPLX and WSJE go through ToString without a format string, while JE
            // alone is fixed to two decimals.
            kpjlNode.KPLX = kpjl.KPLX.ToString().Trim();
            kpjlNode.KPRQ = kpjl.KPRQ.Trim();
            kpjlNode.HYFLDM = kpjl.HYFLDM.Trim();
            kpjlNode.JE = kpjl.JE.ToString("F2").Trim();
            //收款人名称
            kpjlNode.SKRMC = kpjl.SKRMC.Trim();
            //收款人识别号
            kpjlNode.SKRSH = kpjl.SKRSH.Trim();
            //付款人名称
            kpjlNode.FKRMC = kpjl.FKRMC.Trim();
            //付款人识别号
            kpjlNode.FKRSH = kpjl.FKRSH.Trim();
            //购方企业类型
            kpjlNode.GHFQYLX = kpjl.GHFQYLX.Trim();
            //开票方地址加电话
            kpjlNode.KPFDZJDH = kpjl.KPFDZJDH.Trim();
            //开票方银行及账号
            kpjlNode.KPFYHJZH = kpjl.KPFYHJZH.Trim();
            //收票方地址加电话
            kpjlNode.SPFDZJDH = kpjl.SPFDZJDH.Trim();
            //收票方银行及账号
            kpjlNode.SPFYHJZH = kpjl.SPFYHJZH.Trim();
            kpjlNode.SE = kpjl.SE.ToString().Trim();
            kpjlNode.SL = kpjl.SL.ToString().Trim();
            kpjlNode.BZ1 = kpjl.BZ1.Trim();
            kpjlNode.BZ2 = kpjl.BZ2.Trim();
            kpjlNode.BZ3 = kpjl.BZ3.Trim();
            kpjlNode.BZ4 = kpjl.BZ4.Trim();
            kpjlNode.BZ5 = kpjl.BZ5.Trim();
            kpjlNode.KPRXM = kpjl.KPRXM.Trim();
            kpjlNode.FHRXM = kpjl.FHRXM.Trim();
            kpjlNode.YFPDM = kpjl.YFPDM.Trim();
            kpjlNode.YFPHM = kpjl.YFPHM.Trim();
            kpjlNode.TPLX = kpjl.TPLX.ToString().Trim();
            kpjlNode.ZFRQ = kpjl.ZFRQ.Trim();
            kpjlNode.ZFRXM = kpjl.ZFRXM.Trim();
            kpjlNode.SHBHMC = kpjl.SHBHMC.Trim();
            kpjlNode.WSZH = kpjl.WSZH.Trim();
            kpjlNode.WSJE = kpjl.WSJE.ToString().Trim();
            kpjlNode.DKSQBH = kpjl.DKSQBH.Trim();
        }
        /// <summary>
        /// 运输发票的组装
        /// </summary>
        /// <param name="kpjlNode"></param>
        /// <param name="kpjl"></param>
        public void MakeInvoiceTransportPart(Kpjl kpjlNode, MakeInvoiceDataBase.Model.KPJL kpjl)
        {
            //收货人名称
            kpjlNode.SHRMC = kpjl.SHRMC.Trim();
            // 收货人识别号
            kpjlNode.SHRSH = kpjl.SHRSH.Trim();

            kpjlNode.FHRMC = kpjl.FHRMC.Trim();
            kpjlNode.FHRSH = kpjl.FHRSH.Trim();

            kpjlNode.SPRMC = kpjl.SPRMC.Trim();
            kpjlNode.SPRSH = kpjl.SPRSH.Trim();
            // 税务机关代码
            kpjlNode.SWJGDM = kpjl.SWJGDM.Trim();
            //税务机关名称
            kpjlNode.SWJGMC = kpjl.SWJGMC.Trim();
            // MakeInvoiceExportPart also writes YSLJ and YSHWXX, but each builder calls only one
            // of the two parts, so neither overwrites the other.
            kpjlNode.YSLJ = kpjl.YSLJ.Trim();
            kpjlNode.YSHWXX = kpjl.YSHWXX.Trim();
        }
        /// <summary>
        /// 出口退税发票
        /// </summary>
        /// <param name="kpjlNode"></param>
        /// <param name="kpjl"></param>
        public void MakeInvoiceExportPart(Kpjl kpjlNode, MakeInvoiceDataBase.Model.KPJL kpjl)
        {
            //发货托运单编号
            kpjlNode.FHTZSBH = kpjl.FHTZSBH.Trim();
            //出口托运单编号
            kpjlNode.CKTZSBH = kpjl.CKTZSBH.Trim();
            //出口序号
            kpjlNode.CKXH = kpjl.CKXH.Trim();
            kpjlNode.KJBH = kpjl.KJBH.Trim();
            //核销单编号
            kpjlNode.HXDH = kpjl.HXDH.Trim();
            //国税征管机关
            kpjlNode.GSZCH = kpjl.GSZCH.Trim();
            //开户银行及账号
            kpjlNode.KHYH_ZH = kpjl.KHYH_ZH.Trim();
            //客户英文开号银行信息
            kpjlNode.KHYH_EN = kpjl.KHYH_EN.Trim();
            //课代理进口发票，填写进口发票上的离岸价金额
            kpjlNode.YSLJ = kpjl.YSLJ.Trim();
            //运输货物信息
            kpjlNode.YSHWXX = kpjl.YSHWXX.Trim();
        }
        /// <summary>
        /// CreateEducationKpjl alone calls this, after MakeInvoiceBasePart; all four values are
        /// trimmed copies, so none may be null.
        /// </summary>
        public void MakeInvoiceEducationPart(Kpjl kpjlNode, MakeInvoiceDataBase.Model.KPJL kpjl)
        {
            //报关
            kpjlNode.BJ = kpjl.BJ.Trim();
            //已退给付费人
            kpjlNode.YTGLF = kpjl.YTGLF.Trim();
            //委托办公司退给代表人：如果管理费=退给付费人+委托办公司退给代表团
            kpjlNode.WTBGLF = kpjl.WTBGLF.Trim();
            //随行人员持票付费：如果管理费=退给付费人+随行人员持票付费
            kpjlNode.SXRBFFF = kpjl.SXRBFFF.Trim();
        }



        /// <summary>
        /// 丢失发票记录
        /// </summary>
        public List<HandAndLostRowNode> LostInvoiceRecord()
        {
            List<HandAndLostRowNode> nodeList = new List<HandAndLostRowNode>();
            List<MakeInvoiceDataBase.Model.YSFP> lossInvList = new List<MakeInvoiceDataBase.Model.YSFP>();
            // Returns one row per lost-invoice record in the period, in the order the service
            // gives them; no lost invoices gives an empty list.
            lossInvList = _service.GetLostInvoiceListByDate<MakeInvoiceDataBase.Model.YSFP>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.YSFP item in lossInvList)
            {
                HandAndLostRowNode node = new HandAndLostRowNode();
                node.FPDM = item.FPDM.Trim();
                node.FPHS = item.FPHS.Trim();
                node.FPHZ = item.FPHZ.Trim();
                // Lost rows set both YSRQ and DJRQ, while cancelled rows set only DJRQ.
                node.YSRQ = item.YSRQ.Trim();
                node.DJRQ = item.DJRQ.Trim();
                nodeList.Add(node);
            }
            return nodeList;
        }
        /// <summary>
        /// 作废发票记录
        /// </summary>
        public List<HandAndLostRowNode> HandedInvoiceRecord()
        {
            List<HandAndLostRowNode> nodeList = new List<HandAndLostRowNode>();
            List<MakeInvoiceDataBase.Model.JXFP> handedInvList = new List<MakeInvoiceDataBase.Model.JXFP>();
            // This calls the same service method as LostInvoiceRecord and differs only in the JXFP
            // type argument.
            handedInvList = _service.GetLostInvoiceListByDate<MakeInvoiceDataBase.Model.JXFP>(_startDate, _endDate);
            foreach (MakeInvoiceDataBase.Model.JXFP item in handedInvList)
            {
                HandAndLostRowNode node = new HandAndLostRowNode();
                // JXFP exposes differently cased property names, but they feed the same row type;
                // YSRQ is not set for these rows.
                node.FPDM = item.Fpdm.Trim();
                node.FPHS = item.Fphs.Trim();
                node.FPHZ = item.Fphz.Trim();
                node.DJRQ = item.Djrq.Trim();
                nodeList.Add(node);
            }
            return nodeList;
        }
        #endregion

        #region Properties

        public string FileName
        {
            get
            {
                // The name is rebuilt on every read, with a database query for the taxpayer code
                // each time; for example, code D and formatted date T give SKSKJ_SB_D_T.xml.
                string currentDateString = Util.FormatFileDate(_currDate);
                string taxpayerCode = GetTaxpayerCode();
                _fileName = string.Format("SKSKJ_SB_{0}_{1}.xml", taxpayerCode, currentDateString);
                return _fileName;
            }
        }
        /// <summary>
        /// 获取纳税人识别号
        /// </summary>
        /// <returns></returns>
        public string GetTaxpayerCode()
        {
            //开票资料实体
            MakeInvoiceDataBase.Model.KPXX kpxxObj = new MakeInvoiceDataBase.Model.KPXX();
            kpxxObj = _service.GetModelById<MakeInvoiceDataBase.Model.KPXX>(kpxxObj, null);
            // Reads the same single record as GetObjectForXml and trims NSRSBH the same way, so
            // the file name agrees with the head's NSRSBH.
            return kpxxObj.NSRSBH.Trim();
        }
        #endregion
    }
}
