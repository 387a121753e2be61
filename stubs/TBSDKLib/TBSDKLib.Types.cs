// Stand-in for the rest of the TBSDKLib FTP/ZIP COM type library's interop: the event delegates and
// interfaces, the enums, the listing types and the certificate type that the Uploader names.
// Written from those callers only.
using System.Collections;
using System.Collections.Generic;

namespace TBSDKLib
{
	public delegate void _ItbFTPEvents_OnConnectedEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnDisconnectedEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnGetFileEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnSendFileEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnListDoneEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnCommandDoneEventHandler(enumCommand Command, int HostHandle);
	public delegate void _ItbFTPEvents_OnDirChangedEventHandler(int HostHandle);
	public delegate void _ItbFTPEvents_OnXferProgress32EventHandler(int Percentage);
	public delegate void _ItbFTPEvents_OnXferProgressEventHandler(ulong Bytes);
	public delegate void _ItbFTPEvents_OnXferStartEventHandler(string Filename);
	public delegate void _ItbFTPEvents_OnXferEndEventHandler();
	public delegate void _ItbFTPEvents_OnLogStringEventHandler(string LogString);
	public delegate void _ItbFTPEvents_OnSshHostFingerprintEventHandler(string Fingerprint, ref bool Cancel);
	public delegate void _ItbFTPEvents_OnHostCertificateEventHandler(CryptCertificate Certificate, ref bool Cancel);

	public interface _ItbFTPEvents
	{
		void OnConnected(int HostHandle);
		void OnDisconnected(int HostHandle);
		void OnGetFile(int HostHandle);
		void OnSendFile(int HostHandle);
		void OnListDone(int HostHandle);
		void OnCommandDone(enumCommand Command, int HostHandle);
		void OnDirChanged(int HostHandle);
		void OnXferProgress32(int Percentage);
		void OnXferProgress(ulong Bytes);
		void OnXferStart(string Filename);
		void OnXferEnd();
		void OnLogString(string LogString);
		void OnSshHostFingerprint(string Fingerprint, ref bool Cancel);
		void OnHostCertificate(CryptCertificate Certificate, ref bool Cancel);
	}

	// The event providers in src/TBSDKLib supply add_X/remove_X as plain methods, so these stay empty: the events
	// themselves are declared on tbFTP.
	public interface _ItbFTPEvents_Event { }
	public interface _ItbZIPEvents { }
	public interface _ItbZIPEvents_Event { }

	public interface CryptCertificate { }

	/// <summary>The command whose completion OnCommandDone reports.</summary>
	public enum enumCommand { MakeDir, RemoveDir, Rename, FileSize }

	public enum enumListItemType { enumFile, enumFolder }

	public class ListItem
	{
		public enumListItemType ItemType;
		public string Filename;
		public ulong Size;
	}

	public interface ListItems : IListItems
	{
		int count { get; }
	}

	internal sealed class ListItemCollection : ListItems
	{
		public readonly List<ListItem> Items = new List<ListItem>();
		public int count { get { return Items.Count; } }
		public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
	}
}
