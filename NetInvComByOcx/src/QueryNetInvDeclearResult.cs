/*
 * Downloads the declare result through NetInvSummaryService and hands it to NetInvAdapter with the
 * FPHZ_JGXZ command, returning the adapter's success and reply.
 */
using System;
using NetInvComByOcx.Model;

namespace NetInvComByOcx
{
    /// <summary>
    /// 监控回传：以 FPHZ_JGXZ 下载税控器申报历史所在征期的申报结果
    /// </summary>
    public class QueryNetInvDeclearResult
    {
        /// <summary>
        /// 下载申报结果，result 为服务器返回的结果，交给税控器写入
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool SendToNetInvCom(out string result)
        {
            result = string.Empty;
            try
            {
                DeclearResult declearResult = new NetInvSummaryService().DownloadDeclearResult();
                return new NetInvAdapter().InputDataAdapter(NetInvCommand.FPHZ_JGXZ.ToString(), declearResult, out result);
            }
            catch (Exception ex)
            {
                NetInvAdapter.ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
