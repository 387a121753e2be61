using System;
using System.IO;

namespace InternetComms
{
	public partial class FileTransferConnection
	{
		/// <summary>
		/// Hooks the TurboFTP completion events to the handlers. A new TurboFTP instance needs this again.
		/// </summary>
		private void SetupEvents()
		{
			m_TurboFTP.OnConnected += new TBSDKLib._ItbFTPEvents_OnConnectedEventHandler(OnConnected);
			m_TurboFTP.OnDisconnected += new TBSDKLib._ItbFTPEvents_OnDisconnectedEventHandler(OnDisconnected);
			m_TurboFTP.OnDirChanged += new TBSDKLib._ItbFTPEvents_OnDirChangedEventHandler(OnDirChanged);
			m_TurboFTP.OnListDone += new TBSDKLib._ItbFTPEvents_OnListDoneEventHandler(OnListDone);
			m_TurboFTP.OnSendFile += new TBSDKLib._ItbFTPEvents_OnSendFileEventHandler(OnSendFile);
			m_TurboFTP.OnGetFile += new TBSDKLib._ItbFTPEvents_OnGetFileEventHandler(OnGetFile);
			m_TurboFTP.OnXferProgress += new TBSDKLib._ItbFTPEvents_OnXferProgressEventHandler(OnXferProgress);
			m_TurboFTP.OnCommandDone += new TBSDKLib._ItbFTPEvents_OnCommandDoneEventHandler(OnCommandDone);
		}

		/// <summary>
		/// Starts the next queued operation when none is running; its event handler finishes it. Once
		/// m_NumErrors reaches the DisconnectOnNumErrors limit, the queue is dropped and the connection
		/// closed instead, so the caller reconnects. A folder that the linked listing already holds is
		/// not created again, and one it lacks is not deleted or renamed.
		/// </summary>
		public void Update()
		{
			Operation operation = null;

			if (m_State != State.Idle)
				return;
			if ((m_DisconnectOnNumErrors > 0) && (m_NumErrors >= m_DisconnectOnNumErrors) && (IsConnected() == true))
			{
				m_Operations.Clear();
				Disconnect();
			}
			if (m_Operations.Count == 0)
				return;
			operation = (Operation)m_Operations.Dequeue();
			m_CurrentOperation = operation;
			m_OperationTime = DateTime.Now;
			if (operation is ConnectOperation)
			{
				ServerProperties properties = ((ConnectOperation)operation).Properties;
				SetState(State.WaitingForConnection);
				m_TurboFTP.Connect(properties.Hostname, properties.Port, properties.Username, properties.Password, (int)properties.Type);
			}
			else if (operation is DisconnectOperation)
			{
				SetState(State.WaitingForDisconnection);
				m_TurboFTP.Disconnect();
			}
			else if (operation is RemoteFolderOperation)
			{
				RemoteFolderOperation remoteFolderOperation = (RemoteFolderOperation)operation;
				SetState(State.WaitingForFolderChange);
				m_TurboFTP.ChangeDir(FolderName(remoteFolderOperation.FolderName, remoteFolderOperation.PrependRemoteFolder));
			}
			else if (operation is RemoteFolderListingOperation)
			{
				SetState(State.WaitingForFolderListing);
				m_TurboFTP.ListDir();
			}
			else if (operation is CreateFolderOperation)
			{
				CreateFolderOperation createFolderOperation = (CreateFolderOperation)operation;
				if (Listed(createFolderOperation.RemoteFolderListing, createFolderOperation.FolderName) == true)
					FinishOperation(0);
				else
				{
					SetState(State.WaitingForCreateFolder);
					m_TurboFTP.MakeDir(FolderName(createFolderOperation.FolderName, createFolderOperation.PrependRemoteFolder));
				}
			}
			else if (operation is DeleteFolderOperation)
			{
				DeleteFolderOperation deleteFolderOperation = (DeleteFolderOperation)operation;
				if (Listed(deleteFolderOperation.RemoteFolderListing, deleteFolderOperation.FolderName) == false)
					FinishOperation(0);
				else
				{
					SetState(State.WaitingForDeleteFolder);
					m_TurboFTP.RemoveDir(FolderName(deleteFolderOperation.FolderName, deleteFolderOperation.PrependRemoteFolder));
				}
			}
			else if (operation is RenameFolderOperation)
			{
				RenameFolderOperation renameFolderOperation = (RenameFolderOperation)operation;
				// A missing source counts as already renamed when the target is listed.
				if (Listed(renameFolderOperation.RemoteFolderListing, renameFolderOperation.FromFolderName) == false)
					FinishOperation(((Listed(renameFolderOperation.RemoteFolderListing, renameFolderOperation.ToFolderName) == true) ? renameFolderOperation.FailIfAlreadyRenamed : renameFolderOperation.FailIfSourceDoesNotExist) ? -1 : 0);
				else
				{
					SetState(State.WaitingForRenameFolder);
					m_TurboFTP.Rename(FolderName(renameFolderOperation.FromFolderName, renameFolderOperation.PrependRemoteFolder), FolderName(renameFolderOperation.ToFolderName, renameFolderOperation.PrependRemoteFolder));
				}
			}
			else if (operation is SendFileOperation)
			{
				SendFileOperation sendFileOperation = (SendFileOperation)operation;
				sendFileOperation.FileSize = File.Exists(sendFileOperation.LocalFile) ? (ulong)new FileInfo(sendFileOperation.LocalFile).Length : 0;
				SetState(State.WaitingForFileSend);
				m_TurboFTP.SendFile(sendFileOperation.LocalFile, FolderName(sendFileOperation.RemoteFolder, sendFileOperation.PrependRemoteFolder), sendFileOperation.RemoteFile, sendFileOperation.Offset);
			}
			else if (operation is ReceiveFileOperation)
			{
				ReceiveFileOperation receiveFileOperation = (ReceiveFileOperation)operation;
				SetState(State.WaitingForFileReceive);
				m_TurboFTP.GetFile(FolderName(receiveFileOperation.RemoteFile, receiveFileOperation.PrependRemoteFolder), receiveFileOperation.LocalFolder, receiveFileOperation.LocalFile, receiveFileOperation.Offset);
				// The SDK learns the remote size from the transfer itself.
				if (receiveFileOperation.Success == true)
					receiveFileOperation.FileSize = m_TurboFTP.LastFileSize;
			}
			else if (operation is CheckFileSizeOperation)
			{
				CheckFileSizeOperation checkFileSizeOperation = (CheckFileSizeOperation)operation;
				SetState(State.WaitingForFileCheckSize);
				m_TurboFTP.GetFileSize(FolderName(checkFileSizeOperation.RemoteFolder, checkFileSizeOperation.PrependRemoteFolder), checkFileSizeOperation.RemoteFile);
			}
		}

		/// <summary>
		/// Whether the folder's last name is among the folders of a listing; null when there is no listing.
		/// </summary>
		private static bool? Listed(RemoteFolderListingOperation listing, string folder)
		{
			return listing?.Listing?.Folders.Contains(folder.Substring(folder.LastIndexOf('/') + 1));
		}
	}
}
