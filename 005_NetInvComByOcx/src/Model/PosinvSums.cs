namespace NetInvComByOcx.Model
{
    /// <summary>
    /// One per-tax-item sum of normal invoices, held as a decimal string converted from eight hex
    /// digits.
    /// </summary>
    public class PosinvSums
    {
        private string posinTaxItem;

        public string PosinTaxItem
        {
            get { return posinTaxItem; }
            set { posinTaxItem = value; }
        }
    }
}
