/*
 * Exercises MakeInvoiceService against a database file that every test starts without, because the
 * constructor and Dispose both delete the database and its backup. Records are written with Save
 * and read back through the typed and DataSet queries, the period counters, batch voiding, model
 * reads by key, and backup and restore. Figures gathers six counters into one array so a whole
 * period is compared in one assertion. DeclareXmlTests creates this class only for that delete on
 * construction and on Dispose.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MakeInvoiceDataBase;
using MakeInvoiceDataBase.Model;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// MakeInvoiceDataBase 的开票记录：通过 MakeInvoiceService 读写按随程序发布的表结构新建的数据库
    /// </summary>
    public class MakeInvoiceServiceTests : IDisposable
    {
        /// <summary>
        /// Invoice code used by most records; one record under another code shows that batch
        /// voiding stays within a single code.
        /// </summary>
        private const string Code = "144031260001";
        /// <summary>
        /// The database file, deleted around each test; BackupIsRestored copies it to Backup and
        /// back.
        /// </summary>
        private static readonly string DataBase = TestFiles.Path("EVVOVEX2012.sc");
        private static readonly string Backup = TestFiles.Path("EVVOVEX2012_bak.sc");
        private readonly MakeInvoiceService service = new MakeInvoiceService();

        public MakeInvoiceServiceTests()
        {
            // Removes files left by an earlier run; File.Delete does nothing when the file is
            // missing.
            Dispose();
        }

        public void Dispose()
        {
            File.Delete(DataBase);
            File.Delete(Backup);
        }

        private void SaveInvoice(string fphm, int kplx, string kprq, decimal je)
        {
            // The industry field is fixed so a read by key can be shown to return stored columns.
            service.Save<KPJL>(new KPJL { FPDM = Code, FPHM = fphm, KPLX = kplx, KPRQ = kprq, JE = je, HYFLDM = "批发业" });
        }

        /// <summary>
        /// 已作废（KPLX = 1）发票的号码
        /// </summary>
        private string[] VoidNumbers()
        {
            // Voiding marks records with KPLX 1; a record saved without KPLX has the default 0 and
            // never appears here.
            return service.QueryAllData<KPJL>().Where(r => r.KPLX == 1).Select(r => r.FPHM).ToArray();
        }

        /// <summary>
        /// 期间的数字：开票类型 0 的发票份数、金额，第一张发票的项目数、金额，作废份数，退票份数
        /// </summary>
        private decimal[] Figures(string startDate, string endDate)
        {
            // The item count and amount always refer to invoice 00000001 under Code, whatever the
            // period.
            return new decimal[]
            {
                service.GetInvoiceCount(0, startDate, endDate), service.GetInvoiceAmount(0, startDate, endDate),
                service.GetItemCount(Code, "00000001"), service.GetItemAmount(Code, "00000001"),
                service.GetLostInvoiceCount(startDate, endDate), service.GetCancelInvoiceCount(startDate, endDate)
            };
        }

        [Fact]
        public void InvoicesAreSavedReadAndUpdated()
        {
            SaveInvoice("00000001", 0, "20260301", 100.5m);
            SaveInvoice("00000002", 0, "20260331", 20m);
            SaveInvoice("00000003", 0, "20260401", 7m);

            Assert.Equal(3, service.QueryAllData<KPJL>().Count);
            // Both end dates are included, and the third invoice falls after the range.
            Assert.Equal(new[] { "00000001", "00000002" }, service.GetAllListByDate<KPJL>("20260301", "20260331").Select(r => r.FPHM));
            Assert.Equal(20m, service.GetAllListByInvoiceCode<KPJL>(Code, "00000002").Single().JE);
            Assert.Equal("20260401", service.GetAllListByID<KPJL>(Code, "00000003").Single().KPRQ);

            // The key carries KPLX 2, but only FPDM and FPHM select the row, so JE and HYFLDM come
            // from the stored record.
            KPJL key = new KPJL { FPDM = Code, FPHM = "00000001", KPLX = 2 };
            KPJL invoice = service.GetModelById<KPJL>(key, new[] { "FPDM", "FPHM" });
            Assert.Equal(100.5m, invoice.JE);
            Assert.Equal("批发业", invoice.HYFLDM);
            // Update, reached through IMakeInvoiceService, matches on FPDM and FPHM, writes the
            // three listed columns from the key and reports one changed row.
            Assert.Equal(1, ((IMakeInvoiceService)service).Update<KPJL>(key, new[] { "FPDM", "FPHM" }, new[] { "FPDM", "FPHM", "KPLX" }));
            Assert.Equal(2, service.GetModelById<KPJL>(key, new[] { "FPDM", "FPHM" }).KPLX);

            DataRow row = service.QueryDataByFpFromKPJL(Code, "00000002").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("20260331", row["KPRQ"]);
        }

        [Fact]
        public void ItemsLostInvoicesAndInfoAreReadBack()
        {
            service.Save<KPMX>(new KPMX { FPDM = Code, FPHM = "00000001", XH = "1", HPMC = "纸", JE = 3m });
            service.Save<KPMX>(new KPMX { FPDM = Code, FPHM = "00000001", XH = "2", HPMC = "笔", JLDW = "支", JE = 4m });
            service.Save<YSFP>(new YSFP { FPDM = Code, FPHS = "101", FPHZ = "105", DJRQ = "20260301" });
            service.Save<YSFP>(new YSFP { FPDM = Code, FPHS = "200", FPHZ = "200", DJRQ = "20260331" });
            service.Save<YSFP>(new YSFP { FPDM = Code, FPHS = "300", FPHZ = "300", DJRQ = "20260401" });
            service.Save<KPXX>(new KPXX { NSRSBH = "440301000000001", HYFLDM = "5100", HYFLMC = "批发业" });

            // XH 2 picks the second item row; the list read by code is expected in save order, so
            // index 1 is the same item.
            Assert.Equal("笔", service.QuerDataByFpFromKPMX(Code, "00000001", "2").Tables[0].Rows.Cast<DataRow>().Single()["HPMC"]);
            Assert.Equal("支", service.GetAllListByInvoiceCode<KPMX>(Code, "00000001")[1].JLDW);
            // Lost ranges are chosen by registration date with both ends included; the range
            // registered after the end is left out.
            Assert.Equal(new[] { "101", "200" }, service.GetLostInvoiceListByDate<YSFP>("20260301", "20260331").Select(r => r.FPHS));
            Assert.Equal("5100", service.QueryAllData("KPXX").Tables[0].Rows.Cast<DataRow>().Single()["HYFLDM"]);
        }

        [Fact]
        public void BatchVoidMarksTheNumbersInRange()
        {
            for (int i = 1; i <= 4; i++)
            {
                // Numbers 00000001 to 00000004 are saved under Code.
                SaveInvoice("0000000" + i, 0, "20260301", 1m);
            }
            service.Save<KPJL>(new KPJL { FPDM = "144031260002", FPHM = "00000002" });

            // The range 00000002 to 00000003 is inclusive and limited to Code, so the same number
            // under the other code is untouched: 2 rows change.
            Assert.Equal(2, service.UpdateByBatch(Code, "00000002", "00000003"));
            Assert.Equal(new[] { "00000002", "00000003" }, VoidNumbers());
        }

        [Fact]
        public void BatchVoidRefusesMissingOrReversedNumbers()
        {
            SaveInvoice("00000001", 0, "20260301", 1m);
            // A null code and a start above the end are both refused with a plain Exception, and
            // nothing is voided.
            Assert.Equal("发票号码和发票代码不能为空！", Assert.Throws<Exception>(() => service.UpdateByBatch(null, "1", "2")).Message);
            Assert.Equal("发票起始号必须小于发票截止号！", Assert.Throws<Exception>(() => service.UpdateByBatch(Code, "00000002", "00000001")).Message);
            Assert.Empty(VoidNumbers());
        }

        [Fact]
        public void PeriodFigures()
        {
            SaveInvoice("00000001", 0, "20260301", 100.5m);
            SaveInvoice("00000002", 0, "20260331", 20.25m);
            SaveInvoice("00000003", 0, "20260401", 7m);
            SaveInvoice("00000004", 1, "20260315", 9m);
            service.Save<KPMX>(new KPMX { FPDM = Code, FPHM = "00000001", XH = "1", JE = 60.25m });
            service.Save<KPMX>(new KPMX { FPDM = Code, FPHM = "00000001", XH = "2", JE = 40.25m });
            service.Save<YSFP>(new YSFP { FPHS = "00000101", FPHZ = "00000105", DJRQ = "20260301" });
            service.Save<YSFP>(new YSFP { FPHS = "00000200", FPHZ = "00000200", DJRQ = "20260331" });
            service.Save<YSFP>(new YSFP { FPHS = "00000300", FPHZ = "00000309", DJRQ = "20260401" });
            service.Save<JXFP>(new JXFP { Fphs = "11", Fphz = "13", Djrq = "20260310" });
            service.Save<KPXX>(new KPXX { HYFLDM = "5100", HYFLMC = "批发业" });

            // Worked through: the type-0 invoices in the period are 100.5 + 20.25 = 120.75, count
            // 2, since the third is later and the fourth is type 1. Invoice 1 has items 60.25 +
            // 40.25 = 100.5. The lost ranges 101–105 and 200 give 5 + 1 = 6 numbers, with the
            // later range excluded. The JXFP range 11–13 gives 3.
            Assert.Equal(new[] { 2m, 120.75m, 2m, 100.5m, 6m, 3m }, Figures("20260301", "20260331"));
            // The industry name maps to the code saved with it in KPXX.
            Assert.Equal("5100", service.GetIndustryCodeByName("批发业"));
        }

        [Fact]
        public void EmptyPeriodGivesZero()
        {
            SaveInvoice("00000001", 0, "20260301", 100.5m);
            // All six are zero: the invoice lies before the period and no item rows exist.
            Assert.Equal(new decimal[6], Figures("20260401", "20260430"));
        }

        [Fact]
        public void ModelWithoutRowIsEmpty()
        {
            // A key with no matching row gives a model with default values, not null.
            KPJL invoice = service.GetModelById<KPJL>(new KPJL { FPDM = Code, FPHM = "00000009" }, new[] { "FPDM", "FPHM" });
            Assert.Null(invoice.KPRQ);
            Assert.Equal(0m, invoice.JE);
        }

        [Fact]
        public void ModelIsReadByAKeyOfAnotherTypeWithNullColumns()
        {
            // Only the key columns are inserted, so the other columns are NULL in the row.
            new AccessDBConnection().ExecuteBySQL("INSERT INTO tb_KPJL (FPDM, FPHM) VALUES (?, ?)", Code, "00000001");
            // The key may be an anonymous object; its properties named in the key list select the
            // row, and NULL columns come back as null.
            KPJL invoice = service.GetModelById<KPJL>(new { FPDM = Code, FPHM = "00000001" }, new[] { "FPDM", "FPHM" });
            Assert.Equal("00000001", invoice.FPHM);
            Assert.Null(invoice.KPRQ);
        }

        [Fact]
        public void RecordIsSavedIntoATableWithAnIdColumn()
        {
            // Id is the primary key and Save leaves it unset; the test expects the values 1 and 2
            // in save order.
            new AccessDBConnection().ExecuteBySQL("CREATE TABLE tb_NUMBERED (Id INTEGER PRIMARY KEY, MC TEXT)");
            service.Save<NumberedRecord>(new NumberedRecord { MC = "甲" });
            service.Save<NumberedRecord>(new NumberedRecord { MC = "乙" });
            Assert.Equal(new[] { "1 甲", "2 乙" }, service.QueryAllData<NumberedRecord>().Select(r => r.Id + " " + r.MC));
        }

        /// <summary>
        /// The Table and Column attributes map the class to tb_NUMBERED and each property to its
        /// column.
        /// </summary>
        [Table("tb_NUMBERED")]
        public class NumberedRecord
        {
            [Column("Id")]
            public long Id { get; set; }

            [Column("MC")]
            public string MC { get; set; }
        }

        [Fact]
        public void BackupIsRestored()
        {
            SaveInvoice("00000001", 0, "20260301", 1m);
            // The backup holds only the first invoice, so restoring it drops the second one saved
            // afterwards.
            service.BackupDataBase(DataBase, Backup);
            SaveInvoice("00000002", 0, "20260301", 1m);
            service.RecoverAccess(Backup, DataBase);
            Assert.Equal("00000001", service.QueryAllData<KPJL>().Single().FPHM);
        }

        [Fact]
        public void BackupAndRestoreOfAMissingFileFail()
        {
            // Nothing has been saved, so neither file exists and each call throws with its own
            // message.
            Assert.Equal("源数据库不存在,无法备份", Assert.Throws<Exception>(() => service.BackupDataBase(DataBase, Backup)).Message);
            Assert.Equal("备份数据库不存在,无法还原", Assert.Throws<Exception>(() => service.RecoverAccess(Backup, DataBase)).Message);
        }
    }
}
