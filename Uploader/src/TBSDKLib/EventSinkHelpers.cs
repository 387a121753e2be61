/*
 * Provides COM event-sink plumbing for two event interfaces. The FTP sink helper implements its
 * interface by forwarding each incoming callback to a matching public delegate field, and does
 * nothing when that field is null. The ZIP event provider casts a runtime-callable wrapper to a
 * connection point container, and Init finds the connection point for one event interface by its
 * GUID and starts an empty list of sink helpers.
 */
using System.Runtime.InteropServices;
namespace TBSDKLib
{
	/// <summary>
	/// ClassInterfaceType.None exposes only the implemented event interface to COM, with no
	/// generated class interface, and FHidden hides the type from type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ItbZIPEvents_SinkHelper : _ItbZIPEvents
	{
		/// <summary>
		/// Cookie field, set to 0 by the constructor.
		/// </summary>
		public int m_dwCookie;
		internal _ItbZIPEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
	/// <summary>
	/// The container passed to the constructor must be in place before Init runs, because Init
	/// queries it for the connection point.
	/// </summary>
	internal sealed class _ItbZIPEvents_EventProvider : _ItbZIPEvents_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint result = null;
			System.Guid g_ItbZIPEvents = new System.Guid(new byte[16]
			{
				128, 89, 99, 195, 40, 162, 35, 67, 154, 214, 8, 99, 64, 43, 139, 145
			});
			// GUID is passed by ref as the COM signature requires, and a failure HRESULT from the
			// container surfaces as an exception.
			m_ConnectionPointContainer.FindConnectionPoint(ref g_ItbZIPEvents, out result);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)result;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _ItbZIPEvents_EventProvider(object RCWObj)
		{
			// Throws InvalidCastException when RCWObj does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObj;
		}
		public void Dispose()
		{
			// Removes this instance from finalization, and nothing else is released here.
			System.GC.SuppressFinalize(this);
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ItbFTPEvents_SinkHelper : _ItbFTPEvents
	{
		/// <summary>
		/// Each delegate field pairs with one callback below, stays null until assigned, and a null
		/// field makes that callback a no-op.
		/// </summary>
		public _ItbFTPEvents_OnConnectedEventHandler m_OnConnectedDelegate;
		public _ItbFTPEvents_OnDisconnectedEventHandler m_OnDisconnectedDelegate;
		public _ItbFTPEvents_OnGetFileEventHandler m_OnGetFileDelegate;
		public _ItbFTPEvents_OnSendFileEventHandler m_OnSendFileDelegate;
		public _ItbFTPEvents_OnListDoneEventHandler m_OnListDoneDelegate;
		public _ItbFTPEvents_OnCommandDoneEventHandler m_OnCommandDoneDelegate;
		public _ItbFTPEvents_OnDirChangedEventHandler m_OnDirChangedDelegate;
		public _ItbFTPEvents_OnXferProgress32EventHandler m_OnXferProgress32Delegate;
		public _ItbFTPEvents_OnXferProgressEventHandler m_OnXferProgressDelegate;
		public _ItbFTPEvents_OnXferStartEventHandler m_OnXferStartDelegate;
		public _ItbFTPEvents_OnXferEndEventHandler m_OnXferEndDelegate;
		public _ItbFTPEvents_OnLogStringEventHandler m_OnLogStringDelegate;
		public _ItbFTPEvents_OnSshHostFingerprintEventHandler m_OnSshHostFingerprintDelegate;
		public _ItbFTPEvents_OnHostCertificateEventHandler m_OnHostCertificateDelegate;
		public int m_dwCookie;
		public void OnConnected(int HostHandle)
		{
			// Null check lets COM raise the event safely when nobody subscribed.
			if (!(m_OnConnectedDelegate == null))
			{
				m_OnConnectedDelegate(HostHandle);
				return;
			}
		}
		public void OnDisconnected(int HostHandle)
		{
			if (!(m_OnDisconnectedDelegate == null))
			{
				m_OnDisconnectedDelegate(HostHandle);
				return;
			}
		}
		public void OnGetFile(int HostHandle)
		{
			if (!(m_OnGetFileDelegate == null))
			{
				m_OnGetFileDelegate(HostHandle);
				return;
			}
		}
		public void OnSendFile(int HostHandle)
		{
			if (!(m_OnSendFileDelegate == null))
			{
				m_OnSendFileDelegate(HostHandle);
				return;
			}
		}
		public void OnListDone(int HostHandle)
		{
			if (!(m_OnListDoneDelegate == null))
			{
				m_OnListDoneDelegate(HostHandle);
				return;
			}
		}
		public void OnCommandDone(enumCommand Command, int HostHandle)
		{
			if (!(m_OnCommandDoneDelegate == null))
			{
				m_OnCommandDoneDelegate(Command, HostHandle);
				return;
			}
		}
		public void OnDirChanged(int HostHandle)
		{
			if (!(m_OnDirChangedDelegate == null))
			{
				m_OnDirChangedDelegate(HostHandle);
				return;
			}
		}
		/// <summary>
		/// Progress comes two ways: this one as an int percentage, OnXferProgress as a ulong byte
		/// count.
		/// </summary>
		public void OnXferProgress32(int Percentage)
		{
			if (!(m_OnXferProgress32Delegate == null))
			{
				m_OnXferProgress32Delegate(Percentage);
				return;
			}
		}
		public void OnXferProgress(ulong Bytes)
		{
			if (!(m_OnXferProgressDelegate == null))
			{
				m_OnXferProgressDelegate(Bytes);
				return;
			}
		}
		public void OnXferStart(string Filename)
		{
			if (!(m_OnXferStartDelegate == null))
			{
				m_OnXferStartDelegate(Filename);
				return;
			}
		}
		public void OnXferEnd()
		{
			if (!(m_OnXferEndDelegate == null))
			{
				m_OnXferEndDelegate();
				return;
			}
		}
		public void OnLogString(string LogString)
		{
			if (!(m_OnLogStringDelegate == null))
			{
				m_OnLogStringDelegate(LogString);
				return;
			}
		}
		/// <summary>
		/// Cancel is by ref, so a handler setting it to true flows back to the COM caller, and with
		/// no handler Cancel keeps the caller's value.
		/// </summary>
		public void OnSshHostFingerprint(string Fingerprint, ref bool Cancel)
		{
			if (!(m_OnSshHostFingerprintDelegate == null))
			{
				m_OnSshHostFingerprintDelegate(Fingerprint, ref Cancel);
				return;
			}
		}
		/// <summary>
		/// Same ref Cancel flow as OnSshHostFingerprint, but the handler gets a certificate object
		/// instead of a fingerprint string.
		/// </summary>
		public void OnHostCertificate(CryptCertificate Certificate, ref bool Cancel)
		{
			if (!(m_OnHostCertificateDelegate == null))
			{
				m_OnHostCertificateDelegate(Certificate, ref Cancel);
				return;
			}
		}
		/// <summary>
		/// Internal constructor, so only this assembly creates sink helpers, and it starts with a
		/// zero cookie and no handlers.
		/// </summary>
		internal _ItbFTPEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnConnectedDelegate = null;
			m_OnDisconnectedDelegate = null;
			m_OnGetFileDelegate = null;
			m_OnSendFileDelegate = null;
			m_OnListDoneDelegate = null;
			m_OnCommandDoneDelegate = null;
			m_OnDirChangedDelegate = null;
			m_OnXferProgress32Delegate = null;
			m_OnXferProgressDelegate = null;
			m_OnXferStartDelegate = null;
			m_OnXferEndDelegate = null;
			m_OnLogStringDelegate = null;
			m_OnSshHostFingerprintDelegate = null;
			m_OnHostCertificateDelegate = null;
		}
	}
}
