/*
 * Form for the reporting server's URL, directory and port. The constructor fills the boxes from a
 * local xml file. Save sends the values to the control with SETNET_CONFIG and writes them back to
 * that file only after the control accepts them, so the file keeps the last accepted settings. A
 * refusal leaves the file untouched and shows the adapter's ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetInvComByOcx.Model;

namespace NetInvComByOcx
{
    public partial class NetInvServerSettingForm : Form
    {
        /// <summary>
        /// 网报直联服务器设置，与纳税人信息放在同一目录
        /// </summary>
        private string _filePath = AppDomain.CurrentDomain.BaseDirectory + @"NetInvData\NetInvServer.xml";

        public NetInvServerSettingForm()
        {
            InitializeComponent();
            // ShowServer indexes the loaded dictionary by URL, DIR and PORT. A file missing any of
            // these keys makes the indexer throw KeyNotFoundException, and the form is not built.
            ShowServer();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // 控件接受设置后才保存到本地XML
            if (SendToNetInvCom())
            {
                SaveToXml();
                MessageBox.Show("服务器设置成功！");
                Close();
            }
            else
            {
                MessageBox.Show(NetInvAdapter.ErrorMessage, "错误提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 显示已保存的服务器设置
        /// </summary>
        public void ShowServer()
        {
            Dictionary<string, string> serverNotes = Util.LoadXMLNotes(_filePath);
            textBoxUrl.Text = serverNotes["URL"];
            textBoxDir.Text = serverNotes["DIR"];
            textBoxPort.Text = serverNotes["PORT"];
        }

        /// <summary>
        /// 发送服务器设置，控件设置并保存
        /// </summary>
        public bool SendToNetInvCom()
        {
            Server server = new Server();
            server.Url = textBoxUrl.Text;
            server.Dir = textBoxDir.Text;
            server.Port = textBoxPort.Text;
            // The adapter reports refusal as false, so button1_Click can skip SaveToXml before
            // anything is written to disk.
            return new NetInvAdapter().InputDataAdapter(NetInvCommand.SETNET_CONFIG.ToString(), server);
        }

        /// <summary>
        /// 保存服务器设置到本地XML
        /// </summary>
        public void SaveToXml()
        {
            // These keys must match the ones ShowServer reads, so a saved file loads back into the
            // same boxes.
            Dictionary<string, string> serverNotes = new Dictionary<string, string>();
            serverNotes.Add("URL", textBoxUrl.Text);
            serverNotes.Add("DIR", textBoxDir.Text);
            serverNotes.Add("PORT", textBoxPort.Text);
            Util.WriteXMLNotes(serverNotes, _filePath);
        }
    }
}
