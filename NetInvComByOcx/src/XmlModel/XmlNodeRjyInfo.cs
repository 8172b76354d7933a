/*
 * Wraps a list of day summaries for XML output, writing the count as a SIZE attribute and each day
 * as a repeated RJYINFO element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NetInvComByOcx.Model;

namespace NetInvComByOcx.XmlModel
{
    [Serializable]
    public class XmlNodeRjyInfo
    {
        private string daySummSize;
        private List<XmlNodeDaySummaryData> daySummDataList;
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to deserialize.
        /// </summary>
        public XmlNodeRjyInfo() { }
        /// <summary>
        /// A null list leaves both DaySummDataList and DaySummSize null, so the serializer writes
        /// neither the SIZE attribute nor any RJYINFO elements.
        /// </summary>
        public XmlNodeRjyInfo(List<DaySummaryData> daySummDataList)
        {
            if (daySummDataList == null)
            {
                return;
            }
            // Converts each day through XmlNodeDaySummaryData; SIZE records the input count.
            var daySummDataListTemp = new List<XmlNodeDaySummaryData>();
            foreach (var daySummaryData in daySummDataList)
            {
                daySummDataListTemp.Add(new XmlNodeDaySummaryData(daySummaryData));
            }
            this.DaySummDataList = daySummDataListTemp;
            this.DaySummSize = daySummDataList.Count.ToString();
        }

        [XmlAttribute("SIZE")]
        public string DaySummSize
        {
            get { return daySummSize; }
            set { daySummSize = value; }
        }
        /// <summary>
        /// XmlElement on a list writes one RJYINFO element per entry directly under the parent,
        /// with no wrapping element.
        /// </summary>
        [XmlElement("RJYINFO")]
        public List<XmlNodeDaySummaryData> DaySummDataList
        {
            get { return daySummDataList; }
            set { daySummDataList = value; }
        }

    }
}
