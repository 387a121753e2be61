/*
 * Keeps one FTP client connection and runs requests against it as a queue of operation objects,
 * each of which the caller polls through its Pending, Success and ErrorCode fields. Public methods
 * such as Connect, SendFile or CreateFolder only build an operation, enqueue it and return it at
 * once. The client's completion callbacks (OnConnected, OnListDone, OnCommandDone and the rest)
 * write results into the current operation and then call FinishOperation, which marks the
 * operation done, returns m_State to Idle and counts failures. m_State, m_CurrentOperation, the
 * queue and the connection flags are shared by callers and callbacks alike. A Connect must be
 * queued and must succeed before the other operations make sense.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Ports;

using InternetComms;

namespace InternetComms
{
	public partial class FileTransferConnection
	{
		/// <summary>
		/// Server settings for the next connection. Reset reloads them from the uploader
		/// configuration each time it runs.
		/// </summary>
		public ServerProperties Properties;
		private TBSDKLib.tbFTP m_TurboFTP;
		/// <summary>
		/// Tells OnCommandDone which kind of command has just finished. FinishOperation sets it
		/// back to Idle.
		/// </summary>
		private State m_State;
		/// <summary>
		/// Absolute remote start folder, captured at connect time when absolute folders are
		/// configured, otherwise empty. FolderName puts it in front of paths that begin with a
		/// slash.
		/// </summary>
		private string m_BaseFolder;
		/// <summary>
		/// FIFO of Operation objects waiting to run. Connect and Abort(false) empty it.
		/// </summary>
		private Queue m_Operations;
		private Operation m_CurrentOperation;
		/// <summary>
		/// Failed operations since the last successful connect or Reset. Soft Reset sets it to
		/// m_DisconnectOnNumErrors.
		/// </summary>
		private int m_NumErrors;
		private int m_DisconnectOnNumErrors;
		/// <summary>
		/// Set by Abort(false) and cleared only by Connect. While set, OnDisconnected neither logs
		/// failures nor treats the drop as unexpected.
		/// </summary>
		private bool m_Aborting;
		private bool m_AutoDisconnect;
		private bool m_Connected;
		private bool m_WaitingForConnection;
		private DateTime m_LastConnection;
		private string m_LastRemoteFolder;
		/// <summary>
		/// Time of the last transfer progress callback. IsStalled measures from it.
		/// </summary>
		private DateTime m_OperationTime;
		/// <summary>
		/// True from a soft Reset on a live connection until OnDisconnected runs or the next Reset.
		/// </summary>
		private bool m_SoftReset;
		private DateTime m_SoftResetAt;
		private bool m_VerboseOutput;

		public FileTransferConnection(bool verboseOutput)
		{
			Properties = new ServerProperties();
			m_State = State.Idle;
			m_Operations = new Queue();
			m_BaseFolder = "";
			m_LastRemoteFolder = "";
			m_VerboseOutput = verboseOutput;
			m_SoftReset = false;

			// Reset(true) must run before SetupEvents and the version log, because it is what
			// creates m_TurboFTP.
			Reset(true);
			SetupEvents();
			Module1.LogEvent(Logging.EventRecord.Type.Information, "TurboFTP Version " + m_TurboFTP.Version);
		}

		/// <summary>
		/// Returns null when a connection exists or is being set up, or when waitBetweenConnections
		/// is set and the last connection was at most 30 seconds ago. For example, a call 20
		/// seconds after the last one returns null and queues nothing.
		/// </summary>
		public ConnectOperation Connect(bool waitBetweenConnections)
		{
			ConnectOperation connectOperation = null;
			DateTime now = DateTime.Now;

			connectOperation = null;
			if (!IsConnected() && !IsBeingEstablished())
			{
				if (waitBetweenConnections)
				{
					TimeSpan difference = now - m_LastConnection;
					if (difference.TotalSeconds <= 30)
						return (connectOperation);
				}
				m_LastConnection = now;
				connectOperation = new ConnectOperation();
				connectOperation.Properties = Properties;
				// Anything still queued is dropped so that the connect runs first on a clean
				// slate.
				while (m_Operations.Count > 0)
					m_Operations.Dequeue();
				m_NumErrors = 0;
				m_Aborting = false;
				m_AutoDisconnect = false;
				m_State = State.Idle;
				m_Connected = false;
				m_WaitingForConnection = true;
				m_LastRemoteFolder = "";
				// With waitBetweenConnections the client is replaced by a new one. Its events must
				// be wired again, or no callbacks would reach this object.
				if (waitBetweenConnections == true)
				{
					m_TurboFTP = null;
					m_TurboFTP = new TBSDKLib.tbFTPClass();
					m_TurboFTP.SetLicense("LICENSEE_NAME_PLACEHOLDER_1", "LICENSE_KEY_PLACEHOLDER_1");
					SetupEvents();
				}
				AddOperation(connectOperation);
			}
			return (connectOperation);
		}

		/// <summary>
		/// Always queues a disconnect, even when not connected, and stops IsBeingEstablished from
		/// reporting a pending connect.
		/// </summary>
		public DisconnectOperation Disconnect()
		{
			DisconnectOperation disconnectOperation = null;

			disconnectOperation = new DisconnectOperation();
			AddOperation(disconnectOperation);
			m_WaitingForConnection = false;
			return (disconnectOperation);
		}

		/// <summary>
		/// Busy-waits, yielding through Sleep(0), until the queue is empty and the state is Idle.
		/// Progress therefore relies on callbacks running on another thread. It only ever returns
		/// true.
		/// </summary>
		public bool Block()
		{
			while ((m_State != State.Idle) || (m_Operations.Count > 0))
				Module1.Sleep(0);
			return (true);
		}

		/// <summary>
		/// With currentOperationOnly, asks the client to cancel only the running command and leaves
		/// the queue alone. Otherwise it empties the queue, sets m_Aborting and switches the client
		/// to blocking mode before cancelling.
		/// </summary>
		public void Abort(bool currentOperationOnly)
		{
			if (currentOperationOnly == true)
			{
				if (m_CurrentOperation != null)
					m_TurboFTP.Abort();
			}
			else
			{
				m_Aborting = true;
				while (m_Operations.Count > 0)
					m_Operations.Dequeue();
				if (m_TurboFTP.IsConnected)
				{
					m_TurboFTP.IsBlocking = true;
					if (m_CurrentOperation != null)
						m_TurboFTP.Abort();
				}
				m_WaitingForConnection = false;
			}
		}

		public RemoteFolderOperation RemoteFolder(string folder, bool prependRemoteFolder)
		{
			RemoteFolderOperation remoteFolderOperation = null;

			remoteFolderOperation = new RemoteFolderOperation();
			remoteFolderOperation.FolderName = folder;
			remoteFolderOperation.PrependRemoteFolder = prependRemoteFolder;
			AddOperation(remoteFolderOperation);
			return (remoteFolderOperation);
		}

		/// <summary>
		/// Reads the client's current remote directory directly. It does not queue anything.
		/// </summary>
		public string RemoteFolder()
		{
			return (m_TurboFTP.CurrentRemoteDir);
		}

		public RemoteFolderListingOperation RemoteFolderListing()
		{
			RemoteFolderListingOperation remoteFolderListingOperation = null;

			remoteFolderListingOperation = new RemoteFolderListingOperation();
			AddOperation(remoteFolderListingOperation);
			return (remoteFolderListingOperation);
		}

		/// <summary>
		/// Queues a listing operation before the create operation, because RemoteFolderListing()
		/// enqueues as it is called. The create can therefore use the listing's result.
		/// </summary>
		public CreateFolderOperation CreateFolder(string folder, bool prependRemoteFolder)
		{
			CreateFolderOperation createFolderOperation = null;

			createFolderOperation = new CreateFolderOperation();
			createFolderOperation.FolderName = folder;
			createFolderOperation.PrependRemoteFolder = prependRemoteFolder;
			createFolderOperation.RemoteFolderListing = RemoteFolderListing();
			AddOperation(createFolderOperation);
			return (createFolderOperation);
		}

		public DeleteFolderOperation DeleteFolder(string folder, bool prependRemoteFolder, bool reuseFolderListing)
		{
			DeleteFolderOperation deleteFolderOperation = null;

			deleteFolderOperation = new DeleteFolderOperation();

			deleteFolderOperation.FolderName = folder;
			deleteFolderOperation.PrependRemoteFolder = prependRemoteFolder;

			// With reuseFolderListing no new listing is queued and RemoteFolderListing stays null.
			// The delete then depends on a listing obtained earlier.
			deleteFolderOperation.RemoteFolderListing = reuseFolderListing ? null : RemoteFolderListing();

			AddOperation(deleteFolderOperation);
			return (deleteFolderOperation);
		}

		/// <summary>
		/// Like CreateFolder, this queues a fresh listing ahead of the rename. The two fail flags
		/// travel with the operation for whatever code carries the rename out.
		/// </summary>
		public RenameFolderOperation RenameFolder(string fromFolder, string toFolder, bool prependRemoteFolder, bool failIfSourceDoesNotExist, bool failIfAlreadyRenamed)
		{
			RenameFolderOperation renameFolderOperation = null;

			renameFolderOperation = new RenameFolderOperation();
			renameFolderOperation.FromFolderName = fromFolder;
			renameFolderOperation.ToFolderName = toFolder;
			renameFolderOperation.PrependRemoteFolder = prependRemoteFolder;
			renameFolderOperation.RemoteFolderListing = RemoteFolderListing();
			renameFolderOperation.FailIfSourceDoesNotExist = failIfSourceDoesNotExist;
			renameFolderOperation.FailIfAlreadyRenamed = failIfAlreadyRenamed;
			AddOperation(renameFolderOperation);
			return (renameFolderOperation);
		}

		public SendFileOperation SendFile(string localFile, string remoteFolder, string remoteFile, ulong offset, bool prependRemoteFolder)
		{
			SendFileOperation sendFileOperation = null;

			sendFileOperation = new SendFileOperation();
			sendFileOperation.LocalFile = localFile;
			sendFileOperation.RemoteFolder = remoteFolder;
			sendFileOperation.RemoteFile = remoteFile;
			sendFileOperation.Offset = offset;
			sendFileOperation.PrependRemoteFolder = prependRemoteFolder;
			AddOperation(sendFileOperation);
			return (sendFileOperation);
		}

		public ReceiveFileOperation ReceiveFile(string remoteFile, string localFolder, string localFile, ulong offset, bool prependRemoteFolder)
		{
			ReceiveFileOperation receiveFileOperation = null;

			receiveFileOperation = new ReceiveFileOperation();
			receiveFileOperation.RemoteFile = remoteFile;
			receiveFileOperation.LocalFolder = localFolder;
			receiveFileOperation.LocalFile = localFile;
			receiveFileOperation.Offset = offset;
			receiveFileOperation.PrependRemoteFolder = prependRemoteFolder;
			AddOperation(receiveFileOperation);
			return (receiveFileOperation);
		}

		public CheckFileSizeOperation CheckFileSize(string remoteFolder, string remoteFile, ulong checkFileSize, bool prependRemoteFolder)
		{
			CheckFileSizeOperation checkFileSizeOperation = null;

			checkFileSizeOperation = new CheckFileSizeOperation();
			checkFileSizeOperation.RemoteFolder = remoteFolder;
			checkFileSizeOperation.RemoteFile = remoteFile;
			checkFileSizeOperation.CheckFileSize = checkFileSize;
			checkFileSizeOperation.PrependRemoteFolder = prependRemoteFolder;
			AddOperation(checkFileSizeOperation);
			return (checkFileSizeOperation);
		}

		public bool IsConnected()
		{
			// Requires both the flag set by OnConnected and the client's own state, so a
			// connection the client has silently lost counts as disconnected.
			return ((m_Connected == true) && (m_TurboFTP.IsConnected == true));
		}

		public bool IsBeingEstablished()
		{
			return (m_WaitingForConnection);
		}

		/// <summary>
		/// Only send and receive operations can stall. One does when no progress callback has
		/// arrived for the configured number of minutes, measured from m_OperationTime.
		/// </summary>
		public bool IsStalled()
		{
			TimeSpan ts;

			if (m_CurrentOperation != null)
			{
				if ((m_CurrentOperation.GetType() == typeof(FileTransferConnection.SendFileOperation)) || (m_CurrentOperation.GetType() == typeof(FileTransferConnection.ReceiveFileOperation)))
				{
					ts = (DateTime.Now - m_OperationTime);
					return (ts.TotalMinutes >= UploaderService.UploaderConfiguration.Get().FileTransferStalledMinutes);
				}
			}
			return (false);
		}

		public int NumErrors()
		{
			return (m_NumErrors);
		}

		/// <summary>
		/// Sets the error count that a soft Reset copies into m_NumErrors.
		/// </summary>
		public void DisconnectOnNumErrors(int numError)
		{
			m_DisconnectOnNumErrors = numError;
		}

		/// <summary>
		/// A full reset discards and recreates the client. Both kinds reload server properties and
		/// buffer sizes from configuration and clear the error count. A soft reset on a live
		/// connection also aborts everything, sets NumErrors() to the configured threshold and
		/// raises IsResetting until the disconnect arrives.
		/// </summary>
		public void Reset(bool full)
		{
			UploaderService.UploaderConfiguration config = null;

			if (full == true)
			{
				if (m_TurboFTP != null)
				{
					m_TurboFTP = null;
					// Forces the dropped client to be collected and its finalizers to run before
					// the replacement is created.
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
				m_TurboFTP = new TBSDKLib.tbFTPClass();
				m_TurboFTP.SetLicense("LICENSEE_NAME_PLACEHOLDER_2", "LICENSE_KEY_PLACEHOLDER_2");
			}
			config = UploaderService.UploaderConfiguration.Get();
			Properties.Hostname = config.FTPHostname;
			Properties.Port = config.FTPPort;
			Properties.Username = config.FTPUsername;
			Properties.Password = config.FTPPassword;
			// The configuration stores the server type as an integer, so its values must match the
			// numbers in the Type enum.
			Properties.Type = (InternetComms.FileTransferConnection.Type)config.FTPServerType;
			Properties.UseSSHPublicKeyAuthentification = config.FTPUseSSHPublicKeyAuthentification;
			Properties.SSHPublicKey = config.FTPSSHPublicKey;
			Properties.SSHPrivateKey = config.FTPSSHPrivateKey;
			m_TurboFTP.SndBuffer = config.SendBufferSize;
			m_TurboFTP.RecvBuffer = config.ReceiveBufferSize;
			m_NumErrors = 0;
			m_SoftReset = false;
			m_SoftResetAt = DateTime.Now;
			if ((full == false) && (IsConnected() == true))
			{
				Abort(false);
				m_NumErrors = m_DisconnectOnNumErrors;
				m_SoftReset = true;
			}
		}

		public bool IsResetting()
		{
			return (m_SoftReset);
		}

		private void SetState(State state)
		{
			m_State = state;
		}

		private void AddOperation(Operation operation)
		{
			m_Operations.Enqueue(operation);
		}

		/// <summary>
		/// Every completion callback ends here. Error code 0 means success, and any other code,
		/// negative ones included, adds to m_NumErrors. With no current operation only the state
		/// and the counter change.
		/// </summary>
		private void FinishOperation(int errorCode)
		{
			m_State = State.Idle;
			if (m_CurrentOperation != null)
			{
				m_CurrentOperation.ErrorCode = errorCode;
				m_CurrentOperation.Success = (errorCode == 0);
				m_CurrentOperation.Pending = false;
				m_CurrentOperation = null;
			}
			if (errorCode != 0)
				m_NumErrors++;
		}

		/// <summary>
		/// On success the base folder is taken from the client's current directory if absolute
		/// folders are configured, and the error count restarts at zero. On either outcome the
		/// pending connect flag is cleared and the connect operation is finished.
		/// </summary>
		private void OnConnected(int errorCode)
		{
			UploaderService.UploaderConfiguration config = null;

			m_LastConnection = DateTime.Now;
			m_LastRemoteFolder = "";
			if (errorCode == 0)
			{
				Module1.LogEvent(Logging.EventRecord.Type.Information, "Connected");
				config = UploaderService.UploaderConfiguration.Get();
				m_BaseFolder = config.FTPAbsoluteFolders ? RemoteFolder() : "";
				if (config.FTPAbsoluteFolders == true)
				{
					m_BaseFolder = RemoteFolder();
					Module1.LogEvent(Logging.EventRecord.Type.Information, "Using absolute FTP folders, current folder is " + m_BaseFolder);
				}
				else
				{
					m_BaseFolder = "";
					Module1.LogEvent(Logging.EventRecord.Type.Information, "Not using absolute FTP folders");
				}
				m_Connected = true;
				m_NumErrors = 0;
			}
			else
			{
				Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP connection failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
				m_Connected = false;
			}
			m_WaitingForConnection = false;
			FinishOperation(errorCode);
		}

		/// <summary>
		/// Only a DisconnectOperation is finished here. Any other disconnect is unsolicited: if it
		/// comes with no error code and no abort is in progress, the whole queue is aborted.
		/// </summary>
		private void OnDisconnected(int errorCode)
		{
			bool finishOperation = false;

			m_LastConnection = DateTime.Now;
			if ((m_CurrentOperation != null) && (m_CurrentOperation.GetType() == typeof(FileTransferConnection.DisconnectOperation)))
				finishOperation = true;
			else
			{
				if (m_Aborting == false)
				{
					if (errorCode == 0)
					{
						Module1.LogEvent(Logging.EventRecord.Type.Error, "Unexpected FTP disconnection");
						Abort(false);
					}
					else
						Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP disconnection failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
				}
			}
			if (errorCode == 0)
			{
				Module1.LogEvent(Logging.EventRecord.Type.Information, "Disconnected");
			}
			else
			{
				if (m_Aborting == false)
					Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP disconnection failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			}
			m_Connected = false;
			m_WaitingForConnection = false;
			m_SoftReset = false;
			if (finishOperation == true)
				FinishOperation(errorCode);
		}

		private void OnDirChanged(int errorCode)
		{
			if (errorCode == 0)
				Module1.LogEvent(Logging.EventRecord.Type.Information, "Remote folder changed");
			else
				Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP folder change failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			FinishOperation(errorCode);
		}

		/// <summary>
		/// The result is stored only when the current operation is a listing. On failure Listing
		/// stays null.
		/// </summary>
		private void OnListDone(int errorCode)
		{
			RemoteFolderListingOperation remoteFolderListingOperation = null;

			Module1.LogEvent(Logging.EventRecord.Type.Information, "Remote folder listing received");
			if (errorCode == 0)
			{
				if ((m_CurrentOperation != null) && (m_CurrentOperation.GetType() == typeof(FileTransferConnection.RemoteFolderListingOperation)))
				{
					remoteFolderListingOperation = (RemoteFolderListingOperation)m_CurrentOperation;
					remoteFolderListingOperation.Listing = ToFileListing(m_TurboFTP.ListItems);
				}
			}
			else
				Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP remote folder listing failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			FinishOperation(errorCode);
		}

		/// <summary>
		/// On success the reported position is set to the operation's FileSize, so a finished
		/// upload reads as complete.
		/// </summary>
		private void OnSendFile(int errorCode)
		{
			SendFileOperation sendFileOperation = null;

			if (errorCode == 0)
			{
				if ((m_CurrentOperation != null) && (m_CurrentOperation.GetType() == typeof(FileTransferConnection.SendFileOperation)))
				{
					sendFileOperation = (SendFileOperation)m_CurrentOperation;
					sendFileOperation.Position = sendFileOperation.FileSize;
				}
			}
			else
				Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP file send failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			FinishOperation(errorCode);
		}

		private void OnGetFile(int errorCode)
		{
			ReceiveFileOperation receiveFileOperation = null;

			if (errorCode == 0)
			{
				if ((m_CurrentOperation != null) && (m_CurrentOperation.GetType() == typeof(FileTransferConnection.ReceiveFileOperation)))
				{
					receiveFileOperation = (ReceiveFileOperation)m_CurrentOperation;
				}
			}
			else
				Module1.LogEvent(Logging.EventRecord.Type.Error, "FTP file receive failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			FinishOperation(errorCode);
		}

		/// <summary>
		/// Each callback also refreshes m_OperationTime, which keeps IsStalled false while bytes
		/// are moving.
		/// </summary>
		private void OnXferProgress(ulong progress)
		{
			SendFileOperation sendFileOperation = null;
			ReceiveFileOperation receiveFileOperation = null;

			sendFileOperation = null;
			receiveFileOperation = null;
			m_OperationTime = DateTime.Now;
			if (m_CurrentOperation != null)
			{
				if (m_CurrentOperation.GetType() == typeof(FileTransferConnection.SendFileOperation))
				{
					sendFileOperation = (SendFileOperation)m_CurrentOperation;
					sendFileOperation.Position = progress;
				}
				else if (m_CurrentOperation.GetType() == typeof(FileTransferConnection.ReceiveFileOperation))
				{
					receiveFileOperation = (ReceiveFileOperation)m_CurrentOperation;
					receiveFileOperation.Position = progress;
				}
			}
		}

		/// <summary>
		/// Create, delete, rename and size checks all finish through this callback. The branch is
		/// chosen by m_State, not by the command argument. Only positive error codes are logged,
		/// but FinishOperation still counts any non-zero code as a failure.
		/// </summary>
		private void OnCommandDone(TBSDKLib.enumCommand command, int errorCode)
		{
			CheckFileSizeOperation checkFileSizeOperation = null;

			if (m_State == State.WaitingForCreateFolder)
			{
				if (errorCode > 0)
					Module1.LogEvent(Logging.EventRecord.Type.Error, "Create folder failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			}
			else if (m_State == State.WaitingForDeleteFolder)
			{
				if (errorCode > 0)
					Module1.LogEvent(Logging.EventRecord.Type.Error, "Delete folder failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			}
			else if (m_State == State.WaitingForRenameFolder)
			{
				if (errorCode > 0)
					Module1.LogEvent(Logging.EventRecord.Type.Error, "Rename folder failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
			}
			else if (m_State == State.WaitingForFileCheckSize)
			{
				if (errorCode > 0)
					Module1.LogEvent(Logging.EventRecord.Type.Error, "Check file size failure: TurboFTP says " + m_TurboFTP.GetErrorString(errorCode));
				else if ((errorCode == 0) && (m_CurrentOperation != null) && (m_CurrentOperation.GetType() == typeof(FileTransferConnection.CheckFileSizeOperation)))
				{
					checkFileSizeOperation = (CheckFileSizeOperation)m_CurrentOperation;
					// The size is copied only on success, so CheckFileSize.FileSize stays 0 after
					// a failure.
					checkFileSizeOperation.FileSize = m_TurboFTP.LastFileSize;
				}
			}
			FinishOperation(errorCode);
		}

		/// <summary>
		/// Without prependRemoteFolder the name is returned unchanged, and null is always returned
		/// as null. With it, a name starting with '/' gets m_BaseFolder in front, so base "/home/u"
		/// and "/data" give "/home/u/data". Any other name is joined to the current remote
		/// directory with '/': "logs" in "/home/u/x" gives "/home/u/x/logs", and an empty name
		/// gives "/home/u/x/".
		/// </summary>
		private string FolderName(string folderName, bool prependRemoteFolder)
		{
			string fullRemoteFolder = null;

			fullRemoteFolder = folderName;
			if (folderName != null)
			{
				if (folderName.Length > 0)
				{
					if (folderName[0] == '/')
					{
						fullRemoteFolder = (prependRemoteFolder == false) ? folderName : m_BaseFolder + folderName;
					}
					else
					{
						fullRemoteFolder = (prependRemoteFolder == false) ? folderName : RemoteFolder() + "/" + folderName;
					}
				}
				else
				{
					fullRemoteFolder = (prependRemoteFolder == false) ? folderName : RemoteFolder() + "/" + folderName;
				}
			}
			return (fullRemoteFolder);
		}

		/// <summary>
		/// Reads the client's current ListItems. Entries that are neither folders nor files are
		/// skipped, and a null or empty list yields an empty FileListing.
		/// </summary>
		private FileListing ToFileListing(TBSDKLib.ListItems listItems)
		{
			TBSDKLib.ListItem listItem = null;
			TBSDKLib.ListItems _listItems = null;
			IEnumerator enumerator = null;
			FileListing fileListing = null;

			fileListing = new FileListing();
			_listItems = m_TurboFTP.ListItems;
			if ((_listItems != null) && (_listItems.count > 0))
			{
				enumerator = _listItems.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						listItem = (TBSDKLib.ListItem)enumerator.Current;
						if (listItem.ItemType == TBSDKLib.enumListItemType.enumFolder)
							fileListing.Folders.Add(listItem.Filename);
						else if (listItem.ItemType == TBSDKLib.enumListItemType.enumFile)
							fileListing.Files.Add(listItem.Filename);
					}
				}
				finally
				{
					// The COM enumerator may or may not implement IDisposable, so it is disposed
					// only when it does.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
			}
			return (fileListing);
		}

		public class ServerProperties
		{
			public string Hostname;
			public int Port;
			public string Username;
			public string Password;
			public Type Type;
			public bool UseSSHPublicKeyAuthentification;
			public string SSHPublicKey;
			public string SSHPrivateKey;
		}

		/// <summary>
		/// Idle (0) means no command is in flight. The Waiting values tell the completion callbacks
		/// which command is running.
		/// </summary>
		public enum State : int
		{
			WaitingForFileCheckSize = 11,
			WaitingForRenameFolder = 10,
			WaitingForDeleteFolder = 9,
			WaitingForCreateFolder = 8,
			WaitingForFileReceive = 7,
			WaitingForFileSend = 6,
			WaitingForFolderListing = 5,
			WaitingForFolderChange = 4,
			WaitingForDisconnection = 3,
			WaitingForConnection = 2,
			ProcessingOperation = 1,
			Idle = 0
		}

		/// <summary>
		/// The numeric values are the ones stored in configuration and cast in Reset.
		/// </summary>
		public enum Type : int
		{
			Standard = 0,
			SFTP = 1,
			SSLExplicit = 2,
			SSLImplicit = 3,
			TLSExplicit = 4
		}

		public class FileListing
		{
			public readonly List<string> Folders = new List<string>();
			public readonly List<string> Files = new List<string>();
		}

		/// <summary>
		/// Success starts as true, so it means something only once Pending has been set to false by
		/// FinishOperation.
		/// </summary>
		public class Operation
		{
			public Operation()
			{
				Success = true;
				Pending = true;
				ErrorCode = 0;
			}

			public bool Success;
			public bool Pending;
			public int ErrorCode;
		}

		public class ConnectOperation : Operation
		{
			public ServerProperties Properties;
		}

		public class DisconnectOperation : Operation
		{
		}

		public class RemoteFolderOperation : Operation
		{
			public string FolderName;
			public bool PrependRemoteFolder;
		}

		public class RemoteFolderListingOperation : Operation
		{
			public FileListing Listing;
		}

		public class CreateFolderOperation : Operation
		{
			public string FolderName;
			public bool PrependRemoteFolder;
			public RemoteFolderListingOperation RemoteFolderListing;
		}

		public class DeleteFolderOperation : Operation
		{
			public string FolderName;
			public bool PrependRemoteFolder;
			public RemoteFolderListingOperation RemoteFolderListing;
		}

		public class RenameFolderOperation : Operation
		{
			public string FromFolderName;
			public string ToFolderName;
			public bool PrependRemoteFolder;
			public bool FailIfSourceDoesNotExist;
			public bool FailIfAlreadyRenamed;
			public RemoteFolderListingOperation RemoteFolderListing;
		}

		/// <summary>
		/// Offset is the byte position to start from. Position is updated by progress callbacks
		/// and, on success, set to FileSize.
		/// </summary>
		public class SendFileOperation : Operation
		{
			public string LocalFile;
			public string RemoteFolder;
			public string RemoteFile;
			public ulong Offset;
			public ulong FileSize;
			public ulong Position;
			public bool PrependRemoteFolder;
		}

		public class ReceiveFileOperation : Operation
		{
			public string RemoteFile;
			public string LocalFolder;
			public string LocalFile;
			public ulong Offset;
			public ulong FileSize;
			public ulong Position;
			public bool PrependRemoteFolder;
		}

		/// <summary>
		/// CheckFileSize holds the expected size, and FileSize receives the server's size once the
		/// command succeeds.
		/// </summary>
		public class CheckFileSizeOperation : Operation
		{
			public string RemoteFolder;
			public string RemoteFile;
			public ulong CheckFileSize;
			public ulong FileSize;
			public bool PrependRemoteFolder;
		}
	}
}
