/*
 * Runs a command-line upload and provides small helpers for native strings, files, RC4 and text
 * parsing. main loads eight arguments into the shared UploaderService configuration and opens one
 * file-transfer connection. FillSessionFiles turns a local folder tree into a list of upload
 * sessions. main then polls the connection every 10 ms and runs the sessions one at a time in list
 * order. When the link drops it restarts the current file and reconnects, and it returns 0 only
 * once every session has finished. The other helpers treat BitmapName and FixedWideString as a
 * 512-character zero-terminated buffer, and wrap GeString, GeWideString, GeFile and GeRC4Encrypter
 * around native calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Threading;
using libcore;

internal partial class Module1
{
    /// <summary>
    /// Copies v0 into t through the native string assignment and returns t, so the call can be
    /// chained like an assignment.
    /// </summary>
    [SpecialName]
    internal static unsafe GeString* AssignGeString(GeString* t, GeString* v0)
    {
        Module1.AssignNativeString((std.@string*)t, (std.@string*)v0);
        return t;
    }

    /// <summary>
    /// Wide-string counterpart of AssignGeString: copies v0 into t and returns t.
    /// </summary>
    [SpecialName]
    internal static unsafe GeWideString* AssignGeWideString(GeWideString* t, GeWideString* v0)
    {
        Module1.AssignNativeWideString((std.wstring*)t, (std.wstring*)v0);
        return t;
    }

    /// <summary>
    /// Adds one session for fromFolder and then one for each subfolder, depth-first with the parent
    /// first. Each subfolder goes to the parent's target plus the parent's own folder name. For
    /// example, "C:\data\shots" gets the target "/up", and its subfolder "C:\data\shots\a" gets
    /// "/up/shots". A session uploads into its own folder name under its target, so these are
    /// "/up/shots" and "/up/shots/a".
    /// </summary>
    internal static void FillSessionFiles(List<RecordingSessions.UploadSession> sessions, string fromFolder, string toFolder)
    {
        string folderName = null;
        string subFolder = null;
        string[] subFolders = null;
        int index = 0;
        // A separator ('\\' or '/') found only at index 0, or no separator at all, makes the whole
        // string count as the folder name.
        if (fromFolder.LastIndexOfAny(new char[] { '\\', '/' }) > 0)
        {
            // A trailing separator gives an empty folder name. For example, "C:\data\" with target
            // "/up" passes "/up/" to each subfolder.
            folderName = fromFolder.Substring(fromFolder.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }
        else
        {
            folderName = fromFolder;
        }
        sessions.Add(new RecordingSessions.UploadSession(fromFolder, false, toFolder));
        toFolder += "/" + folderName;
        // A missing or unreadable fromFolder makes GetDirectories throw. In main that exception is
        // logged and the run exits with 1.
        subFolders = Directory.GetDirectories(fromFolder);
        for (index = 0; index < subFolders.Length; index++)
        {
            subFolder = subFolders[index];
            Module1.FillSessionFiles(sessions, subFolder, toFolder);
        }
    }

    /// <summary>
    /// Expects exactly eight arguments: host, user name, password, remote target folder, port,
    /// server type, local source folder and event file. Any other count skips the upload and
    /// returns 1.
    /// </summary>
    internal static unsafe int main(string[] args)
    {
        int sessionIndex = 0;
        UploaderService.UploaderConfiguration uploaderConfiguration = null;
        InternetComms.FileTransferConnection fileTransferConnection = null;
        List<RecordingSessions.UploadSession> list = null;
        RecordingSessions.UploadSession uploadSession = null;
        bool succeeded = false;
        int reconnectAttempts = 0;
        Exception ex = null;
        // COM is set up for this thread here. CoUninitialize sits after the catch, so it runs
        // whether the upload succeeds or throws.
        Module1.CoInitializeEx(null, 2u);
        try
        {
            if (args.Length == 8)
            {
                uploaderConfiguration = UploaderService.UploaderConfiguration.Get();
                uploaderConfiguration.FTPAbsoluteFolders = true;
                uploaderConfiguration.FTPHostname = args[0];
                uploaderConfiguration.FTPUsername = args[1];
                uploaderConfiguration.FTPPassword = args[2];
                uploaderConfiguration.FTPFolderName = "";
                // Convert.ToInt32 throws FormatException on a non-numeric port or server type. The
                // catch below logs it and the run returns 1.
                uploaderConfiguration.FTPPort = Convert.ToInt32(args[4]);
                uploaderConfiguration.FTPServerType = Convert.ToInt32(args[5]);
                Logging.EventRecords.Get().EventFile(args[7]);
                fileTransferConnection = new InternetComms.FileTransferConnection(false);
                fileTransferConnection.DisconnectOnNumErrors(1);
                // The first connect may still be in progress when the loop starts. The loop waits
                // through that state because neither branch acts while IsBeingEstablished is true.
                fileTransferConnection.Connect(false);
                list = new List<RecordingSessions.UploadSession>();
                // FillSessionFiles always adds at least the root folder, so the list is never
                // empty.
                Module1.FillSessionFiles(list, args[6], args[3]);
                bool finished = false;
                // reconnectAttempts counts the reconnects made in a row without reaching a connected state.
                // Four such failures end the loop with finished still false.
                while (!finished && reconnectAttempts < 4)
                {
                    fileTransferConnection.Update();
                    if (!fileTransferConnection.IsConnected() && !fileTransferConnection.IsBeingEstablished())
                    {
                        // The session that was running when the link dropped restarts its current
                        // file. Clearing it makes the next connected pass call Initialise again on
                        // the same list entry, because sessionIndex has not moved.
                        if (uploadSession != null)
                        {
                            uploadSession.ResetCurrentFile();
                            uploadSession = null;
                        }
                        fileTransferConnection.Abort(false);
                        // Only a reconnect actually started counts: Connect returns null while it waits
                        // out the 30 seconds between connections.
                        if (fileTransferConnection.Connect(true) != null)
                            reconnectAttempts++;
                    }
                    else if (fileTransferConnection.IsConnected())
                    {
                        // Any connected pass clears the failure count, so only four failed
                        // reconnects in a row end the run.
                        reconnectAttempts = 0;
                        // Update returns true once the session has finished. The index then moves
                        // on, and the same pass starts the next session.
                        if (uploadSession != null && uploadSession.Update(fileTransferConnection))
                        {
                            sessionIndex++;
                            uploadSession = null;
                        }
                        if (uploadSession == null)
                        {
                            if (sessionIndex < list.Count)
                            {
                                uploadSession = list[sessionIndex];
                                uploadSession.Initialise(fileTransferConnection);
                            }
                            else
                            {
                                // Reached only when sessionIndex has passed the last entry,
                                // meaning every session completed.
                                finished = true;
                            }
                        }
                    }
                    // DoEvents keeps the Windows Forms message queue serviced. The 10 ms sleep
                    // sets the polling pace.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // When the loop ends after four failed reconnects, finished is still false, so the
                // exit code is 1.
                succeeded = finished;
                // Disconnect runs only when the loop ends normally. An exception skips straight to
                // the catch.
                fileTransferConnection.Disconnect();
            }
        }
        catch (Exception caught)
        {
            ex = caught;
            Module1.LogEvent(Logging.EventRecord.Type.Error, "Exception: " + ex.ToString());
        }
        Module1.CoUninitialize();
        return succeeded ? 0 : 1;
    }

    /// <summary>
    /// BitmapName shares the FixedWideString layout, so its buffer pointer is simply the start of
    /// the struct.
    /// </summary>
    internal static unsafe char* GetWideStringBuffer(BitmapName* t)
    {
        return Module1.GetWideBuffer((FixedWideString*)t);
    }

    internal static unsafe char* GetWideBuffer(FixedWideString* t)
    {
        return Module1.GetRawBuffer(t);
    }

    internal static unsafe char* GetRawBuffer(FixedWideString* t)
    {
        return (char*)t;
    }

    internal static unsafe BitmapName* AssignFromGeWideString(BitmapName* t, GeWideString* v0)
    {
        Module1.CopyFromGeWideString((FixedWideString*)t, v0);
        return t;
    }

    /// <summary>
    /// Reads the path in t and writes the part after its last separator into right, then returns
    /// right. The scan starts on the terminator and stops before index 0, so a separator at index 0
    /// is not seen and the whole string is copied. Example: "a\b.bmp" has length 7, finds '\' at
    /// index 1 and copies "b.bmp".
    /// </summary>
    internal static unsafe BitmapName* CopyFileNameFromPath(BitmapName* t, BitmapName* right)
    {
        int i = Module1.GetWideLength((FixedWideString*)t);
        while (i > 0)
        {
            char c = *(Module1.GetWideBuffer((FixedWideString*)t) + i);
            if (c == '\\' || c == '/')
            {
                i++;
                break;
            }
            i--;
        }
        Module1.AssignFromCharPointer(right, Module1.GetWideBuffer((FixedWideString*)t) + i);
        return right;
    }

    internal static unsafe int GetWideLength(FixedWideString* t)
    {
        return (int)Module1.@wcslen((char*)t);
    }

    internal static unsafe BitmapName* AssignFromCharPointer(BitmapName* t, char* pString)
    {
        Module1.CopyFromCharPointer((FixedWideString*)t, pString);
        return t;
    }

    /// <summary>
    /// Zeroing the last character slot (byte 1022, index 511) guarantees a terminator. Copying at
    /// most 511 characters keeps a longer source inside the 512-character buffer.
    /// </summary>
    internal static unsafe FixedWideString* CopyFromGeWideString(FixedWideString* t, GeWideString* v0)
    {
        *(short*)((byte*)t + 1022) = 0;
        Module1.wcsncpy_s((char*)t, 512, Module1.GetWideStringChars(v0), 511);
        return t;
    }

    /// <summary>
    /// A null source leaves the buffer unchanged.
    /// </summary>
    internal static unsafe FixedWideString* CopyFromCharPointer(FixedWideString* t, char* v0)
    {
        if (v0 != null)
        {
            *(short*)((byte*)t + 1022) = 0;
            Module1.wcsncpy_s((char*)t, 512, v0, 511);
        }
        return t;
    }

    internal static unsafe char* GetWideStringChars(GeWideString* t)
    {
        return Module1.GetNativeWideStringChars((std.wstring*)t);
    }

    internal static unsafe void DestroyWideString(GeWideString* t)
    {
        Module1.DestroyNativeWideString((std.wstring*)t);
    }

    /// <summary>
    /// Atomically stores 0 in the lock's first int.
    /// </summary>
    internal static unsafe void ResetStaticLock(GeStaticLockMechanism* t)
    {
        Module1.InterlockedExchange((int*)t, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LogNarrowEvent(Logging.EventRecord.Type eventType, sbyte* pDescription)
    {
        // Reads the bytes up to the first zero byte.
        return Module1.LogEvent(eventType, new string(pDescription));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LogWideEvent(Logging.EventRecord.Type eventType, char* pDescription)
    {
        return Module1.LogEvent(eventType, new string(pDescription));
    }

    internal static unsafe uint GetStringLength(GeString* t)
    {
        return Module1.GetNativeStringLength((std.@string*)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteFileData(GeFile* t, void* pData, uint dataSize)
    {
        // The first int of GeFile is the native handle that OpenFile stores.
        return Module1.NativeWriteFile((void*)*(int*)t, pData, dataSize);
    }

    internal static unsafe sbyte* GetStringBuffer(GeString* t)
    {
        return Module1.GetNativeStringChars((std.@string*)t);
    }

    internal static unsafe void DestroyString(GeString* t)
    {
        Module1.DestroyNativeString((std.@string*)t);
    }

    internal static unsafe GeString* InitializeGeString(GeString* t)
    {
        Module1.ConstructNativeString((std.@string*)t);
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFileOpen(GeFile* t)
    {
        // -1 is the closed value OpenFile writes before attempting the open.
        return *(int*)t != -1;
    }

    internal static unsafe void CloseFile(GeFile* t)
    {
        Module1.NativeCloseFile(t);
    }

    /// <summary>
    /// Resets the handle to -1, stores the asynchronous flag and zeroes two more fields before the
    /// native open. As a result IsFileOpen reports closed unless NativeOpenFile stores a handle.
    /// </summary>
    internal static unsafe GeFile* OpenFile(GeFile* t, char* pFileName, GeFileAccess access, [MarshalAs(UnmanagedType.U1)] bool asynchronous, GeFileCaching fileCaching)
    {
        *(int*)t = -1;
        *(bool*)((byte*)t + 4) = asynchronous;
        *(int*)((byte*)t + 8) = 0;
        *(int*)((byte*)t + 12) = 0;
        Module1.NativeOpenFile(t, pFileName, access, asynchronous, fileCaching);
        return t;
    }

    internal static unsafe ulong GetFileSize(GeFile* t)
    {
        return Module1.NativeGetFileSize((void*)*(int*)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NodeNameEquals(XmlNode node, string name)
    {
        // Case-insensitive comparison using the current culture.
        return string.Compare(node.Name, name, true) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AttributeNameEquals(XmlAttribute attribute, string name)
    {
        return string.Compare(attribute.Name, name, true) == 0;
    }

    internal static unsafe GeString* AppendString(GeString* t, GeString* right)
    {
        Module1.AppendNativeString((std.@string*)t, (std.@string*)right);
        return t;
    }

    internal static unsafe FixedWideString* AppendWideChars(FixedWideString* t, char* rhs)
    {
        // The append is bounded by the 512-character buffer size.
        Module1.wcscat_s((char*)t, 512, rhs);
        return t;
    }

    [SpecialName]
    internal static unsafe BitmapName* AssignWideValue(BitmapName* t, BitmapName* right)
    {
        Module1.CopyWideBuffer((FixedWideString*)t, (FixedWideString*)right);
        return t;
    }

    /// <summary>
    /// Writes a terminator at length only when that shortens the string and stays inside the
    /// 512-character buffer. Otherwise the string is left as it is.
    /// </summary>
    internal static unsafe void TruncateWideString(FixedWideString* t, int length)
    {
        if (length < GetWideLength(t) && length < 512)
        {
            *(short*)((byte*)t + length * 2) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal static unsafe char GetWideCharAt(FixedWideString* t, int index)
    {
        return (char)*(ushort*)((byte*)t + index * 2);
    }

    [SpecialName]
    internal static unsafe FixedWideString* CopyWideBuffer(FixedWideString* t, FixedWideString* v0)
    {
        *(short*)((byte*)t + 1022) = 0;
        Module1.wcsncpy_s((char*)t, 512, Module1.GetCharPointer(v0), 511);
        return t;
    }

    internal static unsafe char* GetCharPointer(FixedWideString* t)
    {
        return (char*)t;
    }

    internal static unsafe sbyte* GetNarrowBuffer(GeString* t)
    {
        return Module1.GetStringBuffer(t);
    }

    internal static unsafe char* GetWideChars(GeWideString* t)
    {
        return Module1.GetNativeWideStringChars((std.wstring*)t);
    }

    internal static unsafe char* GetWideBufferPointer(GeWideString* t)
    {
        return Module1.GetWideChars(t);
    }

    internal static unsafe GeRC4Encrypter* ResetRc4Encrypter(GeRC4Encrypter* t)
    {
        Module1.NativeRc4Reset(t);
        return t;
    }

    /// <summary>
    /// Copies exactly eight key bytes into the start of the encrypter, then resets it so the new
    /// key takes effect before any EncryptRc4Data call.
    /// </summary>
    internal static unsafe void SetRc4Key(GeRC4Encrypter* t, byte* pKey)
    {
        for (uint index = 0; index < 8; index++)
        {
            *((byte*)t + (int)index) = *pKey;
            pKey++;
        }
        Module1.NativeRc4Reset(t);
    }

    internal static unsafe void EncryptRc4Data(GeRC4Encrypter* t, void* pData, uint size)
    {
        Module1.NativeRc4Encrypt(t, pData, size);
    }

    /// <summary>
    /// Reads the colon-separated fields from the right as milliseconds, seconds, minutes and hours;
    /// fields before the last four are ignored. Example: "1:02:03:500" gives 3600000 + 120000 +
    /// 3000 + 500 = 3723500 ms, and "5" gives 5 ms. A non-numeric field throws, while null or empty
    /// returns defaultValue.
    /// </summary>
    internal static TimeSpan ParseTimeSpanOrDefault(string value, TimeSpan defaultValue)
    {
        double milliseconds = 0.0;
        string[] parts = null;
        char[] separators = new char[1] { ':' };
        if (value != null && value.Length > 0)
        {
            parts = value.Split(separators);
            milliseconds = 0.0;
            if (parts.Length > 0)
            {
                milliseconds += Convert.ToInt32(parts[parts.Length - 1]);
            }
            if (parts.Length > 1)
            {
                milliseconds += Convert.ToInt32(parts[parts.Length - 2]) * 1000.0;
            }
            if (parts.Length > 2)
            {
                milliseconds += Convert.ToInt32(parts[parts.Length - 3]) * 60000.0;
            }
            if (parts.Length > 3)
            {
                milliseconds += Convert.ToInt32(parts[parts.Length - 4]) * 3600000.0;
            }
            return TimeSpan.FromMilliseconds(milliseconds);
        }
        return defaultValue;
    }

    /// <summary>
    /// "transparent" must match exactly after trimming. Otherwise the first three comma-separated
    /// integers become red, green and blue with full alpha, so "255,128,0" gives orange and any
    /// fourth value is ignored. Fewer than three parts returns defaultValue, and a value outside 0
    /// to 255 makes FromArgb throw.
    /// </summary>
    internal static Color ParseColorOrDefault(string value, Color defaultValue)
    {
        string[] array = null;
        if (value != null && value.Length > 0)
        {
            if (value.Trim().CompareTo("transparent") == 0)
            {
                return Color.Transparent;
            }
            char[] chars = new char[1] { ',' };
            array = value.Split(chars);
            if (array.Length >= 3)
            {
                return Color.FromArgb(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]), Convert.ToInt32(array[2]));
            }
        }
        return defaultValue;
    }

    /// <summary>
    /// Null becomes an empty string, and whitespace is trimmed before separators are stripped.
    /// Example: "  /a/b/ " with both flags set gives "a/b".
    /// </summary>
    internal static string TrimPathSeparators(string value, [MarshalAs(UnmanagedType.U1)] bool start, [MarshalAs(UnmanagedType.U1)] bool end)
    {
        if (value == null)
        {
            value = "";
        }
        else
        {
            value = value.Trim();
        }
        if (start)
        {
            while (value.Length > 0 && (value[0] == '\\' || value[0] == '/'))
            {
                value = value.Substring(1);
            }
        }
        if (end)
        {
            while (value.Length > 0 && (value[value.Length - 1] == '\\' || value[value.Length - 1] == '/'))
            {
                value = value.Substring(0, value.Length - 1);
            }
        }
        return value;
    }

    internal static unsafe FixedWideString* AppendWideBuffer(FixedWideString* t, FixedWideString* rhs)
    {
        Module1.wcscat_s((char*)t, 512, Module1.GetCharPointer(rhs));
        return t;
    }

    /// <summary>
    /// Finds the last '.' anywhere in the buffer, scanning back from the terminator, and pExtension
    /// is given without a dot. With no dot, a non-empty extension is appended after a new dot. With
    /// a dot, an empty extension cuts the string at the dot. Otherwise the string is cut after the
    /// dot and the extension appended, so "shot.bmp" with "jpg" gives i = 4, truncation to "shot."
    /// and then "shot.jpg".
    /// </summary>
    internal static unsafe void SetFileExtension(BitmapName* t, char* pExtension)
    {
        int i = Module1.GetWideLength((FixedWideString*)t);
        while (i >= 0)
        {
            if (*(Module1.GetRawBuffer((FixedWideString*)t) + i) == '.')
            {
                break;
            }
            i--;
        }
        if (i < 0)
        {
            if (*pExtension != '\0')
            {
                Module1.AppendWideChar((FixedWideString*)t, '.');
                Module1.AppendWideChars((FixedWideString*)t, pExtension);
            }
            return;
        }
        if (*pExtension == '\0')
        {
            Module1.TruncateWideString((FixedWideString*)t, i);
            return;
        }
        Module1.TruncateWideString((FixedWideString*)t, i + 1);
        Module1.AppendWideChars((FixedWideString*)t, pExtension);
    }
}
