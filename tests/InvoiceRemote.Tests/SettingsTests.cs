/*
 * These tests check that TaxControlLib's settings classes write to and read back from the
 * SysConfig.xml beside the program, and that TaxDeptInfo maps a department code to a name. xUnit
 * builds a new instance for each test, so the constructor and Dispose wrap every test. Together
 * they restore SysConfig.xml to its shipped content afterwards, so each test starts from the same
 * file.
 */
using System;
using System.IO;
using TaxControlLib;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// TaxControlLib 的设置类：通过随程序发布的 SysConfig.xml、TaxDeptInfo.xml 读写
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly TestFiles files = new TestFiles();

        public SettingsTests()
        {
            // Writing the file's own text back changes nothing, but it makes TestFiles record the
            // original so that Dispose undoes whatever the setters write.
            files.Write("SysConfig.xml", File.ReadAllText(TestFiles.Path("SysConfig.xml")));
        }

        public void Dispose()
        {
            files.Dispose();
        }

        [Fact]
        public void FqfkFlagIsSavedAndRead()
        {
            FqfkClass fqfk = new FqfkClass();
            // The shipped file is expected to hold false until the setter writes true.
            Assert.False(fqfk.GetFqfk());
            fqfk.SetFqfk(true);
            Assert.True(fqfk.GetFqfk());
        }

        [Fact]
        public void PayerIsRecalledOnlyWhileAutoRecIsOn()
        {
            PayerInfo payer = new PayerInfo();
            string name, id;
            // While auto-recall is off, a saved payer is expected to read back empty.
            payer.SetPayerInfo("张三", "110");
            payer.GetPayerInfo(out name, out id);
            Assert.Equal("", name);

            payer.SetAutoRec(true);
            payer.SetPayerInfo("张三", "110");
            payer.GetPayerInfo(out name, out id);
            Assert.True(payer.IsAutoRec());
            Assert.Equal("张三", name);
            Assert.Equal("110", id);
        }

        [Fact]
        public void PrintOffsetOfTheChosenWayBecomesTheActiveOne()
        {
            int x, y;
            PrintOffset.sGetOffset(out x, out y);
            Assert.Equal(0, x);
            // Setting the offset for 拖拉 is expected to make 拖拉 the active way, which the static
            // getters then report.
            new PrintOffset().SetOffset(PrintWayEnum.拖拉, 5, -3);
            Assert.Equal(PrintWayEnum.拖拉, PrintOffset.sGetPrintWay());
            PrintOffset.sGetOffset(out x, out y);
            Assert.Equal(5, x);
            Assert.Equal(-3, y);
            // Each print way keeps its own offset, so 平推 still reads 0.
            new PrintOffset().GetOffset(PrintWayEnum.平推, out x, out y);
            Assert.Equal(0, x);
        }

        [Fact]
        public void TradeAndSelectedTaxIndex()
        {
            TaxSelectInfo info = new TaxSelectInfo();
            Assert.Equal("0", info.GetTrade());
            info.SetSelectTaxIndex(3);
            Assert.Equal(3, info.GetSelectTaxIndex());
        }

        [Fact]
        public void SettingsFallBackWhenTheFileIsBroken()
        {
            // A root element with no settings inside; some getters fall back to defaults (index 0,
            // way 平推), while others throw.
            files.Write("SysConfig.xml", "<set/>");
            Assert.Equal(0, new TaxSelectInfo().GetSelectTaxIndex());
            Assert.Equal(PrintWayEnum.平推, PrintOffset.sGetPrintWay());
            // Throws requires exactly System.Exception, while ThrowsAny below accepts any derived
            // type.
            Assert.Throws<Exception>(() => new PayerInfo().SetAutoRec(true));
            Assert.ThrowsAny<Exception>(() => new TaxSelectInfo().GetTrade());
        }

        [Fact]
        public void DepartmentNameByCode()
        {
            // Read from TaxDeptInfo.xml; an unknown code yields an empty string rather than an
            // exception.
            Assert.Equal("深圳市地方税务局", TaxDeptInfo.sGetDeptName("14403000000"));
            Assert.Equal("", TaxDeptInfo.sGetDeptName("0"));
        }
    }
}
