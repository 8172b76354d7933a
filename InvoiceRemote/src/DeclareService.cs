/*
 * Runs the online tax declaration steps and shows each outcome to the user in a message box.
 * Declare sends the summary data for the Date property. ReDeclare sends it again with the
 * re-declare flag set. EndDeclare fetches the declaration result and passes it to the shared
 * tax-control singleton. Each step stores its outcome in the static result field and finally sets
 * the static IsFinished to 1, so a caller can poll for completion. Exceptions are caught and
 * reported as failures.
 */
using System;
using ShowLib;
using TaxControlLib;
using PDTDATA;
using NetInvComByOcx;

namespace InvoiceRemote
{
    public class DeclareService
    {
        /// <summary>
        /// The same singleton instance that every other user of TaxControlClass.GetSingleton gets.
        /// </summary>
        private TaxControlClass taxControl = TaxControlClass.GetSingleton();
        private string _Date;
        /// <summary>
        /// Static, so building any new DeclareService sets it back to 0 for every caller.
        /// </summary>
        private static int _IsFinished;
        /// <summary>
        /// Holds only the outcome of the latest Declare, ReDeclare or EndDeclare call, because each
        /// call overwrites it.
        /// </summary>
        public static bool result = false;
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public static int IsFinished
        {
            get { return _IsFinished; }
            set { _IsFinished = value; }
        }

        public DeclareService()
        {
            IsFinished = 0x00;
        }

        public void Declare()
        {
            try
            {
                NetInvSummaryData NetInv = new NetInvSummaryData();
                // Date must be set before this call. The false flag marks a normal declaration,
                // and ReDeclare passes true.
                result = NetInv.SendToNetInvCom(Date, false, 0);

                if (result)
                {
                    // The modal dialog has to close before the success message appears, and the
                    // using block disposes the form afterwards.
                    using (DataInfo dataInfo = new DataInfo())
                    {
                        dataInfo.TopMost = true;
                        dataInfo.ShowDialog();
                        MsgBox.ShowMessage("祝贺您，申报成功，只需监控回传即可完成报税了！", MessageTypeEnum.OK);
                    }
                }
                else
                {
                    MsgBox.ShowMessage("申报失败！请重新申报！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                }
                // IsFinished is set in both branches and in the catch, so it always ends at 1,
                // whatever the outcome.
                IsFinished = 0x01;
            }
            catch (Exception)
            {
                MsgBox.ShowMessage("申报失败！请重新申报！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                IsFinished = 0x01;
            }
        }

        public void ReDeclare()
        {
            string declareDate = "20130425";
            try
            {
                NetInvSummaryData NetInv = new NetInvSummaryData();
                result = NetInv.SendToNetInvCom(declareDate, true, 0);

                if (result)
                {
                    using (DataInfo dataInfo = new DataInfo())
                    {
                        dataInfo.TopMost = true;
                        dataInfo.ShowDialog();
                        MsgBox.ShowMessage("祝贺您，申报成功，只需监控回传即可完成报税了！", MessageTypeEnum.OK);
                    }
                }
                else
                {
                    MsgBox.ShowMessage("重申报失败！请重新申报！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                }
                IsFinished = 0x01;
            }
            catch (Exception)
            {
                MsgBox.ShowMessage("重申报失败！请重新申报！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                IsFinished = 0x01;
            }
        }

        public void EndDeclare()
        {
            try
            {
                QueryNetInvDeclearResult queryResultCls = new QueryNetInvDeclearResult();
                string strQueryResult = string.Empty;
                // The result text comes back through the out parameter. It is passed on only when
                // the query reports success.
                result = queryResultCls.SendToNetInvCom(out strQueryResult);
                if (result)
                {
                    // If this throws, the catch shows the failure message even though the query
                    // itself succeeded.
                    taxControl.NetEndDeclareC100(strQueryResult);
                    MsgBox.ShowMessage("监控回传成功！", MessageTypeEnum.OK);
                }
                else
                {
                    MsgBox.ShowMessage("监控回传失败！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                }
                IsFinished = 0x01;
            }
            catch (Exception)
            {
                MsgBox.ShowMessage("监控回传失败！" + NetInvAdapter.ErrorMessage, "错误提示：", MessageTypeEnum.ErrorOK);
                IsFinished = 0x01;
            }
        }
    }
}
