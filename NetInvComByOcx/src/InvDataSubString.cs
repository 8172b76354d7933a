/*
 * Reads consecutive fixed-width fields from one string, with StartIndex working as a cursor. For
 * example, from "ABCDE", reading 2 gives "AB" and reading 3 next gives "CDE".
 */
namespace NetInvComByOcx
{
    public class InvDataSubString
    {
        private string _orgData=string.Empty;
        private string _outputData=string.Empty;
        public InvDataSubString(string inputData)
        {
            _orgData=inputData;
        }

        private int startIndex;
        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }
        /// <summary>
        /// A read past the end throws ArgumentOutOfRangeException and leaves StartIndex unchanged.
        /// </summary>
        public string SubStringByLength(int length)
        {
            _outputData=_orgData.Substring(StartIndex,length);
            StartIndex+=length;
            return _outputData;
        }
    }
}
