/*
 * Maps rows of table tb_JXFP to four string properties, each tied to its column through a Column
 * attribute.
 */
namespace MakeInvoiceDataBase.Model
{
    [Table("tb_JXFP")]
    public class JXFP
    {
        [Column("fpdm")]
        public string Fpdm { get; set; }

        [Column("fphs")]
        public string Fphs { get; set; }

        [Column("fphz")]
        public string Fphz { get; set; }

        [Column("djrq")]
        public string Djrq { get; set; }
    }
}
