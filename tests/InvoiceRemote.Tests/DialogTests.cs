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
        private readonly FilingTests filing = new FilingTests();
        private readonly TestFiles files = new TestFiles();

        public void Dispose()
        {
            files.Dispose();
            filing.Dispose();
        }

        [Fact]
        public void ServerSettingsAreSentAndSaved()
        {
            files.Write(@"NetInvData/NetInvServer.xml", "<NetInvData><URL>localhost</URL><DIR>d</DIR><PORT>1</PORT></NetInvData>");
            using (NetInvServerSettingForm form = new NetInvServerSettingForm())
            {
                Assert.Equal("localhost", form.Controls["textBoxUrl"].Text);
                form.Controls["textBoxPort"].Text = "8080";
                Assert.True(form.SendToNetInvCom());
                form.SaveToXml();
            }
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
                Assert.True(form.SendToNetInvCom());
                form.SaveToXml();
            }
            XmlDocument sent = FilingTests.Received("NSRXXZC_440301000000001_0000000000123456.xml");
            Assert.Equal("深圳", sent.SelectSingleNode("Taxpayer/TaxpayerAdd").InnerText);
            Assert.Equal("测试公司", Util.LoadXMLNotes(TestFiles.Path(@"NetInvData\NetInvTaxpayer.xml"))["TAXPAYERNAME"]);
        }

        [Fact]
        public void CertificateIsRegisteredThenItsResultIsShown()
        {
            files.Write("test.key", "k");
            using (QueryCAResultForm query = new QueryCAResultForm())
            {
                Assert.False(query.SendToNetInvCom());
                Assert.Equal("该纳税人的证书没有登记！", NetInvAdapter.ErrorMessage);

                using (NetInvCARegisterForm form = new NetInvCARegisterForm())
                {
                    form.Controls["textBoxCertType"].Text = "RSA";
                    form.Controls["textBoxKeyPath"].Text = TestFiles.Path("test.key");
                    form.Controls["textBoxCertPath"].Text = TestFiles.Path("missing.cer");
                    form.Controls["textBoxCertPwd"].Text = "pw";
                    Assert.False(form.SendToNetInvCom());
                    form.Controls["textBoxCertPath"].Text = TestFiles.Path("test.key");
                    Assert.True(form.SendToNetInvCom());
                }
                Assert.True(query.SendToNetInvCom());
                Assert.Contains("<CertType>RSA</CertType>", query.Controls["textBoxResult"].Text);
                Assert.DoesNotContain("pw", query.Controls["textBoxResult"].Text);
            }
        }
    }
}
