/*
 * Tracks one recording session's upload over a FileTransferConnection. Progress figures combine
 * the sizes in the processed and pending file lists with the position of the send operation in
 * flight. Network and file-operation error counters are compared with configured limits to decide
 * between failing and retrying later. An optional server path replaces the configured FTP folder,
 * and readiness after a temporary failure waits for a configured number of minutes.
 */
using System;
using System.Xml;
using InternetComms;
using UploaderService;

namespace RecordingSessions
{
  public partial class UploadSession : RecordingSession
  {
    
    public UploadSession(string folderName, bool singleFile, string serverPath)
      : base(folderName, singleFile)
    {
      
      this.m_SingleFile = singleFile;
      // A null or empty path is stored as null, so IsSpecificServerFolder returns false and
      // ServerFolderRoot falls back to the configured FTP folder.
      this.m_ServerPath = (serverPath != null && serverPath.Length > 0) ? serverPath : null;
    }

    public UploadSession()
    {
    }

    public bool CompleteUpload(FileTransferConnection connection)
    {
      // Only moves the state to RenamingTargetFolder and returns true whatever the connection is.
      this.m_UploaderState = UploadSession.UploaderState.RenamingTargetFolder;
      return true;
    }

    public void Stop(FileTransferConnection connection)
    {
      // With no send in progress there is nothing to abort; otherwise the per-file fields are
      // cleared so the next file starts from scratch.
      if (this.m_SendFileOperation == null)
        return;
      connection.Abort(true);
      this.ResetCurrentFile();
    }

    public ulong BytesProcessed()
    {
      ulong num = 0;
      foreach (RecordingSession.FileAndSize fileAndSize in this.m_FilesProcessed)
        num += fileAndSize.FileSize;
      // Adds the partial progress of the current file, e.g. finished files of 100 and 200 bytes
      // plus 50 bytes sent gives 350.
      if (this.m_SendFileOperation != null)
        num += this.m_SendFileOperation.Position;
      return num;
    }

    public ulong BytesRemaining()
    {
      ulong num = 0;
      foreach (RecordingSession.FileAndSize fileAndSize in this.m_FilesToProcess)
        num += fileAndSize.FileSize;
      // The bytes already sent of the current file are subtracted from the pending total, e.g. 300
      // pending with 50 sent gives 250.
      if (this.m_SendFileOperation != null)
        num -= this.m_SendFileOperation.Position;
      return num;
    }

    public ulong BytesTransferred()
    {
      // Uses the stored m_BytesProcessed total rather than summing the processed list as
      // BytesProcessed does.
      return this.m_BytesProcessed + (this.m_SendFileOperation == null ? 0UL : this.m_SendFileOperation.Position);
    }

    public ulong FileBytesProcessed()
    {
      return this.m_SendFileOperation == null ? 0UL : this.m_SendFileOperation.Position;
    }

    public ulong FileBytesRemaining()
    {
      return this.m_SendFileOperation == null ? 0UL : this.m_SendFileOperation.FileSize - this.m_SendFileOperation.Position;
    }

    public void ResetCurrentFile()
    {
      this.m_CurrentFileName = null;
      this.m_CurrentFileSize = 0UL;
      this.m_SendFileOperation = null;
      this.m_CheckFileOperation = null;
    }

    public bool IsSingleFile()
    {
      return this.m_SingleFile;
    }

    public bool IsSpecificServerFolder()
    {
      return this.m_ServerPath != null;
    }

    public string ServerFolderRoot()
    {
      return this.m_ServerPath == null ? UploaderConfiguration.Get().FTPFolderName : this.m_ServerPath;
    }

    public string ServerPath()
    {
      return this.m_ServerPath;
    }

    public void NetworkError()
    {
      ++this.m_NumNetworkErrors;
      // Below the configured maximum the error is only counted; reaching it marks the session
      // failed.
      if (this.m_NumNetworkErrors < UploaderConfiguration.Get().MaximumNetworkErrorsBeforeFailure)
        return;
      this.Failed();
    }

    public void FileOperationError()
    {
      ++this.m_NumFileOperationErrors;
      // With a limit of 3, the first two errors schedule a retry and the third fails the session.
      if (this.m_NumFileOperationErrors >= UploaderConfiguration.Get().MaximumFileOperationErrorsBeforeFailure)
        this.Failed();
      else
        this.TryAgainLater();
    }

    public override bool IsReady()
    {
      bool flag = true;
      // Ready when not temporarily failed, or once SeriousErrorRetryMinutes have passed since
      // m_FailedAt, e.g. a 10-minute setting with a failure 11 minutes ago gives ready.
      int num = this.m_FailedTemporarily != flag ? 1 : (!(DateTime.Now.Subtract(this.m_FailedAt).TotalMinutes > UploaderConfiguration.Get().SeriousErrorRetryMinutes) ? 0 : 1);
      return num != 0;
    }

    private string ReadSessionVariables(XmlNode node, string variables)
    {
      for (int index = 0; index < node.ChildNodes.Count; ++index)
      {
        XmlNode childNode = node.ChildNodes[index];
        // Returns from the first session or variables child found, so any sibling variables after
        // it are not read.
        if (Module1.NodeNameEquals(childNode, "session") || Module1.NodeNameEquals(childNode, "variables"))
          return this.ReadSessionVariables(childNode, variables);
        if (Module1.NodeNameEquals(childNode, "variable"))
        {
          string str1 = "";
          string str2 = "";
          foreach (XmlAttribute xmlAttribute in childNode.Attributes)
          {
            if (Module1.AttributeNameEquals(xmlAttribute, "name"))
              str1 = xmlAttribute.Value;
            else if (Module1.AttributeNameEquals(xmlAttribute, "value"))
              str2 = xmlAttribute.Value;
          }
          // Unnamed variables are skipped; each named one appends "&name=value", with an empty
          // value when the attribute is absent.
          if (str1.Length > 0)
          {
            variables = variables + "&";
            variables = variables + str1;
            variables = variables + "=";
            variables = variables + str2;
          }
        }
      }
      return variables;
    }

    private string TemporaryFolder(string folder)
    {
      // Returns the folder unchanged.
      return folder;
    }
    
    public enum UploaderState
    {
      Idle = 0,
      Complete = 5,
      InvokingServer = 4,
      RenamingTargetFolder = 3,
      TransferringFiles = 2,
      Initialising = 1,
    }

    /// <summary>
    /// Null when no file is being sent, in which case the progress methods count zero for the
    /// current file.
    /// </summary>
    private FileTransferConnection.SendFileOperation m_SendFileOperation;
    private FileTransferConnection.CheckFileSizeOperation m_CheckFileOperation;
    private FileTransferConnection.RenameFolderOperation m_RenameFolderOperation;
    private bool m_SessionTextFileResent;
    private bool m_ProcessFiles;
    private UploadSession.UploaderState m_UploaderState;
    private bool m_SingleFile;
    private string m_ServerPath;
    private int m_NumNetworkErrors;
    private int m_NumFileOperationErrors;
  }
}
