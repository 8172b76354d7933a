/*
 * Checks AES encoding and decoding against a known block, plus the hex helpers. Encrypt.AESKey is
 * static, so the test that sets it clears it again in finally.
 */
using System;
using NetInvComByOcx.Common;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// Encrypt：AES 加解密（AesEncrypt 原生库的替身）与十六进制转换
    /// </summary>
    public class EncryptTests
    {
        [Fact]
        public void DecodeGivesBackTheEncodedDataWithItsPadding()
        {
            Encrypt.AESKey = "00CF3BA3E3CC6CC2887CA4115725F521";
            try
            {
                string data = "00112233445566778899AABBCCDDEEFF0102030405";
                // The 21 bytes of data are padded with 11 bytes of 0x0B to 32 bytes, which encode
                // as 64 hex characters; decoding returns the padding as well.
                string encoded = Encrypt.aesEncode(data, "03");
                // FIPS-197 附录 C.1 的 AES-128 例子：第一块即为该明文块在此密钥下的密文
                Assert.StartsWith("69C4E0D86A7B0430D8CDB78070B4C55A", encoded);
                Assert.Equal(64, encoded.Length);
                Assert.Equal(data + "0B0B0B0B0B0B0B0B0B0B0B", Encrypt.aesDecode(encoded));
            }
            finally
            {
                Encrypt.AESKey = null;
            }
        }

        [Fact]
        public void UnsetKeyIsRefused()
        {
            // With no key set, both directions throw a plain Exception carrying the same message.
            Encrypt.AESKey = null;
            Assert.Equal("AESKey 没有被负值！", Assert.Throws<Exception>(() => Encrypt.aesEncode("00", "03")).Message);
            Assert.Equal("AESKey 没有被负值！", Assert.Throws<Exception>(() => Encrypt.aesDecode("00")).Message);
        }

        [Fact]
        public void HexHelpers()
        {
            Assert.Equal("ABC", Encrypt.hexToAsc("414243"));
            // Spaces between the byte pairs are skipped.
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0xFF }, Encrypt.strToHexByte("0A 1B FF"));
        }
    }
}
