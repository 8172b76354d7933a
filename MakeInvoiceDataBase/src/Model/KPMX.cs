namespace MakeInvoiceDataBase.Model
{
    /// <summary>
    /// Table and Column names must match the Access schema exactly; InsertByEntity names each
    /// column it binds a value to.
    /// </summary>
    [Table("tb_KPMX")]
    public class KPMX
    {
        private string _fPDM;
        private string _fphm;
        private string _xh;
        private string _hpmc;
        private string _jldw;
        private decimal _sL;
        private decimal _dJ;
        private decimal _jE;
        private string _dENGJ;
        private string _bZ;

        /// <summary>
        /// 记录发票的发票代码字段
        /// </summary>
        [Column("FPDM")]
        public string FPDM {
            get { return _fPDM; }
            set { _fPDM = value; }
        }

        [Column("FPHM")]
        public string FPHM {
            get { return _fphm; }
            set { _fphm = value; }
        }

        /// <summary>
        /// 记录发票商品明细的序号的段
        /// </summary>
        [Column("XH")]
        public string XH
        {
            get { return _xh; }
            set { _xh = value; }
        }

        /// <summary>
        /// 记录发票商品名称的字段
        /// </summary>
        [Column("HPMC")]
        public string HPMC
        {
            get { return _hpmc; }
            set { _hpmc = value; }
        }

        /// <summary>
        /// 记录发票商品单位的字段
        /// </summary>
        [Column("JLDW")]
        public string JLDW
        {
            get { return _jldw; }
            set { _jldw = value; }
        }

        /// <summary>
        /// 记录发票商品数量的字段
        /// </summary>
        [Column("SL")]
        public decimal SL
        {
            get { return _sL; }
            set { _sL = value; }
        }

        /// <summary>
        /// 记录发票商品单价的字段
        /// </summary>
        [Column("DJ")]
        public decimal DJ
        {
            get { return _dJ; }
            set { _dJ = value; }
        }

        /// <summary>
        /// 记录发票商品金额的字段
        /// </summary>
        [Column("JE")]
        public decimal JE
        {
            get { return _jE; }
            set { _jE = value; }
        }

        /// <summary>
        /// 记录发票金额的字段
        /// </summary>
        [Column("DENGJ")]
        public string DENGJ
        {
            get { return _dENGJ; }
            set { _dENGJ = value; }
        }

        /// <summary>
        /// 记录发票商品备注的字段
        /// </summary>
        [Column("BZ")]
        public string BZ
        {
            get { return _bZ; }
            set { _bZ = value; }
        }
    }
}
