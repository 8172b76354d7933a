/*
 * Runs declaration, re-declaration and write-back end to end, then reads what reached the control
 * from its folder. The constructor prepares each test: it writes the device file, empties the
 * folder, clears the static control held by NetInvCom so a new one is created, and builds a
 * MainForm so the saved server settings are sent first. Received asserts that exactly one file
 * matches a pattern and then loads it. Other test classes reuse Received, Clear and Folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using NetInvComByOcx;
using TaxControlLib;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// 申报、重申报、监控回传：税控器替身的数据经 NetInvComByOcx 交给控件替身，控件收到的存于 NetInvCom 目录。
    /// 每个测试从新的控件开始，服务器设置由 MainForm 从保存的 NetInvData/NetInvServer.xml 发给控件，如程序启动时
    /// </summary>
    public class FilingTests : IDisposable
    {
        /// <summary>
        /// This is the folder where the control stores what it receives; DialogTests and
        /// InvoiceRemoteTests read from it too.
        /// </summary>
        internal static readonly string Folder = TestFiles.Path("NetInvCom/");
        private readonly TestFiles files = new TestFiles();

        public FilingTests()
        {
            files.Write("SKCDevice.xml", TaxControlTests.Device);
            Clear();
            // Setting the private static _ocx field to null drops any control left by an earlier
            // test, so its state does not carry over.
            typeof(NetInvAdapter).Assembly.GetType("NetInvComByOcx.NetInvCom").GetField("_ocx", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Constructing MainForm sends the saved server settings; the form itself is not needed
            // afterwards.
            new MainForm().Dispose();
        }

        public void Dispose()
        {
            files.Dispose();
            Clear();
        }

        internal static void Clear()
        {
            if (Directory.Exists(Folder))
            {
                // The delete is recursive because the folder still holds received files.
                Directory.Delete(Folder, true);
            }
        }

        internal static XmlDocument Received(string pattern)
        {
            string[] found = Directory.GetFiles(Folder, pattern);
            // Single makes the test fail when a pattern matches no file or several, instead of
            // reading just one of them.
            Assert.Single(found);
            XmlDocument doc = new XmlDocument();
            doc.Load(found[0]);
            return doc;
        }

        private static string Texts(XmlDocument doc, string path)
        {
            // Joins the node texts with spaces so a list of values compares as one string, such as
            // the six TAXITEM nodes.
            return string.Join(" ", doc.SelectNodes(path).Cast<XmlNode>().Select(node => node.InnerText));
        }

        private static string Period()
        {
            XmlDocument device = new XmlDocument();
            device.Load(TestFiles.Path("SKCDevice.xml"));
            // Returns the period start stored in the device file, which write-back moves forward.
            return device.SelectSingleNode("device/period/@start").Value;
        }

        [Fact]
        public void DeclareSendsThePeriodSummaryVolumesDaysAndDetails()
        {
            // The period start comes from the device and the given date is the end; both appear in
            // the file name.
            Assert.True(new NetInvSummaryData().SendToNetInvCom("20260331", false, 0));

            XmlDocument sent = Received("FPHZ_SJBS_6100000009_20260301_20260331.xml");
            Assert.Equal("0000000000123456", sent.SelectSingleNode("FPHZ/JQBH").InnerText);
            Assert.Equal("2", sent.SelectSingleNode("FPHZ/HZSJ/POSINVCOUNT").InnerText);
            Assert.Equal("1", sent.SelectSingleNode("FPHZ/HZSJ/REINVCOUNT").InnerText);
            Assert.Equal("1", sent.SelectSingleNode("FPHZ/HZSJ/WASTEINVCOUNT").InnerText);
            // 16050 is the sum of the POSINVSUMS items, 11000 + 5050.
            Assert.Equal("16050", sent.SelectSingleNode("FPHZ/HZSJ/NORMALTOTALSUM").InnerText);
            Assert.Equal("010200000000", sent.SelectSingleNode("FPHZ/HZSJ/TAXITEMS").InnerText);
            Assert.Equal("11000 5050 0 0 0 0", Texts(sent, "FPHZ/HZSJ/POSINVSUMS/TAXITEM"));
            Assert.Equal("0 5050 0 0 0 0", Texts(sent, "FPHZ/HZSJ/REINVSUMS/TAXITEM"));
            XmlNode volume = sent.SelectSingleNode("FPHZ/VOLSUMM/VOLINFO");
            Assert.Equal("2", sent.SelectSingleNode("FPHZ/VOLSUMM/@SIZE").Value);
            Assert.Equal("00000000000000001440", volume["INVCODE"].InnerText);
            Assert.Equal("15050", volume["NORMALTOTALSUM"].InnerText);
            Assert.Equal("20260309", volume["ENDDATE"].InnerText);
            Assert.Equal("3", sent.SelectSingleNode("FPHZ/RJYSUMM/@SIZE").Value);
            Assert.Equal("20260302", sent.SelectSingleNode("FPHZ/RJYSUMM/RJYINFO/CURDATE").InnerText);

            // The details file name has a varying part, hence the wildcard; its root SIZE counts
            // the detail entries.
            XmlDocument details = Received("FPMX_SJSC_*.xml");
            Assert.Equal("4", details.DocumentElement.GetAttribute("SIZE"));
            XmlNode first = details.SelectSingleNode("*/FPMX");
            Assert.Equal("15050", first["KPJE"].InnerText);
            Assert.Equal("李", first["KPYMC"].InnerText);
            Assert.Equal("修", first.SelectSingleNode("FPMXH[2]/SPMC").InnerText);
        }

        [Fact]
        public void ReDeclareSendsTheHistoryPeriodAndWriteBackClosesIt()
        {
            // This first declaration, up to an earlier end date, sets the period that
            // re-declaration sends again.
            Assert.True(new NetInvSummaryData().SendToNetInvCom("20260305", false, 1));
            Clear();
            // Re-declaration is expected to resend that stored period even though a different date
            // is passed, and to send no details file.
            Assert.True(new NetInvSummaryData().SendToNetInvCom("20130425", true, 1));
            Received("FPHZ_SJBS_6100000009_20260301_20260305.xml");
            Assert.Empty(Directory.GetFiles(Folder, "FPMX_SJSC_*"));

            string result;
            Assert.True(new QueryNetInvDeclearResult().SendToNetInvCom(out result));
            // The result read back from the control is handed to the device, which is expected to
            // return 0 and move the period start to the day after the declared end.
            Assert.Equal(0, TaxControlClass.GetSingleton().NetEndDeclareC100(result));
            Assert.Equal("20260306", Period());
        }

        [Fact]
        public void DeclareWithoutDeviceFails()
        {
            files.Delete("SKCDevice.xml");
            Assert.False(new NetInvSummaryData().SendToNetInvCom("20260331", false, 0));
            Assert.Equal("未连接税控器！", NetInvAdapter.ErrorMessage);
            // No folder means nothing reached the control.
            Assert.False(Directory.Exists(Folder));
        }

        [Fact]
        public void PeriodOver100DaysIsCapped()
        {
            NetInvSummaryService service = new NetInvSummaryService();
            // An end more than 100 days after the start is cut to the start plus 100 days,
            // counting a leap February. An end that falls exactly on that limit is kept.
            Assert.Equal("20240410", service.checkDate("20240101", "20240601"));
            Assert.Equal("20240410", service.checkDate("20240101", "20240410"));
        }
    }
}
