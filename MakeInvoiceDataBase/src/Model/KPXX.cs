/*
 * Maps rows of table tb_KPXX to nine string properties, each Column name matching its property.
 * Every property stays null until it is set, and the class does no checking of what it holds.
 */
namespace MakeInvoiceDataBase.Model
{
    [Table("tb_KPXX")]
    public class KPXX
    {
        [Column("NSRSBH")]
        public string NSRSBH { get; set; }

        [Column("NSRMC")]
        public string NSRMC { get; set; }

        [Column("KPZLDM")]
        public string KPZLDM { get; set; }

        [Column("KPZLMC")]
        public string KPZLMC { get; set; }

        [Column("HYFLDM")]
        public string HYFLDM { get; set; }

        [Column("HYFLMC")]
        public string HYFLMC { get; set; }

        [Column("ZYRJZCH")]
        public string ZYRJZCH { get; set; }

        [Column("DKBZ")]
        public string DKBZ { get; set; }

        [Column("SCFS")]
        public string SCFS { get; set; }
    }
}
