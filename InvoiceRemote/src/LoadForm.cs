/*
 * Waiting window shown while a filing runs: mode 0 is the declaration, 1 the re-declaration and 2
 * the monitoring write-back, named in its text. A timer watches DeclareService.IsFinished and the
 * form closes itself once it turns 1.
 */
using System;
using System.Windows.Forms;

namespace InvoiceRemote
{
    public class LoadForm : Form
    {
        /// <summary>
        /// Indexed by the constructor's mode, so only 0, 1 and 2 work; any other value throws
        /// IndexOutOfRangeException when the label text is built.
        /// </summary>
        private static readonly string[] modeText = { "正在申报", "正在重申报", "正在监控回传" };
        private Label label1;
        private ProgressBar progressBar1;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public LoadForm(int mode)
        {
            InitializeComponent();
            label1.Text = modeText[mode] + "，请保持网络连接，稍候......";
        }

        /// <summary>
        /// Runs on the UI thread every 200 ms from the moment InitializeComponent enables the
        /// timer; the form shows no control box, so it normally closes through this tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (DeclareService.IsFinished == 1)
            {
                // Stopped before Close so no further tick fires while the form is closing.
                timer1.Stop();
                this.Close();
            }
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
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 20);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 48);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 16);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 84);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            this.ResumeLayout(false);
        }
    }
}
