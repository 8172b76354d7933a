/*
 * Declares the COM interop types for the control: a creatable class whose two methods the runtime
 * forwards to the COM object, the dispatch interface carrying the same calls, and a sink helper
 * for the event interface. Strings cross as BSTRs in both directions.
 */
namespace NETINVCOMYCCBLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DNetInvComPrideriaEvents_SinkHelper : _DNetInvComPrideriaEvents
    {
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _DNetInvComPrideriaEvents_SinkHelper()
        {
        }
    }

    /// <summary>
    /// Because of ComImport, constructing this class asks COM for the object registered under this
    /// GUID; ComSourceInterfaces names the event interface it raises.
    /// </summary>
    [ComImport][Guid("96018037-AE57-4FA6-BF84-5AD8A0779182")]
    [ComSourceInterfaces("NETINVCOMYCCBLib._DNetInvComPrideriaEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class NetInvComPrideriaClass : _DNetInvComPrideria, NetInvComPrideria, _DNetInvComPrideriaEvents_Event
    {
        /// <summary>
        /// All five arguments travel as strings, including the length, which is not passed as a
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NetInvCmd([MarshalAs(UnmanagedType.BStr)] string ver, [MarshalAs(UnmanagedType.BStr)] string cmdword, [MarshalAs(UnmanagedType.BStr)] string datatype, [MarshalAs(UnmanagedType.BStr)] string inputlen, [MarshalAs(UnmanagedType.BStr)] string inputdata);
        /// <summary>
        /// -552 is the standard About-box dispatch ID.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
  
    /// <summary>
    /// 控件的组件类接口：以默认接口的 GUID 声明，new 它即创建 NetInvComPrideriaClass。
    /// </summary>
    [ComImport, Guid("4EECD355-ED39-40F0-8DC4-F941B41E8B26"), CoClass(typeof(NetInvComPrideriaClass))]
    public interface NetInvComPrideria : _DNetInvComPrideria, _DNetInvComPrideriaEvents_Event
    {
    }

    /// <summary>
    /// 控件的事件接口，控件没有定义事件方法。
    /// </summary>
    [ComImport, Guid("06F8262B-F3DD-4D49-BA11-9AEE1DB016CD"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DNetInvComPrideriaEvents
    {
    }

    /// <summary>
    /// 事件接口的 .NET 事件形式，由 _DNetInvComPrideriaEvents_EventProvider 连接。
    /// </summary>
    [ComEventInterface(typeof(_DNetInvComPrideriaEvents), typeof(_DNetInvComPrideriaEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DNetInvComPrideriaEvents_Event
    {
    }

    /// <summary>
    /// Calls are made through IDispatch by dispatch ID, so these IDs must match the class's.
    /// </summary>
    [ComImport(), Guid("4EECD355-ED39-40F0-8DC4-F941B41E8B26"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DNetInvComPrideria
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NetInvCmd([MarshalAs(UnmanagedType.BStr)] string ver, [MarshalAs(UnmanagedType.BStr)] string cmdword, [MarshalAs(UnmanagedType.BStr)] string datatype, [MarshalAs(UnmanagedType.BStr)] string inputlen, [MarshalAs(UnmanagedType.BStr)] string inputdata);
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
