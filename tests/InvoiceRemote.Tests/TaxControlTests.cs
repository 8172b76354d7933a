/*
 * These tests check the return codes, output values and LastError of TaxControlClass, with the XML
 * in Device written to SKCDevice.xml beside the program. Calls return 0 when the file is present.
 * When it is absent they return -1 and set LastError. Every test uses the object from
 * GetSingleton. TestFiles puts SKCDevice.xml back after each test, so a test that writes or
 * deletes it does not affect the others. formatData needs no file; it only pads text to a width.
 */
using System;
using System.Xml;
using TaxControlLib;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// TaxControlClass 与税控器替身：各调用的返回值与 LastError
    /// </summary>
    public class TaxControlTests : IDisposable
    {
        /// <summary>
        /// The tests here read only the invoice types, clock, taxpayer and machine fields; the
        /// invoices, volumes and period are not checked in this file.
        /// </summary>
        internal const string Device = @"<device>
  <taxPayerID>440301000000001</taxPayerID><taxPayerName>测试公司</taxPayerName>
  <taxCardID>6100000009</taxCardID><machineID>123456</machineID>
  <clock>2026-03-15 10:00:00</clock>
  <invoiceTypes><type code='21233' name='通用' format='F1'/><type code='22504' name='教育' format='F2'/></invoiceTypes>
  <taxIndexCode>0102</taxIndexCode>
  <invoices>
    <invoice date='2026-02-27' code='1440' no='1' kind='0' amount='999.00'><item taxItem='1' amount='999.00'/></invoice>
    <invoice date='2026-03-02' code='1440' no='2' kind='0' amount='150.50' payer='甲' drawer='李'>
      <item taxItem='1' name='纸' price='50.00' count='2' amount='100.00'/><item taxItem='2' name='修' price='50.50' count='1' amount='50.50'/></invoice>
    <invoice date='2026-03-02' code='1440' no='3' kind='1' amount='20.00'><item taxItem='1' amount='20.00'/></invoice>
    <invoice date='2026-03-09' code='1440' no='4' kind='2' amount='50.50' yfphm='2'><item taxItem='2' amount='50.50'/></invoice>
    <invoice date='2026-03-20' code='1550' no='1' kind='0' amount='10.00'><item taxItem='1' amount='10.00'/></invoice>
  </invoices>
  <volumes><volume code='1440' startNo='1' endNo='50'/><volume code='1550' startNo='1' endNo='50'/></volumes>
  <period start='20260301'/>
</device>";

        private readonly TestFiles files = new TestFiles();
        private readonly TaxControlClass taxControl = TaxControlClass.GetSingleton();

        public void Dispose()
        {
            files.Dispose();
        }

        [Fact]
        public void DeviceCallsAnswerFromTheDeviceFile()
        {
            // Written before any call so the device is found; Dispose restores the earlier file or
            // removes it.
            files.Write("SKCDevice.xml", Device);
            object fplx, format;
            int count, formatCount;
            // fplx is expected to be a boxed string[] of the type codes in document order, with
            // count matching its length.
            Assert.Equal(0, taxControl.QueryBaseData(out fplx, out count, out format, out formatCount));
            Assert.Equal(new[] { "21233", "22504" }, (string[])fplx);
            Assert.Equal(2, count);

            string first, second, xml;
            // Different type codes are expected to give different output, so the result depends on
            // the chosen type.
            Assert.Equal(0, taxControl.OnLine(0, "21233", out first));
            Assert.Equal(0, taxControl.OnLine(0, "22504", out second));
            Assert.NotEqual(first, second);

            Assert.Equal("2026-03-15 10:00:00", taxControl.GetCurrDateTime());
            // The reports are XML documents with root element report.
            taxControl.GetTaxPayerInfo(out xml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("测试公司", doc.SelectSingleNode("report/taxPayerName").InnerText);
            Assert.Equal("6100000009", doc.SelectSingleNode("report/taxCardID").InnerText);
            taxControl.GetMachine(out xml);
            doc.LoadXml(xml);
            Assert.Equal("123456", doc.SelectSingleNode("report/machineID").InnerText);
        }

        [Fact]
        public void WithoutDeviceCallsFailAndTheClockIsEmpty()
        {
            // Delete records any existing content first, so Dispose can write it back.
            files.Delete("SKCDevice.xml");
            object fplx;
            int count;
            // With no device file, the call fails with -1 and sets LastError, and GetCurrDateTime
            // returns an empty string instead of throwing.
            Assert.Equal(-1, taxControl.QueryInvoiceFormatData(out fplx, out count));
            Assert.Equal("未连接税控器！", taxControl.LastError);
            Assert.Equal("", taxControl.GetCurrDateTime());
        }

        [Fact]
        public void FormatDataPadsToTheWidth()
        {
            // Mode 0 left-pads with zeros, so "123456" at width 16 gets ten zeros. Mode 1
            // right-pads with spaces, so "12" at width 4 becomes "12  ". Text longer than the
            // width comes back unchanged, not truncated.
            Assert.Equal("0000000000123456", taxControl.formatData("123456", 16, 0));
            Assert.Equal("12  ", taxControl.formatData("12", 4, 1));
            Assert.Equal("123456", taxControl.formatData("123456", 4, 0));
        }
    }
}
