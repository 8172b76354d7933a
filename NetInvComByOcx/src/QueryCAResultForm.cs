/*
 * Shows the taxpayer ID and machine number read from the tax device and, on request, sends them
 * with the CA_JGXZ command through NetInvAdapter, putting the reply in textBoxResult. When the
 * send fails, the reason is taken from the adapter's static ErrorMessage.
 */
using System;
using System.Windows.Forms;
using NetInvComByOcx.Model;

namespace NetInvComByOcx
{
    public partial class QueryCAResultForm : Form
    {
        public QueryCAResultForm()
        {
            InitializeComponent();
            // 查询税控器中的纳税人和机器的证书
            NetInvEntityHelper helper = new NetInvEntityHelper();
            // A reply lacking report/taxPayerID makes SelectSingleNode return null, and reading
            // InnerText then throws inside the constructor, so the form is not created.
            textBoxTaxCode.Text = helper.GetTaxPayerInfo().SelectSingleNode("report/taxPayerID").InnerText;
            textBoxMachineCode.Text = helper.formatData(helper.GetMachineNo(), 16, 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!SendToNetInvCom())
            {
                MessageBox.Show(NetInvAdapter.ErrorMessage, "错误提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 下载证书信息并显示
        /// </summary>
        public bool SendToNetInvCom()
        {
            CARegister caRegister = new CARegister();
            caRegister.TaxpayerCode = textBoxTaxCode.Text;
            caRegister.MachineCode = textBoxMachineCode.Text;
            string result;
            bool success = new NetInvAdapter().InputDataAdapter(NetInvCommand.CA_JGXZ.ToString(), caRegister, out result);
            // The reply text is shown whether or not the call succeeded.
            textBoxResult.Text = result;
            return success;
        }
    }
}
