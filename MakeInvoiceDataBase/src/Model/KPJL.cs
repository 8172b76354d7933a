/*
 * Maps rows of table tb_KPJL onto one mutable object per row through Table and Column attributes.
 * Most columns are held as strings, but a few are int or decimal, and that changes how unset
 * values behave. The implicit parameterless constructor and public setters let a reader create an
 * instance and fill it one property at a time.
 */
namespace MakeInvoiceDataBase.Model
{
    [Table("tb_KPJL")]
    public class KPJL
    {
        [Column("FPDM")]
        public string FPDM { get; set; }

        [Column("FPHM")]
        public string FPHM { get; set; }

        /// <summary>
        /// KPLX is an int, so an instance where it was never assigned reads 0 rather than null, and
        /// a stored 0 cannot be told apart from a missing value here.
        /// </summary>
        [Column("KPLX")]
        public int KPLX { get; set; }

        /// <summary>
        /// KPRQ is a plain string, so the class enforces no format, and comparing two values orders
        /// them character by character rather than by any parsed meaning.
        /// </summary>
        [Column("KPRQ")]
        public string KPRQ { get; set; }

        [Column("HYFLMC")]
        public string HYFLDM { get; set; }

        /// <summary>
        /// JE is decimal, which keeps base-10 fractions exact: 0.1m + 0.2m equals exactly 0.3m,
        /// where double would give 0.30000000000000004.
        /// </summary>
        [Column("JE")]
        public decimal JE { get; set; }

        [Column("SKRMC")]
        public string SKRMC { get; set; }

        [Column("SKRSH")]
        public string SKRSH { get; set; }

        [Column("FKRMC")]
        public string FKRMC { get; set; }

        [Column("FKRSH")]
        public string FKRSH { get; set; }

        [Column("GHFQYLX")]
        public string GHFQYLX { get; set; }

        [Column("KPFDZJDH")]
        public string KPFDZJDH { get; set; }

        [Column("KPFYHJZH")]
        public string KPFYHJZH { get; set; }

        [Column("SPFDZJDH")]
        public string SPFDZJDH { get; set; }

        [Column("SPFYHJZH")]
        public string SPFYHJZH { get; set; }

        /// <summary>
        /// SE and SL, like JE, are decimal and read 0m when unset.
        /// </summary>
        [Column("SE")]
        public decimal SE { get; set; }

        [Column("SL")]
        public decimal SL { get; set; }

        [Column("BZ1")]
        public string BZ1 { get; set; }

        [Column("BZ2")]
        public string BZ2 { get; set; }

        [Column("BZ3")]
        public string BZ3 { get; set; }

        [Column("BZ4")]
        public string BZ4 { get; set; }

        [Column("BZ5")]
        public string BZ5 { get; set; }

        [Column("KPRXM")]
        public string KPRXM { get; set; }

        [Column("FHRXM")]
        public string FHRXM { get; set; }

        [Column("YFPDM")]
        public string YFPDM { get; set; }

        [Column("YFPHM")]
        public string YFPHM { get; set; }

        /// <summary>
        /// TPLX follows the same int rule as KPLX, so an unset value reads 0.
        /// </summary>
        [Column("TPLX")]
        public int TPLX { get; set; }

        [Column("ZFRQ")]
        public string ZFRQ { get; set; }

        [Column("ZFRXM")]
        public string ZFRXM { get; set; }

        [Column("SHBHMC")]
        public string SHBHMC { get; set; }

        [Column("WSZH")]
        public string WSZH { get; set; }

        /// <summary>
        /// WSJE is the last decimal property, and every property after it is a string.
        /// </summary>
        [Column("WSJE")]
        public decimal WSJE { get; set; }

        [Column("DKSQBH")]
        public string DKSQBH { get; set; }

        [Column("SHRMC")]
        public string SHRMC { get; set; }

        [Column("SHRSH")]
        public string SHRSH { get; set; }

        [Column("FHRMC")]
        public string FHRMC { get; set; }

        [Column("FHRSH")]
        public string FHRSH { get; set; }

        [Column("SPRMC")]
        public string SPRMC { get; set; }

        [Column("SPRSH")]
        public string SPRSH { get; set; }

        [Column("SWJGDM")]
        public string SWJGDM { get; set; }

        [Column("SWJGMC")]
        public string SWJGMC { get; set; }

        [Column("YSLJ")]
        public string YSLJ { get; set; }

        [Column("YSHWXX")]
        public string YSHWXX { get; set; }

        [Column("FHTZSBH")]
        public string FHTZSBH { get; set; }

        [Column("CKTZSBH")]
        public string CKTZSBH { get; set; }

        [Column("CKXH")]
        public string CKXH { get; set; }

        [Column("KJBH")]
        public string KJBH { get; set; }

        [Column("HXDH")]
        public string HXDH { get; set; }

        [Column("GSZCH")]
        public string GSZCH { get; set; }

        [Column("KHYH_ZH")]
        public string KHYH_ZH { get; set; }

        [Column("KHYH_EN")]
        public string KHYH_EN { get; set; }

        [Column("SWIFTCODE")]
        public string SWIFTCODE { get; set; }

        [Column("YHZH")]
        public string YHZH { get; set; }

        [Column("ZCDZ_ZH")]
        public string ZCDZ_ZH { get; set; }

        [Column("ZCDZ_EN")]
        public string ZCDZ_EN { get; set; }

        [Column("TEL")]
        public string TEL { get; set; }

        [Column("FAX")]
        public string FAX { get; set; }

        [Column("HTHM")]
        public string HTHM { get; set; }

        [Column("XYZHS")]
        public string XYZHS { get; set; }

        [Column("JGTK")]
        public string JGTK { get; set; }

        /// <summary>
        /// From here to the end the values are kept as strings, so any text, including an empty
        /// string, is accepted unchanged, and this class neither converts nor range-checks it.
        /// </summary>
        [Column("BIZHONG")]
        public string BIZHONG { get; set; }

        [Column("HL")]
        public string HL { get; set; }

        [Column("LAJE")]
        public string LAJE { get; set; }

        [Column("BJ")]
        public string BJ { get; set; }

        [Column("YTGLF")]
        public string YTGLF { get; set; }

        [Column("WTBGLF")]
        public string WTBGLF { get; set; }

        [Column("SXRBFFF")]
        public string SXRBFFF { get; set; }
    }
}
