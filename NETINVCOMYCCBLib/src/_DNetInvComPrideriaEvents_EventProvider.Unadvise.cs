/*
 * The other half of the event provider: Finalize, which Dispose calls, disconnects every sink
 * helper from the connection point by its cookie and releases the connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NETINVCOMYCCBLib
{
	internal sealed partial class _DNetInvComPrideriaEvents_EventProvider
	{
		/// <summary>
		/// 断开所有事件接收器与连接点的连接
		/// </summary>
#pragma warning disable 465
		public void Finalize()
#pragma warning restore 465
		{
			Monitor.Enter(this);
			try
			{
				// Init runs only when a listener is added, so without one there is nothing to undo.
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (_DNetInvComPrideriaEvents_SinkHelper aSinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
