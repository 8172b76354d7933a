/*
 * Form for registering the remote-reporting certificate. The constructor reads the taxpayer code
 * and machine code from the tax control device, and the user types the certificate fields. Save
 * packs all six values into CARegister and sends CA_XXZC through NetInvAdapter. It closes on
 * success and shows the adapter's ErrorMessage on refusal.
 */
using System;
using System.Windows.Forms;
using NetInvComByOcx.Model;

namespace NetInvComByOcx
{
    public partial class NetInvCARegisterForm : Form
    {
        public NetInvCARegisterForm()
        {
            InitializeComponent();
            // 纳税人编码和机器编码取自税控器
            NetInvEntityHelper helper = new NetInvEntityHelper();
            // NetInvEntityHelper throws when the device read fails, so a failure here makes the
            // form's constructor throw.
            textBoxTaxCode.Text = helper.GetTaxPayerInfo().SelectSingleNode("report/taxPayerID").InnerText;
            textBoxMachineCode.Text = helper.formatData(helper.GetMachineNo(), 16, 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (SendToNetInvCom())
            {
                MessageBox.Show("证书录入成功！");
                Close();
            }
            else
            {
                // ErrorMessage here is the value the adapter set during this failed send.
                MessageBox.Show(NetInvAdapter.ErrorMessage, "错误提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 发送证书录入信息
        /// </summary>
        public bool SendToNetInvCom()
        {
            CARegister caRegister = new CARegister();
            caRegister.TaxpayerCode = textBoxTaxCode.Text;
            caRegister.MachineCode = textBoxMachineCode.Text;
            caRegister.CertType = textBoxCertType.Text;
            caRegister.CertKeyPath = textBoxKeyPath.Text;
            caRegister.CertDerpPath = textBoxCertPath.Text;
            caRegister.CertPwd = textBoxCertPwd.Text;
            // The adapter returns false with ErrorMessage set instead of throwing, so
            // button1_Click only needs to branch on this result.
            return new NetInvAdapter().InputDataAdapter(NetInvCommand.CA_XXZC.ToString(), caRegister);
        }
    }
}
