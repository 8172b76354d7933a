/*
 * Serializes a data model to xml and passes it, with its length, to the control's NetInvCmd using
 * version "1" and data type "10", then parses the xml answer. A RESULT/CODE other than "0" returns
 * false with RESULT/MESSAGE kept in the static ErrorMessage. Otherwise RESULT/DATA goes to
 * outData. Exceptions become false in the same way.
 */
using System;
using System.Xml;

namespace NetInvComByOcx
{
    /// <summary>
    /// 把数据模型序列化为 xml（数据类型 10），连同其长度交给网络发票控件，并读取控件的应答：
    /// RESULT/CODE 为 0 表示成功，RESULT/DATA 为返回的数据；控件拒绝或调用失败时返回 false，原因见 ErrorMessage
    /// </summary>
    public class NetInvAdapter
    {
        /// <summary>
        /// 最近一次拒绝或失败的原因
        /// </summary>
        public static string ErrorMessage = string.Empty;

        private INetInvCom _netInvCom = new NetInvCom();

        /// <summary>
        /// 发送命令，不需要返回的数据
        /// </summary>
        /// <param name="command">命令字</param>
        /// <param name="model">数据模型</param>
        /// <returns></returns>
        public bool InputDataAdapter(string command, object model)
        {
            string outData;
            return InputDataAdapter(command, model, out outData);
        }

        /// <summary>
        /// 发送命令，outData 为控件返回的数据
        /// </summary>
        /// <param name="command">命令字</param>
        /// <param name="model">数据模型</param>
        /// <param name="outData">返回的数据</param>
        /// <returns></returns>
        public bool InputDataAdapter(string command, object model, out string outData)
        {
            outData = string.Empty;
            try
            {
                string inputData = XmlSerializer.SerializeToString(model);
                // The length is inputData.Length, a count of characters rather than bytes; for
                // example, a 40-character xml string is sent as "40".
                string answer = _netInvCom.NetInvCmd("1", command, "10", inputData.Length.ToString(), inputData);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(answer);
                // If the answer has no RESULT/CODE node, SelectSingleNode returns null and the
                // InnerText access throws, which ends in the catch below.
                if (xmlDoc.SelectSingleNode("RESULT/CODE").InnerText != "0")
                {
                    ErrorMessage = xmlDoc.SelectSingleNode("RESULT/MESSAGE").InnerText;
                    return false;
                }
                outData = xmlDoc.SelectSingleNode("RESULT/DATA").InnerText;
                return true;
            }
            catch (Exception ex)
            {
                // ErrorMessage is static, so it is shared by all adapters and keeps the last
                // failure; a success does not clear it.
                ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
