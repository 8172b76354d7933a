/*
 * An XML-serializable wrapper for a set of volume summaries: it writes the number of volumes as a
 * SIZE attribute and each summary as its own VOLINFO element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NetInvComByOcx.XmlModel
{
    /// <summary>
    /// 整卷信息
    /// </summary>
    [Serializable]
    public class XmlNodeVolInfo
    {
        private string volumeSize = null;//返回销票卡内卷数

        private List<XmlNodeVolumeSummaryData> volumeSummDataList = null;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves both values null.
        /// </summary>
        public XmlNodeVolInfo()
        {
        }
        public XmlNodeVolInfo(List<NetInvComByOcx.Model.VolumeSummaryData> volumeSummDataList)
        {
            // SIZE comes from the input count, so three summaries give SIZE="3" and three VOLINFO
            // elements; a null list throws here.
            this.volumeSize = volumeSummDataList.Count.ToString();
            List<XmlNodeVolumeSummaryData> volumeNodeList = new List<XmlNodeVolumeSummaryData>();
            foreach (NetInvComByOcx.Model.VolumeSummaryData vsd in volumeSummDataList)
            {
                volumeNodeList.Add(new XmlNodeVolumeSummaryData(vsd));
            }
            this.VolumeSummDataList = volumeNodeList;

        }

        [XmlAttribute("SIZE")]
        public string VolumeSize
        {
            get { return volumeSize; }
            set { volumeSize = value; }
        }

        [XmlElement("VOLINFO")]
        public List<XmlNodeVolumeSummaryData> VolumeSummDataList
        {
            get { return volumeSummDataList; }
            set { volumeSummDataList = value; }
        }
    }
}
