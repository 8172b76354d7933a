/*
 * Forwards each command unchanged to one control object, which is created on the first call and
 * held in a static field that every instance shares.
 */
namespace NetInvComByOcx
{
    /// <summary>
    /// 网络发票控件的调用：程序中共用一个控件对象，命令交给它的 NetInvCmd
    /// </summary>
    internal class NetInvCom : INetInvCom
    {
        private static NETINVCOMYCCBLib.NetInvComPrideriaClass _ocx = null;

        public string NetInvCmd(string ver, string cmdword, string dataType, string inputLenth, string inputData)
        {
            if (_ocx == null)
            {
                _ocx = new NETINVCOMYCCBLib.NetInvComPrideriaClass();
            }
            return _ocx.NetInvCmd(ver, cmdword, dataType, inputLenth, inputData);
        }
    }
}
