/*
 * Stand-in for the network-invoice ActiveX control (NETINVCOMYCCBLib.NetInvComPrideriaClass,
 * CLSID 96018037-...), which Mono can't host: there is no COM. NetInvComByOcx compiles this file in
 * place of the imported class when it is not built on Windows. It does the control's work in
 * small: it keeps the server settings it is given (SetValue; SETNET_CONFIG also saves them), refuses
 * every other command until a server is set, refuses input that is not well formed (data type 10,
 * XML whose length is inputlen), keeps what is uploaded (taxpayer and certificate registrations,
 * summaries, invoice details) as files in the folder NetInvCom beside the program, and answers the
 * download commands CA_JGXZ and FPHZ_JGXZ from what was uploaded before. Each answer is
 * <RESULT><CODE/><MESSAGE/><DATA/></RESULT>, CODE 0 meaning success.
 */
using System;
using System.IO;
using System.Xml;

namespace NETINVCOMYCCBLib
{
    public class NetInvComPrideriaClass : _DNetInvComPrideria
    {
        private string folder = AppDomain.CurrentDomain.BaseDirectory + "NetInvCom" + Path.DirectorySeparatorChar;
        private XmlDocument server = null;

        public NetInvComPrideriaClass()
        {
            if (File.Exists(folder + "SETNET_CONFIG.xml"))
            {
                server = new XmlDocument();
                server.Load(folder + "SETNET_CONFIG.xml");
            }
        }

        public string NetInvCmd(string ver, string cmdword, string datatype, string inputlen, string inputdata)
        {
            XmlDocument input = new XmlDocument();
            try
            {
                if (datatype != "10" || inputdata.Length != int.Parse(inputlen))
                {
                    throw new FormatException();
                }
                input.LoadXml(inputdata);
            }
            catch (Exception)
            {
                return Answer("1", "输入数据格式错误！", "");
            }
            XmlElement data = input.DocumentElement;
            if (cmdword == "SetValue" || cmdword == "SETNET_CONFIG")
            {
                if (Value(data, "Url") == "" || Value(data, "Port") == "")
                {
                    return Answer("2", "服务器地址和端口不能为空！", "");
                }
                server = input;
                return cmdword == "SetValue" ? Answer("0", "", "") : Keep("SETNET_CONFIG", input);
            }
            if (server == null)
            {
                return Answer("2", "未设置网报直联服务器！", "");
            }
            string payer = Value(data, "TaxpayerCode") + "_" + Value(data, "MachineCode");
            switch (cmdword)
            {
                case "NSRXXZC":
                    return Keep("NSRXXZC_" + payer, input);
                case "CA_XXZC":
                    if (!File.Exists(Value(data, "CertKeyPath")) || !File.Exists(Value(data, "CertDerpPath")))
                    {
                        return Answer("3", "证书文件不存在！", "");
                    }
                    if (data["CertPwd"] != null)
                    {
                        data.RemoveChild(data["CertPwd"]);
                    }
                    return Keep("CA_XXZC_" + payer, input);
                case "CA_JGXZ":
                    if (!File.Exists(folder + "CA_XXZC_" + payer + ".xml"))
                    {
                        return Answer("3", "该纳税人的证书没有登记！", "");
                    }
                    return Answer("0", "", File.ReadAllText(folder + "CA_XXZC_" + payer + ".xml"));
                case "FPHZ_SJBS":
                    return Keep("FPHZ_SJBS_" + Value(data, "SKKH") + "_" + Value(data, "QSRQ") + "_" + Value(data, "JZRQ"), input);
                case "FPMX_SJSC":
                    return Keep("FPMX_SJSC_" + Guid.NewGuid().ToString("N"), input);
                case "FPHZ_JGXZ":
                    string summary = folder + "FPHZ_SJBS_" + Value(data, "FiscalCardCode") + "_" + Value(data, "DeclearStartDate") + "_" + Value(data, "DeclearEndDate") + ".xml";
                    if (!File.Exists(summary))
                    {
                        return Answer("3", "服务器上没有该征期的申报数据！", "");
                    }
                    XmlDocument uploaded = new XmlDocument();
                    uploaded.Load(summary);
                    XmlDocument result = new XmlDocument();
                    result.AppendChild(result.CreateElement("FPHZ_JGXZ"));
                    foreach (string name in new string[] { "SKKH", "QSRQ", "JZRQ", "HZSJ/MAC" })
                    {
                        XmlNode node = uploaded.DocumentElement.SelectSingleNode(name);
                        result.DocumentElement.AppendChild(result.CreateElement(node.Name)).InnerText = node.InnerText;
                    }
                    return Answer("0", "", result.OuterXml);
            }
            return Answer("4", "不支持的命令字 " + cmdword, "");
        }

        public void AboutBox()
        {
        }

        private static string Value(XmlElement data, string name)
        {
            return data[name] == null ? string.Empty : data[name].InnerText;
        }

        /// <summary>
        /// Saves what was uploaded under the given name in the control's folder.
        /// </summary>
        private string Keep(string name, XmlDocument input)
        {
            Directory.CreateDirectory(folder);
            input.Save(folder + name + ".xml");
            return Answer("0", "", "");
        }

        private static string Answer(string code, string message, string data)
        {
            XmlDocument answer = new XmlDocument();
            XmlElement root = answer.CreateElement("RESULT");
            answer.AppendChild(root);
            root.AppendChild(answer.CreateElement("CODE")).InnerText = code;
            root.AppendChild(answer.CreateElement("MESSAGE")).InnerText = message;
            root.AppendChild(answer.CreateElement("DATA")).InnerText = data;
            return answer.OuterXml;
        }
    }
}
