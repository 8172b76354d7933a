/*
 * Builds an FPHZ xml document from the data a NetInvSummaryService returns for the given end date,
 * redeclare flag and detail type. Eight basic elements come first, then the HZSJ, VOLSUMM and
 * RJYSUMM sections, each serialized from its node object by AppendNode. The document is sent with
 * FPHZ_SJBS. Only after that succeeds, and only when detailType is 0, are the invoice details sent
 * with FPMX_SJSC. Any exception is stored in NetInvAdapter.ErrorMessage and returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NetInvComByOcx.Model;
using NetInvComByOcx.XmlModel;

namespace NetInvComByOcx
{
    /// <summary>
    /// 网上申报：把税控器的申报汇总（基本数据、申报汇总、卷汇总、日汇总）组装为 xml 以 FPHZ_SJBS 上报，
    /// 明细类型为 0 时再以 FPMX_SJSC 上传发票明细
    /// </summary>
    public class NetInvSummaryData
    {
        /// <summary>
        /// 申报或重申报（reDeclear 为 true 时申报税控器记录的申报历史的征期）
        /// </summary>
        /// <param name="declearEndDate">申报截止日期 yyyyMMdd</param>
        /// <param name="reDeclear">是否重申报</param>
        /// <param name="detailType">明细类型，0 上传发票明细</param>
        /// <returns></returns>
        public bool SendToNetInvCom(string declearEndDate, bool reDeclear, int detailType)
        {
            try
            {
                NetInvSummaryService service = new NetInvSummaryService(declearEndDate, reDeclear, detailType);
                InvoiceSummaryData basicData = service.GetInvSummBasicData();
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement("FPHZ");
                xmlDoc.AppendChild(root);
                // Names and values are paired by index, and this order is the order of the
                // elements under FPHZ.
                string[] names = { "NSRBM", "NSRMC", "SKKH", "JQBH", "QSRQ", "JZRQ", "VOLSUMNUM", "DAYSUMNUM" };
                string[] values = { basicData.Nsrbm, basicData.Nsrmc, basicData.Skkh, basicData.Jqbh, basicData.Qsrq, basicData.Jzrq, basicData.VolSumNum, basicData.DaySumNum };
                for (int i = 0; i < names.Length; i++)
                {
                    // AppendChild returns the new element, so the text is set on the element that
                    // was just appended.
                    root.AppendChild(xmlDoc.CreateElement(names[i])).InnerText = values[i];
                }
                AppendNode(root, "HZSJ", new XmlNodeDeclearSummaryData(service.GetInvDecSummData()));
                AppendNode(root, "VOLSUMM", new XmlNodeVolInfo(service.GetVolumeSummList()));
                AppendNode(root, "RJYSUMM", new XmlNodeRjyInfo(service.GetDayTotalData()));

                NetInvAdapter adapter = new NetInvAdapter();
                // The whole XmlDocument is passed as the model, and the adapter serializes it into
                // the input string.
                if (!adapter.InputDataAdapter(NetInvCommand.FPHZ_SJBS.ToString(), xmlDoc))
                {
                    // ErrorMessage already holds the control's message at this point, and the
                    // detail upload is skipped.
                    return false;
                }
                if (detailType == 0)
                {
                    // The result of the detail send becomes the method's result, so false here
                    // means the summary was accepted but the details were not.
                    return adapter.InputDataAdapter(NetInvCommand.FPMX_SJSC.ToString(), new XmlNodeFPMX(service.GetInvSummDetailDate()));
                }
                return true;
            }
            catch (Exception ex)
            {
                NetInvAdapter.ErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 把节点对象序列化为名为 name 的节点，加到 parent 下
        /// </summary>
        private static void AppendNode(XmlElement parent, string name, object node)
        {
            StringWriter writer = new StringWriter();
            // The fully qualified name is required because, inside this namespace, XmlSerializer
            // refers to the project's own type used at the end of this line. XmlRootAttribute
            // names the root after name, whatever root the node type would give itself.
            new System.Xml.Serialization.XmlSerializer(node.GetType(), new XmlRootAttribute(name)).Serialize(writer, node, XmlSerializer.EmptyNamespaces());
            XmlDocument part = new XmlDocument();
            part.LoadXml(writer.ToString());
            // ImportNode copies the element into the target document, since a node belonging to
            // another XmlDocument cannot be appended directly.
            parent.AppendChild(parent.OwnerDocument.ImportNode(part.DocumentElement, true));
        }
    }
}
