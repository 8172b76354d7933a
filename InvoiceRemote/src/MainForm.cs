/*
 * Main window of the tool, with two groups of image buttons: one for setup dialogs (server,
 * taxpayer registration, certificate registration, certificate result query) and one for filing
 * actions. Each setup button opens a modal dialog and disposes it when it closes. Each filing
 * button sets _LoadMode, starts a separate thread that shows a modal LoadForm for that mode, and
 * then runs the matching DeclareService call on the UI thread. At construction, the server URL,
 * directory and port are read from an XML file and pushed to NetInvCom through NetInvAdapter. The
 * tax-control device is reached through the shared TaxControlClass singleton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using ShowLib;
using NetInvComByOcx;
using Model = NetInvComByOcx.Model;
using TaxControlLib;


namespace InvoiceRemote
{
    public class MainForm : Form
    {
        private GroupBox groupBox1;
        private NotifyIcon notifyIcon1;
        private GroupBox groupBox2;
        private PictureBox pictureBoxSetting;
        private Process process1;
        private PictureBox pictureBoxCA;
        private PictureBox pictureBoxQueryCA;
        private PictureBox pictureBoxRegister;
        private PictureBox pictureBoxReDeclare;
        private PictureBox pictureBoxDeclare;
        private PictureBox pictureBoxEndDeclare;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared singleton; the declare handler uses it to read the device clock and treats an
        /// empty result as no device connected.
        /// </summary>
        TaxControlClass taxControl = TaxControlClass.GetSingleton();

        public MainForm()
        {
            InitializeComponent();
            //向NetInvCom发送网报直连服务器信息
            SendToNetInvCom();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBoxCA = new System.Windows.Forms.PictureBox();
            this.pictureBoxQueryCA = new System.Windows.Forms.PictureBox();
            this.pictureBoxRegister = new System.Windows.Forms.PictureBox();
            this.pictureBoxSetting = new System.Windows.Forms.PictureBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBoxEndDeclare = new System.Windows.Forms.PictureBox();
            this.pictureBoxReDeclare = new System.Windows.Forms.PictureBox();
            this.pictureBoxDeclare = new System.Windows.Forms.PictureBox();
            this.process1 = new System.Diagnostics.Process();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQueryCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetting)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEndDeclare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReDeclare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeclare)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBoxCA);
            this.groupBox1.Controls.Add(this.pictureBoxQueryCA);
            this.groupBox1.Controls.Add(this.pictureBoxRegister);
            this.groupBox1.Controls.Add(this.pictureBoxSetting);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 156);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "直联报税设置";
            // 
            // pictureBoxCA
            // 
            this.pictureBoxCA.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCA.Image")));
            this.pictureBoxCA.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxCA.InitialImage")));
            this.pictureBoxCA.Location = new System.Drawing.Point(250, 20);
            this.pictureBoxCA.Name = "pictureBoxCA";
            this.pictureBoxCA.Size = new System.Drawing.Size(199, 50);
            this.pictureBoxCA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCA.TabIndex = 3;
            this.pictureBoxCA.TabStop = false;
            this.pictureBoxCA.Click += new System.EventHandler(this.pictureBoxRegister_Click);
            // 
            // pictureBoxQueryCA
            // 
            this.pictureBoxQueryCA.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxQueryCA.Image")));
            this.pictureBoxQueryCA.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxQueryCA.InitialImage")));
            this.pictureBoxQueryCA.Location = new System.Drawing.Point(23, 85);
            this.pictureBoxQueryCA.Name = "pictureBoxQueryCA";
            this.pictureBoxQueryCA.Size = new System.Drawing.Size(201, 50);
            this.pictureBoxQueryCA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxQueryCA.TabIndex = 2;
            this.pictureBoxQueryCA.TabStop = false;
            this.pictureBoxQueryCA.Click += new System.EventHandler(this.pictureBoxCA_Click);
            // 
            // pictureBoxRegister
            // 
            this.pictureBoxRegister.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRegister.Image")));
            this.pictureBoxRegister.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxRegister.InitialImage")));
            this.pictureBoxRegister.Location = new System.Drawing.Point(250, 85);
            this.pictureBoxRegister.Name = "pictureBoxRegister";
            this.pictureBoxRegister.Size = new System.Drawing.Size(199, 50);
            this.pictureBoxRegister.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxRegister.TabIndex = 1;
            this.pictureBoxRegister.TabStop = false;
            this.pictureBoxRegister.Click += new System.EventHandler(this.pictureBoxQueryCA_Click);
            // 
            // pictureBoxSetting
            // 
            this.pictureBoxSetting.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetting.Image")));
            this.pictureBoxSetting.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetting.InitialImage")));
            this.pictureBoxSetting.Location = new System.Drawing.Point(23, 20);
            this.pictureBoxSetting.Name = "pictureBoxSetting";
            this.pictureBoxSetting.Size = new System.Drawing.Size(201, 50);
            this.pictureBoxSetting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSetting.TabIndex = 0;
            this.pictureBoxSetting.TabStop = false;
            this.pictureBoxSetting.Click += new System.EventHandler(this.pictureBoxSetting_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBoxEndDeclare);
            this.groupBox2.Controls.Add(this.pictureBoxReDeclare);
            this.groupBox2.Controls.Add(this.pictureBoxDeclare);
            this.groupBox2.Location = new System.Drawing.Point(12, 174);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 147);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "报税";
            // 
            // pictureBoxEndDeclare
            // 
            this.pictureBoxEndDeclare.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEndDeclare.Image")));
            this.pictureBoxEndDeclare.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxEndDeclare.InitialImage")));
            this.pictureBoxEndDeclare.Location = new System.Drawing.Point(23, 91);
            this.pictureBoxEndDeclare.Name = "pictureBoxEndDeclare";
            this.pictureBoxEndDeclare.Size = new System.Drawing.Size(201, 50);
            this.pictureBoxEndDeclare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxEndDeclare.TabIndex = 5;
            this.pictureBoxEndDeclare.TabStop = false;
            this.pictureBoxEndDeclare.Click += new System.EventHandler(this.pictureBoxEndDeclare_Click);
            // 
            // pictureBoxReDeclare
            // 
            this.pictureBoxReDeclare.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxReDeclare.Image")));
            this.pictureBoxReDeclare.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxReDeclare.InitialImage")));
            this.pictureBoxReDeclare.Location = new System.Drawing.Point(250, 20);
            this.pictureBoxReDeclare.Name = "pictureBoxReDeclare";
            this.pictureBoxReDeclare.Size = new System.Drawing.Size(201, 50);
            this.pictureBoxReDeclare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxReDeclare.TabIndex = 4;
            this.pictureBoxReDeclare.TabStop = false;
            this.pictureBoxReDeclare.Click += new System.EventHandler(this.pictureBoxReDeclare_Click);
            // 
            // pictureBoxDeclare
            // 
            this.pictureBoxDeclare.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDeclare.Image")));
            this.pictureBoxDeclare.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDeclare.InitialImage")));
            this.pictureBoxDeclare.Location = new System.Drawing.Point(23, 20);
            this.pictureBoxDeclare.Name = "pictureBoxDeclare";
            this.pictureBoxDeclare.Size = new System.Drawing.Size(201, 50);
            this.pictureBoxDeclare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDeclare.TabIndex = 1;
            this.pictureBoxDeclare.TabStop = false;
            this.pictureBoxDeclare.Click += new System.EventHandler(this.pictureBoxDeclare_Click);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 347);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "税控器网报直联 v3.0.4";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQueryCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetting)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEndDeclare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReDeclare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeclare)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each setup handler shows its dialog modally, and the using block disposes it once the
        /// dialog closes; nothing is read back from the dialog.
        /// </summary>
        private void pictureBoxSetting_Click(object sender, EventArgs e)
        {
            using (NetInvServerSettingForm dialog = new NetInvServerSettingForm())
            {
                dialog.ShowDialog();
            }
        }

        private void pictureBoxRegister_Click(object sender, EventArgs e)
        {
            using (NetInvTaxpayerRegisterForm dialog = new NetInvTaxpayerRegisterForm())
            {
                dialog.ShowDialog();
            }
        }

        private void pictureBoxCA_Click(object sender, EventArgs e)
        {
            using (NetInvCARegisterForm dialog = new NetInvCARegisterForm())
            {
                dialog.ShowDialog();
            }
        }

        private void pictureBoxQueryCA_Click(object sender, EventArgs e)
        {
            using (QueryCAResultForm dialog = new QueryCAResultForm())
            {
                dialog.ShowDialog();
            }
        }

        private void pictureBoxDeclare_Click(object sender, EventArgs e)
        {
            string tmpCurrDate = taxControl.GetCurrDateTime();
            // An empty string means no device, so the handler returns before parsing, since
            // Substring(0, 8) on an empty string would throw.
            if (tmpCurrDate == "")
            {
                MessageBox.Show("未连接税控器！");
                return;
            }


            // Takes the first eight characters of the device time (the year and month part),
            // appends "01" to get the first day of that month, then steps back one day, so the
            // default is the last day of the previous month; this relies on those eight characters
            // plus "01" parsing as a date.
            DateTime defDate = Convert.ToDateTime(tmpCurrDate.Substring(0, 8) + "01").AddDays(-1);
            using (DeclareDateSelect frm = new DeclareDateSelect(defDate))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Set before the thread starts, because ShowWindow reads _LoadMode to choose the
                    // LoadForm mode: 0 is plain declaration, 1 re-declaration, 2 monitoring
                    // upload.
                    _LoadMode = 0;
                    // 提交数据
                    string tmpDate = frm.DeclareDate.ToString("yyyyMMdd");
                    //显示界面
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowWindow));
                    thread.Start();
                    //实例对象进行调用
                    _Service = new DeclareService();
                    // Date must be set before Declare so the service files for the chosen day,
                    // formatted as yyyyMMdd.
                    _Service.Date = tmpDate;
                    _Service.Declare();
                }
            }
        }


        private void pictureBoxReDeclare_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("确定做重申报？请保持网络连接!",
                    "错误提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            _LoadMode = 1;
            //显示界面
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowWindow));
            thread.Start();
            //实例对象进行调用
            _Service = new DeclareService();
            // Unlike Declare, ReDeclare is given no date; the only precondition here is the user's
            // confirmation.
            _Service.ReDeclare();
        }

        private void pictureBoxEndDeclare_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("确定做监控回传？请保持网络连接!",
                    "错误提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            // Mode 2 tells LoadForm that this run is the monitoring upload.
            _LoadMode = 2;
            //显示界面
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowWindow));
            thread.Start();
            //实例对象进行调用
            _Service = new DeclareService();
            _Service.EndDeclare();
        }
        //显示进度条
        public LoadForm _LoadForm;
        /// <summary>
        /// Replaced with a new service on every filing click; the previous instance is simply
        /// dropped.
        /// </summary>
        private DeclareService _Service;
        private int _LoadMode;
        /// <summary>
        /// Runs on its own thread so the modal LoadForm does not block the UI thread, which goes on
        /// to run the DeclareService call; _LoadForm is assigned on that thread.
        /// </summary>
        public void ShowWindow()
        {
            _LoadForm = new LoadForm(_LoadMode);
            _LoadForm.ShowDialog();
        }
        //向NetInvCom发送网报直连服务器信息
        public void SendToNetInvCom()
        {
            // Any failure, including a missing file or a missing key, is swallowed, so the form
            // still opens and nothing is sent.
            try
            {
                //取整个路径名
                string NetInvServerXmlPath = AppDomain.CurrentDomain.BaseDirectory + @"NetInvData\NetInvServer.xml";
                //取数据
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic = Util.LoadXMLNotes(NetInvServerXmlPath);

                //以服务形势传
                Model.Server server = new Model.Server();
                NetInvAdapter inv = new NetInvAdapter();
                // The XML must provide the keys URL, DIR and PORT exactly as spelled; indexing a
                // missing key throws and lands in the catch.
                server.Url = dic["URL"];
                server.Dir = dic["DIR"];
                server.Port = dic["PORT"]; 
                //传递指令，需把枚举集转换为字符串
                string method = NetInvCommand.SetValue.ToString();
                //传递
                inv.InputDataAdapter(method, server);
                
                
            }
            catch (Exception)
            {
            }
        }
    }
}
