/*
 * Shown after a successful declaration: the card number and the period of the declaration that
 * the device has recorded in its history (NetInvSummaryService.DownloadDeclearResult).
 */
using System;
using System.Windows.Forms;
using NetInvComByOcx;
using NetInvComByOcx.Model;

namespace PDTDATA
{
    public class DataInfo : Form
    {
        private Label labelInfo;
        /// <summary>
        /// Its DialogResult is OK and it is the form's AcceptButton, so a click or Enter closes the
        /// form when it is shown modally.
        /// </summary>
        private Button buttonOK;

        public DataInfo()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the result goes into labelInfo, which exists
            // only once that call has built the controls; the service is queried once, when the
            // form is constructed.
            DeclearResult declearResult = new NetInvSummaryService().DownloadDeclearResult();
            // Each pair of \n leaves a blank line between the three values inside the fixed 250 by
            // 80 label.
            labelInfo.Text = string.Format("税控卡号：{0}\n\n申报起始日期：{1}\n\n申报截止日期：{2}",
                declearResult.FiscalCardCode, declearResult.DeclearStartDate, declearResult.DeclearEndDate);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(24, 20);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(250, 80);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(199, 108);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // DataInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 143);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "申报信息";
            this.ResumeLayout(false);
        }
    }
}
