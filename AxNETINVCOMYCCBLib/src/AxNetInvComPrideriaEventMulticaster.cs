/*
 * Receives the control's events once CreateSink connects it. It keeps the owning wrapper, but its
 * body adds no event methods.
 */
using AxNETINVCOMYCCBLib;
using System.Runtime.InteropServices;
namespace AxNETINVCOMYCCBLib
{
    [ClassInterface(ClassInterfaceType.None)]
    public class AxNetInvComPrideriaEventMulticaster : NETINVCOMYCCBLib._DNetInvComPrideriaEvents
    {


        private AxNetInvComPrideria parent;

        public AxNetInvComPrideriaEventMulticaster(AxNetInvComPrideria parent)
        {
            this.parent = parent;
        }
    }
}
