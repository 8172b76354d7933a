namespace NetInvComByOcx
{
    partial class NetInvCARegisterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTaxCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMachineCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxCertType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxKeyPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCertPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCertPwd = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(36, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.Text = "纳税人编码：";
            // 
            // textBoxTaxCode
            // 
            this.textBoxTaxCode.Location = new System.Drawing.Point(114, 19);
            this.textBoxTaxCode.Name = "textBoxTaxCode";
            this.textBoxTaxCode.Size = new System.Drawing.Size(241, 21);
            this.textBoxTaxCode.Enabled = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(48, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.Text = "机器编码：";
            // 
            // textBoxMachineCode
            // 
            this.textBoxMachineCode.Location = new System.Drawing.Point(114, 46);
            this.textBoxMachineCode.Name = "textBoxMachineCode";
            this.textBoxMachineCode.Size = new System.Drawing.Size(241, 21);
            this.textBoxMachineCode.Enabled = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(48, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.Text = "证书类型：";
            // 
            // textBoxCertType
            // 
            this.textBoxCertType.Location = new System.Drawing.Point(114, 73);
            this.textBoxCertType.Name = "textBoxCertType";
            this.textBoxCertType.Size = new System.Drawing.Size(241, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(48, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.Text = "私钥文件：";
            // 
            // textBoxKeyPath
            // 
            this.textBoxKeyPath.Location = new System.Drawing.Point(114, 100);
            this.textBoxKeyPath.Name = "textBoxKeyPath";
            this.textBoxKeyPath.Size = new System.Drawing.Size(241, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(48, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.Text = "证书文件：";
            // 
            // textBoxCertPath
            // 
            this.textBoxCertPath.Location = new System.Drawing.Point(114, 127);
            this.textBoxCertPath.Name = "textBoxCertPath";
            this.textBoxCertPath.Size = new System.Drawing.Size(241, 21);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(48, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.Text = "证书密码：";
            // 
            // textBoxCertPwd
            // 
            this.textBoxCertPwd.Location = new System.Drawing.Point(114, 154);
            this.textBoxCertPwd.Name = "textBoxCertPwd";
            this.textBoxCertPwd.Size = new System.Drawing.Size(241, 21);
            this.textBoxCertPwd.PasswordChar = '*';
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(199, 181);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(280, 181);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // NetInvCARegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 213);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxCertPwd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxCertPath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxKeyPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxCertType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxMachineCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTaxCode);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetInvCARegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "远程抄报证书录入";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTaxCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxMachineCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxCertType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxKeyPath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxCertPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCertPwd;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
