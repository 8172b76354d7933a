namespace NetInvComByOcx
{
    /// <summary>
    /// All arguments and the result are strings, including the length and data type codes.
    /// </summary>
    interface INetInvCom
    {
        /// <summary>
        /// 执行发票操作命令
        /// </summary>
        /// <param name="cmdword">命令字 SETNET_CONFIG ：设置服务器配置信息并保存
        /// NSRXXZC：纳税人信息直传
        /// CA_XXZC 证书录入
        /// CA_JGXZ：证书下载
        /// FPHZ_SJBS：发票汇总数据上报
        /// FPHZ_JGXZ:发票汇总信息下载
        /// FPMX_SJSC:发票明细数据上传
        /// </param>
        /// <param name="dataType">数据类型 9：JSON格式
        ///                                 10：XML格式
        /// </param>
        /// <param name="inputLenth">输入数据长度</param>
        /// <param name="inputData">输入数据 如：<To>原服务器地址</To> 
        /// <From>新服务器地址</From>
        ///<Port>22220</Port)
        /// </param>
        string NetInvCmd(string ver, string cmdword, string dataType, string inputLenth, string inputData);
    }

    /// <summary>
    /// Names match the command words listed for NetInvCmd, so renaming one changes the text sent.
    /// </summary>
    public enum NetInvCommand
    {
        /// <summary>
        /// 保存配置信息
        /// </summary>
        SETNET_CONFIG,

        /// <summary>
        /// 纳税人信息直传
        /// </summary>
        NSRXXZC,

        /// <summary>
        /// 证书录入或更新
        /// </summary>
        CA_XXZC,

        /// <summary>
        /// 证书下载
        /// </summary>
        CA_JGXZ,

        /// <summary>
        /// 发票汇总数据上报
        /// </summary>
        FPHZ_SJBS,

        /// <summary>
        /// 发票汇总信息下载
        /// </summary>
        FPHZ_JGXZ,

        /// <summary>
        /// 发票明细数据上传
        /// </summary>
        FPMX_SJSC,

        /// <summary>
        /// 设置服务器配置信息（不保存）
        /// </summary>
        SetValue
    }
}
