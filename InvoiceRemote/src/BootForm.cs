/*
 * Splash form shown at startup that loads invoice data from the tax-control device on a worker
 * thread and reports progress in its status strip. Init queries invoice format data and then base
 * data, and stops with DialogResult.Cancel after showing LastError if either call returns -1. It
 * then calls OnLine for each invoice type returned and records each type that answers 0 in the
 * caller's dictionary, keyed by the returned data. Finally it fades the form out over ten steps
 * and sets DialogResult.OK, which closes the form when it was shown with ShowDialog. Control
 * updates from the worker thread go through Invoke with small delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using TaxControlLib;
using ShowLib;
namespace InvoiceRemote
{
    public class BootForm : Form
    {
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Device access object supplied by the caller; Init uses it for every query.
        /// </summary>
        private TaxControlClass _taxControl = null;
        /// <summary>
        /// Supplied by the caller and filled in place by Init, so the caller sees the scanned
        /// devices after the form closes; it must not be null.
        /// </summary>
        private Dictionary<string, string> _dic = null;
        private System.ComponentModel.IContainer components = null;
        public BootForm(Dictionary<string, string> dic, TaxControlClass taxControl)
        {
            _dic = dic;
            _taxControl = taxControl;
            InitializeComponent();
        }
        #region 跨线程删除调用方法
        //跨线程调用控件
        private delegate void SetProcessHandle(int i, string s);
        /// <summary>
        /// Invoke target that sets the status text and the progress value together on the UI
        /// thread.
        /// </summary>
        void InvokeSetProcess(int i, string s)
        {
            this.toolStripStatusLabel1.Text = s;
            this.toolStripProgressBar1.Value = i;
        }
        private delegate void SetOpacityHandle();
        /// <summary>
        /// One fade step; ten calls take Opacity from 1.0 down to about 0.
        /// </summary>
        void SetOpacity()
        {
            this.Opacity -= 0.1;
            this.Refresh();
        }
        private delegate void SetValueHandle(DialogResult dr);
        /// <summary>
        /// Setting DialogResult on a modal form closes it, so this is how the worker thread ends
        /// the dialog.
        /// </summary>
        void SetValue(DialogResult dr)
        {
            this.DialogResult = dr;
        }
        private delegate void CloseHandle();
        #endregion
        //启动窗口加载

        private void BootForm_Load(object sender, EventArgs e)
        {
            // Init runs on a separate thread so the form can paint while the device calls block.
            Thread thread = new Thread(Init);
            thread.Start();
        }
        private void Init()
        {
            // These fixed sleeps only pace the progress display; they do not wait on the device.
            System.Threading.Thread.Sleep(300);
            SetProcessHandle start = InvokeSetProcess;
            this.Invoke(start, new object[] { 0, "系统正在启动" });
            System.Threading.Thread.Sleep(200);
            int bar = 10;
            string mess = "正在初始化基本参数，请稍候......";
            if (this.InvokeRequired)
            {
                SetProcessHandle sp = InvokeSetProcess;
                this.Invoke(sp, new object[] { bar, mess });
            }
            else
            {
                this.toolStripStatusLabel1.Text = mess;
                this.toolStripProgressBar1.Value = bar;
            }
            System.Threading.Thread.Sleep(200);
            object fplx = null;
            object tempInvFormat = null;
            string data = string.Empty;
            int fplxCount = 0;
            int tempInvFormatCount = 0;
            //打开全部发票
            short rt = _taxControl.QueryInvoiceFormatData(out fplx, out fplxCount);
            if (rt == -1)
            {
                MsgBox.ShowMessage(_taxControl.LastError, MessageTypeEnum.ERROR);
                if (this.InvokeRequired)
                {
                    SetValueHandle sh = SetValue;
                    this.Invoke(sh, new object[] { DialogResult.Cancel });
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                return;
            }

            bar = 30;
            mess = "正在初始化基本参数，请稍候......";
            if (this.InvokeRequired)
            {
                SetProcessHandle sp = InvokeSetProcess;
                this.Invoke(sp, new object[] { bar, mess });
            }
            else
            {
                this.toolStripStatusLabel1.Text = mess;
                this.toolStripProgressBar1.Value = bar;
            }
            System.Threading.Thread.Sleep(200);
            // The scan loop below relies on this call leaving fplx as the array of invoice type
            // strings and fplxCount as the number of entries to scan.
            rt = _taxControl.QueryBaseData(out fplx, out fplxCount, out tempInvFormat, out tempInvFormatCount);

            if (rt == -1)
            {
                MsgBox.ShowMessage(_taxControl.LastError, MessageTypeEnum.ERROR);
                if (this.InvokeRequired)
                {
                    SetValueHandle sh = SetValue;
                    this.Invoke(sh, new object[] { DialogResult.Cancel });
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                return;
            }

            bar = 50;
            mess = "系统正在扫描税控器，请稍候";
            if (this.InvokeRequired)
            {
                SetProcessHandle sp = InvokeSetProcess;
                this.Invoke(sp, new object[] { bar, mess });
            }
            else
            {
                this.toolStripStatusLabel1.Text = mess;
                this.toolStripProgressBar1.Value = bar;
            }
            // fplx must hold a string[] with at least fplxCount entries, or the cast or the
            // indexing throws.
            string[] fplxArr = (string[])fplx;
            for (int i = 0; i < fplxCount; i++)
            {
                // Each type adds 10 to a bar that starts at 50, up to the bar's default Maximum of
                // 100; with three types it goes 60, 70, 80, then jumps to 100.
                bar = Math.Min(bar + 10, 100);
                mess += "..";
                if (this.InvokeRequired)
                {
                    SetProcessHandle sp = InvokeSetProcess;
                    this.Invoke(sp, new object[] { bar, mess });
                }
                else
                {
                    this.toolStripStatusLabel1.Text = mess;
                    this.toolStripProgressBar1.Value = bar;
                }
                // OnLine is called with 0 and one type; a return of 0 counts as a device found,
                // and its data string becomes the key.
                rt = _taxControl.OnLine(0, fplxArr[i], out data);
                if (rt == 0)
                {
                    // Two types that return the same data share one key; the later type is kept.
                    _dic[data] = fplxArr[i];
                }
            }

            bar = 100;
            mess = "加载完毕...";
            if (this.InvokeRequired)
            {
                SetProcessHandle sp = InvokeSetProcess;
                this.Invoke(sp, new object[] { bar, mess });
            }
            else
            {
                this.toolStripStatusLabel1.Text = mess;
                this.toolStripProgressBar1.Value = bar;
            }

            // Ten steps of 0.1, each followed by a 100 ms sleep, give about a one-second fade
            // before the result is set.
            for (int i = 0; i < 10; i++)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetOpacityHandle(SetOpacity));
                }
                else
                {
                    Opacity -= 0.1;
                    this.Refresh();
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            // OK is set only after every step above has succeeded; both failure paths return early
            // with Cancel.
            if (this.InvokeRequired)
            {
                SetValueHandle sh = SetValue;
                this.Invoke(sh, new object[] { DialogResult.OK });
            }
            else
            {
                this.DialogResult = DialogResult.OK;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BootForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 278);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(550, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(300, 16);
            this.toolStripProgressBar1.Step = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(233, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(550, 300);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BootForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统启动";
            this.Load += new System.EventHandler(this.BootForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
