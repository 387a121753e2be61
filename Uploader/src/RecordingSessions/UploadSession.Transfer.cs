using System.IO;
using InternetComms;

namespace RecordingSessions
{
  public partial class UploadSession
  {
    /// <summary>
    /// Starts (or, after a reconnect, restarts) the session: from the base folder, each folder of
    /// ServerFolderRoot()/own folder name is created where missing and entered, so that the files
    /// land there.
    /// </summary>
    public void Initialise(FileTransferConnection connection)
    {
      this.ResetCurrentFile();
      this.m_UploaderState = UploadSession.UploaderState.Initialising;
      this.m_Stage = "initialising";
      this.m_RemoteFolderOperation = connection.RemoteFolder("/", true);
      foreach (string folder in (this.ServerFolderRoot() + "/" + Path.GetFileName(this.m_FolderName)).Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries))
      {
        connection.CreateFolder(folder, true);
        this.m_RemoteFolderOperation = connection.RemoteFolder(folder, true);
      }
    }

    /// <summary>
    /// Called on every connected pass. Sends the files one at a time once the target folder is
    /// entered; a sent file moves to the processed list with its bytes. A failed step counts as a
    /// file operation error and is tried again. Returns true when the session is over: complete, or
    /// failed after too many errors.
    /// </summary>
    public bool Update(FileTransferConnection connection)
    {
      FileTransferConnection.Operation operation = (FileTransferConnection.Operation)this.m_RemoteFolderOperation ?? this.m_SendFileOperation;
      if (this.m_UploaderState == UploadSession.UploaderState.Complete || this.HasFailed())
        return true;
      if (operation != null)
      {
        if (operation.Pending)
          return false;
        if (!operation.Success)
        {
          this.FileOperationError();
          if (!this.HasFailed() && operation == this.m_RemoteFolderOperation)
            this.Initialise(connection);
          this.m_SendFileOperation = null;
          return this.HasFailed();
        }
        if (operation == this.m_SendFileOperation)
        {
          this.m_FilesProcessed.Add(this.m_FilesToProcess[0]);
          this.m_BytesProcessed += this.m_FilesToProcess[0].FileSize;
          this.m_FilesToProcess.RemoveAt(0);
        }
        this.ResetCurrentFile();
        this.m_RemoteFolderOperation = null;
      }
      if (this.m_FilesToProcess.Count == 0)
      {
        if (!this.CompleteUpload(connection))
          return false;
        this.m_UploaderState = UploadSession.UploaderState.Complete;
        this.m_Stage = "complete";
        return true;
      }
      this.m_UploaderState = UploadSession.UploaderState.TransferringFiles;
      this.m_CurrentFileName = this.m_FilesToProcess[0].FileName;
      this.m_CurrentFileSize = this.m_FilesToProcess[0].FileSize;
      this.m_Stage = "transferring " + Path.GetFileName(this.m_CurrentFileName);
      this.m_SendFileOperation = connection.SendFile(this.m_CurrentFileName, "", Path.GetFileName(this.m_CurrentFileName), 0UL, true);
      return false;
    }

    private FileTransferConnection.RemoteFolderOperation m_RemoteFolderOperation;
  }
}
