/*
 * Carries a fiscal card code together with the start and end dates of a declaration period, all as
 * strings that stay null until set.
 */
namespace NetInvComByOcx.Model
{
    public class DeclearResult
    {
        private string fiscalCardCode;
        private string declearStartDate;
        private string declearEndDate;

        public string FiscalCardCode
        {
            get { return fiscalCardCode; }
            set { fiscalCardCode = value; }
        }

        public string DeclearStartDate
        {
            get { return declearStartDate; }
            set { declearStartDate = value; }
        }

        public string DeclearEndDate
        {
            get { return declearEndDate; }
            set { declearEndDate = value; }
        }
    }
}
