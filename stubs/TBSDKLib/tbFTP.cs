// Stand-in for the TBSDKLib COM FTP client (coclass tbFTP / tbFTPClass): plain FTP through
// System.Net.FtpWebRequest, one request (and login) per command. "Connected" means the last login worked
// and no request has since gone unanswered. Each command raises its completion event before it returns.
// The error code the events carry is the server's reply code, 1000 + the WebExceptionStatus when no reply
// came, or 1 for a local file error.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace TBSDKLib
{
	public class tbFTP
	{
		private string m_Host, m_User, m_Password, m_Dir = "/", m_Error = "";
		private int m_Port, m_ErrorCode;
		private bool m_Connected;
		private ListItemCollection m_ListItems;

		public event _ItbFTPEvents_OnConnectedEventHandler OnConnected;
		public event _ItbFTPEvents_OnDisconnectedEventHandler OnDisconnected;
		public event _ItbFTPEvents_OnDirChangedEventHandler OnDirChanged;
		public event _ItbFTPEvents_OnListDoneEventHandler OnListDone;
		public event _ItbFTPEvents_OnSendFileEventHandler OnSendFile;
		public event _ItbFTPEvents_OnGetFileEventHandler OnGetFile;
		public event _ItbFTPEvents_OnXferProgressEventHandler OnXferProgress;
		public event _ItbFTPEvents_OnCommandDoneEventHandler OnCommandDone;

		public string Version { get { return "stand-in 1.0 (System.Net.FtpWebRequest)"; } }
		public bool IsConnected { get { return m_Connected; } }
		public bool IsBlocking { get; set; }
		public string CurrentRemoteDir { get { return m_Dir; } }
		public int SndBuffer { get; set; } = 0x4000;
		public int RecvBuffer { get; set; } = 0x4000;
		public ListItems ListItems { get { return m_ListItems; } }
		public ulong LastFileSize { get; private set; }

		public void SetLicense(string licensee, string key) { }

		public string GetErrorString(int errorCode)
		{
			return errorCode == m_ErrorCode ? m_Error : "error " + errorCode;
		}

		/// <summary>Every command has finished before its call returns, so there is nothing left to abort.</summary>
		public void Abort() { }

		/// <summary>Only plain FTP (server type 0) is served.</summary>
		public void Connect(string host, int port, string user, string password, int serverType)
		{
			m_Host = host; m_Port = port; m_User = user; m_Password = password; m_Dir = "/";
			int error = serverType != 0 ? Fail(2, "only plain FTP is supported") : Do(delegate
			{
				using (FtpWebResponse response = Request(WebRequestMethods.Ftp.PrintWorkingDirectory, "/"))
					m_Dir = Regex.Match(response.StatusDescription, "\"(.*)\"").Groups[1].Value;
			});
			m_Connected = error == 0;
			OnConnected?.Invoke(error);
		}

		public void Disconnect()
		{
			m_Connected = false;
			OnDisconnected?.Invoke(0);
		}

		public void ChangeDir(string folder)
		{
			string path = Full(folder);
			int error = Do(delegate { Request(WebRequestMethods.Ftp.ListDirectory, path).Close(); m_Dir = path; });
			OnDirChanged?.Invoke(error);
		}

		/// <summary>Lists the current folder into ListItems, reading the "ls -l" lines the server sends.</summary>
		public void ListDir()
		{
			ListItemCollection items = new ListItemCollection();
			int error = Do(delegate { items = List(m_Dir); });
			m_ListItems = items;
			OnListDone?.Invoke(error);
		}

		public void MakeDir(string folder) { Command(enumCommand.MakeDir, WebRequestMethods.Ftp.MakeDirectory, folder, null); }

		public void RemoveDir(string folder) { Command(enumCommand.RemoveDir, WebRequestMethods.Ftp.RemoveDirectory, folder, null); }

		public void Rename(string fromFolder, string toFolder) { Command(enumCommand.Rename, WebRequestMethods.Ftp.Rename, fromFolder, Full(toFolder)); }

		/// <summary>Finds the file's size in its folder's listing (servers may refuse SIZE in ASCII mode).</summary>
		public void GetFileSize(string remoteFolder, string remoteFile)
		{
			int error = Do(delegate
			{
				ListItem item = List(Full(remoteFolder)).Items.Find(i => i.Filename == remoteFile && i.ItemType == enumListItemType.enumFile);
				if (item == null)
					throw new FileNotFoundException(remoteFile + " not found");
				LastFileSize = item.Size;
			});
			OnCommandDone?.Invoke(enumCommand.FileSize, error);
		}

		/// <summary>An offset appends to the remote file from that point of the local file.</summary>
		public void SendFile(string localFile, string remoteFolder, string remoteFile, ulong offset)
		{
			int error = Do(delegate
			{
				using (FileStream local = File.OpenRead(localFile))
				{
					FtpWebRequest request = Create(offset > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile, Full(remoteFolder) + "/" + remoteFile);
					local.Position = (long)offset;
					using (Stream remote = request.GetRequestStream())
						Copy(local, remote, offset, SndBuffer);
					request.GetResponse().Close();
				}
			});
			OnSendFile?.Invoke(error);
		}

		/// <summary>An offset resumes the download (REST) and appends to the local file.</summary>
		public void GetFile(string remoteFile, string localFolder, string localFile, ulong offset)
		{
			int error = Do(delegate
			{
				FtpWebRequest request = Create(WebRequestMethods.Ftp.DownloadFile, Full(remoteFile));
				request.ContentOffset = (long)offset;
				using (FileStream local = new FileStream(Path.Combine(localFolder, localFile), offset > 0 ? FileMode.Append : FileMode.Create))
				using (WebResponse response = request.GetResponse())
					LastFileSize = Copy(response.GetResponseStream(), local, offset, RecvBuffer);
			});
			OnGetFile?.Invoke(error);
		}

		private void Command(enumCommand command, string method, string folder, string renameTo)
		{
			int error = Do(delegate
			{
				FtpWebRequest request = Create(method, Full(folder));
				if (renameTo != null)
					request.RenameTo = renameTo;
				request.GetResponse().Close();
			});
			OnCommandDone?.Invoke(command, error);
		}

		private ulong Copy(Stream from, Stream to, ulong position, int bufferSize)
		{
			byte[] buffer = new byte[Math.Max(bufferSize, 512)];
			int n;
			while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				to.Write(buffer, 0, n);
				position += (ulong)n;
				OnXferProgress?.Invoke(position);
			}
			return position;
		}

		private ListItemCollection List(string folder)
		{
			ListItemCollection items = new ListItemCollection();
			using (FtpWebResponse response = Request(WebRequestMethods.Ftp.ListDirectoryDetails, folder))
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				// Type letter, links, owner, group, size, three date fields, then the name.
				foreach (Match m in Regex.Matches(reader.ReadToEnd(), @"^([d-])\S*\s+\S+\s+\S+\s+\S+\s+(\d+)\s+\S+\s+\S+\s+\S+\s(.+?)\r?$", RegexOptions.Multiline))
					items.Items.Add(new ListItem { ItemType = m.Groups[1].Value == "d" ? enumListItemType.enumFolder : enumListItemType.enumFile, Size = ulong.Parse(m.Groups[2].Value), Filename = m.Groups[3].Value });
			}
			return items;
		}

		/// <summary>Makes a path absolute against the current folder and drops empty segments.</summary>
		private string Full(string path)
		{
			if (string.IsNullOrEmpty(path) || path[0] != '/')
				path = m_Dir + "/" + path;
			return "/" + string.Join("/", path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
		}

		private FtpWebRequest Create(string method, string path)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", m_Host, m_Port, path).Uri);
			request.Method = method;
			request.Credentials = new NetworkCredential(m_User, m_Password);
			request.KeepAlive = false;
			request.UseBinary = true;
			return request;
		}

		private FtpWebResponse Request(string method, string path)
		{
			return (FtpWebResponse)Create(method, path).GetResponse();
		}

		private int Do(Action action)
		{
			try
			{
				action();
				return 0;
			}
			catch (WebException e)
			{
				FtpWebResponse response = e.Response as FtpWebResponse;
				if (response != null && response.StatusCode != 0)
					return Fail((int)response.StatusCode, response.StatusDescription.Trim());
				// No reply at all: the server is gone, so the session is too.
				m_Connected = false;
				return Fail(1000 + (int)e.Status, e.Message);
			}
			catch (IOException e)
			{
				return Fail(1, e.Message);
			}
		}

		private int Fail(int errorCode, string text)
		{
			m_ErrorCode = errorCode;
			m_Error = text;
			return errorCode;
		}
	}

	public sealed class tbFTPClass : tbFTP { }
}
