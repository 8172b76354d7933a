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

    /// <summary>
    /// One per-tax-item sum of returned invoices, converted the same way as PosinvSums.
    /// </summary>
    public class ReinvSums
    {
        private string reinTaxItem;

        public string ReinTaxItem
        {
            get { return reinTaxItem; }
            set { reinTaxItem = value; }
        }
    }
}
