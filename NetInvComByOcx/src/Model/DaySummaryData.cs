/*
 * Holds one day's summary as strings: the date, the counts of the three invoice kinds, the tax
 * items, the two lists of sums and a signature. XmlNodeDaySummaryData copies these values into its
 * XML-serializable form.
 */
using System.Collections.Generic;

namespace NetInvComByOcx.Model
{
    public class DaySummaryData
    {
        /// <summary>
        /// The counts are stored as text rather than numbers, so any arithmetic needs explicit
        /// parsing first.
        /// </summary>
        private string curDate;
        private string posInvCount;
        private string reInvCount;
        private string wasteInvCount;
        private string taxItems;

        /// <summary>
        /// Both lists stay null until assigned, and XmlNodeDaySummaryData checks for null before
        /// converting them, so leaving either unset is allowed.
        /// </summary>
        private List<PosinvSums> posinList;
        private List<ReinvSums> reinList;

        public string CurDate
        {
            get { return curDate; }
            set { curDate = value; }
        }

        public string PosInvCount
        {
            get { return posInvCount; }
            set { posInvCount = value; }
        }

        public string ReInvCount
        {
            get { return reInvCount; }
            set { reInvCount = value; }
        }

        public string WasteInvCount
        {
            get { return wasteInvCount; }
            set { wasteInvCount = value; }
        }

        public string TaxItems
        {
            get { return taxItems; }
            set { taxItems = value; }
        }

        public List<PosinvSums> PosinList
        {
            get { return posinList; }
            set { posinList = value; }
        }

        public List<ReinvSums> ReinList
        {
            get { return reinList; }
            set { reinList = value; }
        }

        private string sign;

        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }
}
