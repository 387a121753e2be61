/*
 * Connects .NET event handlers to a COM object's connection point and declares an enumerable COM
 * interface for list items. The provider is built around an object that must implement
 * IConnectionPointContainer. The first handler added for any event looks up one connection point
 * and stores it. Every add call creates its own sink helper, advises it on that point, and keeps
 * it with its cookie in a shared list. A remove call unadvises the matching helper, and removing
 * the last one, or calling Dispose, releases the connection point so that a later add looks it up
 * again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections;

namespace TBSDKLib
{
	/// <summary>
	/// COM-imported interface whose enumerator comes from the COM object, so that foreach over an
	/// IListItems walks the items the COM side supplies.
	/// </summary>
	[ComImport]
	[TypeLibTypeAttribute((short)0x1040)]
	[GuidAttribute("50234549-305A-413F-93ED-3A8C48B9A0D3")]
	public interface IListItems : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM dispatch ID for the new-enumerator member, and the custom
		/// marshaler wraps the IEnumVARIANT that COM returns as a .NET IEnumerator; the new
		/// modifier hides the inherited IEnumerable method so that callers get this one.
		/// </summary>
		[
			DispId(-4),
			MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)
		]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Holds one event-subscription state per COM container; all public members lock on this
	/// instance, so adds, removes and Dispose on the same provider run one at a time.
	/// </summary>
	internal sealed class _ItbFTPEvents_EventProvider : _ItbFTPEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and only read by Init; the provider never releases it.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sink helpers for every event type share this one list, so it is non-null exactly while
		/// m_ConnectionPoint is non-null.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add and again after the last remove or Dispose; add methods test it
		/// to decide whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint = null;
		/// <summary>
		/// Looks up the connection point and starts a fresh helper list; add methods call it only
		/// while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPointLocal = null;
			// ID passed to FindConnectionPoint to choose which of the container's connection
			// points this provider subscribes to.
			Guid eventsGuid = new Guid(new byte[] {
				0x30,
				0x3a,
				0x56,
				0x60,
				0x4d,
				0xcc,
				0x6b,
				70,
				0xab,
				120,
				0x83,
				20,
				80,
				0x26,
				0xd4,
				0x17
			});
			// If the container has no such point, the failure surfaces as an exception and both
			// fields stay null.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPointLocal);
			this.m_ConnectionPoint = (IConnectionPoint) connectionPointLocal;
			// Replacing the list here is harmless because it is already null whenever Init runs.
			this.m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call makes one COM subscription: a new helper is advised, gets its cookie, and only
		/// its OnConnected delegate is set, so a helper serves exactly one handler of one event.
		/// </summary>
		public void add_OnConnected(_ItbFTPEvents_OnConnectedEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					// Lazy setup, so the COM lookup happens only once a handler is actually added.
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				// Advise hands back a cookie that identifies this helper's subscription on the
				// connection point.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				// The cookie is stored so that remove and Dispose can Unadvise this exact helper
				// later.
				helper.m_dwCookie = cookie;
				helper.m_OnConnectedDelegate = handler;
				// The helper joins the shared list, which is where remove and Dispose find it.
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Scans the shared list for the first helper whose OnConnected delegate equals the
		/// handler, unadvises it, and drops it; an unknown or null handler leaves everything
		/// unchanged.
		/// </summary>
		public void remove_OnConnected(_ItbFTPEvents_OnConnectedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is read before any removal, so it holds the list size including the
					// helper about to go.
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Delegate equality compares target and method, so a new delegate
							// wrapping the same method on the same object still matches; helpers
							// for other events have a null field here and are skipped.
							if ((helper.m_OnConnectedDelegate != null) && helper.m_OnConnectedDelegate.Equals(handler))
							{
								// The helper leaves the list before Unadvise is called with its
								// saved cookie.
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// For example, with a single helper count is 1, so after removing
								// it the list is empty and the connection point is released; with
								// 3 helpers count is 3 and the point stays.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							// The loop stops after the match or after the last index, so at most
							// one helper goes per call.
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as OnConnected; adding the same handler twice creates two helpers with two
		/// cookies, and each needs its own remove call.
		/// </summary>
		public void add_OnDisconnected(_ItbFTPEvents_OnDisconnectedEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnDisconnectedDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Only the first helper whose OnDisconnected delegate matches is removed; a second
		/// matching helper stays until another remove.
		/// </summary>
		public void remove_OnDisconnected(_ItbFTPEvents_OnDisconnectedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnDisconnectedDelegate != null) && helper.m_OnDisconnectedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnGetFile subscription; it reuses the existing connection point when one is
		/// held, since all events share it.
		/// </summary>
		public void add_OnGetFile(_ItbFTPEvents_OnGetFileEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnGetFileDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// The connection point is released only when the shared list held one helper, so OnGetFile
		/// handlers keep it alive for other events and vice versa.
		/// </summary>
		public void remove_OnGetFile(_ItbFTPEvents_OnGetFileEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnGetFileDelegate != null) && helper.m_OnGetFileDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnSendFile subscription; the handler is stored after Advise, on the same helper
		/// whose cookie is kept.
		/// </summary>
		public void add_OnSendFile(_ItbFTPEvents_OnSendFileEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnSendFileDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes the first helper whose OnSendFile delegate matches; with handlers for two
		/// different events registered, count is 2 and the point is kept.
		/// </summary>
		public void remove_OnSendFile(_ItbFTPEvents_OnSendFileEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnSendFileDelegate != null) && helper.m_OnSendFileDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnListDone subscription by advising a new helper on the shared connection
		/// point.
		/// </summary>
		public void add_OnListDone(_ItbFTPEvents_OnListDoneEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnListDoneDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnListDone helper; after the list empties, the next add of any
		/// event runs Init again.
		/// </summary>
		public void remove_OnListDone(_ItbFTPEvents_OnListDoneEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnListDoneDelegate != null) && helper.m_OnListDoneDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnCommandDone subscription; Init runs first if no connection point is held.
		/// </summary>
		public void add_OnCommandDone(_ItbFTPEvents_OnCommandDoneEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnCommandDoneDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnCommandDone helper and unadvises it by its stored cookie.
		/// </summary>
		public void remove_OnCommandDone(_ItbFTPEvents_OnCommandDoneEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnCommandDoneDelegate != null) && helper.m_OnCommandDoneDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnDirChanged subscription with its own helper and cookie.
		/// </summary>
		public void add_OnDirChanged(_ItbFTPEvents_OnDirChangedEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnDirChangedDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnDirChanged helper; the list and the connection point are set to
		/// null together.
		/// </summary>
		public void remove_OnDirChanged(_ItbFTPEvents_OnDirChangedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnDirChangedDelegate != null) && helper.m_OnDirChangedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnXferProgress32 subscription; it is kept apart from OnXferProgress in a
		/// separate field of the helper.
		/// </summary>
		public void add_OnXferProgress32(_ItbFTPEvents_OnXferProgress32EventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnXferProgress32Delegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnXferProgress32 helper; OnXferProgress helpers are untouched
		/// because they compare a different field.
		/// </summary>
		public void remove_OnXferProgress32(_ItbFTPEvents_OnXferProgress32EventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnXferProgress32Delegate != null) && helper.m_OnXferProgress32Delegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnXferProgress subscription by advising a new helper.
		/// </summary>
		public void add_OnXferProgress(_ItbFTPEvents_OnXferProgressEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnXferProgressDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnXferProgress helper.
		/// </summary>
		public void remove_OnXferProgress(_ItbFTPEvents_OnXferProgressEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnXferProgressDelegate != null) && helper.m_OnXferProgressDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnXferStart subscription; the helper's cookie is recorded for later Unadvise.
		/// </summary>
		public void add_OnXferStart(_ItbFTPEvents_OnXferStartEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnXferStartDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnXferStart helper, releasing the connection point if it was the
		/// only helper.
		/// </summary>
		public void remove_OnXferStart(_ItbFTPEvents_OnXferStartEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnXferStartDelegate != null) && helper.m_OnXferStartDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnXferEnd subscription on the shared connection point.
		/// </summary>
		public void add_OnXferEnd(_ItbFTPEvents_OnXferEndEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnXferEndDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnXferEnd helper.
		/// </summary>
		public void remove_OnXferEnd(_ItbFTPEvents_OnXferEndEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnXferEndDelegate != null) && helper.m_OnXferEndDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnLogString subscription.
		/// </summary>
		public void add_OnLogString(_ItbFTPEvents_OnLogStringEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnLogStringDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnLogString helper.
		/// </summary>
		public void remove_OnLogString(_ItbFTPEvents_OnLogStringEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnLogStringDelegate != null) && helper.m_OnLogStringDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnSshHostFingerprint subscription with a dedicated helper.
		/// </summary>
		public void add_OnSshHostFingerprint(_ItbFTPEvents_OnSshHostFingerprintEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnSshHostFingerprintDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnSshHostFingerprint helper.
		/// </summary>
		public void remove_OnSshHostFingerprint(_ItbFTPEvents_OnSshHostFingerprintEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnSshHostFingerprintDelegate != null) && helper.m_OnSshHostFingerprintDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one OnHostCertificate subscription with a dedicated helper.
		/// </summary>
		public void add_OnHostCertificate(_ItbFTPEvents_OnHostCertificateEventHandler handler)
		{
			lock(this)
			{
				int cookie;
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ItbFTPEvents_SinkHelper helper = new _ItbFTPEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnHostCertificateDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Removes one matching OnHostCertificate helper; as in every remove, the scan runs only
		/// while the list exists.
		/// </summary>
		public void remove_OnHostCertificate(_ItbFTPEvents_OnHostCertificateEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if ((helper.m_OnHostCertificateDelegate != null) && helper.m_OnHostCertificateDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The cast fails with an exception if the object does not support
		/// IConnectionPointContainer; no COM lookup happens until the first add.
		/// </summary>
		public _ItbFTPEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		/// <summary>
		/// Unadvises every remaining helper and releases the connection point, then always runs the
		/// finalization steps below, even when nothing was subscribed.
		/// </summary>
		public void Dispose()
		{
			lock (this)
			{
				// A null connection point means no subscriptions exist, so the list is also null
				// and the loop is skipped.
				if (this.m_ConnectionPoint != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					// Each helper holds exactly one subscription, so one Unadvise per list entry
					// ends them all.
					for (int i = 0; i < count; i++)
					{
						_ItbFTPEvents_SinkHelper helper = (_ItbFTPEvents_SinkHelper) this.m_aEventSinkHelpers[i];
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					// After this the provider holds no connection point; a later add would call
					// Init and subscribe again.
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			// Looks up a non-public instance method named Finalize by reflection and invokes it on
			// this object.
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			// Removes this object from the finalization queue, since disposal has already run.
			GC.SuppressFinalize(this);
		}
	}
}
