/*
 * Keeps a COM event source's connection point container, looks up the connection point for this
 * event interface and holds a list of sink helpers for attached listeners. The constructor only
 * stores the container, so Init must run before the connection point or the list is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace NETINVCOMYCCBLib
{
	#region _DNetInvComPrideriaEvents_Event 

	/// <summary>
	/// 
	/// Connects event listeners to the connection point of the event source,
	/// so that it can make the callback.
	/// 
	/// </summary>
	internal sealed partial class _DNetInvComPrideriaEvents_EventProvider : 
		NETINVCOMYCCBLib._DNetInvComPrideriaEvents_Event , IDisposable
	{
		/// <summary>
		/// The container of the event source's connection points.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// ArrayList of _DNetInvComPrideriaEvents_EventSinkHelper.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// the connection point
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// finds the connection point and creates the list of sink helpers
		/// </summary>
		private void Init()
		{
			// find the connection point
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aConnectionPoint = null;
			// The identifier picks which of the container's connection points is looked up.
			System.Guid aGuid = new System.Guid(0x06f8262b, 0xf3dd, 0x4d49, 0xba, 0x11, 0x9a, 0xee, 0x1d, 0xb0, 0x16, 0xcd);
			// An HRESULT failure here, such as no matching connection point, surfaces as a
			// COMException.
			m_ConnectionPointContainer.FindConnectionPoint(ref aGuid,out aConnectionPoint);
			m_ConnectionPoint = aConnectionPoint;

			// create the array
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="container">the connection point container of the event source</param>
		public _DNetInvComPrideriaEvents_EventProvider(object container)
		{
			// A non-null object that lacks IConnectionPointContainer throws InvalidCastException
			// here, while null is stored as is.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
		}
		public void Dispose()
		{
			Finalize();
			// Finalize has already run, so the garbage collector is told not to run it again.
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
