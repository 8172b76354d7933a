/*
 * Builds declaration XML from records saved through MakeInvoiceService, then checks the nodes and
 * the file name that DeclareXmlFactory produces. The MakeInvoiceServiceTests instance is held only
 * for its constructor and Dispose, which delete the database files, so each test starts from an
 * empty store. The factory takes the two period bounds and an optional time stamp, which shows up
 * only in FileName.
 */
using System;
using System.Xml;
using MakeInvoiceDataBase;
using MakeInvoiceDataBase.Model;
using NetInvComByOcx;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// DeclareXmlFactory：由 MakeInvoiceDataBase 的开票记录组装抄报税 xml
    /// </summary>
    public class DeclareXmlTests : IDisposable
    {
        private readonly MakeInvoiceServiceTests database = new MakeInvoiceServiceTests();
        private readonly MakeInvoiceService service = new MakeInvoiceService();

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// All invoices share code 1440 and one issue date; only number, type and amount vary.
        /// </summary>
        private void Save(string fphm, int kplx, decimal je)
        {
            service.Save<KPJL>(new KPJL { FPDM = "1440", FPHM = fphm, KPLX = kplx, KPRQ = "20260310", JE = je });
        }

        [Fact]
        public void DeclarationXmlIsBuiltFromTheRecords()
        {
            // The taxpayer number is saved with spaces around it, and the head node is expected to
            // hold it trimmed.
            service.Save<KPXX>(new KPXX { NSRSBH = " 440301 ", NSRMC = "测试公司", KPZLDM = "21233" });
            // The two type-0 invoices give 100 + 50.5 = 150.50 for ZPJE, while the type-2 one
            // saved as -30 is expected as a positive 30.00 in TPJE.
            Save("1", 0, 100m);
            Save("2", 0, 50.5m);
            Save("3", 2, -30m);
            service.Save<KPMX>(new KPMX { FPDM = "1440", FPHM = "1", XH = "1", HPMC = "纸", SL = 2, DJ = 25m, JE = 50m });
            service.Save<KPMX>(new KPMX { FPDM = "1440", FPHM = "1", XH = "2", HPMC = "笔", JLDW = "支", SL = 1, DJ = 50m, JE = 50m });
            // This lost range runs from 11 to 12 and is expected to count as 2 records; the JXFP
            // range covers one number, so its recNum is 1.
            service.Save<YSFP>(new YSFP { FPDM = "1440", FPHS = "11", FPHZ = "12", DJRQ = "20260320" });
            service.Save<JXFP>(new JXFP { Fpdm = "1440", Fphs = "21", Fphz = "21", Djrq = "20260321" });

            DeclareXmlFactory factory = new DeclareXmlFactory("20260301", "20260331", "2026-04-01 10:30:00");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(factory.NetInvDeclearXml());
            Assert.Equal("440301", doc.SelectSingleNode("Tyfp/head/NSRSBH").InnerText);
            // JLS 6 equals the record counts asserted below: 3 invoices + 2 lost numbers + 1.
            Assert.Equal("6", doc.SelectSingleNode("Tyfp/fpsy/JLS").InnerText);
            Assert.Equal("150.50", doc.SelectSingleNode("Tyfp/fpsy/ZPJE").InnerText);
            Assert.Equal("30.00", doc.SelectSingleNode("Tyfp/fpsy/TPJE").InnerText);
            Assert.Equal("3", doc.SelectSingleNode("Tyfp/kp/kpzl/recNum").InnerText);
            XmlNode first = doc.SelectSingleNode("Tyfp/kp/kpzl/kpjl/Kpjl[FPHM='1']");
            Assert.Equal("2", first.SelectSingleNode("fpmx/rowNum").InnerText);
            Assert.Equal("100.00", first.SelectSingleNode("fpmx/amount").InnerText);
            Assert.Equal("笔", first.SelectSingleNode("fpmx/comRowList/KpmxRow[2]/itemName").InnerText);
            Assert.Equal("支", first.SelectSingleNode("fpmx/comRowList/KpmxRow[2]/unit").InnerText);
            Assert.Equal("2", doc.SelectSingleNode("Tyfp/ysfp/recNum").InnerText);
            Assert.Equal("11", doc.SelectSingleNode("Tyfp/ysfp/rowList/HandAndLostRowNode/FPHS").InnerText);
            Assert.Equal("1", doc.SelectSingleNode("Tyfp/jxfp/recNum").InnerText);
            Assert.Equal("SKSKJ_SB_440301_20260401103000.xml", factory.FileName);
            // Without a time stamp the name keeps its separator and has an empty time part.
            Assert.Equal("SKSKJ_SB_440301_.xml", new DeclareXmlFactory("20260301", "20260331").FileName);
        }

        [Fact]
        public void SavingToTheDriveNeedsOne()
        {
            // Saving goes to a USB drive, and the test expects the exception that asks for one to
            // be inserted.
            Exception ex = Assert.ThrowsAny<Exception>(() => new DeclareXmlFactory("20260301", "20260331", "20260401").CreateDeclareXml());
            Assert.Equal("请插入U盘！", ex.Message);
        }
    }
}
