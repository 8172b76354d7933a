using NetInvComByOcx;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// CRC16 与定长数据的截取
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void Crc16OfKnownInput()
        {
            // CRC-16 with polynomial 0x8005 and zero start over "FP010" is 0x7A6B, "zk" as characters.
            Assert.Equal("zk", new CRC16().getCrc(System.Text.Encoding.ASCII.GetBytes("FP010")));
        }

        [Fact]
        public void SubStringReadsFieldsInOrder()
        {
            InvDataSubString data = new InvDataSubString("2026030100000002");
            Assert.Equal("20260301", data.SubStringByLength(8));
            Assert.Equal("00000002", data.SubStringByLength(8));
            Assert.Equal(16, data.StartIndex);
            Assert.ThrowsAny<System.ArgumentException>(() => data.SubStringByLength(1));
        }
    }
}
