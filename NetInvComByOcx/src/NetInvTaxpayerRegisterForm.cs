/*
 * Shows the taxpayer registration record and sends it to the remote service. On opening, the code,
 * name and machine ID come from the shared tax-control object and are locked against editing,
 * while the address and phone come from a local XML notes file. Saving first sends everything
 * through NetInvAdapter with the NSRXXZC command, and only after the service accepts it is the
 * local XML rewritten, the fields refreshed and the form closed. Any failure leaves the form open
 * and shows NetInvAdapter.ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using NetInvComByOcx.Model;
using TaxControlLib;

namespace NetInvComByOcx
{
    public partial class NetInvTaxpayerRegisterForm : Form
    {
        private string _filePath = AppDomain.CurrentDomain.BaseDirectory + "NetInvData\\\\NetInvTaxpayer.xml";
        /// <summary>
        /// A singleton instance, so every form uses the same tax-control object.
        /// </summary>
        private TaxControlClass _taxControl = TaxControlClass.GetSingleton();

        public NetInvTaxpayerRegisterForm()
        {
            InitializeComponent();
            // The fields are loaded inside the constructor, so any error while reading the XML or
            // the tax control stops the form from being created.
            ShowTaxper();
            textBoxMachineCode.MaxLength = 16;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The send has to come before SaveToXml, so the local file only records data that the
            // service has accepted.
            if (SendToNetInvCom())
            {
                SaveToXml();
                MessageBox.Show("纳税人登记成功！");
                ShowTaxper();
                Close();
            }
            else
            {
                // Failures reported by the adapter and exceptions caught in SendToNetInvCom both
                // end up in the static ErrorMessage, so this single message box covers both cases.
                MessageBox.Show(NetInvAdapter.ErrorMessage, "错误提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 显示纳税人信息
        /// </summary>
        public void ShowTaxper()
        {
            Dictionary<string, string> taxpayerNotes = new Dictionary<string, string>();
            taxpayerNotes = Util.LoadXMLNotes(_filePath);
            string outXml;
            XmlDocument xmlDoc = new XmlDocument();
            _taxControl.GetTaxPayerInfo(out outXml);
            xmlDoc.LoadXml(outXml);
            // Reads the taxpayer ID and name from the report/taxPayerID and report/taxPayerName
            // nodes of the XML returned by GetTaxPayerInfo.
            textBoxTaxCode.Text = xmlDoc.SelectSingleNode("report/taxPayerID").InnerText;
            textBoxTaxName.Text = xmlDoc.SelectSingleNode("report/taxPayerName").InnerText;
            _taxControl.GetMachine(out outXml);
            xmlDoc.LoadXml(outXml);
            textBoxMachineCode.Text = _taxControl.formatData(xmlDoc.SelectSingleNode("report/machineID").InnerText, 16, 0);
            // The notes file must contain ADDRESS and PHONE entries; otherwise the dictionary
            // indexer throws KeyNotFoundException.
            textBoxTaxAddr.Text = taxpayerNotes["ADDRESS"];
            textBoxTaxPhone.Text = taxpayerNotes["PHONE"];
            textBoxMachineCode.Enabled = false;
            textBoxTaxCode.Enabled = false;
            textBoxTaxName.Enabled = false;
        }

        /// <summary>
        /// 发送纳税人登记信息
        /// </summary>
        public bool SendToNetInvCom()
        {
            Taxpayer taxpayer = new Taxpayer();
            NetInvAdapter adapter = new NetInvAdapter();
            taxpayer.TaxpayerCode = textBoxTaxCode.Text;
            taxpayer.MachineCode = textBoxMachineCode.Text;
            taxpayer.TaxpayerName = textBoxTaxName.Text;
            taxpayer.TaxpayerAdd = textBoxTaxAddr.Text;
            taxpayer.Phone = textBoxTaxPhone.Text;
            string command = NetInvCommand.NSRXXZC.ToString();
            try
            {
                return adapter.InputDataAdapter(command, taxpayer);
            }
            catch (Exception ex)
            {
                // Stores the exception text in the shared ErrorMessage instead of rethrowing it,
                // so the caller only has to check the return value.
                NetInvAdapter.ErrorMessage = "纳税人登记失败！" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 保存纳税人信息到本地XML
        /// </summary>
        public void SaveToXml()
        {
            Dictionary<string, string> taxpayerNotes = new Dictionary<string, string>();
            // Uses the same key names that ShowTaxper reads back; ADDRESS and PHONE in particular
            // must keep these spellings.
            taxpayerNotes.Add("TAXPAYERCODE", textBoxTaxCode.Text);
            taxpayerNotes.Add("MACHINECODE", textBoxMachineCode.Text);
            taxpayerNotes.Add("TAXPAYERNAME", textBoxTaxName.Text);
            taxpayerNotes.Add("ADDRESS", textBoxTaxAddr.Text);
            taxpayerNotes.Add("PHONE", textBoxTaxPhone.Text);
            Util.WriteXMLNotes(taxpayerNotes, _filePath);
        }
    }
}
