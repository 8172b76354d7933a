using System;
using System.Text;

namespace NetInvComByOcx
{
    /// <summary>
    /// Uses the polynomial 0x8005 with a zero initial value, shifting left with no reflection, and
    /// builds a table of 256 entries.
    /// </summary>
    public class CRC16
    {
        private int[] crcTable = new int[256];
        private int gPloy = 0x8005;

        /// <summary>
        /// 创建CRC16 Table
        /// </summary>
        public CRC16()
        {
            computeCrcTable();

        }

        /// <summary>
        /// CRC16算法函数
        //加密算法的输出
	    //返回：byte(2) crc
	    //加密公式G(x)=x16 + x15 + x2 + x0 ,检验比特数为16
	    //查表法：
	    //步骤一：循环记数 　n=0,1，......,N-1 , Rn (Xi)= Rn-1（Xi）+g(Xi +K=x16)。
	              //用g多项式左移R中最大次幂之差，实际得到商
	    //步骤二：余数Ri(Xi)=Rn(Xi)
	    //步骤三：CRC16编码：byte(2)Ri(Xi)
	    //形成完整的帧，传输
        /// aByte：查表 byte
        /// 返回整数型CRC校验码
        /// </summary>
        /// <param name="aByte"></param>
        /// <returns></returns>
        private int getCrcOfByte(int aByte)
        {
            // The byte is placed in the high 8 bits, then each of the 8 shifts takes out one bit.
            int wCrc = aByte << 8;
		    for (int i=7;i>=0;i--)
            {
                if((wCrc & 0x8000) != 0)
                {
                    //数据最高位为1时按位左移一位做XOR 运算
                    //数据最高位为0时左移一位
                    wCrc = (wCrc << 1) ^ gPloy;
                }
			    else
                 {
                     
				wCrc<<=1;
                }

            }
            // The value is cut back to 16 bits because the shifts can carry past bit 15 in an int.
            wCrc&=0xffff;
            return wCrc;
        }

        /// <summary>
        /// 计算CRCLookUp Table
        /// </summary>
        private void computeCrcTable()
        {
            for (int i = 0; i < 256; i++)
            {
                crcTable[i] = getCrcOfByte(i);
            }
        }
        /// <summary>
        /// 计算data的CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string getCrc(byte[]data)
        {
            int wCrc = 0;//保存校验值
            int nLength = data.Length;
            for (int i = 0; i < nLength; i++)
            {
                //运用数据块预处理wCrc,得到高8位新数据
                //lookupCrcTable结果与预处理后数据块进行异或，生成新crc
                wCrc = ((wCrc & 0xFF) << 8) ^ crcTable[((wCrc & 0xFF00) >> 8 ^ data[i]) & 255];
                
            }
             wCrc &= 0XFFFF;
             // X04 always gives 4 uppercase hex digits, for example 0x1A2 becomes "01A2".
             string returnStr = wCrc.ToString("X04");
             // The two CRC bytes are returned as characters using the system's default code page,
             // not as hex text.
             string crc = toStringHex(returnStr);
             return crc;
        }


        /// <summary>
        /// 16进制字符串转换为ASCII字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toStringHex(string s)
        {
            string result = string.Empty;
            byte[] baKeyWord = new byte[s.Length / 2];

            for (int i = 0; i < baKeyWord.Length; i++)
            {
                baKeyWord[i] = (byte)(0xff & (Convert.ToInt16(s.Substring(i * 2, 2), 16)));
            }
   
                // Encoding.Default depends on the machine, so byte values above 0x7F can decode
                // differently on different systems.
                result = System.Text.Encoding.Default.GetString(baKeyWord);


            return result;
        }
    }
}
