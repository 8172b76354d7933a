/*
 * Main window of Application.Run after the boot screen: lists the devices the boot screen found
 * (the device's data and its invoice type) and, for the one chosen, hides itself and shows
 * MainForm; when MainForm closes, this form closes too, which ends the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InvoiceRemote;
using ShowLib;

namespace PDTDATA
{
    public class LoginForm : Form
    {
        private Label label1;
        private ListView listViewDevice;
        private ColumnHeader columnHeaderData;
        private ColumnHeader columnHeaderType;
        private Button buttonLogin;
        private Button buttonExit;

        /// <summary>
        /// dic：启动时找到的税控器，键为税控器数据，值为发票类型
        /// </summary>
        public LoginForm(Dictionary<string, string> dic)
        {
            InitializeComponent();
            // Each entry becomes one row, with the key in the first column and the value in the
            // second; an empty dictionary leaves the list empty, and login then only shows the
            // error.
            foreach (KeyValuePair<string, string> device in dic)
            {
                listViewDevice.Items.Add(new ListViewItem(new string[] { device.Key, device.Value }));
            }
        }

        /// <summary>
        /// Shared by the login button, Enter through AcceptButton and a double-click on the list;
        /// MultiSelect is off, so at most one row is selected here.
        /// </summary>
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            if (listViewDevice.SelectedItems.Count == 0)
            {
                MsgBox.ShowMessage("请选择税控器！", MessageTypeEnum.ERROR);
                return;
            }
            // Hidden rather than closed so the program keeps running; ShowDialog blocks here until
            // MainForm closes, and the using block then disposes it.
            this.Hide();
            using (MainForm mainForm = new MainForm())
            {
                mainForm.ShowDialog();
            }
            this.Close();
        }

        /// <summary>
        /// Also reached by Esc, because this button is the form's CancelButton.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listViewDevice = new System.Windows.Forms.ListView();
            this.columnHeaderData = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.Text = "请选择要登录的税控器：";
            // 
            // listViewDevice
            // 
            this.listViewDevice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderData,
            this.columnHeaderType});
            this.listViewDevice.FullRowSelect = true;
            this.listViewDevice.HideSelection = false;
            this.listViewDevice.Location = new System.Drawing.Point(12, 32);
            this.listViewDevice.MultiSelect = false;
            this.listViewDevice.Name = "listViewDevice";
            this.listViewDevice.Size = new System.Drawing.Size(376, 150);
            this.listViewDevice.TabIndex = 0;
            this.listViewDevice.View = System.Windows.Forms.View.Details;
            this.listViewDevice.DoubleClick += new System.EventHandler(this.buttonLogin_Click);
            // 
            // columnHeaderData
            // 
            this.columnHeaderData.Text = "税控器";
            this.columnHeaderData.Width = 280;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "发票类型";
            this.columnHeaderType.Width = 90;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(232, 192);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(75, 23);
            this.buttonLogin.TabIndex = 1;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(313, 192);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "退出";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(400, 227);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.listViewDevice);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "税控器登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
