/*
 * Maps rows of table tb_YSFP to five string properties through Column attributes, and all of them
 * are null until assigned.
 */
namespace MakeInvoiceDataBase.Model
{
    [Table("tb_YSFP")]
    public class YSFP
    {
        [Column("FPDM")]
        public string FPDM { get; set; }

        [Column("FPHS")]
        public string FPHS { get; set; }

        [Column("FPHZ")]
        public string FPHZ { get; set; }

        [Column("YSRQ")]
        public string YSRQ { get; set; }

        [Column("DJRQ")]
        public string DJRQ { get; set; }
    }
}
