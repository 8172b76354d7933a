/*
 * Drives the settings dialogs as a user would. Fields are filled through their named controls, the
 * button is clicked, and the message boxes that follow are closed and their texts compared. The
 * FilingTests instance prepares the device file, a fresh control and the saved server settings.
 * What each dialog sends is then read from the control's folder through FilingTests.Received, and
 * what it saves is read from the NetInvData files.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using NetInvComByOcx;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// MainForm 打开的四个设置对话框：各自的发送经控件替身，控件收到的存于 NetInvCom 目录
    /// </summary>
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Initialised before files, so the device file exists before any dialog reads it; Dispose
        /// releases it after files.
        /// </summary>
        private readonly FilingTests filing = new FilingTests();
        private readonly TestFiles files = new TestFiles();

        public void Dispose()
        {
            files.Dispose();
            filing.Dispose();
        }

        /// <summary>
        /// 显示对话框并如用户一样点击按钮；弹出的消息框由 DialogCloser 关闭，其文字返回
        /// </summary>
        private static string[] Click(Form form, string button)
        {
            // The dialog's own type is kept, so only the message boxes it raises are closed; the
            // texts are copied before the timer is disposed.
            using (DialogCloser closer = new DialogCloser(form.GetType()))
            {
                // PerformClick does nothing on a form that is not shown; the handler runs
                // synchronously, and its message box pumps the messages that tick the closer.
                form.Show();
                ((Button)form.Controls[button]).PerformClick();
                return closer.Texts.ToArray();
            }
        }

        [Fact]
        public void ServerSettingsAreSentAndSaved()
        {
            // Seeds the saved settings that the dialog loads into its text boxes; only the port is
            // changed before sending.
            files.Write(@"NetInvData/NetInvServer.xml", "<NetInvData><URL>localhost</URL><DIR>d</DIR><PORT>1</PORT></NetInvData>");
            using (NetInvServerSettingForm form = new NetInvServerSettingForm())
            {
                Assert.Equal("localhost", form.Controls["textBoxUrl"].Text);
                form.Controls["textBoxPort"].Text = "8080";
                Assert.Equal(new[] { "服务器设置成功！" }, Click(form, "button1"));
            }
            // The new port must reach both the config the control received and the saved settings
            // file.
            Assert.Equal("8080", FilingTests.Received("SETNET_CONFIG.xml").SelectSingleNode("Server/Port").InnerText);
            Assert.Equal("8080", Util.LoadXMLNotes(TestFiles.Path(@"NetInvData\NetInvServer.xml"))["PORT"]);
        }

        [Fact]
        public void TaxpayerIsRegisteredWithTheDeviceCodes()
        {
            files.Write(@"NetInvData/NetInvTaxpayer.xml", "<NetInvData><ADDRESS>旧址</ADDRESS><PHONE>1</PHONE></NetInvData>");
            using (NetInvTaxpayerRegisterForm form = new NetInvTaxpayerRegisterForm())
            {
                form.Controls["textBoxTaxAddr"].Text = "深圳";
                Assert.Equal(new[] { "纳税人登记成功！" }, Click(form, "button1"));
            }
            // The received file name carries the taxpayer number and the device number.
            XmlDocument sent = FilingTests.Received("NSRXXZC_440301000000001_0000000000123456.xml");
            Assert.Equal("深圳", sent.SelectSingleNode("Taxpayer/TaxpayerAdd").InnerText);
            // The saved file gains a TAXPAYERNAME that the seed file did not have.
            Assert.Equal("测试公司", Util.LoadXMLNotes(TestFiles.Path(@"NetInvData\NetInvTaxpayer.xml"))["TAXPAYERNAME"]);
        }

        [Fact]
        public void CertificateIsRegisteredThenItsResultIsShown()
        {
            // One small file is given as both the key path and the certificate path.
            files.Write("test.key", "k");
            using (QueryCAResultForm query = new QueryCAResultForm())
            {
                // Before registration the query raises the not-registered message.
                Assert.Equal(new[] { "该纳税人的证书没有登记！" }, Click(query, "button1"));
            }
            using (NetInvCARegisterForm form = new NetInvCARegisterForm())
            {
                form.Controls["textBoxCertType"].Text = "RSA";
                form.Controls["textBoxKeyPath"].Text = TestFiles.Path("test.key");
                form.Controls["textBoxCertPath"].Text = TestFiles.Path("test.key");
                form.Controls["textBoxCertPwd"].Text = "pw";
                Assert.Equal(new[] { "证书录入成功！" }, Click(form, "button1"));
            }
            using (QueryCAResultForm query = new QueryCAResultForm())
            {
                // After registration the query raises no message box and writes the registered
                // data, cert type included, to its result box.
                Assert.Empty(Click(query, "button1"));
                Assert.Contains("<CertType>RSA</CertType>", query.Controls["textBoxResult"].Text);
            }
        }
    }
}
