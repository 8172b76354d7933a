/*
 * Tests start-up and the main form's filing steps by running the real forms and closing every
 * window they raise through DialogCloser. DialogCloser polls Application.OpenForms on a Windows
 * Forms timer, which ticks only while a message loop runs on the test's thread, so it acts during
 * ShowDialog and message boxes. Each InvoiceRemoteTests instance builds a FilingTests for a fresh
 * device file, folder and control. Private handlers are invoked by reflection, so a form need not
 * be shown to be clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using NetInvComByOcx;
using PDTDATA;
using TaxControlLib;
using Xunit;

namespace InvoiceRemote.Tests
{
    /// <summary>
    /// Closes each window that opens while it runs and keeps its text (a message box's message):
    /// a timer on the test's thread, which the windows' own message loops tick. Forms of the types
    /// given stay open.
    /// </summary>
    internal sealed class DialogCloser : IDisposable
    {
        /// <summary>
        /// Holds the texts of the closed windows in the order they were closed.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// Remembers the forms already handled. Close is only posted, so a form can still be open
        /// on the next tick and must not be counted twice.
        /// </summary>
        private readonly HashSet<Form> closed = new HashSet<Form>();
        private readonly Timer timer = new Timer();

        public DialogCloser(params Type[] keep)
        {
            // The timer polls every 100 ms.
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The list is copied to an array because closing forms changes OpenForms during
                // the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.Visible && !keep.Contains(form.GetType()) && closed.Add(form))
                    {
                        // A form with a private msgbox_text field gives that text; any other form
                        // gives its title.
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                        // Close is posted rather than called, so the form closes after the tick
                        // returns.
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer ends the closing, so forms shown later stay open.
            timer.Dispose();
        }
    }

    /// <summary>
    /// 程序的启动与主窗口的报税：启动、申报、重申报、监控回传
    /// </summary>
    public class InvoiceRemoteTests : IDisposable
    {
        private readonly FilingTests filing = new FilingTests();
        private readonly TestFiles files = new TestFiles();

        public void Dispose()
        {
            files.Dispose();
            filing.Dispose();
        }

        private static void Click(Form form, string handler)
        {
            // Handlers are called with a null sender and empty arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void RegistryValuesMoveToTheNewKey()
        {
            // The new key is removed first, so any value found afterwards can only come from the
            // import. The finally removes both keys, which needs write access to LocalMachine.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\PDTSKC", false);
            using (RegistryKey old = Registry.LocalMachine.CreateSubKey(@"Software\PDTSKCREMOTE"))
            {
                old.SetValue("Port", "COM3");
            }
            try
            {
                Program.ImportRegist();
                using (RegistryKey moved = Registry.LocalMachine.OpenSubKey(@"Software\PDTSKC"))
                {
                    Assert.Equal("COM3", moved.GetValue("Port"));
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\PDTSKC", false);
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\PDTSKCREMOTE", false);
            }
        }

        [Fact]
        public void BootBringsEachTypeOnlineAndLoginListsThem()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // While this is on, touching a control from any thread but its creator's throws, so
            // the loader's status updates must be marshalled or the dialog fails.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (BootForm boot = new BootForm(dic, TaxControlClass.GetSingleton()))
                {
                    // The status updates are checked; the fade that follows "加载完毕..." calls
                    // Application.DoEvents on the worker, which under Mono may handle the form's
                    // own window events on that thread, so the check ends there.
                    ToolStripItem status = ((StatusStrip)boot.Controls["statusStrip1"]).Items["toolStripStatusLabel1"];
                    status.TextChanged += delegate
                    {
                        if (status.Text == "加载完毕...")
                        {
                            Control.CheckForIllegalCrossThreadCalls = false;
                        }
                    };
                    Assert.Equal(DialogResult.OK, boot.ShowDialog());
                }
            }
            finally
            {
                // Reset whatever the outcome, so later tests are unaffected.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            // The dictionary holds one entry for each invoice type the device lists, in device
            // order.
            Assert.Equal(new[] { "21233", "22504" }, dic.Values);
            using (DialogCloser closer = new DialogCloser())
            using (LoginForm login = new LoginForm(dic))
            {
                Assert.Equal(2, ((ListView)login.Controls["listViewDevice"]).Items.Count);
                // Clicking login with no row selected raises the choose-a-device message.
                Click(login, "buttonLogin_Click");
                Assert.Equal(new[] { "请选择税控器！" }, closer.Texts);
            }
        }

        [Fact]
        public void BootTakesSixTypesAndOneListedTwice()
        {
            // Replaces the device's invoice types with six entries, one code listed twice.
            files.Write("SKCDevice.xml", Regex.Replace(TaxControlTests.Device, "<invoiceTypes>.*</invoiceTypes>",
                "<invoiceTypes>" + string.Concat(new[] { "21233", "21233", "22504", "1", "2", "3" }.Select(t => "<type code='" + t + "' name='' format=''/>")) + "</invoiceTypes>"));
            Dictionary<string, string> dic = new Dictionary<string, string>();
            using (BootForm boot = new BootForm(dic, TaxControlClass.GetSingleton()))
            {
                Assert.Equal(DialogResult.OK, boot.ShowDialog());
            }
            // Six listed types give five entries, because the repeated code is added only once.
            Assert.Equal(new[] { "21233", "22504", "1", "2", "3" }, dic.Values);
        }

        [Fact]
        public void BootWithoutDeviceShowsTheErrorAndCancels()
        {
            files.Delete("SKCDevice.xml");
            // BootForm is kept open so that only the error box is closed; the boot dialog then
            // ends with Cancel by itself.
            using (DialogCloser closer = new DialogCloser(typeof(BootForm)))
            using (BootForm boot = new BootForm(new Dictionary<string, string>(), TaxControlClass.GetSingleton()))
            {
                Assert.Equal(DialogResult.Cancel, boot.ShowDialog());
                Assert.Equal(new[] { "未连接税控器！" }, closer.Texts);
            }
        }

        [Fact]
        public void DeclareReDeclareAndWriteBack()
        {
            using (DialogCloser closer = new DialogCloser())
            {
                DeclareService service = new DeclareService();
                service.Date = "20260331";
                service.Declare();
                // IsFinished is static, and Declare sets it to 1.
                Assert.Equal(1, DeclareService.IsFinished);
                new DeclareService().ReDeclare();
                new DeclareService().EndDeclare();
                // Each declaration raises a window titled with the declaration caption followed by
                // the success message, and write-back adds its own success message.
                Assert.Equal(new[] { "申报信息", "祝贺您，申报成功，只需监控回传即可完成报税了！", "申报信息", "祝贺您，申报成功，只需监控回传即可完成报税了！", "监控回传成功！" }, closer.Texts);
            }
            FilingTests.Received("FPHZ_SJBS_6100000009_20260301_20260331.xml");
            // Write-back moves the device's period start past the declared end.
            Assert.Contains("<period start=\"20260401\"", File.ReadAllText(TestFiles.Path("SKCDevice.xml")));
        }

        [Fact]
        public void DeclareWithoutDeviceStopsAtTheDeviceDate()
        {
            files.Delete("SKCDevice.xml");
            using (DialogCloser closer = new DialogCloser())
            using (MainForm main = new MainForm())
            {
                // With no device file, the handler stops at the device message.
                Click(main, "pictureBoxDeclare_Click");
                Assert.Equal(new[] { "未连接税控器！" }, closer.Texts);
            }
        }

        [Fact]
        public void WriteBackRefusedByTheControlShowsItsMessage()
        {
            using (DialogCloser closer = new DialogCloser())
            {
                new NetInvSummaryData().SendToNetInvCom("20260331", false, 1);
                // Emptying the folder removes the declaration the control received, so the
                // write-back that follows finds no data and is refused.
                FilingTests.Clear();
                new DeclareService().EndDeclare();
                Assert.Equal(new[] { "监控回传失败！服务器上没有该征期的申报数据！" }, closer.Texts);
                // A refused write-back leaves IsFinished at 1.
                Assert.Equal(1, DeclareService.IsFinished);
            }
        }
    }
}
