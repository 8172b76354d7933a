/*
 * Hosts a COM control on a Windows Forms form through AxHost, which creates it from the class id
 * given to the base constructor. AttachInterfaces casts the created control to its dispatch
 * interface and stores it in ocx. CreateSink then connects an event receiver, and DetachSink
 * disconnects it. NetInvCmd and AboutBox forward to ocx and throw while it is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;


namespace AxNETINVCOMYCCBLib
{
    [System.Windows.Forms.AxHost.ClsidAttribute("{96018037-ae57-4fa6-bf84-5ad8a0779182}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxNetInvComPrideria : System.Windows.Forms.AxHost
    {
        private NETINVCOMYCCBLib._DNetInvComPrideria ocx;

        private AxNetInvComPrideriaEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxNetInvComPrideria() : 
                base("96018037-ae57-4fa6-bf84-5ad8a0779182")
        {
            // Registers AboutBox with AxHost so the host can call it when an about box is
            // requested.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        public virtual string NetInvCmd(string ver, string cmdword, string datatype, string inputlen, string inputdata)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NetInvCmd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All five string arguments are passed unchanged, and the control's reply is returned
            // as is.
            string returnValue = this.ocx.NetInvCmd(ver, cmdword, datatype, inputlen, inputdata);
            return returnValue;
        }
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxNetInvComPrideriaEventMulticaster(this);
                // Any exception is swallowed, so a failed connection leaves the wrapper without
                // events.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(NETINVCOMYCCBLib._DNetInvComPrideriaEvents));
            }
            catch (System.Exception)
            {
            }
        }
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie may be null, and the resulting exception is
                // swallowed here too.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, ocx stays null, so later NetInvCmd or AboutBox calls throw
                // InvalidActiveXStateException.
                this.ocx = ((NETINVCOMYCCBLib._DNetInvComPrideria)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
