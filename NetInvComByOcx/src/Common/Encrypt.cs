/*
 * Wraps a native AES library behind hex-string entry points: the key in AESKey and every input are
 * hex text, turned into bytes by strToHexByte, passed to the DLL, and the result is returned as
 * uppercase hex. AESKey is shared static state, so it must be assigned before aesEncode or
 * aesDecode is called, and both methods load the key into the DLL again on each call. Failures
 * inside the native calls are rethrown as plain Exception carrying the original text, and hexToAsc
 * turns decoded hex into readable text.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace NetInvComByOcx.Common
{
    /// <summary>
    /// AES加密解密处理类
    /// </summary>
    public class Encrypt
    {
        /// <summary>
        /// AesKey
        /// </summary>
        public static string AESKey; // 用于存储AESKey

        /// <summary>
        /// AES密钥设定函数
        /// </summary>
        [DllImport("AesEncrypt.dll", EntryPoint = "AesSetKey")]
        private static extern int AesSetKey(byte[] vpKey);
        
        /// <summary>
        /// AES加密函数
        /// </summary>
        [DllImport("AesEncrypt.dll", EntryPoint = "AesEncrypt")]
        private static extern int AesEncrypt(byte[] vpIn, int iDataLen);

        /// <summary>
        /// AES解密函数
        /// </summary>
        [DllImport("AesEncrypt.dll", EntryPoint = "AesDecrypt")]
        private static extern int AesDecrypt(byte[] vpIn, int iDataLen);
         
        /// <summary>
        /// AES解密入口
        /// val:需要解密的字符串
        /// 返回正Aes解密后的字符串
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string aesDecode(string val)
        {
            //读取AesKey
            if (string.IsNullOrEmpty(AESKey))
            {
                throw new Exception("AESKey 没有被负值！");
            }
            // The key is re-parsed from AESKey on each call, so changing AESKey takes effect on
            // the next call.
            string cString;
            byte[] aesKey;
            aesKey = strToHexByte(AESKey);
            int result;

            // AES密钥设定
            try
            {
                result = AesSetKey(aesKey);
           }
           catch (Exception e)
           {
              throw new Exception(e.ToString());
            }

            //AES解密开始
            byte[] inPut = strToHexByte(val);
            // AesDecrypt works on inPut in place and its return value is not read, so the output
            // always has the same byte count as the hex input.
            try
            {
                AesDecrypt(inPut, inPut.Length);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }

            //对AES解密后的数据做字符串转换
            cString = BitConverter.ToString(inPut).Replace("-", string.Empty);

            // Decoded bytes come back as hex again, two characters per byte; hexToAsc can turn
            // them into text.
            return cString;
        }

        /// <summary>
        /// AES加密入口
        /// val:需要加密的字符串
        /// 返回Aes加密后的字符串
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string aesEncode(string val, string frameType)
        {
            // Same key check and key loading as aesDecode, followed by encryption into a padded
            // buffer.
            string cString;
            
            //读取AesKey
           if (string.IsNullOrEmpty(AESKey))
            {
                throw new Exception("AESKey 没有被负值！");
            }
            byte[] aesKey;
            aesKey = strToHexByte(AESKey);
            int result;
            
            // AES密钥设定
            try
            {
                result=AesSetKey(aesKey);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            //AES加密开始
            byte[] inPut;
            if (frameType == "03")
            {
                inPut = strToHexByte(val);
            }
            else
            {
                inPut = strToHexByte(val);
            }

            // The 16 extra zero bytes give the native call room to write an encrypted result
            // longer than the input; for example, a 2-byte input ("0011") gets an 18-byte buffer.
            byte[] tempinPut=new byte[inPut.Length+16] ;
            for (int i = 0; i < tempinPut.Length; i++)
            {

                    if (i < inPut.Length)
                    {
                        tempinPut[i] = inPut[i];
                    }
                    else

                    {
                        tempinPut[i] = 0;

                    }
             }
          

            int iLen = inPut.Length;
            byte[] outPut;
            try
            {
                // Only the real data length is passed in, and the returned length says how many
                // bytes of tempinPut now hold the encrypted result.
                int iEncryptLen = AesEncrypt(tempinPut, iLen);

                // Copies just the encrypted bytes so that any leftover zero padding past
                // iEncryptLen is not included in the hex output.
                outPut = new byte[iEncryptLen];
                for (int i = 0; i < iEncryptLen; i++)
                {
                    outPut[i] = tempinPut[i];
                }
                
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }

            //对AES加密后的hex码做字符串转换
            cString = BitConverter.ToString(outPut).Replace("-", string.Empty);
            return cString;
        }


        /// <summary>
        /// 将16进制码串转换为ASCII字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string hexToAsc(string s)
        {
            // Each pair of hex digits makes one byte, and an odd trailing character is dropped by
            // the integer division; for example, "41424" gives { 0x41, 0x42 } and so "AB".
            byte[] b = new byte[s.Length/2];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = Convert.ToByte("0x" + s.Substring(i * 2, 2),16);
            }
            // ASCIIEncoding turns any byte above 0x7F into '?', so only 7-bit text survives this
            // conversion.
            System.Text.ASCIIEncoding asciiEncoding =new System.Text.ASCIIEncoding();
            return asciiEncoding.GetString(b);
        }

        /// <summary>
        /// Strips spaces, pads an odd-length string with a trailing "0" and parses each pair as a
        /// byte; for example, "AB C" becomes "ABC0" and then { 0xAB, 0xC0 }. Any non-hex character
        /// throws FormatException.
        /// </summary>
        public static byte[] strToHexByte(string hexString)
        {
            hexString=hexString.Replace(" ","");
            if (hexString.Length % 2 != 0)
			hexString=hexString+ "0";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;


          }

       }

}
